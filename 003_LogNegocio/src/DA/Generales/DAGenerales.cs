/*
 * Creates, updates, deletes, finds and lists records that each hold a string code, a description,
 * a data-type id, a value and a flag, all through stored procedures on connections built from
 * Connect.getConexion. The three write methods share one pattern: open a new connection, start a
 * transaction, run one procedure, then commit and return "OK", or roll back and return the
 * exception text. The read methods let exceptions propagate and map full rows through
 * read_From_DataReader. The interface members expose these reads under the names the interfaces
 * require, plus fixed label texts.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using LogNegocio.VO;
using LogNegocio.VO.Generales;
using LogNegocio.DA;
using System.Collections.Generic;

#endregion

namespace LogNegocio.DA.Generales
{
    /// <summary>
    /// Has no fields: every method builds and releases its own connection, so calls need no
    /// particular order.
    /// </summary>
    public class DAGenerales : IDataSourceUCB,IDataCRUDgral
    {
        #region metodos implementados

        /// <summary>
        /// Crea un nuevo registro en la base de datos
        /// </summary>
        /// <param name="objEntidadBasica"></param>
        /// <returns></returns>
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            // The cast sits outside the try, so passing another VOEntidadBasica subtype throws
            // InvalidCastException to the caller instead of returning a message. A null argument
            // passes the cast and fails at obj.Codigo inside the try, which rolls back and returns
            // the NullReferenceException text.
            VOGenerales obj = (VOGenerales)objEntidadBasica;

            string resultado = "OK";
            // Also outside the try: a malformed connection string throws here rather than being
            // returned as text.
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction oTran = null;
            SqlCommand cmd;
            try
            {
                // A freshly built connection is always Closed, so this always opens it.
                if (conexion.State != System.Data.ConnectionState.Open)
                    conexion.Open();
                // If the procedure fails partway, the rollback in catch undoes what it wrote
                // within this transaction.
                oTran = conexion.BeginTransaction();
                //Ejecucion del insert
                string vSql = "spCrear_Generales";
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;  
              
                cmd.Parameters.Add(new SqlParameter("@GEN_CID", obj.Codigo));
                cmd.Parameters.Add(new SqlParameter("@GEN_CDESCRIPCION", obj.Descripcion));
                cmd.Parameters.Add(new SqlParameter("@DAT_NID", obj.TipoDato));
                cmd.Parameters.Add(new SqlParameter("@GEN_CVALOR", obj.Valor));
                cmd.Parameters.Add(new SqlParameter("@GEN_BDELSISTEMA", obj.DelSistema));              
               
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command is enlisted in it, so this must be set before
                // ExecuteNonQuery.
                cmd.Transaction = oTran;
                // The affected-row count is discarded, so "OK" only means no exception was raised.
                cmd.ExecuteNonQuery();
                oTran.Commit();
                return resultado;
            }
            catch (Exception ex)
            {
                // oTran is still null when Open or BeginTransaction threw, and then there is
                // nothing to roll back.
                if (oTran != null)
                    oTran.Rollback();
                // Callers tell success from failure by comparing with "OK"; any other string is
                // the exception message.
                return ex.Message.ToString();
            }
            finally
            {
                if (conexion.State != System.Data.ConnectionState.Closed)
                    conexion.Close();
                // Close and Dispose release the connection, which is not in a using block.
                conexion.Dispose();
            }
        }
        /// <summary>
        /// Actualiza un registro en la base de datos
        /// </summary>
        /// <param name="objEntidadBasica"></param>
        /// <returns></returns>
        public string Actualizar(VOEntidadBasica objEntidadBasica)
        {
            // Same cast rule as Crear: a wrong subtype throws, while null is caught and returned
            // as a message.
            VOGenerales obj = (VOGenerales)objEntidadBasica;

            string resultado = "OK";
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction oTran = null;
            SqlCommand cmd;
            try
            {
                if (conexion.State != System.Data.ConnectionState.Open)
                    conexion.Open();
                oTran = conexion.BeginTransaction();
                //Ejecucion del Update
                string vSql = "spActualizar_Generales";
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;  
              
                // Sends the same five values as Crear; which row changes is decided inside
                // spActualizar_Generales.
                cmd.Parameters.Add(new SqlParameter("@GEN_CID", obj.Codigo));
                cmd.Parameters.Add(new SqlParameter("@GEN_CDESCRIPCION", obj.Descripcion));
                cmd.Parameters.Add(new SqlParameter("@DAT_NID", obj.TipoDato));
                cmd.Parameters.Add(new SqlParameter("@GEN_CVALOR", obj.Valor));
                cmd.Parameters.Add(new SqlParameter("@GEN_BDELSISTEMA", obj.DelSistema));
               
                cmd.Transaction = oTran;
                cmd.ExecuteNonQuery();
                oTran.Commit();
                return resultado;
            }
            catch (Exception ex)
            {
                if (oTran != null)
                    oTran.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                if (conexion.State != System.Data.ConnectionState.Closed)
                    conexion.Close();
                conexion.Dispose();
            }
        }
        /// <summary>
        /// Elimina un registro de la base de datos
        /// </summary>
        /// <param name="idEntidadBasica"></param>
        /// <returns></returns>
        public string Eliminar(string idEntidadBasica)
        {
            string resultado = "OK";
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction oTran = null;
            SqlCommand cmd;
            try
            {
                if (conexion.State != System.Data.ConnectionState.Open)
                    conexion.Open();
                oTran = conexion.BeginTransaction();
                //Ejecucion del Delete
                string vSql = "spEliminar_Generales";
                // Only the code is passed. A code with no matching row still returns "OK" unless
                // the procedure itself raises an error.
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                //Parametros del Delete
                cmd.Parameters.Add(new SqlParameter("@GEN_CID", idEntidadBasica));
                
                
                cmd.Transaction = oTran;
                cmd.ExecuteNonQuery();
                oTran.Commit();
                return resultado;
            }
            catch (Exception err)
            {
                if (oTran != null)
                    oTran.Rollback();
                return err.Message.ToString();
            }
            finally
            {
                if (conexion.State != System.Data.ConnectionState.Closed)
                    conexion.Close();
                conexion.Dispose();
            }
        }
        /// <summary>
        /// Busca un registro en la base de datos
        /// </summary>
        /// <param name="idEntidadBasica"></param>
        /// <returns></returns>


        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            // Stays null when the procedure returns no row, which is how callers, TraeDato
            // included, see a missing code.
            VOGenerales objVoGenerales = null;
            using (SqlConnection conectar = new SqlConnection(Connect.getConexion()))
            {
                conectar.Open();
                string vSql = "spGet_Generales";
                SqlCommand comando = new SqlCommand(vSql, conectar);              
               
                comando.Parameters.Add(new SqlParameter("GEN_CID", idEntidadBasica));
                comando.CommandType = System.Data.CommandType.StoredProcedure;
                SqlDataReader reader = comando.ExecuteReader();
                // Only the first row is mapped; any further rows are ignored.
                if (reader.Read())
                    objVoGenerales = read_From_DataReader(reader);
            }
            return objVoGenerales;
        }
        /// <summary>
        /// Trae los registros de la base de datos, no existen condiciones para la busqueda
        /// </summary>
        /// <returns></returns>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> listaGenerales = new List<VOEntidadBasica>();
                string vCadenaCon = Connect.getConexion();
                using (SqlConnection conectar = new SqlConnection(vCadenaCon))
                {
                    conectar.Open();

                    SqlCommand cmd = new SqlCommand("spGet_AllGenerales", conectar);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    SqlDataReader reader = cmd.ExecuteReader();
                    // Each row is mapped by read_From_DataReader, so a NULL in DAT_NID or
                    // GEN_BDELSISTEMA throws and stops the whole read.
                    while (reader.Read())
                        listaGenerales.Add(read_From_DataReader(reader));
                }
                return listaGenerales;

            }
            catch (Exception)
            {
                // throw; keeps the original stack trace, so read errors reach the caller as
                // exceptions, unlike the write methods that return them as text.
                throw;
            }


        }

        #endregion

        #region interface

        /// <summary>
        /// Fixed label texts, independent of any data.
        /// </summary>
        public string get_cadCodigo()
        {
            return "Código Generales";
        }
        public string get_cadDescripcion()
        {
            return "Nombre Generales";
        }
        /// <summary>
        /// The result is whatever Buscar returns, null included.
        /// </summary>
        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }
        /// <summary>
        /// Returns null for every Id without touching the database, so integer lookups always look
        /// like a miss.
        /// </summary>
        public VOEntidadBasica TraeDato(int Id)
        {
            return null;
        }
        /// <summary>
        /// Unlike GetALL, rows become plain VOEntidadBasica objects with only Codigo and
        /// Descripcion, so spGet_Generales_Filtro must return columns with exactly those names.
        /// Campo and Filtro are passed through unchanged, and their meaning lives in the procedure.
        /// </summary>
        public List<VOEntidadBasica> TraeListaDatos(string Campo, string Filtro)
        {
            try
            {
                VOEntidadBasica obj;

                List<VOEntidadBasica> listaIn = new List<VOEntidadBasica>();



                using (SqlConnection conexion = new SqlConnection(Connect.getConexion()))
                {
                    conexion.Open();
                    SqlDataReader reader = new SqlCommand("spGet_Generales_Filtro", conexion)
                    {
                        Parameters = { 
                                  new SqlParameter("@Campo",Campo)
                                , new SqlParameter("@Filtro",Filtro)
                            },CommandType = System.Data.CommandType.StoredProcedure
                    }.ExecuteReader();

                    while (reader.Read())
                    {
                        obj = new VOEntidadBasica();

                        // A NULL column leaves the property at its default instead of throwing.
                        // For example, a row with Codigo 'A1' and NULL Descripcion yields Codigo
                        // "A1" and Descripcion unset.
                        if (reader["Codigo"] != DBNull.Value) obj.Codigo = Convert.ToString(reader["Codigo"]);
                        if (reader["Descripcion"] != DBNull.Value) obj.Descripcion = Convert.ToString(reader["Descripcion"]);                    

                        listaIn.Add(obj);
                    }
                    // Returning inside using still disposes the connection after the list is
                    // handed back.
                    return listaIn;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region metodos

        /// <summary>
        /// Retorna un VOGenerales leyendo de un SqlDataReader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static VOGenerales read_From_DataReader(SqlDataReader reader)
        {
            // ToString turns any NULL text column into an empty string. For a row with GEN_CVALOR
            // NULL and DAT_NID 3, Valor becomes "" and tipo becomes 3.
            string codigo = reader["GEN_CID"].ToString();
            string descripcion = reader["GEN_CDESCRIPCION"].ToString();
            int tipo = Convert.ToInt32(reader["DAT_NID"]);
            string Valor = reader["GEN_CVALOR"].ToString();
            // A SQL bit converts directly: 1 gives true and 0 gives false.
            bool delSistema = Convert.ToBoolean(reader["GEN_BDELSISTEMA"]);
            return new VOGenerales(codigo, descripcion, tipo, Valor, delSistema);
        }

        #endregion
    }
}
