/*
 * Reads and writes Clasificador rows in SQL Server through stored procedures, keyed on @CLA_CID
 * with @CLA_CNOMBRE as the text. Each write method opens its own connection, wraps a single
 * procedure call in a local transaction and returns "OK" after commit or the exception message
 * after rollback, never throwing. The lookups open separate connections and let exceptions
 * propagate. Buscar and GetALL map CLA_ columns into VOClasificador objects via
 * read_From_DataReader, while TraeListaDatos maps Codigo/Descripcion columns into base
 * VOEntidadBasica objects. Nothing is cached or shared between calls.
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
    /// Stateless: with no fields, each method call stands alone and needs no prior call.
    /// </summary>
    public class DAClasificador : IDataSourceUCB, IDataCRUDgral
    {
        #region IDataCRUDgral Members

        /// <summary>
        /// Inserts through SpCrear_Clasificador. The caller learns of failure only from the
        /// returned string, which holds the exception Message whenever it differs from "OK".
        /// </summary>
        public String Crear(VOEntidadBasica objEntidadBasica)
        {
            string mensaje = "OK";
            String strConnection = Connect.getConexion();
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction tx = null;

            try
            {
                // A newly constructed SqlConnection is Closed, so this branch always opens it.
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                tx = connection.BeginTransaction();
                SqlCommand command = new SqlCommand("SpCrear_Clasificador", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@CLA_CID", objEntidadBasica.Codigo));
                command.Parameters.Add(new SqlParameter("@CLA_CNOMBRE", objEntidadBasica.Descripcion));
                // Enlisting the command in tx is required; executing on a connection that has an
                // open local transaction without setting Transaction is rejected by SqlClient.
                command.Transaction = tx;
                command.ExecuteNonQuery();
                tx.Commit();
                return mensaje;
            }
            catch (Exception ex)
            {
                // The null check covers failures in Open or BeginTransaction, before any
                // transaction exists to undo.
                if (tx != null) tx.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                // Executes after either return, releasing the connection on success and on failure
                // alike.
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
                connection.Dispose();
            }
        }

        /// <summary>
        /// Mirrors Crear but calls spActualizar_Clasificador; the same two values, code and
        /// description, are sent.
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
                SqlCommand command = new SqlCommand("spActualizar_Clasificador", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@CLA_CID", objEntidadBasica.Codigo));
                command.Parameters.Add(new SqlParameter("@CLA_CNOMBRE", objEntidadBasica.Descripcion));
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
        /// Only the code is sent to spEliminar_Clasificador; results follow the same
        /// "OK"-or-message rule as Crear.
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

                SqlCommand command = new SqlCommand("spEliminar_Clasificador", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@CLA_CID", idEntidadBasica));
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
        /// Exceptions are not caught here. Null comes back when the procedure returns no row;
        /// otherwise only the first row is mapped, as a VOClasificador typed as its base class.
        /// </summary>
        public VOEntidadBasica Buscar(String idEntidadBasica)
        {            
            VOClasificador voTemp = null;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("spGet_Clasificador", conn);
                command.Parameters.Add(new SqlParameter("@CLA_CID", idEntidadBasica));

                command.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                    voTemp = read_From_DataReader(reader);
            }
            return voTemp;
        }

        /// <summary>
        /// No rows give an empty list rather than null; the bare rethrow keeps the original stack
        /// trace and changes nothing else.
        /// </summary>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> lstClasificador = new List<VOEntidadBasica>();

                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand command = new SqlCommand("spGet_AllClasificador", con);
                    command.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        lstClasificador.Add(read_From_DataReader(reader));
                    }
                }
                return lstClasificador;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region IDataSourceUCB Members

        /// <summary>
        /// Constant text returned regardless of any data.
        /// </summary>
        public string get_cadCodigo()
        {
            return "Código Clasificador";
        }

        public string get_cadDescripcion()
        {
            // Includes a trailing space in the returned text.
            return "Descripción ";
        }

        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }

        /// <summary>
        /// Always null; the Id argument is never used, so lookups work only through the string
        /// overload.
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
        public List<VOEntidadBasica> TraeListaDatos(String Campo, String Filtro)
        {
            try
            {

                List<VOEntidadBasica> lstTemp = new List<VOEntidadBasica>();
                VOEntidadBasica voTemp;
                using (var conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    var command = new SqlCommand("spGet_Clasificador_Filtro", conn);

                    // Campo and Filtro are handed to spGet_Clasificador_Filtro as parameters, and
                    // the procedure alone decides which rows match.
                    command.Parameters.Add(new SqlParameter("@Campo", Campo));
                    command.Parameters.Add(new SqlParameter("@Filtro", Filtro));
                    command.CommandType = CommandType.StoredProcedure;



                    var reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        voTemp = new VOEntidadBasica();
                        // The filter result is read by the column names Codigo and Descripcion,
                        // which must exist or the indexer throws IndexOutOfRangeException. NULL
                        // values are skipped and leave the property at its constructed default.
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
        /// DBNull.ToString returns an empty string, so NULL CLA_CID or CLA_CNOMBRE values arrive as
        /// "" rather than null.
        /// </summary>
        private static VOClasificador read_From_DataReader(SqlDataReader reader)
        {
            string codigo = reader["CLA_CID"].ToString();
            string nombre = reader["CLA_CNOMBRE"].ToString();            
            return new VOClasificador(codigo, nombre);
        }
    }
}
