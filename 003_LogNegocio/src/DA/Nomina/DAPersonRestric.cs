/*
 * Creates, updates, deletes, finds and lists rows of the NOM_PERSONRESTRIC table, each holding a
 * code, a name and a company. Every method uses parameterized inline SQL except the filtered list,
 * which calls a stored procedure. Write methods each open their own connection and transaction,
 * then commit and return "OK", or roll back and return the exception text; read methods let
 * exceptions propagate. Null codes, names and companies are sent as empty strings throughout, so
 * the table receives '' rather than NULL for them. The interface members wrap Buscar and the
 * filtered query, and return fixed labels.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using LogNegocio.VO.Nomina;
using LogNegocio.VO;
using LogNegocio.DA;
using System.Collections.Generic;

#endregion

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Has no fields, so calls are independent and need no order.
    /// </summary>
    public class DAPersonRestric : IDataSourceUCB, IDataCRUDgral
    {
        #region Metodos Implementados

        /// <summary>
        /// Crea un nuevo registro en la base de datos
        /// </summary>
        /// <param name="objEntidadBasica"></param>
        /// <returns></returns>
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            // The cast is outside the try: any other subtype throws InvalidCastException to the
            // caller, while a null argument fails inside the try and its message is returned.
            VOPersonRestric obj = (VOPersonRestric)objEntidadBasica;

            string resultado = "OK";
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction oTran = null;
            SqlCommand cmd;
            try
            {
                if (conexion.State != System.Data.ConnectionState.Open)
                    conexion.Open();
                oTran = conexion.BeginTransaction();
                //Ejecucion del insert
                string vSql = "Insert Into NOM_PERSONRESTRIC VALUES(@RES_CID,@RES_CNOMBRE,@RES_CEMPRESA)";
                // With no column list in the INSERT, the values are matched to the table's columns
                // by position, not by name.
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.Text;
                // ?? turns a null property into an empty string, so the parameter always carries a
                // value and the row stores '' instead of NULL.
                cmd.Parameters.Add(new SqlParameter("@RES_CID", obj.Codigo ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@RES_CNOMBRE", obj.Descripcion ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@RES_CEMPRESA", obj.Empresa ?? string.Empty));
                cmd.Transaction = oTran;
                // The row count is not checked; only an exception changes the result from "OK".
                cmd.ExecuteNonQuery();
                oTran.Commit();
                return resultado;
            }
            catch (Exception ex)
            {
                // oTran stays null if opening the connection or starting the transaction failed,
                // so the rollback is skipped.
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
        /// Actualiza un registro en la base de datos
        /// </summary>
        /// <param name="objEntidadBasica"></param>
        /// <returns></returns>
        public string Actualizar(VOEntidadBasica objEntidadBasica)
        {
            // Same cast rule as Crear.
            VOPersonRestric obj = (VOPersonRestric)objEntidadBasica;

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
                string vSql = "Update NOM_PERSONRESTRIC SET  RES_CNOMBRE = @RES_CNOMBRE ,RES_CEMPRESA = @RES_CEMPRESA WHERE RES_CID = @RES_CID";
                // RES_CID is used only to find the row, while name and company are overwritten. A
                // code that matches nothing updates zero rows yet still returns "OK".
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@RES_CID", obj.Codigo ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@RES_CNOMBRE", obj.Descripcion ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@RES_CEMPRESA", obj.Empresa ?? string.Empty));
                // The command has to be enlisted in the open transaction before it can run on this
                // connection.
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
                string vSql = "DELETE NOM_PERSONRESTRIC WHERE RES_CID = @RES_CID";
                // T-SQL allows DELETE without FROM. A null id becomes '', which deletes only rows
                // whose code is empty.
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.Text;

                //Parametros del Delete
                cmd.Parameters.Add(new SqlParameter("@RES_CID", idEntidadBasica ?? string.Empty));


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
            // Null when no row has this code, which is what TraeDato passes back.
            VOPersonRestric objVoPersonRestric = null;
            using (SqlConnection conectar = new SqlConnection(Connect.getConexion()))
            {
                conectar.Open();
                // SELECT * works here because read_From_DataReader reads columns by name, not by
                // position.
                string vSql = "SELECT * FROM NOM_PERSONRESTRIC WHERE RES_CID = @RES_CID";

                SqlCommand comando = new SqlCommand(vSql, conectar);
                comando.Parameters.Add(new SqlParameter("@RES_CID", idEntidadBasica ?? string.Empty));
                comando.CommandType = System.Data.CommandType.Text;
                SqlDataReader reader = comando.ExecuteReader();
                // If several rows share the code, only the first one read is returned.
                if (reader.Read())
                    objVoPersonRestric = read_From_DataReader(reader);
            }
            return objVoPersonRestric;


        }
        /// <summary>
        /// Trae los registros de la base de datos, no existen condiciones para la busqueda
        /// </summary>
        /// <returns></returns>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> listaVoPersonRestric = new List<VOEntidadBasica>();
                using (SqlConnection conectar = new SqlConnection(Connect.getConexion()))
                {
                    conectar.Open();
                    // Lists every row with no filter or ORDER BY, so the order is whatever the
                    // server returns.
                    string vSql = "SELECT * FROM NOM_PERSONRESTRIC";
                    SqlCommand cmd = new SqlCommand(vSql, conectar);
                    cmd.CommandType = System.Data.CommandType.Text;
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                        listaVoPersonRestric.Add(read_From_DataReader(reader));
                }
                return listaVoPersonRestric;

            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the stack trace.
                throw;
            }


        }

        #endregion
        #region interface

        /// <summary>
        /// Fixed labels for the code and name; the description label keeps its trailing space.
        /// </summary>
        public string get_cadCodigo()
        {
            return "Código Persona";
        }
        public string get_cadDescripcion()
        {
            return "Nombre ";
        }
        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }
        /// <summary>
        /// Returns null for every Id without querying.
        /// </summary>
        public VOEntidadBasica TraeDato(int Id)
        {
            return null;
        }
        /// <summary>
        /// This is the only method here that calls a stored procedure, which must return columns
        /// named Codigo and Descripcion. The objects built are plain VOEntidadBasica, not
        /// VOPersonRestric, so they carry no Empresa.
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
                    SqlDataReader reader = new SqlCommand("spGet_PersonRestric_Filtro", conexion)
                    {
                        Parameters = { 
                                  new SqlParameter("@Campo",Campo)
                                , new SqlParameter("@Filtro",Filtro)
                            },CommandType = System.Data.CommandType.StoredProcedure
                    }.ExecuteReader();

                    while (reader.Read())
                    {
                        obj = new VOEntidadBasica();

                        // NULL values leave the property unset rather than throwing or becoming an
                        // empty string.
                        if (reader["Codigo"] != DBNull.Value) obj.Codigo = Convert.ToString(reader["Codigo"]);
                        if (reader["Descripcion"] != DBNull.Value) obj.Descripcion = Convert.ToString(reader["Descripcion"]);                    

                        listaIn.Add(obj);
                    }
                    return listaIn;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region

        /// <summary>
        /// Retorna un PersonRestric leyendo de un SqlDataReader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static VOPersonRestric read_From_DataReader(SqlDataReader reader)
        {
            // ToString turns a NULL column into an empty string, so none of the three fields comes
            // back null for a found row.
            string codigo = reader["RES_CID"].ToString();
            string descripcion = reader["RES_CNOMBRE"].ToString();
            string empresa = reader["RES_CEMPRESA"].ToString();
            return new VOPersonRestric(codigo, descripcion,empresa);
        }

        #endregion
    }
}
