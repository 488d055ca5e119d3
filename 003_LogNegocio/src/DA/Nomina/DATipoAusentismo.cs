/*
 * Maintains a catalogue of tipos de ausentismo, each a caller-supplied string code with a name,
 * through stored procedures keyed by @AUT_CID. Write methods each open a connection, run one
 * procedure in a transaction and return "OK" or the exception message. Read methods map rows with
 * read_From_DataReader and let exceptions propagate. The IDataSourceUCB members expose the same
 * data: a lookup by code reuses Buscar, and filtered lists come back as plain VOEntidadBasica code
 * and description pairs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using LogNegocio.VO;
using LogNegocio.VO.Nomina;
using LogNegocio.DA;

namespace LogNegocio.DA.Nomina
{
   /// <summary>
   /// Records are keyed by the string code AUT_CID rather than a numeric id, so Crear, Actualizar,
   /// Eliminar and Buscar all pass that code.
   /// </summary>
   public class DATipoAusentismo : IDataSourceUCB, IDataCRUDgral
    {
       //Atributos 
        public String cadTitulo = "Tipo Ausentismo";
        public String cadCodigo = "Código Ausentismo";
        public String cadDescripcion = "Descripción Ausentismo";

        /// <summary>
        /// Función que se encarga de INSERTAR registros.
        /// </summary>
        /// <param name="objEntidadBasica"></param>
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            // objEntidadBasica is used through the base type, so no cast is needed; a null
            // argument fails inside the try block and comes back as the returned message.
            string strResultado = "OK";
            SqlConnection cnn = new SqlConnection(Connect.getConexion());
            SqlTransaction tra = null;
            try
            {
                if (cnn.State != ConnectionState.Open) cnn.Open();
                tra = cnn.BeginTransaction();

                SqlCommand cmd = new SqlCommand("SpCrear_TipoAusentismo", cnn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The code comes from the caller rather than the database, so whether a repeated
                // code is accepted is decided by the procedure, and any error it raises is
                // returned as text.
                cmd.Parameters.Add(new SqlParameter("@AUT_CID", objEntidadBasica.Codigo));
                cmd.Parameters.Add(new SqlParameter("@AUT_CNOMBRE", objEntidadBasica.Descripcion));                

                cmd.Transaction = tra;
                cmd.ExecuteNonQuery();
                tra.Commit();

                return strResultado;
            }
            catch (Exception e)
            {
                if (tra != null) tra.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                if (cnn.State != ConnectionState.Closed) cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Función que se encarga de ACTUALIZAR registros.
        /// </summary>
        /// <param name="objEntidadBasica"></param>
        public string Actualizar(VOEntidadBasica objEntidadBasica)
        {
            string strResultado = "OK";
            SqlConnection cnn = new SqlConnection(Connect.getConexion());
            SqlTransaction tra = null;
            try
            {
                if (cnn.State != ConnectionState.Open) cnn.Open();
                tra = cnn.BeginTransaction();

                SqlCommand cmd = new SqlCommand("spActualizar_TipoAusentismo", cnn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@AUT_CID", objEntidadBasica.Codigo));
                cmd.Parameters.Add(new SqlParameter("@AUT_CNOMBRE", objEntidadBasica.Descripcion));
                               

                cmd.Transaction = tra;
                cmd.ExecuteNonQuery();
                tra.Commit();

                return strResultado;
            }
            catch (Exception e)
            {
                if (tra != null) tra.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                if (cnn.State != ConnectionState.Closed) cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Función que se encarga de ELIMINAR un registro.
        /// </summary>
        /// <param name="idEntidadBasica">Es el Id del registro a eliminar.</param>
        public string Eliminar(string idEntidadBasica)
        {
            string strResultado = "OK";
            SqlConnection cnn = new SqlConnection(Connect.getConexion());
            SqlTransaction tra = null;
            try
            {
                if (cnn.State != ConnectionState.Open) cnn.Open();
                tra = cnn.BeginTransaction();

                SqlCommand cmd = new SqlCommand("spEliminar_TipoAusentismo", cnn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The ExecuteNonQuery row count is ignored, so a code that matches no row still
                // commits and returns "OK" unless the procedure raises an error.
                cmd.Parameters.Add(new SqlParameter("@AUT_CID", idEntidadBasica));

                cmd.Transaction = tra;
                cmd.ExecuteNonQuery();
                tra.Commit();

                return strResultado;
            }
            catch (Exception e)
            {
                if (tra != null) tra.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                if (cnn.State != ConnectionState.Closed) cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Función que se encarga de BUSCAR un registro.
        /// </summary>
        /// <param name="idEntidadBasica">Es el cid del registro a buscar.</param>
        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            // Null when no row matches the code, and TraeDato(string) hands this null on to its
            // callers.
            VOTipoAusentismo VODato = null;

            using (SqlConnection sqlConnection = new SqlConnection(Connect.getConexion()))
            {
                sqlConnection.Open();

                SqlCommand cmd = new SqlCommand("spGet_TipoAusentismo", sqlConnection);
                cmd.Parameters.Add(new SqlParameter("@AUT_CID", idEntidadBasica));
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.Read())
                    VODato = read_From_DataReader(reader);
            }
            return VODato;
        }

        /// <summary>
        /// Función que se encarga de obtener TODOS los registros de la tabla.
        /// </summary>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> datos = new List<VOEntidadBasica>();
                using (SqlConnection sqlConnection = new SqlConnection(Connect.getConexion()))
                {
                    sqlConnection.Open();

                    SqlCommand cmd = new SqlCommand("spGet_AllTipoAusentismo", sqlConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    SqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                        datos.Add(read_From_DataReader(reader));
                }
                return datos;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        //Propiedades
        public string get_cadCodigo() { return "Código Ausentismo"; }
        public string get_cadDescripcion() { return "Nombre Ausentismo"; }

       #region IDataSourceUCB Members

        /// <summary>
        /// Delegates to Buscar, so a missing code yields null and database errors propagate.
        /// </summary>
        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }
        public VOEntidadBasica TraeDato(int Id)
        {
            return null;
        }
        /// <summary>
        /// Función que se encarga de buscar los tipos de ausentismo registrados con el filtro
        /// que se le envíe
        /// </summary>
        /// <param name="Campo">Campo por el que se va a realizar el filtro</param>
        /// <param name="Filtro">Filtro que aplicará</param>
        /// <returns></returns> 
        public List<VOEntidadBasica> TraeListaDatos(string Campo, string Filtro)
        {
            // Campo and Filtro go to spGet_TipoAusentismo_Filtro, which decides which column Campo
            // selects and how Filtro matches. Its rows carry Codigo and Descripcion columns rather
            // than AUT_CID and AUT_CNOMBRE, which is why they are mapped here and not through
            // read_From_DataReader.
            try
            {
                VOEntidadBasica vodato;
                List<VOEntidadBasica> lstDatos = new List<VOEntidadBasica>();
                using (SqlConnection sqlConnection = new SqlConnection(Connect.getConexion()))
                {
                    sqlConnection.Open();

                    SqlCommand cmd = new SqlCommand("spGet_TipoAusentismo_Filtro", sqlConnection);
                    cmd.Parameters.Add(new SqlParameter("@Campo", Campo));
                    cmd.Parameters.Add(new SqlParameter("@Filtro", Filtro));
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        // A new VOEntidadBasica per row; a NULL Codigo or Descripcion leaves that
                        // property at its default.
                        vodato = new VOEntidadBasica();   
                        if (reader["Codigo"] != DBNull.Value)
                            vodato.Codigo = Convert.ToString(reader["Codigo"]);
                        if (reader["Descripcion"] != DBNull.Value)
                            vodato.Descripcion = Convert.ToString(reader["Descripcion"]);
                        
                        lstDatos.Add(vodato);
                    }
                    // Returning inside the using block still disposes the connection before the
                    // list reaches the caller.
                    return lstDatos;
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Función que se encarga de llenar un obj VOTipoAusentismo
        /// a partir de los datos de un DataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static VOTipoAusentismo read_From_DataReader(SqlDataReader reader)
        {
            // Both columns are read with ToString, so a NULL becomes an empty string instead of an
            // exception before the values reach the VOTipoAusentismo constructor.
            string cod = reader["AUT_CID"].ToString();
            string name = reader["AUT_CNOMBRE"].ToString();         


            return new VOTipoAusentismo(cod, name);
        }
        /// <summary>
        /// Consulta los tipos de ausentismo
        /// </summary>
        /// <returns></returns>
        public static List<VOTipoAusentismo> Get_TiposTurno()
        {
            // Same procedure and mapping as GetALL, but static and returning
            // List<VOTipoAusentismo>, so callers need neither an instance nor a cast.
            try
            {
                List<VOTipoAusentismo> datos = new List<VOTipoAusentismo>();
                using (SqlConnection sqlConnection = new SqlConnection(Connect.getConexion()))
                {
                    sqlConnection.Open();

                    SqlCommand cmd = new SqlCommand("spGet_AllTipoAusentismo", sqlConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    SqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                        datos.Add(read_From_DataReader(reader));
                }
                return datos;
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
