/*
 * Reads and writes CenCosto rows in SQL Server only through stored procedures, keyed on the
 * @CEN_CID code with @CEN_CNOMBRE as its text. Crear, Actualizar and Eliminar each open a fresh
 * connection and run one procedure inside a local transaction. They report the outcome as a
 * string: "OK" after commit, or the exception message after rollback, so callers must inspect the
 * returned text rather than catch. The read methods also open their own connections but let
 * exceptions escape. Buscar and GetALL build VOCenCosto objects through read_From_DataReader,
 * while TraeListaDatos builds plain VOEntidadBasica objects from differently named columns. No
 * state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using LogNegocio.VO;
using LogNegocio.VO.Nomina;

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Declares no fields, so every call is independent of earlier ones and instances are
    /// interchangeable.
    /// </summary>
    public class DACenCosto : IDataSourceUCB, IDataCRUDgral
    {
        #region IDataCRUDgral Members
        /// <summary>
        /// Inserts through SpCrear_CenCosto. "OK" is returned only after Commit; any exception,
        /// whether from opening, executing or committing, becomes its Message text instead of being
        /// thrown.
        /// </summary>
        public String Crear(VOEntidadBasica objEntidadBasica)
        {
            string mensaje = "OK";
            String strConnection = Connect.getConexion();
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction tx = null;

            try
            {
                // The connection was built just above and starts Closed, so in practice Open
                // always runs here.
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                tx = connection.BeginTransaction();
                SqlCommand command = new SqlCommand("SpCrear_CenCosto", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@CEN_CID", objEntidadBasica.Codigo));
                command.Parameters.Add(new SqlParameter("@CEN_CNOMBRE", objEntidadBasica.Descripcion));
                // The command must be enlisted in tx explicitly; SqlClient refuses to execute a
                // command on a connection with a pending local transaction when the command's
                // Transaction is unset.
                command.Transaction = tx;
                command.ExecuteNonQuery();
                tx.Commit();
                return mensaje;
            }
            catch (Exception ex)
            {
                // tx is still null when Open or BeginTransaction failed, so rollback is attempted
                // only once a transaction exists.
                if (tx != null) tx.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                // Runs on both return paths, so the connection is closed and disposed whether the
                // method returned "OK" or an error message.
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
                connection.Dispose();
            }
        }
        /// <summary>
        /// Same open, transaction and commit-or-message flow as Crear, calling
        /// spActualizar_CenCosto with the same two parameters taken from the entity.
        /// </summary>
        public String Actualizar(VOEntidadBasica objEntidadBasica)
        {
            string mensaje = "OK";
            String strConnection = Connect.getConexion();
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction tx = null;

            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                tx = connection.BeginTransaction();
                SqlCommand command = new SqlCommand("spActualizar_CenCosto", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@CEN_CID", objEntidadBasica.Codigo));
                command.Parameters.Add(new SqlParameter("@CEN_CNOMBRE", objEntidadBasica.Descripcion));
                command.Transaction = tx;
                command.ExecuteNonQuery();
                tx.Commit();
                return mensaje;
            }
            catch (Exception ex)
            {
                if (tx != null) tx.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
                connection.Dispose();
            }
        }
        /// <summary>
        /// Sends only the code; the transaction handling and the "OK"-or-message result match
        /// Crear.
        /// </summary>
        public String Eliminar(String idEntidadBasica)
        {
            
            string mensaje = "OK";
            String strConnection = Connect.getConexion();
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction tx = null;

            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }
                tx = connection.BeginTransaction();

                SqlCommand command = new SqlCommand("spEliminar_CenCosto", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@CEN_CID", idEntidadBasica));
                command.Transaction = tx;
                command.ExecuteNonQuery();
                tx.Commit();
                return mensaje;
            }
            catch (Exception ex)
            {
                if (tx != null) tx.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
                connection.Dispose();
            }
        }
        /// <summary>
        /// There is no catch here, unlike the write methods, so connection or procedure errors
        /// reach the caller. Only the first returned row is read, and with no row the result is
        /// null. The object built is a VOCenCosto returned through its base type.
        /// </summary>
        public VOEntidadBasica Buscar(String idEntidadBasica)
        {            
            VOCenCosto voTemp = null;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("spGet_CenCosto", conn);
                command.Parameters.Add(new SqlParameter("@CEN_CID", idEntidadBasica));
                command.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                    voTemp = read_From_DataReader(reader);
            }
            return voTemp;
        }
        /// <summary>
        /// Returns an empty list, not null, when the procedure yields no rows. The catch only
        /// rethrows with the original stack, so errors behave as if it were absent.
        /// </summary>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> lstCenCosto = new List<VOEntidadBasica>();

                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand command = new SqlCommand("spGet_AllCenCosto", con);
                    command.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        lstCenCosto.Add(read_From_DataReader(reader));
                    }
                }
                return lstCenCosto;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region IDataSourceUCB Members

        /// <summary>
        /// Fixed literal, the same on every call and independent of any data.
        /// </summary>
        public string get_cadCodigo()
        {
            return "Código Centro";
        }

        public string get_cadDescripcion()
        {
            // The trailing space is part of the returned text.
            return "Descripción ";
        }

        /// <summary>
        /// Returns the result of Buscar, which is null when the code is not found.
        /// </summary>
        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }

        /// <summary>
        /// The integer argument is ignored and null is always returned, so only the string overload
        /// of TraeDato finds records.
        /// </summary>
        public VOEntidadBasica TraeDato(int Id)
        {
            return null;
        }

        /// <summary>
        ///Recibe campo y filtro y devuelve List<VOEntidadBasica>
        /// </summary>
        /// <param name="Campo"></param>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public  List<VOEntidadBasica> TraeListaDatos(String Campo, String Filtro)
        {
            try
            {
                
                List<VOEntidadBasica> lstTemp = new List<VOEntidadBasica>();
                VOEntidadBasica voTemp;
                using (var conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    var command = new SqlCommand("spGet_CenCosto_Filtro", conn);

                    // Campo and Filtro travel as parameter values to spGet_CenCosto_Filtro; how
                    // they select rows is decided entirely by that procedure.
                    command.Parameters.Add(new SqlParameter("@Campo", Campo));
                    command.Parameters.Add(new SqlParameter("@Filtro", Filtro));
                    command.CommandType = CommandType.StoredProcedure;
                   


                    var reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        voTemp = new VOEntidadBasica();
                        // Columns are read as Codigo and Descripcion, not CEN_CID/CEN_CNOMBRE, so
                        // the filter procedure must return those names; a missing column throws
                        // IndexOutOfRangeException. A NULL value leaves the property at whatever
                        // VOEntidadBasica's constructor set.
                        if (reader["Codigo"] != DBNull.Value)
                            voTemp.Codigo = Convert.ToString(reader["Codigo"]);
                        if (reader["Descripcion"] != DBNull.Value)
                            voTemp.Descripcion = Convert.ToString(reader["Descripcion"]);
                        lstTemp.Add(voTemp);
                    }
                }
                return lstTemp;

            }

            catch (Exception)
            {
                throw;
            }
        }

        #endregion
        /// <summary>
        /// Calling ToString on a NULL column (DBNull) yields an empty string, so NULL codes or
        /// names come back as "" rather than null; a missing column name throws.
        /// </summary>
        private static VOCenCosto read_From_DataReader(SqlDataReader reader)
        {
            string codigo = reader["CEN_CID"].ToString();
            string nombre = reader["CEN_CNOMBRE"].ToString();
            return new VOCenCosto(codigo, nombre);
        }
    }
}
