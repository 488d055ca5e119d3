/*
 * Keeps the assignment of shifts to employees over a date range, with one stored procedure per
 * operation. The write methods each open a connection and transaction and return "OK" or the
 * exception's message. The readers let exceptions reach the caller and all map rows through
 * read_From_DataReader. That mapper needs a start date on every row but accepts a missing end date
 * or employee, so open-ended assignments can be read back. Rows are keyed by the integer EMT_NID.
 */
using LogNegocio.VO;
using LogNegocio.VO.Nomina;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Holds no fields; every call builds its own connection, so instances can be shared and
    /// methods called in any order.
    /// </summary>
    public class DAProgTurno : IDataCRUDgral
    {
        #region CRUD DATABASE

        /// <summary>
        /// Función que crea una nueva programación de Turno en la BD
        /// </summary>
        /// <param name="objEntidadBasica">Entidad básica para realizar el INSERT</param>
        /// <returns>"OK" o un mensaje de excepción en caso de error</returns>
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            // The cast runs before the try, so a different entity type throws InvalidCastException
            // to the caller instead of becoming the returned message.
            VOProgTurno objProgTurno = (VOProgTurno)objEntidadBasica;

            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                // The new connection is closed, so Open always runs. Until BeginTransaction
                // succeeds, myTransaction is null and the catch skips the rollback.
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();

                SqlCommand cmm = new SqlCommand("spCrear_EmpTurno", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;
               
                // No EMT_NID is sent because the row's id is not part of the insert; Actualizar is
                // the method where it selects the row.
                cmm.Parameters.Add(new SqlParameter("@EMP_CID", objProgTurno.EmpleadoId));
                cmm.Parameters.Add(new SqlParameter("@TUR_CID", objProgTurno.TurnoId));
                cmm.Parameters.Add(new SqlParameter("@EMT_DFEC_INI", objProgTurno.FecProg_Inicio));
                cmm.Parameters.Add(new SqlParameter("@EMT_DFEC_FIN", objProgTurno.FecProg_Fin));
                                
                cmm.Transaction = myTransaction;
                cmm.ExecuteNonQuery();
                myTransaction.Commit();
                return Mensaje;
            }
            catch (Exception ex)
            {
                // Undoes the insert when a transaction exists and returns ex.Message, so callers
                // must compare the result with "OK".
                if (myTransaction != null) { myTransaction.Rollback(); }
                return ex.Message.ToString();
            }
            finally
            {
                // Runs whatever the outcome, so the connection is closed and disposed before the
                // "OK" or the message reaches the caller.
                if (con.State != ConnectionState.Closed) { con.Close(); }
                con.Dispose();
            }
        }

        public string Actualizar(VOEntidadBasica objEntidadBasica)
        {
            VOProgTurno objProgTurno = (VOProgTurno)objEntidadBasica;

            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();

                // Updates through spActualizar_ProgTurno, while insert and delete use the EmpTurno
                // procedures. EMT_NID picks the row, and the four other values are the ones Crear
                // sends.
                SqlCommand cmm = new SqlCommand("spActualizar_ProgTurno", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;


                cmm.Parameters.Add(new SqlParameter("@EMT_NID", objProgTurno.Id));
                cmm.Parameters.Add(new SqlParameter("@EMP_CID", objProgTurno.EmpleadoId));
                cmm.Parameters.Add(new SqlParameter("@TUR_CID", objProgTurno.TurnoId));
                cmm.Parameters.Add(new SqlParameter("@EMT_DFEC_INI", objProgTurno.FecProg_Inicio));
                cmm.Parameters.Add(new SqlParameter("@EMT_DFEC_FIN", objProgTurno.FecProg_Fin));


                cmm.Transaction = myTransaction;
                // The affected-row count is ignored, so an id that matches no row still returns
                // "OK" unless the procedure raises an error.
                cmm.ExecuteNonQuery();
                myTransaction.Commit();
                return Mensaje;
            }
            catch (Exception ex)
            {
                if (myTransaction != null) { myTransaction.Rollback(); }
                return ex.Message.ToString();
            }
            finally
            {
                if (con.State != ConnectionState.Closed) { con.Close(); }
                con.Dispose();
            }
        }
        
        public string Eliminar(string idEntidadBasica)
        {
            // Converted outside the try, so a non-numeric id throws FormatException to the caller
            // rather than coming back as a message, and a null id becomes 0.
            int PrTur_Id = Convert.ToInt32(idEntidadBasica);

            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();

                SqlCommand cmm = new SqlCommand("spEliminar_EmpTurno", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;

                cmm.Parameters.Add(new SqlParameter("@EMT_NID", PrTur_Id));
                
                cmm.Transaction = myTransaction;
                cmm.ExecuteNonQuery();
                myTransaction.Commit();
                return Mensaje;
            }
            catch (Exception ex)
            {
                if (myTransaction != null) { myTransaction.Rollback(); }
                return ex.Message.ToString();
            }
            finally
            {
                if (con.State != ConnectionState.Closed) { con.Close(); }
                con.Dispose();
            }
        }

        /// <summary>
        /// Función que dado un parámetro busca y retorna los datos de turnos de la BD
        /// </summary>
        /// <param name="idEntidadBasica">ID del turno a buscar</param>
        /// <returns>Entidad básica relleno con los datos recuperados de la BD</returns>
        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            VOProgTurno objProgTurno = null;
            using (SqlConnection con = new SqlConnection(Connect.getConexion()))
            {
                con.Open();
                // The lookup is by the programmed shift's id, and only the first returned row is
                // mapped. The result set must include every column read_From_DataReader reads.
                SqlCommand cmm = new SqlCommand("spGet_EmpTurno", con);
                // The id goes to the procedure as the given string, not converted to int as in
                // Eliminar.
                cmm.Parameters.Add(new SqlParameter("@EMT_NID", idEntidadBasica));
                cmm.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = cmm.ExecuteReader();

                if (reader.Read())
                {
                    objProgTurno = read_From_DataReader(reader);
                }
            }
            return objProgTurno;
        }

        /// <summary>
        /// Función que recupera de la BD todos los turnos
        /// </summary>
        /// <returns>Lista de turnos de la BD</returns>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                // An empty result gives an empty list, never null.
                List<VOEntidadBasica> listTurnos = new List<VOEntidadBasica>();
                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand cmm = new SqlCommand("spGet_AllEmpTurno", con);
                    cmm.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = cmm.ExecuteReader();

                    while (reader.Read())
                    {
                        listTurnos.Add(read_From_DataReader(reader));
                    }
                }
                return listTurnos;
            }
            catch (Exception)
            {
                // The catch only rethrows, so errors leave as if it were absent and keep their
                // original stack trace.
                throw;
            }
        }

        #endregion CRUD DATABASE        

        #region IDataCRUDgral

        public string get_cadCodigo()
        {
            // The same fixed label text as DAProgAusentismo's; no row is read.
            return "Código Turno";
        }

        public string get_cadDescripcion()
        {
            return "Nombre Turno";
        }

        #endregion IDataCRUDgral

        #region READERS DATABASE

        private static VOProgTurno read_From_DataReader(SqlDataReader reader)
        {

            // EMT_NID, TUR_CID and TUR_CNOMBRE are read unchecked. A DBNull in EMT_NID throws
            // InvalidCastException, while in either of the two strings it yields an empty string.
            int EmpTur_Id = Convert.ToInt32(reader["EMT_NID"]);
            string Turno_Id = reader["TUR_CID"].ToString();
            string Descripcion = reader["TUR_CNOMBRE"].ToString();
            // Defaults to empty text, so a row with no employee maps to "" rather than null.
            string Empleado_Id = "";

            DateTime? tmpFecIni = null;
            DateTime? tmpFecFin = null;

            if(reader["EMP_CID"] != DBNull.Value){ Empleado_Id = reader["EMP_CID"].ToString(); }
            // The start date is required, because .Value below throws InvalidOperationException
            // when EMT_DFEC_INI is DBNull, while a missing end date is passed on as null.
            if (reader["EMT_DFEC_INI"] != DBNull.Value) { tmpFecIni = Convert.ToDateTime(reader["EMT_DFEC_INI"]); }
            if (reader["EMT_DFEC_FIN"] != DBNull.Value) { tmpFecFin = Convert.ToDateTime(reader["EMT_DFEC_FIN"]); }

            return new VOProgTurno(EmpTur_Id, Turno_Id, Descripcion, Empleado_Id, tmpFecIni.Value, tmpFecFin);
        }

        /// <summary>
        /// Returns the concrete VOProgTurno type, filtered by employee through spGet_Emp_Turnos,
        /// whose rows must carry every column read_From_DataReader reads. When nothing matches, the
        /// result is an empty list.
        /// </summary>
        public static List<VOProgTurno> Get_TurnosXEmpleado(string IdEmpleado)
        {
            try
            {
                List<VOProgTurno> listTurnos = new List<VOProgTurno>();

                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand cmm = new SqlCommand("spGet_Emp_Turnos", con);
                    cmm.CommandType = CommandType.StoredProcedure;
                    cmm.Parameters.Add(new SqlParameter("@EMP_CID", IdEmpleado));
                    SqlDataReader reader = cmm.ExecuteReader();

                    while (reader.Read())
                    {
                        listTurnos.Add(read_From_DataReader(reader));
                    }
                }
                return listTurnos;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion READERS DATABASE
    }
}
