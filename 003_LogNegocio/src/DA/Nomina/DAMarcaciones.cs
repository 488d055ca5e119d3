/*
 * Reads and writes time records keyed by employee code and timestamp through SQL Server stored
 * procedures, mapping each result row to a VOMarcacion. The instance methods meet the generic CRUD
 * contract. Writes open their own connection, run one procedure in a transaction, and report "OK"
 * or the exception text instead of throwing. Reads let exceptions reach the caller. The static
 * methods give filtered listings, a key lookup of rows already stored in a date range, and a
 * status-only update. Every listing sends rows through read_From_DataReader, so each procedure it
 * reads must return the same column set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Data;
using LogNegocio.VO;
using LogNegocio.VO.Nomina;

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Each call opens and closes its own SqlConnection from Connect.getConexion(), so instances
    /// hold no state and separate calls never share a transaction.
    /// </summary>
    public class DAMarcaciones : IDataCRUDgral
    {
        /// <summary>
        /// Función que se encarga de INSERTAR registros.
        /// </summary>
        /// <param name="objEntidadBasica"></param>
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            // The cast sits before the try block, so a VOEntidadBasica of another subtype throws
            // InvalidCastException to the caller instead of being returned as text; a null
            // argument passes the cast and fails inside the try, coming back as the returned
            // message.
            VOMarcacion VODato = (VOMarcacion)objEntidadBasica;
            string strResultado = "OK";
            SqlConnection cnn = new SqlConnection(Connect.getConexion());
            // Stays null until BeginTransaction succeeds, so a failure while opening the
            // connection skips the rollback in the catch block.
            SqlTransaction tra = null;
            try
            {
                if (cnn.State != ConnectionState.Open) cnn.Open();
                tra = cnn.BeginTransaction();

                // In this class only Crear sends the device id and name, while @MAR_DGRUPO is sent
                // only by Actualizar.
                SqlCommand cmd = new SqlCommand("spCrear_Marcacion", cnn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", VODato.EmpleadoId));
                cmd.Parameters.Add(new SqlParameter("@MAR_DFECHA", VODato.Fec_Marcacion));

                cmd.Parameters.Add(new SqlParameter("@MAR_NTIPO", VODato.TipoId));
                cmd.Parameters.Add(new SqlParameter("@MAR_NTIPO_NVO", VODato.TipoNvoId));
                cmd.Parameters.Add(new SqlParameter("@MAR_NTIPO_AUD", VODato.TipoAudId));

                cmd.Parameters.Add(new SqlParameter("@MAS_NID", VODato.EstadoId));
                cmd.Parameters.Add(new SqlParameter("@MAR_CMSG_VALIDACION", VODato.MsgValidacion));
                cmd.Parameters.Add(new SqlParameter("@MAR_BMANUAL", VODato.Manual));

                cmd.Parameters.Add(new SqlParameter("@TUR_CID_VALIDACION", VODato.TurnoId));
                cmd.Parameters.Add(new SqlParameter("@HOR_CID_VALIDACION", VODato.HorarioId));

                cmd.Parameters.Add(new SqlParameter("@IdDispositivo", VODato.IdDispositivo));
                cmd.Parameters.Add(new SqlParameter("@NombreDispositivo", VODato.NombreDispositivo));

                // The command must be enlisted before it executes, because SqlClient rejects a
                // command whose Transaction is unset on a connection with a pending local
                // transaction.
                cmd.Transaction = tra;

                // The new punch keeps its id, so it can be changed right after it is created.
                VODato.Id = Convert.ToInt32(cmd.ExecuteScalar());
                // Committing only after the returned id has been converted means a failed
                // conversion rolls the insert back too.
                tra.Commit();

                return strResultado;
            }
            catch (Exception e)
            {
                // Every failure is rolled back and its message returned, so callers must compare
                // the result with "OK" rather than catch exceptions.
                if (tra != null) tra.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                // Runs on success and on failure after the return value is set, so the connection
                // is released on every path.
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
            VOMarcacion VODato = (VOMarcacion)objEntidadBasica;
            string strResultado = "OK";
            SqlConnection cnn = new SqlConnection(Connect.getConexion());
            SqlTransaction tra = null;
            try
            {
                if (cnn.State != ConnectionState.Open) cnn.Open();
                tra = cnn.BeginTransaction();

                SqlCommand cmd = new SqlCommand("spActualizar_Marcacion", cnn);
                cmd.CommandType = CommandType.StoredProcedure;
                // @MAR_NID picks the row, and every other field of VODato is sent, so a field left
                // at its default is written as that default.
                cmd.Parameters.Add(new SqlParameter("@MAR_NID", VODato.Id));
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", VODato.EmpleadoId));
                cmd.Parameters.Add(new SqlParameter("@MAR_DFECHA", VODato.Fec_Marcacion));

                cmd.Parameters.Add(new SqlParameter("@MAR_NTIPO", VODato.TipoId));
                cmd.Parameters.Add(new SqlParameter("@MAR_NTIPO_NVO", VODato.TipoNvoId));
                cmd.Parameters.Add(new SqlParameter("@MAR_NTIPO_AUD", VODato.TipoAudId));

                cmd.Parameters.Add(new SqlParameter("@MAS_NID", VODato.EstadoId));
                cmd.Parameters.Add(new SqlParameter("@MAR_CMSG_VALIDACION", VODato.MsgValidacion));
                cmd.Parameters.Add(new SqlParameter("@MAR_BMANUAL", VODato.Manual));

                cmd.Parameters.Add(new SqlParameter("@TUR_CID_VALIDACION", VODato.TurnoId));
                cmd.Parameters.Add(new SqlParameter("@HOR_CID_VALIDACION", VODato.HorarioId));

                // Unlike Crear, this sends @MAR_DGRUPO and leaves out the device id and name.
                cmd.Parameters.Add(new SqlParameter("@MAR_DGRUPO", VODato.Grupo));             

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

                SqlCommand cmd = new SqlCommand("spEliminar_Marcacion", cnn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The id is passed as the raw string, so a value the procedure cannot convert to
                // its parameter type comes back as the returned error message.
                cmd.Parameters.Add(new SqlParameter("@MAR_NID", idEntidadBasica));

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
            // Remains null when the procedure returns no row, which callers receive as not found.
            VOMarcacion VODato = null;

            using (SqlConnection sqlConnection = new SqlConnection(Connect.getConexion()))
            {
                sqlConnection.Open();

                SqlCommand cmd = new SqlCommand("spGet_Marcacion", sqlConnection);
                cmd.Parameters.Add(new SqlParameter("@MAR_NID", idEntidadBasica));
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Only the first row is mapped, and any further rows are ignored.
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

                    // An empty result gives an empty list, not null, and database errors reach the
                    // caller.
                    SqlCommand cmd = new SqlCommand("spGet_AllMarcaciones", sqlConnection);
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
        public string get_cadCodigo() { return "xx"; }
        public string get_cadDescripcion() { return "xx"; }



        public static List<VOMarcacion> Get_Marcaciones_Top(int pTop, string codigoEmp, string codigoSuc, string CodigoCenCosto, string codigoCla, DateTime fechaIni, DateTime fechaFin)
        {
            try
            {
                List<VOMarcacion> datos = new List<VOMarcacion>();
                using (SqlConnection sqlConnection = new SqlConnection(Connect.getConexion()))
                {
                    sqlConnection.Open();

                    SqlCommand cmd = new SqlCommand("spGet_Marcaciones", sqlConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    cmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    cmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    cmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));

                    cmd.Parameters.Add(new SqlParameter("@TOP_CUANTOS", pTop));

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

        /// <summary>
        /// Returns one key per stored row in the range, each mapped to the text "Ya existe", so a
        /// caller holding a candidate row can build the same key and test it with Contains.
        /// </summary>
        public static HybridDictionary Get_Marcaciones_ToValidarImport(DateTime fechaIni, DateTime fechaFin)
        {
            try
            {
                HybridDictionary datos = new HybridDictionary();
                String Clave;
                String Descrip = "Ya existe";
                using (SqlConnection sqlConnection = new SqlConnection(Connect.getConexion()))
                {
                    sqlConnection.Open();

                    SqlCommand cmd = new SqlCommand("spGet_Marcaciones_ToValidarImport", sqlConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));

                    SqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {   
                        String codigoEmp = reader["EMP_CID"].ToString();
                        DateTime fecha = Convert.ToDateTime(reader["MAR_DFECHA"]);
                        // The key joins the employee code with year, month, day, hour and minute,
                        // with no zero padding and no seconds. For example, code E7 at 08:05:40 on
                        // day 9 of month 3 of year Y gives "E7-Y-3-9-8:5". Callers must build keys
                        // exactly this way to match.
                        Clave = codigoEmp + "-" + fecha.Year + "-" + fecha.Month + "-" + fecha.Day + "-" + fecha.Hour + ":" + fecha.Minute;
                        // Two rows for one employee within the same minute give the same key, and
                        // this check keeps the first, since HybridDictionary.Add throws on a
                        // duplicate key.
                        if (!datos.Contains(Clave))
                        {
                            datos.Add(Clave, Descrip);
                        }
                    }
                }
                return datos;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the same procedure and mapping as GetALL but returns a typed
        /// List&lt;VOMarcacion&gt; and needs no instance.
        /// </summary>
        public static List<VOMarcacion> GetALL_extras()
        {
            try
            {
                List<VOMarcacion> datos = new List<VOMarcacion>();
                using (SqlConnection sqlConnection = new SqlConnection(Connect.getConexion()))
                {
                    sqlConnection.Open();

                    SqlCommand cmd = new SqlCommand("spGet_AllMarcaciones", sqlConnection);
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


        /// <summary>
        /// Changes only the status id of the row given by IdMarcacion, in its own transaction, and,
        /// like the instance writers, returns "OK" or the exception message.
        /// </summary>
        public static string Actualiza_Estado(int IdMarcacion, int estado)
        {
            string strResultado = "OK";
            SqlConnection cnn = new SqlConnection(Connect.getConexion());
            SqlTransaction tra = null;
            try
            {
                if (cnn.State != ConnectionState.Open) cnn.Open();
                tra = cnn.BeginTransaction();

                SqlCommand cmd = new SqlCommand("spActualiza_Marcacion_Estado", cnn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@MAR_NID", IdMarcacion));
                cmd.Parameters.Add(new SqlParameter("@MAS_NID", estado));             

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
        /// Función que se encarga de llenar un obj VOMarcacion
        /// a partir de los datos de un DataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static VOMarcacion read_From_DataReader(SqlDataReader reader)
        {
            // Expects every column read below, including the display columns NOMBRES, TipoStr,
            // TipoNvoStr, TipoAudStr and MAS_CDESCRIPCION; a column missing from the result makes
            // the indexer throw IndexOutOfRangeException.
            VOMarcacion VODatos = new VOMarcacion();
            // The id, type, status and manual columns are converted without a DBNull check, so the
            // procedures must return non-null values there, since Convert throws
            // InvalidCastException on DBNull.
            VODatos.Id = Convert.ToInt32(reader["MAR_NID"]); 
            VODatos.EmpleadoId = reader["EMP_CID"].ToString();
            VODatos.Nombres = reader["NOMBRES"].ToString();
            VODatos.Fec_Marcacion = Convert.ToDateTime(reader["MAR_DFECHA"]);
            VODatos.TipoId = Convert.ToInt32(reader["MAR_NTIPO"]);
            VODatos.TipoStr = reader["TipoStr"].ToString();

            VODatos.TipoNvoId = Convert.ToInt32(reader["MAR_NTIPO_NVO"]);
            VODatos.TipoNvoStr = reader["TipoNvoStr"].ToString();
            VODatos.TipoAudId = Convert.ToInt32(reader["MAR_NTIPO_AUD"]);
            VODatos.TipoAudStr = reader["TipoAudStr"].ToString();

            VODatos.EstadoId = Convert.ToInt32(reader["MAS_NID"]);
            VODatos.EstadoStr = reader["MAS_CDESCRIPCION"].ToString();

            // Nullable columns are tested against DBNull first, so a NULL leaves the property at
            // its constructed value instead of failing conversion or storing an empty string.
            if (reader["MAR_CMSG_VALIDACION"] != DBNull.Value)
                VODatos.MsgValidacion = reader["MAR_CMSG_VALIDACION"].ToString();

            VODatos.Manual = Convert.ToBoolean(reader["MAR_BMANUAL"]);

            if (reader["TUR_CID_VALIDACION"] != DBNull.Value)
                VODatos.TurnoId = reader["TUR_CID_VALIDACION"].ToString();
            if (reader["HOR_CID_VALIDACION"] != DBNull.Value)
                VODatos.HorarioId = reader["HOR_CID_VALIDACION"].ToString();

            if (reader["MAR_DGRUPO"] != DBNull.Value)
                VODatos.Grupo = Convert.ToDateTime(reader["MAR_DGRUPO"]);

            if (reader["IdDispositivo"] != DBNull.Value)
                VODatos.IdDispositivo = Convert.ToInt32(reader["IdDispositivo"]);
            if (reader["NombreDispositivo"] != DBNull.Value)
                VODatos.NombreDispositivo = reader["NombreDispositivo"].ToString();

            return VODatos;
        }
    }
}
