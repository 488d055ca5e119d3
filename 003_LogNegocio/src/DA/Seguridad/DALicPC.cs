/*
 * Stores and reads licensing data in SQL Server: one company licence record and per-machine
 * licence rows identified by CPU id and disk id. Every method is static and opens its own
 * connection, so there is no shared state and no required call order. Writes run one stored
 * procedure in a local transaction and return "OK" or the exception message. Reads let exceptions
 * escape and pass the key columns through Encryptor.Decrypt. The write methods send key values
 * exactly as they are held on the objects.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using LogNegocio.VO.Seguridad;



namespace LogNegocio.DA.Seguridad
{
    public class DALicPC
    {
        #region Métodos

        /// <summary>
        /// Sends the five company fields to spSetLicEmpresa without any Encryptor call, so Codkey1
        /// and Codkey2 are stored in whatever form the object holds, while Get_LicenciaEmpresa
        /// decrypts what it reads back. Returns "OK" after commit, otherwise the exception text.
        /// </summary>
        public static String ActualizarLicenciaEmpresa(VOEmpresa objEmpresa)
        {
            string mensaje = "OK";
            String strConnection = Connect.getConexion();
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction tx = null;
            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();

                tx = connection.BeginTransaction();
                SqlCommand command = new SqlCommand("spSetLicEmpresa", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@NOMBRE", objEmpresa.Nombre));
                command.Parameters.Add(new SqlParameter("@NIT", objEmpresa.Nit));
                command.Parameters.Add(new SqlParameter("@DIGVER", objEmpresa.DigVer));
                command.Parameters.Add(new SqlParameter("@CODKEY1", objEmpresa.Codkey1));
                command.Parameters.Add(new SqlParameter("@CODKEY2", objEmpresa.Codkey2));
                // The command has to be enlisted in tx; SqlClient rejects execution on a
                // connection with a pending local transaction when Transaction is unset.
                command.Transaction = tx;
                command.ExecuteNonQuery();
                tx.Commit();
                return mensaje;
            }
            catch (Exception ex)
            {
                tx.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                // Runs after either return, closing and disposing the connection on success and
                // failure alike.
                if (connection.State != ConnectionState.Closed)
                    connection.Close();
                connection.Dispose();
            }
        }


        /// <summary>
        /// Fills the company licence from the row that ActualizarLicenciaEmpresa writes, with both
        /// keys decrypted; with no row the instance is left as it is.
        /// </summary>
        public static void Get_LicenciaEmpresa(VOEmpresa objEmpresa)
        {
            using (SqlConnection con = new SqlConnection(Connect.getConexion()))
            {
                con.Open();
                // The procedure takes no parameters, so there is no lookup key; only the first row
                // it returns is used.
                SqlCommand command = new SqlCommand("spGet_LicEmpresa", con);
                command.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    objEmpresa.Nombre = reader["NOMBRE"].ToString();
                    objEmpresa.Nit = reader["NIT"].ToString();
                    objEmpresa.DigVer = reader["DIGVER"].ToString();
                    objEmpresa.Codkey1 = Encryptor.Decrypt(reader["CODKEY1"].ToString());
                    objEmpresa.Codkey2 = Encryptor.Decrypt(reader["CODKEY2"].ToString());
                }
            }
        }

        /// <summary>
        /// Inserts one machine licence row. KeyValid is sent unchanged, whereas every read path in
        /// this class passes LIC_CKEYVALID through Encryptor.Decrypt, so the value must already be
        /// in the stored form.
        /// </summary>
        public static String CrearLicenciaPC(VOLicPc objLicPc)
        {
            string mensaje = "OK";
            String strConnection = Connect.getConexion();
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction tx = null;
            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();

                tx = connection.BeginTransaction();
                SqlCommand command = new SqlCommand("SpCrearLicPc", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@LIC_CCPUID", objLicPc.CpuId));
                command.Parameters.Add(new SqlParameter("@LIC_CHDID", objLicPc.HdId));
                command.Parameters.Add(new SqlParameter("@LIC_CPCNAME", objLicPc.PcName));
                command.Parameters.Add(new SqlParameter("@LIC_CKEYVALID", objLicPc.KeyValid));
                command.Parameters.Add(new SqlParameter("@LIC_DLASTLOGIN", objLicPc.LastLogIn));                
                command.Transaction = tx;
                command.ExecuteNonQuery();
                tx.Commit();
                return mensaje;
            }
            catch (Exception ex)
            {
                tx.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                    connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Sends the same five parameters as CrearLicenciaPC, including CpuId and HdId; which row
        /// changes is decided by SpActualizarLicPc.
        /// </summary>
        public static String ActualizarLicenciaPC(VOLicPc objLicPc)
        {
            string mensaje = "OK";
            String strConnection = Connect.getConexion();
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction tx = null;
            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();

                tx = connection.BeginTransaction();
                SqlCommand command = new SqlCommand("SpActualizarLicPc", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@LIC_CCPUID", objLicPc.CpuId));
                command.Parameters.Add(new SqlParameter("@LIC_CHDID", objLicPc.HdId));
                command.Parameters.Add(new SqlParameter("@LIC_CPCNAME", objLicPc.PcName));
                command.Parameters.Add(new SqlParameter("@LIC_CKEYVALID", objLicPc.KeyValid));
                command.Parameters.Add(new SqlParameter("@LIC_DLASTLOGIN", objLicPc.LastLogIn));
                command.Transaction = tx;
                command.ExecuteNonQuery();
                tx.Commit();
                return mensaje;
            }
            catch (Exception ex)
            {
                tx.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                    connection.Close();
                connection.Dispose();
            }
        }

        

               

        /// <summary>
        /// An empty list is returned when there are no rows. Each row goes through
        /// Read_From_DataReader, so KeyValid in the results is the decrypted value. The catch only
        /// rethrows.
        /// </summary>
        public static List<VOLicPc> Get_AllLicPC()
        {
            try
            {
                List<VOLicPc> lista = new List<VOLicPc>();
                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand command = new SqlCommand("spGet_AllLicPc", con);
                    command.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        lista.Add(Read_From_DataReader(reader));
                    }
                }
                return lista;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reuses spGet_AllLicPc but keeps only the first row's LIC_CKEYVALID, decrypted. It
        /// returns string.Empty when no rows come back, and which row counts as first depends on
        /// the procedure's ordering.
        /// </summary>
        public static string Get_FirstLicPC()
        {
            try
            {
                string respuesta = string.Empty;
                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand command = new SqlCommand("spGet_AllLicPc", con);
                    command.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                        respuesta = Encryptor.Decrypt(reader["LIC_CKEYVALID"].ToString());
                }
                return respuesta;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Matches on the CpuId and HdId pair taken from the probe object; its other fields are not
        /// sent. Returns null when no row is found, otherwise a new VOLicPc built from the row
        /// rather than the probe.
        /// </summary>
        public static VOLicPc Buscar(VOLicPc pLicPCBuscar)
        {
            try
            {
                VOLicPc voTemp = null;
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    SqlCommand command = new SqlCommand("spGet_LicPc", conn);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@LIC_CCPUID", pLicPCBuscar.CpuId));
                    command.Parameters.Add(new SqlParameter("@LIC_CHDID", pLicPCBuscar.HdId));
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                        voTemp = Read_From_DataReader(reader);
                }
                return voTemp;
            }
            catch (Exception)
            {
                throw;
            }
        }

        
        #endregion

        #region Métodos privados

        /// <summary>
        /// Only the key column is decrypted; cpu, disk and PC name are taken as stored, with NULL
        /// becoming "" via DBNull.ToString.
        /// </summary>
        private static VOLicPc Read_From_DataReader(SqlDataReader reader)
        {
            string cpuId = reader["LIC_CCPUID"].ToString();
            string hdId = reader["LIC_CHDID"].ToString();
            string pcName = reader["LIC_CPCNAME"].ToString();
            string keyValid = Encryptor.Decrypt(reader["LIC_CKEYVALID"].ToString());
            DateTime? lastLogIn = null;
            // A NULL last-login column yields a null LastLogIn instead of a default date;
            // otherwise Convert.ToDateTime turns the stored value into a DateTime.
            if (reader["LIC_DLASTLOGIN"] != DBNull.Value)
                lastLogIn = Convert.ToDateTime(reader["LIC_DLASTLOGIN"]);

            return new VOLicPc(cpuId, hdId, pcName, keyValid, lastLogIn);
        }        
        
        #endregion
        


    }
}
