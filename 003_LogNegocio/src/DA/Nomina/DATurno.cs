/*
 * Writes and reads VOTurno records and their per-day VOTurnoDia entries through SQL Server stored
 * procedures, opening a new connection for each call. Crear and Actualizar write the header row
 * and then each ArrDias entry through Inserta_TurnosDias inside one transaction, committing only
 * after every insert succeeds. Those write methods and Eliminar report success as the string "OK"
 * and failure as the exception message instead of throwing, while the read methods let exceptions
 * propagate. Buscar, GetALL and the static list methods share read_From_DataReader to map a row,
 * so their result sets must carry the TUR_ columns it reads.
 */
namespace LogNegocio.DA.Nomina
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using LogNegocio;
    using LogNegocio.VO;
    using LogNegocio.VO.Nomina;

    /// <summary>
    /// Holds no fields, so instances carry no state and each call stands alone.
    /// </summary>
    public class DATurno : IDataSourceALDEREN, IDataCRUDgral
    {
        #region" METODOS IDataSourceALDEREN "

        /// <summary>
        /// The cast comes before the try block, so passing a VOEntidadBasica that is not a VOTurno
        /// throws InvalidCastException to the caller instead of becoming a returned message.
        /// </summary>
        public string Crear(LogNegocio.VO.VOEntidadBasica objEntidadBasica)
        {
            VOTurno ObjTurno = (VOTurno)objEntidadBasica;
            string Respuesta = "OK";
            SqlConnection conn = new SqlConnection(Connect.getConexion());
            SqlTransaction DBTran = null;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                // The transaction starts before any command, so the header and all day rows commit
                // or roll back together; if the third day fails, the header and the first two days
                // are undone as well.
                DBTran = conn.BeginTransaction();
                SqlParameter[] p = {
                                       new SqlParameter("@TUR_CID",   ObjTurno.Codigo),
                                       new SqlParameter("@TUR_CNOMBRE",  ObjTurno.Descripcion), 
                                       new SqlParameter("@TUR_NUNIDAD_CICLO", ObjTurno.UnidadCiclo),
                                       new SqlParameter("@TUR_NDIASCICLO",  ObjTurno.CantDias),
                                       new SqlParameter("@TUR_DDESDE", ObjTurno.FecIniciaDesde)
                                   };

                // SqlClient rejects a command on a connection with a pending transaction unless
                // its Transaction is set, which is why every command here and in
                // Inserta_TurnosDias carries DBTran.
                SqlCommand cmd = new SqlCommand("spCrear_Turno", conn)
                {
                    CommandType = CommandType.StoredProcedure,
                    Parameters = { p[0], p[1], p[2], p[3], p[4] },
                    Transaction = DBTran
                }; cmd.ExecuteNonQuery();

                // A null ArrDias throws inside the try and comes back as a message after rollback;
                // an empty one commits the header alone.
                foreach (VOTurnoDia ObjTurnoDia in ObjTurno.ArrDias)
                {
                    Inserta_TurnosDias(ObjTurnoDia, conn, DBTran);
                }

                DBTran.Commit();
                return (Respuesta);
            }
            catch (Exception ex)
            {
                // DBTran is still null if Open or BeginTransaction threw; then there is nothing to
                // roll back.
                if (DBTran != null) DBTran.Rollback();
                // Callers can tell success from failure only by comparing the result with "OK".
                return (ex.Message.ToString());
            }
            finally
            {
                // Runs on both the success and the failure path, whether or not Open succeeded.
                if (conn.State != ConnectionState.Closed)
                    conn.Close();

                conn.Dispose();
            }
        }
        /// <summary>
        /// Public and static so a caller that already owns an open connection and a transaction on
        /// it can add one day row; it neither commits nor rolls back, leaving both to that caller.
        /// </summary>
        public static void Inserta_TurnosDias(VOTurnoDia objTurnoDia, SqlConnection conn, SqlTransaction objtran)
        {
            try
            {
                SqlParameter[] p = {
                                       new SqlParameter("@TUR_CID", objTurnoDia.TurnoIdPadre),
                                       new SqlParameter("@TUD_NDIA",  objTurnoDia.Dia), 
                                       new SqlParameter("@HOR_CID",  objTurnoDia.HorarioId)
                                   };

                SqlCommand cmd = new SqlCommand("spCrear_TurnoDia", conn)
                {
                    CommandType = CommandType.StoredProcedure,
                    Parameters = { p[0], p[1], p[2] },
                    Transaction = objtran
                }; cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace and hands the failure to the
                // caller's catch, which performs the rollback.
                throw;
            }
        }
        /// <summary>
        /// Same cast, transaction and "OK"/message contract as Crear, but the header goes through
        /// spActualizar_Turno with the same five parameters.
        /// </summary>
        public string Actualizar(LogNegocio.VO.VOEntidadBasica objEntidadBasica)
        {
            VOTurno ObjTurno = (VOTurno)objEntidadBasica;
            string Respuesta = "OK";
            SqlConnection conn = new SqlConnection(Connect.getConexion());
            SqlTransaction DBTran = null;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                DBTran = conn.BeginTransaction();
                SqlParameter[] p = {
                                       new SqlParameter("@TUR_CID",   ObjTurno.Codigo),
                                       new SqlParameter("@TUR_CNOMBRE",  ObjTurno.Descripcion), 
                                       new SqlParameter("@TUR_NUNIDAD_CICLO", ObjTurno.UnidadCiclo),
                                       new SqlParameter("@TUR_NDIASCICLO",  ObjTurno.CantDias),
                                       new SqlParameter("@TUR_DDESDE", ObjTurno.FecIniciaDesde) 
                                     };


                SqlCommand cmd = new SqlCommand("spActualizar_Turno", conn)
                {
                    CommandType = CommandType.StoredProcedure,
                    Parameters = { p[0], p[1], p[2], p[3], p[4] },
                    Transaction = DBTran
                }; cmd.ExecuteNonQuery();

                // Each entry goes through spCrear_TurnoDia, the same procedure Crear uses for its
                // day rows.
                foreach (VOTurnoDia ObjTurnoDia in ObjTurno.ArrDias)
                {
                    Inserta_TurnosDias(ObjTurnoDia, conn, DBTran);
                }

                DBTran.Commit();
                return (Respuesta);
            }
            catch (Exception ex)
            {
                if (DBTran != null) DBTran.Rollback();
                return (ex.Message.ToString());
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                    conn.Close();

                conn.Dispose();
            }
        }
        /// <summary>
        /// Only the single spEliminar_Turno command runs inside the transaction, and the result
        /// follows the same "OK"/message contract.
        /// </summary>
        public string Eliminar(string idEntidadBasica)
        {
            string Respuesta = "OK";
            SqlConnection conn = new SqlConnection(Connect.getConexion());
            SqlTransaction DBTran = null;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                DBTran = conn.BeginTransaction();
                SqlParameter[] p = { new SqlParameter("@TUR_CID", idEntidadBasica) };
                SqlCommand cmd = new SqlCommand("spEliminar_Turno", conn)
                {
                    CommandType = CommandType.StoredProcedure,
                    Parameters = { p[0] },
                    Transaction = DBTran
                }; cmd.ExecuteNonQuery();
                DBTran.Commit();
                return (Respuesta);
            }
            catch (Exception ex)
            {
                if (DBTran != null) DBTran.Rollback();
                return (ex.Message.ToString());
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                    conn.Close();

                conn.Dispose();
            }
        }
        /// <summary>
        /// Returns null when the procedure yields no row; when it yields several, only the first is
        /// mapped.
        /// </summary>
        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            VOTurno objTurno = null;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("spGet_Turno", conn)
                {
                    Parameters = { new SqlParameter("@TUR_CID", idEntidadBasica) },
                    CommandType = CommandType.StoredProcedure
                };
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    objTurno = read_From_DataReader(reader);
                }
            }
            return objTurno;
        }
        /// <summary>
        /// A result set lacking any column that read_From_DataReader reads makes the name lookup
        /// throw IndexOutOfRangeException.
        /// </summary>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> Lista = new List<VOEntidadBasica>();
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("spGet_AllTurno", conn);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    SqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                        Lista.Add(read_From_DataReader(reader));
                }
                return Lista;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Fixed caption text that does not depend on any data.
        /// </summary>
        public string get_cadCodigo()
        {
            return ("Código Turno");
        }
        public string get_cadDescripcion()
        {
            return ("Nombre Turno");
        }
        /// <summary>
        /// The result is exactly what Buscar returns, including null when the code is not found.
        /// </summary>
        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }
        /// <summary>
        /// No query backs the integer lookup, so it returns null for every argument.
        /// </summary>
        public VOEntidadBasica TraeDato(int Id)
        {
            return (null);
        }
        /// <summary>
        /// Campo and Filtro go to spGet_Turno_Filtro unchanged. The code and name are read from
        /// columns named Codigo and Descripcion rather than TUR_CID and TUR_CNOMBRE. Every column
        /// is checked for DBNull, so a null leaves that property at whatever the parameterless
        /// VOTurno constructor set.
        /// </summary>
        public List<VOEntidadBasica> TraeListaDatos(string Campo, string Filtro)
        {
            try
            {
                VOTurno ObjTur;
                List<VOEntidadBasica> Arreglo = new List<VOEntidadBasica>();
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    SqlParameter[] p = {
                                              new SqlParameter("@Campo", Campo),
                                              new SqlParameter("@Filtro", Filtro)
                                  };


                    SqlCommand cmd = new SqlCommand("spGet_Turno_Filtro", conn);
                    cmd.Parameters.Add(p[0]);
                    cmd.Parameters.Add(p[1]);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    SqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        ObjTur = new VOTurno();
                        if (reader["Codigo"] != DBNull.Value) ObjTur.Codigo = Convert.ToString(reader["Codigo"]);
                        if (reader["Descripcion"] != DBNull.Value) ObjTur.Descripcion = Convert.ToString(reader["Descripcion"]);
                        if (reader["TUR_NUNIDAD_CICLO"] != DBNull.Value) ObjTur.UnidadCiclo = Convert.ToInt32(reader["TUR_NUNIDAD_CICLO"]);
                        if (reader["TUR_NDIASCICLO"] != DBNull.Value) ObjTur.CantDias = Convert.ToInt32(reader["TUR_NDIASCICLO"]);
                        if (reader["TUR_DDESDE"] != DBNull.Value) ObjTur.FecIniciaDesde = Convert.ToDateTime(reader["TUR_DDESDE"]);
                        Arreglo.Add(ObjTur);
                    }
                    // Returning from inside the using block still disposes the connection once the
                    // list has been built.
                    return (Arreglo);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Columns are read by name with no DBNull checks: a null TUR_CID or TUR_CNOMBRE becomes an
        /// empty string through ToString, but a null numeric or date column makes Convert throw
        /// InvalidCastException.
        /// </summary>
        private static VOTurno read_From_DataReader(SqlDataReader reader)
        {
            string Codigo = reader["TUR_CID"].ToString();
            string Nombre = reader["TUR_CNOMBRE"].ToString();
            int UnidadesCiclo = Convert.ToInt32(reader["TUR_NUNIDAD_CICLO"]);
            int CantDias = Convert.ToInt32(reader["TUR_NDIASCICLO"]);
            DateTime FecIniciaDesde = Convert.ToDateTime(reader["TUR_DDESDE"]);

            return new VOTurno(Codigo, Nombre, UnidadesCiclo, CantDias, FecIniciaDesde);
        }
        /// <summary>
        /// Both dates are sent as text with the time of day dropped, together with the employee id,
        /// and every returned row is mapped by read_From_DataReader.
        /// </summary>
        public static List<VOTurno> ListaTurnosProgramados_XEMP(string pEmpleadoId, DateTime pFechaAnteriorMar, DateTime pFechaMar)
        {
            List<VOTurno> Lista = new List<VOTurno>();

            // Month and day are left-padded to two digits, so month 7 and day 4 become "07" and
            // "04" and the string has the yyyyMMdd layout; the year is not padded, so years below
            // 1000 give fewer than four digits.
            string Fecha1 = pFechaAnteriorMar.Year.ToString() + pFechaAnteriorMar.Month.ToString().PadLeft(2, '0') + pFechaAnteriorMar.Day.ToString().PadLeft(2, '0');
            string Fecha2 = pFechaMar.Year.ToString() + pFechaMar.Month.ToString().PadLeft(2, '0') + pFechaMar.Day.ToString().PadLeft(2, '0');

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("spGet_Turnos_xEmp_f1_f2", conn);
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                cmd.Parameters.Add(new SqlParameter("@FECHA1", Fecha1));
                cmd.Parameters.Add(new SqlParameter("@FECHA2", Fecha2));
                cmd.CommandType = CommandType.StoredProcedure;
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Lista.Add(read_From_DataReader(reader));
                }
            }
            return (Lista);
        }
        public static List<VOTurno> ListaTurnosProgramados_XEMP(string pEmpleadoId, DateTime pFecha)
        {
            List<VOTurno> Lista = new List<VOTurno>();

            // Rebuilding the date from its year, month and day text and parsing it back keeps only
            // the date part, so an input at 14:30 becomes midnight of the same day; the parse goes
            // through Convert.ToDateTime and therefore follows the current culture's rules.
            DateTime dt = Convert.ToDateTime(pFecha.Year.ToString() + "-" + pFecha.Month.ToString() + "-" + pFecha.Day.ToString());

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("spGet_Turnos_xEmp_f1", conn);
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                cmd.Parameters.Add(new SqlParameter("@FECHA", dt));
                cmd.CommandType = CommandType.StoredProcedure;
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Lista.Add(read_From_DataReader(reader));
                }
            }
            return (Lista);
        }
        /// <summary>
        /// Each column is checked for DBNull before it is copied. HorarioStr comes only from this
        /// procedure's result; Inserta_TurnosDias sends only TurnoIdPadre, Dia and HorarioId.
        /// </summary>
        public static List<VOTurnoDia> Get_Listado_de_Dias(string TurnoId)
        {
            try
            {
                VOTurnoDia ObjTurDia;
                List<VOTurnoDia> Arreglo = new List<VOTurnoDia>();
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("spGet_TurnoDias", conn)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters = { new SqlParameter("@TUR_CID", TurnoId) }
                    };
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        ObjTurDia = new VOTurnoDia();
                        if (reader["TUR_CID"] != DBNull.Value) ObjTurDia.TurnoIdPadre = reader["TUR_CID"].ToString();
                        if (reader["TUD_NDIA"] != DBNull.Value) ObjTurDia.Dia = Convert.ToInt32(reader["TUD_NDIA"]);
                        if (reader["HOR_CID"] != DBNull.Value) ObjTurDia.HorarioId = reader["HOR_CID"].ToString();
                        if (reader["HorarioStr"] != DBNull.Value) ObjTurDia.HorarioStr = reader["HorarioStr"].ToString();

                        Arreglo.Add(ObjTurDia);
                    }
                }
                return (Arreglo);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Uses an inline query instead of a stored procedure and leaves out the row whose TUR_CID
        /// is '0'. SELECT * still has to return every column that read_From_DataReader reads.
        /// </summary>
        public static List<VOTurno> GetAll_Turnos()
        {
            List<VOTurno> Lista = new List<VOTurno>();
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT * FROM NOM_TURNO WHERE TUR_CID<>'0'", conn);
                cmd.CommandType = CommandType.Text;
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Lista.Add(read_From_DataReader(reader));
                }
            }
            return (Lista);
        }
        #endregion

    }
}
