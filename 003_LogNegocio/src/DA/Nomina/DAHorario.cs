/*
 * Maps work-schedule records between VOHorario objects and SQL Server stored procedures, one
 * procedure per operation. Crear, Actualizar and Eliminar each open a connection, start a local
 * transaction, run one procedure, commit, and report the outcome as the string "OK" or the
 * exception message instead of throwing. Buscar, GetALL and Get_Horarios build complete VOHorario
 * objects through read_From_DataReader, while TraeListaDatos and ListaTurHorDia_EMP fill only a
 * few fields from their own column names. No state is shared between calls: every method builds
 * and disposes its own connection from Connect.getConexion().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using LogNegocio.VO;
using LogNegocio.VO.Nomina;
using System.Collections.Specialized;

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Declares no fields, so an instance carries nothing between calls and the static members work
    /// without one.
    /// </summary>
    public class DAHorario : IDataSourceUCB, IDataCRUDgral
    {
        /// <summary>
        /// Writes a new schedule; the return value must be compared with "OK", because a database
        /// failure comes back as text rather than as an exception.
        /// </summary>
        public string Crear(VO.VOEntidadBasica objEntidadBasica)
        {
            // The cast sits before the try, so passing another VOEntidadBasica subtype throws
            // InvalidCastException to the caller instead of returning a message.
            VOHorario objHorario = (VOHorario)objEntidadBasica;
            string resultado = "OK";
            // Created outside the try, so an exception from Connect.getConexion or from this
            // constructor also reaches the caller uncaught.
            SqlConnection miConexion = new SqlConnection(Connect.getConexion());
            SqlTransaction trans = null;
            try
            {
                // A freshly built connection is always closed, so this check always opens it.
                if (miConexion.State != ConnectionState.Open) miConexion.Open();
                // Once a local transaction is pending, ADO.NET requires each command on the
                // connection to carry it; without the Transaction assignment below,
                // ExecuteNonQuery throws InvalidOperationException.
                trans = miConexion.BeginTransaction();

                // Parameters bind by name to the procedure's declared parameters, so their order
                // here does not matter but each name must match. A property left as C# null is not
                // sent at all, so the procedure then uses its default or fails.
                SqlCommand cmd = new SqlCommand("spCrear_Horario", miConexion) { CommandType = CommandType.StoredProcedure,
                 Parameters = {                       
                    new SqlParameter("@HOR_CID", objHorario.Codigo),
                    new SqlParameter("@HOR_CNOMBRE", objHorario.Descripcion),                    
                    new SqlParameter("@HOR_TENTRADA", objHorario.Hora_Entrada),
                    new SqlParameter("@HOR_TSALIDA", objHorario.Hora_Salida),
                    new SqlParameter("@HOR_NTOL_RETARDOS", objHorario.Tolerancia_Retardos),
                    new SqlParameter("@HOR_TMAR_ENT_INI", objHorario.Marcacion_Entrada_Ini),
                    new SqlParameter("@HOR_TMAR_ENT_FIN", objHorario.Marcacion_Entrada_Fin),
                    new SqlParameter("@HOR_TMAR_SAL_INI", objHorario.Marcacion_Salida_Ini),
                    new SqlParameter("@HOR_TMAR_SAL_FIN", objHorario.Marcacion_Salida_Fin),
                    new SqlParameter("@HOR_BMANEJA_TA", objHorario.Maneja_tAlimentacion),
                    new SqlParameter("@HOR_TALIM_INI", objHorario.Tiempo_Alimenta_Ini),
                    new SqlParameter("@HOR_TALIM_FIN", objHorario.Tiempo_Alimenta_Fin),
                    new SqlParameter("@HOR_NTA", objHorario.Tiempo_A),
                    //---------------------Horas Extras--------------------------------------
                    new SqlParameter("@HOR_BHE_BEFORE", objHorario.GeneraHE_Before),
                    new SqlParameter("@HOR_NTOL_REC", objHorario.HE_Before),
                    new SqlParameter("@HOR_BHE_AFTER", objHorario.GeneraHE_After),
                    new SqlParameter("@HOR_THE_AFTER", objHorario.HE_After)
                    },
                 Transaction = trans };//FIN DE LOS PARAMETROS
               
                // The affected-row count is discarded, so a procedure that changes nothing still
                // ends in "OK".
                cmd.ExecuteNonQuery();

                trans.Commit();

                return resultado;
            }
            catch (Exception e)
            {
                // trans is still null when Open or BeginTransaction failed, so only a started
                // transaction is rolled back; an exception thrown by Rollback itself escapes this
                // method.
                if (trans != null) trans.Rollback();
                // Only the message text reaches the caller; the exception type and stack trace are
                // lost.
                return e.Message.ToString();
            }
            finally
            {
                // Runs on both the success and the failure path, so the connection is released
                // even when a string is returned from the catch.
                if (miConexion.State != ConnectionState.Closed) miConexion.Close();
                miConexion.Dispose();
            }
        }

        /// <summary>
        /// Updates an existing schedule with the same parameter set as Crear, differing only in the
        /// procedure name; a column added to one list needs adding to the other.
        /// </summary>
        public string Actualizar(VO.VOEntidadBasica objEntidadBasica)
        {
            // As in Crear, a wrong subtype throws here rather than producing a returned message.
            VOHorario objHorario = (VOHorario)objEntidadBasica;
            string resultado = "OK";
            SqlConnection miConexion = new SqlConnection(Connect.getConexion());
            SqlTransaction trans = null;
            try
            {
                if (miConexion.State != ConnectionState.Open) miConexion.Open();

                trans = miConexion.BeginTransaction();
                

                SqlCommand cmd = new SqlCommand("spActualizar_Horario", miConexion)
                {
                    CommandType = CommandType.StoredProcedure,

                Parameters = {                       
                    new SqlParameter("@HOR_CID", objHorario.Codigo),  
                    new SqlParameter("@HOR_CNOMBRE", objHorario.Descripcion),                    
                    new SqlParameter("@HOR_TENTRADA", objHorario.Hora_Entrada),
                    new SqlParameter("@HOR_TSALIDA", objHorario.Hora_Salida),
                    new SqlParameter("@HOR_NTOL_RETARDOS", objHorario.Tolerancia_Retardos),
                    new SqlParameter("@HOR_TMAR_ENT_INI", objHorario.Marcacion_Entrada_Ini),
                    new SqlParameter("@HOR_TMAR_ENT_FIN", objHorario.Marcacion_Entrada_Fin),
                    new SqlParameter("@HOR_TMAR_SAL_INI", objHorario.Marcacion_Salida_Ini),
                    new SqlParameter("@HOR_TMAR_SAL_FIN", objHorario.Marcacion_Salida_Fin),
                    new SqlParameter("@HOR_BMANEJA_TA", objHorario.Maneja_tAlimentacion),
                    new SqlParameter("@HOR_TALIM_INI", objHorario.Tiempo_Alimenta_Ini),
                    new SqlParameter("@HOR_TALIM_FIN", objHorario.Tiempo_Alimenta_Fin),
                    new SqlParameter("@HOR_NTA", objHorario.Tiempo_A),
                    //---------------------Horas Extras--------------------------------------
                    new SqlParameter("@HOR_BHE_BEFORE", objHorario.GeneraHE_Before),
                    new SqlParameter("@HOR_NTOL_REC", objHorario.HE_Before),
                    new SqlParameter("@HOR_BHE_AFTER", objHorario.GeneraHE_After),
                    new SqlParameter("@HOR_THE_AFTER", objHorario.HE_After)
                },
                Transaction = trans};
               
                // If no row has the given @HOR_CID, this still succeeds and "OK" is returned,
                // unless the procedure itself raises an error.
                cmd.ExecuteNonQuery();

                trans.Commit();
                return resultado;
            }
            catch (Exception e)
            {
                // A constraint error raised by the procedure arrives here and is rolled back
                // before its message is returned.
                if (trans != null) trans.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                if (miConexion.State != ConnectionState.Closed) miConexion.Close();
                miConexion.Dispose();
            }
        }
       

        /// <summary>
        /// Deletes by code alone, with the same transaction and string-result pattern as Crear and
        /// Actualizar.
        /// </summary>
        public string Eliminar(string idEntidadBasica)
        {
            string resultado = "OK";
            SqlConnection miConexion = new SqlConnection(Connect.getConexion());

            SqlTransaction trans = null;
            try
            {
                if (miConexion.State != ConnectionState.Open) miConexion.Open();
                trans = miConexion.BeginTransaction();

                SqlCommand cmd = new SqlCommand("spEliminar_Horario", miConexion) { CommandType = CommandType.StoredProcedure,
                 Parameters = { new SqlParameter("@HOR_CID", idEntidadBasica) }, Transaction=trans };
                 //FIN DE LOS PARAMETROS
              
                cmd.ExecuteNonQuery();
                // Commits even when the procedure matched no row, so deleting an unknown code also
                // returns "OK".
                trans.Commit();

                return resultado;
            }
            catch(Exception e)
            {
                if (trans != null) trans.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                if (miConexion.State != ConnectionState.Closed) miConexion.Close();
                miConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns null when no row matches; unlike the write methods it has no catch, so database
        /// errors propagate as exceptions.
        /// </summary>
        public VO.VOEntidadBasica Buscar(string idEntidadBasica)
        {
            VOHorario objHorario = null;           

            // Disposing the connection at the end of the using block also ends the open reader.
            using (SqlConnection conexion = new SqlConnection(Connect.getConexion()))
            {
                conexion.Open();
                SqlDataReader reader = new SqlCommand("spGet_Horario", conexion)
                                              {Parameters = 
                                                  {new SqlParameter("@HOR_CID", 
                                                 idEntidadBasica)},
                                                 CommandType = CommandType.StoredProcedure }.ExecuteReader();
                //FIN DE LOS PARAMETROS
                    if (reader.Read())
                {
                    // Only the first row is mapped; any further rows returned by the procedure are
                    // ignored.
                    objHorario = read_From_DataReader(reader);
                }
            }
            return objHorario;
        }

        /// <summary>
        /// Returns an empty list, never null, when the procedure yields no rows; the catch only
        /// rethrows with the original stack trace.
        /// </summary>
        public List<VO.VOEntidadBasica> GetALL()
        {
            try
            {
                List<VO.VOEntidadBasica> listHorarios = new List<VO.VOEntidadBasica>();

                using (SqlConnection conexion = new SqlConnection(Connect.getConexion()))
                {
                    conexion.Open();

                    SqlCommand cmd = new SqlCommand("spGet_AllHorarios", conexion);
                    cmd.CommandType = CommandType.StoredProcedure;                              

                    SqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        // Each row goes through the full column mapping, so one null in a column
                        // that read_From_DataReader converts without a DBNull check aborts the
                        // whole list.
                        listHorarios.Add(read_From_DataReader(reader));
                    }
                }

                return listHorarios;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /*****************************************************************************/
        public string get_cadCodigo()
        {
            // Fixed caption string; no database access.
            return "Código Horario";
        }

        public string get_cadDescripcion()
        {
            // Fixed caption string, the counterpart of get_cadCodigo.
            return "Nombre Horario";
        }

        /// <summary>
        /// The result is whatever Buscar returns, including null for an unknown code.
        /// </summary>
        public VO.VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }

        /// <summary>
        /// Always returns null whatever Id is passed; lookup works only through the string
        /// overload.
        /// </summary>
        public VO.VOEntidadBasica TraeDato(int Id)
        {
            return null;
        }

        /// <summary>
        /// Campo and Filtro are passed unchanged as procedure parameters, and the filtering happens
        /// inside spGet_Horario_Filtro. Rows are read by the aliases Codigo and Descripcion rather
        /// than the HOR_ column names.
        /// </summary>
        public List<VO.VOEntidadBasica> TraeListaDatos(string Campo, string Filtro)
        {
            try
            {
                List<VO.VOEntidadBasica> listHorarios = new List<VO.VOEntidadBasica>();
                VOHorario objHorario;
                using (SqlConnection conexion = new SqlConnection(Connect.getConexion()))
                {
                    conexion.Open();
                    SqlDataReader reader = new SqlCommand("spGet_Horario_Filtro", conexion)
                                                  {
                                                      Parameters = 
                                                      {               
                                                          new SqlParameter("@Campo",Campo),
                                                          new SqlParameter("@Filtro",Filtro)
                                                      },
                                                      CommandType = CommandType.StoredProcedure
                                                  }.ExecuteReader();
                    //FIN DE LOS PARAMETROS
                    while (reader.Read())
                    {
                        // Only four fields are set below; every other VOHorario property keeps
                        // whatever the parameterless constructor gives it.
                        objHorario = new VOHorario();

                        // A DBNull column leaves the property at its default, while a column
                        // missing from the result throws IndexOutOfRangeException from the
                        // indexer.
                        if (reader["Codigo"] != DBNull.Value) objHorario.Codigo = Convert.ToString(reader["Codigo"]);
                        if (reader["Descripcion"] != DBNull.Value) objHorario.Descripcion = Convert.ToString(reader["Descripcion"]);
                        if (reader["HOR_TENTRADA"] != DBNull.Value) objHorario.Hora_Entrada = Convert.ToString(reader["HOR_TENTRADA"]);
                        if (reader["HOR_TSALIDA"] != DBNull.Value) objHorario.Hora_Salida = Convert.ToString(reader["HOR_TSALIDA"]);

                        listHorarios.Add(objHorario);
                    }
                    // Returning inside the using block still disposes the connection after the
                    // list is handed back.
                    return listHorarios;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /*****************************************************************************/


        /// <summary>
        /// Lee un horario desde un objeto SqlDataReader
        /// </summary>
        private static VOHorario read_From_DataReader(SqlDataReader reader)
        {
            // ToString on DBNull gives an empty string, so null text columns arrive as "" rather
            // than null.
            string HOR_CID = reader["HOR_CID"].ToString();
            string HOR_CNOMBRE = reader["HOR_CNOMBRE"].ToString();
            string HOR_TENTRADA = reader["HOR_TENTRADA"].ToString();
            string HOR_TSALIDA = reader["HOR_TSALIDA"].ToString();

            // No DBNull check: Convert.ToInt32 throws on DBNull, so a null in this column, or in
            // HOR_BMANEJA_TA, makes the whole read fail.
            int HOR_NTOL_RETARDOS = Convert.ToInt32(reader["HOR_NTOL_RETARDOS"]);

            string HOR_TMAR_ENT_INI = reader["HOR_TMAR_ENT_INI"].ToString();
            string HOR_TMAR_ENT_FIN = reader["HOR_TMAR_ENT_FIN"].ToString();
            string HOR_TMAR_SAL_INI = reader["HOR_TMAR_SAL_INI"].ToString();
            string HOR_TMAR_SAL_FIN = reader["HOR_TMAR_SAL_FIN"].ToString();


            bool HOR_BMANEJA_TA = Convert.ToBoolean(reader["HOR_BMANEJA_TA"]);
            string HOR_TALIM_INI = reader["HOR_TALIM_INI"].ToString();
            string HOR_TALIM_FIN = reader["HOR_TALIM_FIN"].ToString();
            // Nullable columns from here on default to 0 or false instead of throwing.
            int HOR_NTA = reader["HOR_NTA"] != DBNull.Value ? Convert.ToInt32(reader["HOR_NTA"]) : 0;

            bool HOR_BHE_BEFORE = reader["HOR_BHE_BEFORE"] != DBNull.Value ? Convert.ToBoolean(reader["HOR_BHE_BEFORE"]) : false;
            int HOR_NTOL_REC = reader["HOR_NTOL_REC"] != DBNull.Value ? Convert.ToInt32(reader["HOR_NTOL_REC"]) : 0;
            bool HOR_BHE_AFTER = reader["HOR_BHE_AFTER"] != DBNull.Value ? Convert.ToBoolean(reader["HOR_BHE_AFTER"]) : false;
            // Read as text even though the matching HOR_NTOL_REC value is an integer, following
            // the constructor's parameter types.
            string HOR_THE_AFTER = reader["HOR_THE_AFTER"].ToString();

            // Arguments are positional, so this order must match the VOHorario constructor
            // exactly; swapping two strings of the same type compiles but stores values in the
            // wrong fields.
            return new VO.Nomina.VOHorario(
                HOR_CID, 
                HOR_CNOMBRE, 
                HOR_TENTRADA,
                HOR_TSALIDA,
                HOR_NTOL_RETARDOS,
                HOR_TMAR_ENT_INI,
                HOR_TMAR_ENT_FIN,
                HOR_TMAR_SAL_INI,
                HOR_TMAR_SAL_FIN, 
                HOR_BMANEJA_TA,
                HOR_TALIM_INI,
                HOR_TALIM_FIN,
                HOR_NTA,
                HOR_BHE_BEFORE,
                HOR_NTOL_REC,
                HOR_BHE_AFTER,
                HOR_THE_AFTER);
            
        }

        /// <summary>
        /// Obtiene la lista de Horarios x Empleado
        /// </summary>
        /// <param name="pEmpleadoId"></param>
        /// <returns></returns>
        public static List<VOHorario> ListaTurHorDia_EMP(String pEmpleadoId, DateTime pFechaGrupo)
        {
            // Lists the turn and schedule pairs returned for an employee on one day; an empty list
            // means no rows, never null.
            List<VOHorario> lis_HorDet = new List<VOHorario>();
            VOHorario objHorario = null;
            // Builds a year-month-day string with two-digit month and day, so month 3 becomes "03"
            // and day 7 becomes "07"; the year is not padded, so a year below 1000 gives fewer
            // than eight characters.
            String pFecCad = pFechaGrupo.Year.ToString() + pFechaGrupo.Month.ToString().PadLeft(2, '0') + pFechaGrupo.Day.ToString().PadLeft(2, '0');
            using (SqlConnection conexion = new SqlConnection(Connect.getConexion()))
            {
                conexion.Open();
                SqlCommand command = new SqlCommand("spGet_ListaHorarios_EMP", conexion);
                command.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                command.Parameters.Add(new SqlParameter("@FECHA", pFecCad));
                command.CommandType = CommandType.StoredProcedure;

                SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    objHorario = new VOHorario();
                    // The codes come from the _VALIDACION columns, and a null column gives ""
                    // through ToString.
                    objHorario.TurnoId = reader["TUR_CID_VALIDACION"].ToString();
                    objHorario.Codigo = reader["HOR_CID_VALIDACION"].ToString();
                    objHorario.Hora_Entrada = reader["HOR_TENTRADA"].ToString();
                    // Only turn, code and entry and exit times are filled; the other properties
                    // keep their constructor defaults.
                    objHorario.Hora_Salida = reader["HOR_TSALIDA"].ToString();
                    lis_HorDet.Add(objHorario);
                }
            }
            return lis_HorDet;
        }

        /// <summary>
        /// Obtiene la lista de Horarios 
        /// </summary>
        public static HybridDictionary Get_Horarios()
        {
            // Returns every schedule keyed by Codigo, using the same procedure and mapping as
            // GetALL.
            try
            {
                HybridDictionary dictHorarios = new HybridDictionary();
                VOHorario objHorario; String hKey;
                using (SqlConnection conexion = new SqlConnection(Connect.getConexion()))
                {
                    conexion.Open();

                    SqlCommand cmd = new SqlCommand("spGet_AllHorarios", conexion);                    
                    cmd.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        objHorario = read_From_DataReader(reader);
                        // Codigo comes from ToString and so is never null, which
                        // HybridDictionary.Add would reject as a key.
                        hKey = objHorario.Codigo;
                        // With duplicate codes the first row wins and later ones are skipped; the
                        // dictionary compares keys case-sensitively, so codes differing only in
                        // case stay separate.
                        if (!dictHorarios.Contains(hKey))
                        {
                            dictHorarios.Add(hKey, objHorario);
                        }

                    }
                }
                return dictHorarios;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so connection and mapping errors reach the caller with their
                // original stack trace.
                throw;
            }
        }
    }
}
