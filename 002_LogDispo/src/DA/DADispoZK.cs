/*
 * Reads and writes device records through SQL Server stored procedures, and each call opens its
 * own connection from the BDConexion connection string and closes it before returning. The write
 * methods (Crear, Actualizar, Eliminar) run one procedure inside a transaction and report the
 * outcome as a string. The read methods map each result row to a VODispoZK, and most of them use
 * the shared read_From_DataReader mapper. No state is kept between calls, so the methods can be
 * called in any order.
 */
using LogDispo.VO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace LogDispo.DA
{
    public static class Connect
    {
        /// <summary>
        /// Looks up the named entry on each call; if BDConexion is missing from configuration, the
        /// indexer yields null and reading ConnectionString throws NullReferenceException.
        /// </summary>
        public static string getConexion()
        {
            return ConfigurationManager.ConnectionStrings["BDConexion"].ConnectionString;
        }
    }

    public class DADispoZK
    {
        /// <summary>
        /// Inserts a device by passing all six fields to spCrear_Dispositivo. It returns "OK" on
        /// success; otherwise it rolls back and returns the exception message, so callers must
        /// check the string, because no exception reaches them.
        /// </summary>
        public string Crear(VODispoZK objDispo)
        {
            string resultado = "OK";
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            // Starts as null so the catch block can tell whether the failure came before
            // BeginTransaction, when there is nothing to roll back.
            SqlTransaction transaction = null;
            SqlCommand comand;
            try
            {
                if (conexion.State != ConnectionState.Open)
                    conexion.Open();
                transaction = conexion.BeginTransaction();
                comand = new SqlCommand("spCrear_Dispositivo", conexion);
                comand.CommandType = CommandType.StoredProcedure;
                comand.Parameters.Add(new SqlParameter("@DIS_NID", objDispo.Codigo));
                comand.Parameters.Add(new SqlParameter("@DIS_CNOMBRE", objDispo.Descripcion));
                comand.Parameters.Add(new SqlParameter("@DIS_NTIPOCONEXION", objDispo.TipoConexion));
                comand.Parameters.Add(new SqlParameter("@DIS_CIP", objDispo.IP));
                comand.Parameters.Add(new SqlParameter("@DIS_NPUERTO", objDispo.Puerto));
                comand.Parameters.Add(new SqlParameter("@DIS_NFAMILIA", objDispo.FamilyDispoId));
                // The command must be enlisted explicitly, because SqlClient refuses to execute a
                // command on a connection with a pending local transaction unless its Transaction
                // property is set.
                comand.Transaction = transaction;
                comand.ExecuteNonQuery();
                transaction.Commit();

                return resultado;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                // Runs on both the success and the error path, so the connection is released even
                // after the return inside try.
                if (conexion.State != ConnectionState.Closed)
                    conexion.Close();
                conexion.Dispose();
            }
        }

        public string Actualizar(VODispoZK objDispo)
        {
            string resultado = "OK";
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction transaction = null;
            SqlCommand comand;
            try
            {
                if (conexion.State != ConnectionState.Open)
                    conexion.Open();
                transaction = conexion.BeginTransaction();
                comand = new SqlCommand("spActualizar_Dispositivo", conexion);
                comand.CommandType = CommandType.StoredProcedure;
                comand.Parameters.Add(new SqlParameter("@DIS_NID", objDispo.Codigo));
                comand.Parameters.Add(new SqlParameter("@DIS_CNOMBRE", objDispo.Descripcion));
                comand.Parameters.Add(new SqlParameter("@DIS_NTIPOCONEXION", objDispo.TipoConexion));
                comand.Parameters.Add(new SqlParameter("@DIS_CIP", objDispo.IP));
                comand.Parameters.Add(new SqlParameter("@DIS_NPUERTO", objDispo.Puerto));
                comand.Parameters.Add(new SqlParameter("@DIS_NFAMILIA", objDispo.FamilyDispoId));
                comand.Transaction = transaction;
                comand.ExecuteNonQuery();
                transaction.Commit();

                return resultado;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                if (conexion.State != ConnectionState.Closed)
                    conexion.Close();
                conexion.Dispose();
            }
        }

        public string Eliminar(string idEntidadBasica)
        {
            string resultado = "OK";
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction transaction = null;
            SqlCommand comand;
            try
            {
                if (conexion.State != ConnectionState.Open)
                    conexion.Open();
                transaction = conexion.BeginTransaction();
                comand = new SqlCommand("spEliminar_Dispositivo", conexion);
                comand.CommandType = CommandType.StoredProcedure;
                comand.Parameters.Add(new SqlParameter("@DIS_NID", idEntidadBasica));
                comand.Transaction = transaction;
                comand.ExecuteNonQuery();
                transaction.Commit();

                return resultado;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                if (conexion.State != ConnectionState.Closed)
                    conexion.Close();
                conexion.Dispose();
            }
        }

        /// <summary>
        /// Returns the first row of spGet_Dispo mapped by read_From_DataReader, or null when the
        /// procedure returns no rows. Unlike the write methods, it lets database errors propagate
        /// as exceptions.
        /// </summary>
        public VODispoZK Buscar(string idEntidadBasica)
        {
            VODispoZK objDispo = null;
            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("spGet_Dispo", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@DIS_NID", idEntidadBasica));
                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.Read())
                    objDispo = read_From_DataReader(dr);
            }

            return objDispo;
        }

        /// <summary>
        /// Loads every row of spGet_AllDispo; an empty result gives an empty list, not null. The
        /// catch only rethrows, so exceptions reach the caller unchanged.
        /// </summary>
        public List<VODispoZK> GetALL()
        {
            try
            {
                List<VODispoZK> idsDispo = new List<VODispoZK>();
                using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand("spGet_AllDispo", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        idsDispo.Add(read_From_DataReader(dr));
                    }
                }
                return idsDispo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string get_cadCodigo()
        {
            return "Código Horario";
        }

        public string get_cadDescripcion()
        {
            return "Nombre Horario";
        }

        /// <summary>
        /// The result is whatever Buscar returns, including null.
        /// </summary>
        public IDispositivo TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }

        public IDispositivo TraeDato(int Id)
        {
            return null;
        }

        /// <summary>
        /// Unlike the other readers, this maps only the Codigo and Descripcion columns, so every
        /// other VODispoZK property keeps its default. Campo and Filtro are passed unchanged to
        /// spGet_Dispositivo_Filtro.
        /// </summary>
        public List<VODispoZK> TraeListaDatos(string Campo, string Filtro)
        {
            try
            {
                VODispoZK dispoMod;
                List<VODispoZK> dispo = new List<VODispoZK>();
                using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand("spGet_Dispositivo_Filtro", cn);
                    cmd.Parameters.Add(new SqlParameter("@Campo", Campo));
                    cmd.Parameters.Add(new SqlParameter("@Filtro", Filtro));
                    cmd.CommandType = CommandType.StoredProcedure;
                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        dispoMod = new VODispoZK();

                        if (dr["Codigo"] != DBNull.Value)
                            dispoMod.Codigo = Convert.ToInt32(dr["Codigo"]);

                        if (dr["Descripcion"] != DBNull.Value)
                            dispoMod.Descripcion = Convert.ToString(dr["Descripcion"]);

                        dispo.Add(dispoMod);
                    }
                    // Returning inside the using block still disposes the connection as the method
                    // exits.
                    return dispo;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shared mapper for Buscar, GetALL and TraeLista_Dispositivo, so each of their procedures
        /// must return all seven columns read here. A missing column makes the indexer throw
        /// IndexOutOfRangeException, while a DBNull value only leaves that property at its default.
        /// </summary>
        private static VODispoZK read_From_DataReader(SqlDataReader reader)
        {
            VODispoZK obj = new VODispoZK();

            if (reader["DIS_NID"] != DBNull.Value)
                      obj.Codigo = Convert.ToInt32(reader["DIS_NID"]);

            if (reader["DIS_CNOMBRE"] != DBNull.Value)
                obj.Descripcion = reader["DIS_CNOMBRE"].ToString();

            if (reader["DIS_NTIPOCONEXION"] != DBNull.Value)
                obj.TipoConexion = Convert.ToInt32(reader["DIS_NTIPOCONEXION"]);

            if (reader["TIPOCNXSTR"] != DBNull.Value)
                obj.TipoConexionSTR = reader["TIPOCNXSTR"].ToString();

            if (reader["DIS_CIP"] != DBNull.Value)
                obj.IP = reader["DIS_CIP"].ToString();

            if (reader["DIS_NPUERTO"] != DBNull.Value)
                obj.Puerto = Convert.ToInt32(reader["DIS_NPUERTO"]);

            if (reader["DIS_NFAMILIA"] != DBNull.Value)
                obj.FamilyDispoId = Convert.ToInt32(reader["DIS_NFAMILIA"]);

            // Derives the family label from the id; for example, DIS_NFAMILIA 2 gives "B&W". Any
            // id other than 1, 2 or 3 leaves FamilyDispoStr unset. These pairs match the list in
            // DATipoConexion.Get_FamiliaTipoDispositivo and must be kept in step with it.
            if (obj.FamilyDispoId == 1)
                obj.FamilyDispoStr = "TFT";
            else if(obj.FamilyDispoId == 2)
                obj.FamilyDispoStr = "B&W";
            else if (obj.FamilyDispoId == 3)
                obj.FamilyDispoStr = "FACE";



            return obj;
        }

        /// <summary>
        /// Static, so it needs no instance. It returns the rows that spGet_Lista_Conexion gives for
        /// the integer id, mapped the same way as GetALL, or an empty list when there are none.
        /// </summary>
        public static List<VODispoZK> TraeLista_Dispositivo(int codigo)
        {
            List<VODispoZK> dispositivos = new List<VODispoZK>();
            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("spGet_Lista_Conexion", cn);
                cmd.Parameters.Add(new SqlParameter("@DIS_NID", codigo));
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    dispositivos.Add(read_From_DataReader(dr));
                }
            }
            return dispositivos;
        }
    }
}
