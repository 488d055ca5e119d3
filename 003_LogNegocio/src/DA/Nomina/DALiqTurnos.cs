/*
 * Reads and writes the per-employee, per-day LiqTurnos rows in SQL Server, always through named
 * stored procedures. Crear, Actualizar and Eliminar each run one procedure inside a local
 * transaction and report the result as a string: "OK" on commit, otherwise the exception message.
 * Buscar, GetALL and the static list methods turn each result row into a VOLiqTurnos through
 * read_From_DataReader, so they all depend on the same column set. The static get_Rep_ methods
 * fill a DataSet for reports. Each database method opens its own connection from
 * Connect.getConexion(), and the class keeps no state between calls.
 */
using System;
using System.Data.SqlClient;
using LogNegocio.VO;
using System.Collections.Generic;
using System.Data;
using LogNegocio.VO.Nomina;

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Has no fields, so instances carry no state and can be created freely. The instance methods
    /// serve callers that work through IDataCRUDgral and VOEntidadBasica. The static methods are
    /// called directly by type.
    /// </summary>
    public class DALiqTurnos : IDataCRUDgral
    {
        /// <summary>
        /// Inserts one settled day from a VOLiqTurnos and returns "OK" or the error text. Callers
        /// must compare the returned string with "OK" instead of catching exceptions, because most
        /// failures inside the try block are turned into a message.
        /// </summary>
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            // The cast sits outside the try block. An argument that is not a VOLiqTurnos throws
            // InvalidCastException straight to the caller. A null argument casts fine, then fails
            // at the first pObjeto property read inside the try and comes back as a message
            // string.
            VOLiqTurnos pObjeto = (VOLiqTurnos)objEntidadBasica;
            string respuesta = "OK";
            // A fresh connection per call, so no transaction or reader is ever shared with another
            // method.
            using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
            {
                //CONTROL DE LA TRANSACCION
                SqlTransaction tran = null;
                // If Open or BeginTransaction throws, tran is still null when the catch runs, so
                // Rollback is skipped and only the message is returned.
                try
                {

                    // A newly constructed connection starts Closed, so this check always leads to
                    // Open here.
                    if (myConnection.State != ConnectionState.Open)
                        myConnection.Open();

                    // The transaction wraps a single procedure call, so any partial work the
                    // procedure does is undone if it raises an error.
                    tran = myConnection.BeginTransaction();

                    // Parameters are matched to the procedure by name
                    // (CommandType.StoredProcedure), so the order of the Add calls does not
                    // matter. Each name must still match the procedure's declaration exactly.
                    SqlCommand objCmd = new SqlCommand("spCrear_LiqTurnos", myConnection);
                    objCmd.CommandType = CommandType.StoredProcedure;

                    objCmd.Parameters.Add(new SqlParameter("@EMP_CID", pObjeto.EmpleadoId));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DFECHA", pObjeto.Fec_Dia));
                    objCmd.Parameters.Add(new SqlParameter("@TUR_CID", pObjeto.TurnoId));
                    objCmd.Parameters.Add(new SqlParameter("@HOR_CID", pObjeto.HorarioId));
                    // The four punch times go in the same order they are read back in
                    // read_From_DataReader: entrada, salida_TA, entrada_TA, salida.
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DENTRADA", pObjeto.Liq_Entrada));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DSALIDA_TA", pObjeto.Liq_Salida_TA));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DENTRADA_TA", pObjeto.Liq_Entrada_TA));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DSALIDA", pObjeto.Liq_Salida));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NHORAS_TOTAL", pObjeto.Tiempo_total));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NHORAS_TOTAL_TA", pObjeto.Tiempo_total_TA));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NRETARDOS", pObjeto.RetardosMin));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NSAL_TEMP", pObjeto.SalTempranoMin));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NBASE_LIQ", pObjeto.Base_Liq));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_RN_CANT", pObjeto.Liq_RN_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_D_CANT", pObjeto.Liq_HE_D_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_N_CANT", pObjeto.Liq_HE_N_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DF_D_CANT", pObjeto.Liq_DF_D_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DF_N_CANT", pObjeto.Liq_DF_N_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_F_D_CANT", pObjeto.Liq_HE_F_D_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_F_N_CANT", pObjeto.Liq_HE_F_N_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_RN_VLR", pObjeto.Liq_RN_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_D_VLR", pObjeto.Liq_HE_D_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_N_VLR", pObjeto.Liq_HE_N_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DF_D_VLR", pObjeto.Liq_DF_D_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DF_N_VLR", pObjeto.Liq_DF_N_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_F_D_VLR", pObjeto.Liq_HE_F_D_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_F_N_VLR", pObjeto.Liq_HE_F_N_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NHORAS_HAB", pObjeto.HorasHabilesTra));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NVLRHORAS_HAB", pObjeto.Vlr_HorasHabiles));
                    // Only Crear sends the device id and name. Actualizar leaves them out, so
                    // whatever the procedure stores for them comes from the insert.
                    objCmd.Parameters.Add(new SqlParameter("@IdDispositivo", pObjeto.IdDispositivo));
                    objCmd.Parameters.Add(new SqlParameter("@NombreDispositivo", pObjeto.NombreDispositivo));
                    
                    // SqlClient refuses to run a command on a connection with a pending local
                    // transaction unless the command is enlisted in it, so this assignment must
                    // come before ExecuteNonQuery.
                    objCmd.Transaction = tran;
                    objCmd.ExecuteNonQuery();
                    
                    
                    // Commit comes before the return, so "OK" reaches the caller only once the
                    // insert is durable.
                    tran.Commit();
                    return respuesta;
                }
                catch (Exception ex)
                {
                    //Siempre que se presenta un error se realiza un rollback a la transaccion
                    if (tran != null)
                        tran.Rollback();

                    // A failure surfaces as its message text, with no exception type or stack
                    // trace. For example, a constraint violation returns the server's message
                    // rather than "OK".
                    return ex.Message.ToString();
                }
                finally
                {
                    // Runs after either return expression has been evaluated, so the connection is
                    // closed whether the commit succeeded or the rollback ran. The surrounding
                    // using block disposes it again, which is harmless for SqlConnection.
                    if (myConnection.State != ConnectionState.Closed)
                        myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Same open / transaction / commit / "OK"-or-message flow as Crear, against the update
        /// procedure. The row to change is presumably found by the procedure from the key fields
        /// sent here, such as employee and date.
        /// </summary>
        public string Actualizar(VOEntidadBasica objEntidadBasica)
        {
            // As in Crear, a wrong runtime type throws here, outside the try, instead of becoming
            // a message.
            VOLiqTurnos pObjeto = (VOLiqTurnos)objEntidadBasica;
            string respuesta = "OK";
            using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
            {
                //CONTROL DE LA TRANSACCION
                SqlTransaction tran = null;
                try
                {

                    if (myConnection.State != ConnectionState.Open)
                        myConnection.Open();

                    tran = myConnection.BeginTransaction();

                    // Sends the same field set as Crear minus the two device parameters. A new
                    // field added to VOLiqTurnos has to be wired into both parameter lists.
                    SqlCommand objCmd = new SqlCommand("spActualizar_LiqTurnos", myConnection);
                    objCmd.CommandType = CommandType.StoredProcedure;

                    objCmd.Parameters.Add(new SqlParameter("@EMP_CID", pObjeto.EmpleadoId));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DFECHA", pObjeto.Fec_Dia));
                    objCmd.Parameters.Add(new SqlParameter("@TUR_CID", pObjeto.TurnoId));
                    objCmd.Parameters.Add(new SqlParameter("@HOR_CID", pObjeto.HorarioId));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DENTRADA", pObjeto.Liq_Entrada));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DSALIDA_TA", pObjeto.Liq_Salida_TA));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DENTRADA_TA", pObjeto.Liq_Entrada_TA));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DSALIDA", pObjeto.Liq_Salida));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NHORAS_TOTAL", pObjeto.Tiempo_total));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NHORAS_TOTAL_TA", pObjeto.Tiempo_total_TA));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NRETARDOS", pObjeto.RetardosMin));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NSAL_TEMP", pObjeto.SalTempranoMin));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NBASE_LIQ", pObjeto.Base_Liq));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_RN_CANT", pObjeto.Liq_RN_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_D_CANT", pObjeto.Liq_HE_D_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_N_CANT", pObjeto.Liq_HE_N_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DF_D_CANT", pObjeto.Liq_DF_D_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DF_N_CANT", pObjeto.Liq_DF_N_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_F_D_CANT", pObjeto.Liq_HE_F_D_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_F_N_CANT", pObjeto.Liq_HE_F_N_CANT));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_RN_VLR", pObjeto.Liq_RN_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_D_VLR", pObjeto.Liq_HE_D_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_N_VLR", pObjeto.Liq_HE_N_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DF_D_VLR", pObjeto.Liq_DF_D_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DF_N_VLR", pObjeto.Liq_DF_N_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_F_D_VLR", pObjeto.Liq_HE_F_D_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_HE_F_N_VLR", pObjeto.Liq_HE_F_N_VLR));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NHORAS_HAB", pObjeto.HorasHabilesTra));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_NVLRHORAS_HAB", pObjeto.Vlr_HorasHabiles));

                    // Enlistment is required for the same reason as in Crear.
                    objCmd.Transaction = tran;
                    objCmd.ExecuteNonQuery();


                    tran.Commit();
                    return respuesta;
                }
                catch (Exception ex)
                {
                    //Siempre que se presenta un error se realiza un rollback a la transaccion
                    if (tran != null)
                        tran.Rollback();

                    // Same error contract as Crear: the message text instead of an exception.
                    return ex.Message.ToString();
                }
                finally
                {
                    if (myConnection.State != ConnectionState.Closed)
                        myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }

        public string Eliminar(string idEntidadBasica)
        {
            string respuesta = "OK";
            using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
            {
                //CONTROL DE LA TRANSACCION
                SqlTransaction tran = null;
                try
                {

                    if (myConnection.State != ConnectionState.Open)
                        myConnection.Open();

                    tran = myConnection.BeginTransaction();

                    // The id is the employee's code: all its settled days are deleted.
                    SqlCommand objCmd = new SqlCommand("spEliminar_LiqTurnos", myConnection);
                    objCmd.CommandType = CommandType.StoredProcedure;
                    // No check is made on idEntidadBasica. Null or empty values are handed to the
                    // procedure as they are.
                    objCmd.Parameters.Add(new SqlParameter("@EMP_CID", idEntidadBasica));
                    
                    objCmd.Transaction = tran;
                    objCmd.ExecuteNonQuery();


                    tran.Commit();
                    return respuesta;
                }
                catch (Exception ex)
                {
                    //Siempre que se presenta un error se realiza un rollback a la transaccion
                    if (tran != null)
                        tran.Rollback();

                    // Rollback has already run when this message is returned, so a failed delete
                    // leaves the rows unchanged.
                    return ex.Message.ToString();
                }
                finally
                {
                    if (myConnection.State != ConnectionState.Closed)
                        myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Looks up by employee code and returns the first row as a VOLiqTurnos, or null when the
        /// procedure returns no rows. Callers must null-check the result.
        /// </summary>
        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            VOLiqTurnos pObjeto = null;

            using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
            {
                // Unlike the write methods there is no try block, so connection and query errors
                // reach the caller as exceptions.
                myConnection.Open();

                SqlCommand objCmd = new SqlCommand("spGet_LiqTurnos", myConnection);
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.Add(new SqlParameter("@EMP_CID", idEntidadBasica));

                // The reader is closed when the using block disposes the connection at its end.
                SqlDataReader dr = objCmd.ExecuteReader();

                // Only the first row is mapped. Any further rows the procedure returns for the
                // same employee are ignored.
                if (dr.Read())
                {
                    pObjeto = read_From_DataReader(dr);
                }
            }
            // Stays null when Read found no row.
            return pObjeto;
        }

        /// <summary>
        /// Returns every row from the all-rows procedure, each mapped by read_From_DataReader. An
        /// empty result gives an empty list, not null.
        /// </summary>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> lstLiqTurnos = new List<VOEntidadBasica>();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    SqlCommand objCmd = new SqlCommand("spGet_AllLiqTurnos", myConnection);
                    objCmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader dr = objCmd.ExecuteReader();

                    // One VOLiqTurnos per row, kept in the order the procedure returns them.
                    while (dr.Read())
                    {
                        lstLiqTurnos.Add(read_From_DataReader(dr));
                    }
                }
                return lstLiqTurnos;
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // try/catch does not change what the caller sees.
                throw;
            }

        }

        /// <summary>
        /// Returns the same constant on every call, without touching the database.
        /// </summary>
        public string get_cadCodigo()
        {
            return "xx";
        }

        /// <summary>
        /// Returns the same constant on every call, without touching the database.
        /// </summary>
        public string get_cadDescripcion()
        {
            return "xx";
        }

        /// <summary>
        /// Maps the current reader row to a VOLiqTurnos and is shared by every row-returning method
        /// here. Each of their procedures must therefore return all the columns named below, or the
        /// indexer throws IndexOutOfRangeException.
        /// </summary>
        private static VOLiqTurnos read_From_DataReader(SqlDataReader reader)
        {
            // Text columns go through ToString. A DBNull value becomes String.Empty instead of
            // null, so these fields are never null on the result.
            string pPjEmpleadoId = reader["EMP_CID"].ToString();
            string pPjEmpleadoNombres = reader["NOMBRES"].ToString();
            // LIT_DFECHA has no DBNull guard, so it must be non-null. Convert.ToDateTime on DBNull
            // throws InvalidCastException.
            DateTime pPjLit_Fecha = Convert.ToDateTime(reader["LIT_DFECHA"]);
            string pPjTurnoId = reader["TUR_CID"].ToString();
            string pPjTurnoNombre = reader["TUR_CNOMBRE"].ToString();
            string pPjNombreCargo = reader["CAR_CNOMBRE"].ToString();
            string pPjHorarioId = reader["HOR_CID"].ToString();
            string pPjEntradaHor = reader["HOR_TENTRADA"].ToString();
            string pPjSalidaHor = reader["HOR_TSALIDA"].ToString();
            // The four punch times are the only nullable fields. A missing punch stays null rather
            // than becoming a default date, so callers can tell "not punched" from a real time.
            DateTime? pPjEntradaMarca = null;
            if (reader["LIT_DENTRADA"] != DBNull.Value) pPjEntradaMarca = Convert.ToDateTime(reader["LIT_DENTRADA"]);
            DateTime? pPjSalidaMarca_TA = null;
            if (reader["LIT_DSALIDA_TA"] != DBNull.Value) pPjSalidaMarca_TA = Convert.ToDateTime(reader["LIT_DSALIDA_TA"]);
            DateTime? pPjEntradaMarca_TA = null;
            if (reader["LIT_DENTRADA_TA"] != DBNull.Value) pPjEntradaMarca_TA = Convert.ToDateTime(reader["LIT_DENTRADA_TA"]);
            DateTime? pPjSalidaMarca = null;
            if (reader["LIT_DSALIDA"] != DBNull.Value) pPjSalidaMarca = Convert.ToDateTime(reader["LIT_DSALIDA"]);
            // Both totals also lack a DBNull guard and must be non-null in every result set, or
            // Convert.ToDecimal throws InvalidCastException.
            decimal pPjTotMinutosTur = Convert.ToDecimal(reader["LIT_NHORAS_TOTAL"]);
            decimal pPjTotMinutosTur_TA = Convert.ToDecimal(reader["LIT_NHORAS_TOTAL_TA"]);
            // Minutes late and early leave fall back to 0 when NULL. Convert.ToInt32 throws
            // OverflowException if the stored value exceeds the int range.
            int pPjMinRetar = reader["LIT_NRETARDOS"]==DBNull.Value?0:Convert.ToInt32(reader["LIT_NRETARDOS"]);
            int pPjMinSaltemprano = reader["LIT_NSAL_TEMP"]==DBNull.Value?0: Convert.ToInt32(reader["LIT_NSAL_TEMP"]);
            decimal pPjBaseLiq = reader["LIT_NBASE_LIQ"]==DBNull.Value?0: Convert.ToDecimal(reader["LIT_NBASE_LIQ"]);

            // Each category comes as a CANT/VLR pair, and a NULL in either column becomes 0. For
            // example, LIT_HE_D_CANT NULL with LIT_HE_D_VLR 15000 yields a quantity of 0 and a
            // value of 15000.
            decimal pPjLiq_RN_CANT = reader["LIT_RN_CANT"]==DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_RN_CANT"]);
            decimal pPjLiq_RN_VLR = reader["LIT_RN_VLR"]==DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_RN_VLR"]);

            decimal pPjLiq_HE_D_CANT = reader["LIT_HE_D_CANT"]==DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_D_CANT"]);
            decimal pPjLiq_HE_D_VLR = reader["LIT_HE_D_VLR"]==DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_D_VLR"]);

            decimal pPjLiq_HE_N_CANT = reader["LIT_HE_N_CANT"]==DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_N_CANT"]);
            decimal pPjLiq_HE_N_VLR = reader["LIT_HE_N_VLR"]==DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_N_VLR"]);

            decimal pPjLiq_DF_D_CANT = reader["LIT_DF_D_CANT"]==DBNull.Value ? 0: Convert.ToDecimal(reader["LIT_DF_D_CANT"]);
            decimal pPjLiq_DF_D_VLR = reader["LIT_DF_D_VLR"]==DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_DF_D_VLR"]);

            decimal pPjLiq_DF_N_CANT = reader["LIT_DF_N_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_DF_N_CANT"]);
            decimal pPjLiq_DF_N_VLR = reader["LIT_DF_N_VLR"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_DF_N_VLR"]);

            decimal pPjLiq_HE_F_D_CANT = reader["LIT_HE_F_D_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_F_D_CANT"]);
            decimal pPjLiq_HE_F_D_VLR = reader["LIT_HE_F_D_VLR"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_F_D_VLR"]);

            decimal pPjLiq_HE_F_N_CANT = reader["LIT_HE_F_N_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_F_N_CANT"]);
            decimal pPjLiq_HE_F_N_VLR = reader["LIT_HE_F_N_VLR"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_F_N_VLR"]);
            
            // The working-hours quantity and value also default to 0 when NULL.
            decimal pPjHorasHabilTra = reader["LIT_NHORAS_HAB"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_NHORAS_HAB"]);
            decimal pPjVlrHorasHabiles = reader["LIT_NVLRHORAS_HAB"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_NVLRHORAS_HAB"]);
            

            // Arguments are positional and many are adjacent decimals or strings, so a swap
            // compiles silently. The order must match the VOLiqTurnos constructor. Note that the
            // cargo name is passed third, before the date, although it is read after the turno
            // name.
            return new VOLiqTurnos(
                                      pPjEmpleadoId,
                                      pPjEmpleadoNombres,
                                      pPjNombreCargo,
                                      pPjLit_Fecha,
                                      pPjTurnoId,
                                      pPjTurnoNombre,
                                      pPjHorarioId,
                                      pPjEntradaHor,
                                      pPjSalidaHor,
                                      pPjEntradaMarca,
                                      pPjSalidaMarca_TA,
                                      pPjEntradaMarca_TA,
                                      pPjSalidaMarca, 
                                      pPjTotMinutosTur,
                                      pPjTotMinutosTur_TA,
                                      pPjMinRetar, 
                                      pPjMinSaltemprano, 
                                      pPjBaseLiq,
                                      pPjLiq_RN_CANT,
                                      pPjLiq_RN_VLR,
                                      pPjLiq_HE_D_CANT,
                                      pPjLiq_HE_D_VLR,
                                      pPjLiq_HE_N_CANT,
                                      pPjLiq_HE_N_VLR,
                                      pPjLiq_DF_D_CANT,
                                      pPjLiq_DF_D_VLR,
                                      pPjLiq_DF_N_CANT,
                                      pPjLiq_DF_N_VLR,
                                      pPjLiq_HE_F_D_CANT,
                                      pPjLiq_HE_F_D_VLR,
                                      pPjLiq_HE_F_N_CANT,
                                      pPjLiq_HE_F_N_VLR,
                                      pPjHorasHabilTra,
                                      pPjVlrHorasHabiles);
        }

        /// <summary>
        /// Runs the settlement report procedure and returns every result set it produces in one
        /// DataSet. Filters are the employee, SUC, CEN, CLA and cargo codes plus a date range given
        /// as strings.
        /// </summary>
        public static DataSet get_Rep_LiqTurnos(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                                 string codigoCla, string fechaIni, string fechaFin, string codigoCargo)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    // Convert.ToDateTime parses fechaIni and fechaFin with the current culture
                    // while the command is being built. A malformed string throws FormatException
                    // before Fill runs, and the catch rethrows it. A null string becomes
                    // DateTime.MinValue.
                    SqlDataAdapter adaptador = new SqlDataAdapter(new SqlCommand("sp_Rep_Liq_Turnos", myConnection)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                            {
                                new SqlParameter("@EMP_CID", codigoEmp),
                                new SqlParameter("@SUC_CID", codigoSuc),
                                new SqlParameter("@CEN_CID", CodigoCenCosto),
                                new SqlParameter("@CLA_CID", codigoCla),
                                new SqlParameter("@CAR_CID", codigoCargo),
                                new SqlParameter("@LIT_DFECHA_INI",  Convert.ToDateTime(fechaIni)),
                                new SqlParameter("@LIT_DFECHA_FIN",  Convert.ToDateTime(fechaFin))
                            }
                    });
                    // Because the connection is already open, Fill leaves it open. Each result set
                    // becomes its own DataTable (Table, Table1, ...) in ds.
                    adaptador.Fill(ds);
                   
                }
                // Exceptions are rethrown unchanged, so a returned DataSet always comes from a
                // completed Fill.
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as get_Rep_LiqTurnos, including the cargo filter and string date parsing, but
        /// calls the time-and-value report procedure.
        /// </summary>
        public static DataSet get_Rep_Liq_TiempoVlr(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                       string codigoCla, string fechaIni, string fechaFin, string codigoCargo)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    // The parameter set matches get_Rep_LiqTurnos, so the same filter values can
                    // be passed to both reports.
                    SqlDataAdapter adaptador = new SqlDataAdapter(new SqlCommand("sp_Rep_Liq_TiempoVlr", myConnection)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                            {
                                new SqlParameter("@EMP_CID", codigoEmp),
                                new SqlParameter("@SUC_CID", codigoSuc),
                                new SqlParameter("@CEN_CID", CodigoCenCosto),
                                new SqlParameter("@CLA_CID", codigoCla),
                                new SqlParameter("@CAR_CID", codigoCargo),
                                new SqlParameter("@LIT_DFECHA_INI",  Convert.ToDateTime(fechaIni)),
                                new SqlParameter("@LIT_DFECHA_FIN",  Convert.ToDateTime(fechaFin))
                            }
                    });
                    // All result sets land in ds as separate tables.
                    adaptador.Fill(ds);

                }
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Calls sp_Rep_HorasTurno with no cargo filter. Dates arrive as strings and are parsed as
        /// in the other reports.
        /// </summary>
        public static DataSet get_Rep_HorasTurno8Horas(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                                 string codigoCla, string fechaIni, string fechaFin)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    SqlDataAdapter adaptador = new SqlDataAdapter(new SqlCommand("sp_Rep_HorasTurno", myConnection)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                            {
                                new SqlParameter("@EMP_CID", codigoEmp),
                                new SqlParameter("@SUC_CID", codigoSuc),
                                new SqlParameter("@CEN_CID", CodigoCenCosto),
                                new SqlParameter("@CLA_CID", codigoCla),
                                new SqlParameter("@LIT_DFECHA_INI",  Convert.ToDateTime(fechaIni)),
                                new SqlParameter("@LIT_DFECHA_FIN",  Convert.ToDateTime(fechaFin))
                            }
                    });
                    // The tables in ds follow the procedure's result sets in order.
                    adaptador.Fill(ds);

                }
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Working-time report with the same filters as get_Rep_HorasTurno8Horas and no cargo code.
        /// </summary>
        public static DataSet get_Rep_Liq_TiempoHabil(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                       string codigoCla, string fechaIni, string fechaFin)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    SqlDataAdapter adaptador = new SqlDataAdapter(new SqlCommand("sp_Rep_Liq_TiempoHabil", myConnection)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                            {
                                new SqlParameter("@EMP_CID", codigoEmp),
                                new SqlParameter("@SUC_CID", codigoSuc),
                                new SqlParameter("@CEN_CID", CodigoCenCosto),
                                new SqlParameter("@CLA_CID", codigoCla),
                                new SqlParameter("@LIT_DFECHA_INI",  Convert.ToDateTime(fechaIni)),
                                new SqlParameter("@LIT_DFECHA_FIN",  Convert.ToDateTime(fechaFin))
                            }
                    });
                    // Fill adds one table per result set. An empty result still returns a DataSet.
                    adaptador.Fill(ds);

                }
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Absence report. Its filters and string date parsing are the same as in the working-time
        /// report.
        /// </summary>
        public static DataSet get_Rep_Inasistencia(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                       string codigoCla, string fechaIni, string fechaFin)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    SqlDataAdapter adaptador = new SqlDataAdapter(new SqlCommand("sp_Rep_Inasistencia", myConnection)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                            {
                                new SqlParameter("@EMP_CID", codigoEmp),
                                new SqlParameter("@SUC_CID", codigoSuc),
                                new SqlParameter("@CEN_CID", CodigoCenCosto),
                                new SqlParameter("@CLA_CID", codigoCla),
                                new SqlParameter("@LIT_DFECHA_INI",  Convert.ToDateTime(fechaIni)),
                                new SqlParameter("@LIT_DFECHA_FIN",  Convert.ToDateTime(fechaFin))
                            }
                    });
                    // The returned DataSet holds whatever tables the absence procedure produces.
                    adaptador.Fill(ds);

                }
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static List<VOLiqTurnos> Get_LiqTurnos_Top(int pTop, string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                                 string codigoCla, DateTime fechaIni, DateTime fechaFin)
        {
            try
            {
                List<VOLiqTurnos> lstLiqTurnos = new List<VOLiqTurnos>();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    SqlCommand objCmd = new SqlCommand("spGet_Liq_Turnos", myConnection);
                    objCmd.CommandType = CommandType.StoredProcedure;

                    objCmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    objCmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    objCmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    objCmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));
                    objCmd.Parameters.Add(new SqlParameter("@TOP_CUANTOS", pTop));
                    
                    
                    // Every row is mapped through read_From_DataReader, so this procedure must
                    // return the full column set that method reads.
                    SqlDataReader dr = objCmd.ExecuteReader();

                    while (dr.Read())
                    {
                        lstLiqTurnos.Add(read_From_DataReader(dr));
                    }
                }
                return lstLiqTurnos;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same filters as the cargo-aware reports but with DateTime bounds, and it returns typed
        /// VOLiqTurnos objects instead of a DataSet.
        /// </summary>
        public static List<VOLiqTurnos> Get_LiqTurnos_RepExcel(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                                 string codigoCla, DateTime fechaIni, DateTime fechaFin, string codigoCargo)
        {
            try
            {
                List<VOLiqTurnos> lstLiqTurnos = new List<VOLiqTurnos>();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    SqlCommand objCmd = new SqlCommand("spGet_Liq_Turnos_RepExcel", myConnection);
                    objCmd.CommandType = CommandType.StoredProcedure;

                    objCmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    objCmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    objCmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    objCmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    objCmd.Parameters.Add(new SqlParameter("@CAR_CID", codigoCargo));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));


                    // Rows are mapped with read_From_DataReader and keep the procedure's order.
                    SqlDataReader dr = objCmd.ExecuteReader();

                    while (dr.Read())
                    {
                        lstLiqTurnos.Add(read_From_DataReader(dr));
                    }
                }
                return lstLiqTurnos;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Calls the date-range delete procedure and returns, as VOLiqTurnos, whatever rows that
        /// procedure selects back. If it returns no result set, the list is empty.
        /// </summary>
        public static List<VOLiqTurnos> Delete_LiqTurnos_Fechas(string pEmpleadoId, string pSucId,string pCcoId,string pClaId, DateTime pFecInicial, DateTime pFecFinal)
        {
            try
            {
                List<VOLiqTurnos> lstLiqTurnos = new List<VOLiqTurnos>();
                using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
                {
                    myConnection.Open();

                    // Runs without an explicit transaction and with a plain rethrow. Unlike
                    // Eliminar, errors arrive as exceptions, not as a message string.
                    SqlCommand objCmd = new SqlCommand("spEliminar_LiqTurnos_Fechas", myConnection);
                    objCmd.CommandType = CommandType.StoredProcedure;

                    objCmd.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                    objCmd.Parameters.Add(new SqlParameter("@SUC_CID", pSucId));
                    objCmd.Parameters.Add(new SqlParameter("@CEN_CID", pCcoId));
                    objCmd.Parameters.Add(new SqlParameter("@CLA_CID", pClaId));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", pFecInicial));
                    objCmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", pFecFinal));


                    // ExecuteReader is used so that returned rows can be read. Each one must carry
                    // the full column set read_From_DataReader expects.
                    SqlDataReader dr = objCmd.ExecuteReader();

                    while (dr.Read())
                    {
                        lstLiqTurnos.Add(read_From_DataReader(dr));
                    }
                }
                return lstLiqTurnos;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the settled rows for the filtered employees and date range from the punch
        /// records, in one transaction. Returns nothing, and signals failure only by throwing.
        /// </summary>
        public static void Actualiza_LiqTurnosFromMarcaciones(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                                  string codigoCla, DateTime fechaIni, DateTime fechaFin)
        {
            using (SqlConnection myConnection = new SqlConnection(Connect.getConexion()))
            {
                //CONTROL DE LA TRANSACCION
                SqlTransaction tran = null;
                try
                {

                    if (myConnection.State != ConnectionState.Open)
                        myConnection.Open();

                    tran = myConnection.BeginTransaction();

                    SqlCommand objCmd = new SqlCommand("spAct_LiqTurnosFromMar", myConnection);
                    objCmd.CommandType = CommandType.StoredProcedure;

                    objCmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    objCmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    objCmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    objCmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    // This procedure takes @FECHA_INI and @FECHA_FIN, not the @LIT_DFECHA_INI and
                    // @LIT_DFECHA_FIN names used by the other range procedures.
                    objCmd.Parameters.Add(new SqlParameter("@FECHA_INI", fechaIni));
                    objCmd.Parameters.Add(new SqlParameter("@FECHA_FIN", fechaFin));                    

                    // Enlistment is required because a local transaction is pending on the
                    // connection.
                    objCmd.Transaction = tran;
                    objCmd.ExecuteNonQuery();

                    // After the commit, readers of LiqTurnos such as Get_LiqTurnos_Top see the
                    // rebuilt rows.
                    tran.Commit();
                }
                catch (Exception)
                {
                    //Siempre que se presenta un error se realiza un rollback a la transaccion
                    if (tran != null)
                        tran.Rollback();

                    // After the rollback the original exception is rethrown. Unlike Crear,
                    // Actualizar and Eliminar, failures here reach the caller as exceptions.
                    throw;
                }
                finally
                {
                    // Runs on both the commit and the rethrow paths, so the connection is closed
                    // before any exception leaves the method.
                    if (myConnection.State != ConnectionState.Closed)
                        myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }

    }
}
