/*
 * Reads and writes Sucursal rows in SQL Server through stored procedures, keyed on @SUC_CID with
 * @SUC_CNOMBRE as the text. Writes open a fresh connection, run one procedure in a local
 * transaction and return "OK" after commit or the exception message after rollback. Reads use
 * their own connections and propagate exceptions. Buscar and GetALL go through
 * read_From_DataReader to produce VOSucursal objects, while TraeListaDatos yields base
 * VOEntidadBasica objects from Codigo/Descripcion columns. The class keeps no state.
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
    /// No fields are declared, so calls share nothing and can happen in any order.
    /// </summary>
    public class DASucursal : IDataSourceUCB, IDataCRUDgral
    {
        #region IDataCRUDgral Members

        /// <summary>
        /// Inserts through SpCrear_Sucursal and reports the outcome as text: "OK" after Commit,
        /// otherwise the exception Message, with nothing thrown to the caller.
        /// </summary>
        public String Crear(VOEntidadBasica objEntidadBasica)
        {
            string mensaje = "OK";
            String strConnection = Connect.getConexion();
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction tx = null;

            try
            {
                // Always true for the connection created just above, which starts Closed.
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                tx = connection.BeginTransaction();
                SqlCommand command = new SqlCommand("SpCrear_Sucursal", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@SUC_CID", objEntidadBasica.Codigo));
                command.Parameters.Add(new SqlParameter("@SUC_CNOMBRE", objEntidadBasica.Descripcion));
                // Setting Transaction is needed because SqlClient refuses to run a command on a
                // connection holding a local transaction unless the command is enlisted in it.
                command.Transaction = tx;
                command.ExecuteNonQuery();
                tx.Commit();
                return mensaje;
            }
            catch (Exception ex)
            {
                // When Open or BeginTransaction fails, tx is still null and there is nothing to
                // roll back.
                if (tx != null) tx.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                // Closes and disposes on every exit, whether "OK" or an error text was returned.
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
                connection.Dispose();
            }
        }

        /// <summary>
        /// Same flow as Crear against spActualizar_Sucursal, sending the same code and description
        /// parameters.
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
                SqlCommand command = new SqlCommand("spActualizar_Sucursal", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@SUC_CID", objEntidadBasica.Codigo));
                command.Parameters.Add(new SqlParameter("@SUC_CNOMBRE", objEntidadBasica.Descripcion));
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
        /// Sends only the code to spEliminar_Sucursal; the result string follows the same rule as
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

                SqlCommand command = new SqlCommand("spEliminar_Sucursal", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@SUC_CID", idEntidadBasica));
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
        /// Unlike the writes, this lets any exception propagate. It reads at most the first row and
        /// returns null when there is none; a found row is returned as a VOSucursal through the
        /// base type.
        /// </summary>
        public VOEntidadBasica Buscar(String idEntidadBasica)
        {            
            VOSucursal voTemp = null;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("spGet_Sucursal", conn);
                command.Parameters.Add(new SqlParameter("@SUC_CID", idEntidadBasica));
                command.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                    voTemp = read_From_DataReader(reader);
            }
            return voTemp;
        }

        /// <summary>
        /// Yields an empty list when there are no rows; the catch block only rethrows, keeping the
        /// original stack.
        /// </summary>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> lstSucursal = new List<VOEntidadBasica>();

                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand command = new SqlCommand("spGet_AllSucursal", con);
                    command.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        lstSucursal.Add(read_From_DataReader(reader));
                    }
                }
                return lstSucursal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region IDataSourceUCB Members

        public string get_cadCodigo()
        {
            // A fixed literal, the same on every call.
            return "Código Sucursal";
        }

        public string get_cadDescripcion()
        {
            // The returned text ends with a space.
            return "Descripción ";
        }

        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }

        /// <summary>
        /// Ignores Id and returns null every time, so only the string overload resolves a Sucursal.
        /// </summary>
        public VOEntidadBasica TraeDato(int Id)
        {
            return null;
        }
        #endregion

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
                    // Declared outside the interface region but still public. Campo and Filtro go
                    // to spGet_Sucursal_Filtro as parameter values, leaving row selection to that
                    // procedure.
                    var command = new SqlCommand("spGet_Sucursal_Filtro", conn);

                    command.Parameters.Add(new SqlParameter("@Campo", Campo));
                    command.Parameters.Add(new SqlParameter("@Filtro", Filtro));
                    command.CommandType = CommandType.StoredProcedure;



                    var reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        voTemp = new VOEntidadBasica();
                        // Reads Codigo and Descripcion, not the SUC_ names, so the procedure must
                        // return columns with those names or the indexer throws
                        // IndexOutOfRangeException. NULL leaves the property as constructed.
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
        /// <summary>
        /// A NULL SUC_CID or SUC_CNOMBRE turns into "" because DBNull.ToString returns an empty
        /// string.
        /// </summary>
        private static VOSucursal read_From_DataReader(SqlDataReader reader)
        {
            string codigo = reader["SUC_CID"].ToString();
            string nombre = reader["SUC_CNOMBRE"].ToString();            
            return new VOSucursal(codigo, nombre);
        }
    }
}
