/*
 * Stores and reads scheduled employee absences through one stored procedure per operation. Crear,
 * Actualizar and Eliminar each open their own connection and transaction and report the outcome as
 * a string: "OK" or the exception's message. Buscar, GetALL and the static Get_AusentXEmpleado let
 * exceptions reach the caller. All three readers share read_From_DataReader, so every procedure
 * they call must return the same columns, including the absence type's text in TipoAusSTR. Records
 * are keyed by the integer AUS_NID.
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
    /// Implements only IDataCRUDgral and holds no fields, so one instance can be shared and its
    /// methods called in any order.
    /// </summary>
    public class DAProgAusentismo : IDataCRUDgral
    {
        #region CRUD DATABASE

        /// <summary>
        /// Función que crea un nuevo Ausentismo en la BD
        /// </summary>
        /// <param name="objEntidadBasica">Entidad básica para realizar el INSERT</param>
        /// <returns>"OK" o un mensaje de excepción en caso de error</returns>
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            // The cast runs before the try, so a different entity type throws InvalidCastException
            // to the caller rather than becoming the returned message.
            VOProgAusentismo prAus = (VOProgAusentismo)objEntidadBasica;

            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                // A new connection starts closed, so Open always runs. myTransaction stays null
                // until BeginTransaction succeeds, and the catch relies on that.
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();

                SqlCommand cmm = new SqlCommand("spCrear_Ausentismo", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;

               
                // No absence id is sent on insert; Actualizar is the method where AUS_NID
                // identifies the row.
                cmm.Parameters.Add(new SqlParameter("@EMP_CID", prAus.EmpleadoId));
                cmm.Parameters.Add(new SqlParameter("@AUT_CID", prAus.TipoAusentismoId));

                cmm.Parameters.Add(new SqlParameter("@AUS_DFEC_INICIO", prAus.FecAus_Inicio));
                cmm.Parameters.Add(new SqlParameter("@AUS_DFEC_FIN", prAus.FecAus_Fin));

                // PagarTiempo goes to AUS_BPAYTIME, which read_From_DataReader later reads back
                // with Convert.ToBoolean.
                cmm.Parameters.Add(new SqlParameter("@AUS_BPAYTIME", prAus.PagarTiempo));
                cmm.Parameters.Add(new SqlParameter("@AUS_DPAY_INICIO", prAus.FecPagar_Inicio));
                cmm.Parameters.Add(new SqlParameter("@AUS_DPAY_FIN", prAus.FecPagar_Fin));

                cmm.Transaction = myTransaction;
                cmm.ExecuteNonQuery();
                myTransaction.Commit();
                return Mensaje;
            }
            catch (Exception ex)
            {
                // Rolls back only when a transaction was begun, then returns ex.Message, so
                // callers must test the result for "OK".
                if (myTransaction != null) { myTransaction.Rollback(); }
                return ex.Message.ToString();
            }
            finally
            {
                if (con.State != ConnectionState.Closed) { con.Close(); }
                // Runs on success and failure alike, so the connection is released whether "OK" or
                // a message is returned.
                con.Dispose();
            }
        }

        /// <summary>
        /// Función que actualiza las características de un ausentismo en la BD
        /// </summary>
        /// <param name="objEntidadBasica">Entidad básica para realizar el UPDATE</param>
        /// <returns>"OK" o un mensaje de excepción en caso de error</returns>
        public string Actualizar(VOEntidadBasica objEntidadBasica)
        {
            VOProgAusentismo prAus = (VOProgAusentismo)objEntidadBasica;

            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();
                
                SqlCommand cmm = new SqlCommand("spActualizar_Ausentismo", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;

                // AUS_NID picks the row to update, and the other seven values are sent as in
                // Crear.
                cmm.Parameters.Add(new SqlParameter("@AUS_NID", prAus.Id));
                cmm.Parameters.Add(new SqlParameter("@EMP_CID", prAus.EmpleadoId));
                cmm.Parameters.Add(new SqlParameter("@AUT_CID", prAus.TipoAusentismoId));
                cmm.Parameters.Add(new SqlParameter("@AUS_DFEC_INICIO", prAus.FecAus_Inicio));
                cmm.Parameters.Add(new SqlParameter("@AUS_DFEC_FIN", prAus.FecAus_Fin));
                cmm.Parameters.Add(new SqlParameter("@AUS_BPAYTIME", prAus.PagarTiempo));
                cmm.Parameters.Add(new SqlParameter("@AUS_DPAY_INICIO", prAus.FecPagar_Inicio));
                cmm.Parameters.Add(new SqlParameter("@AUS_DPAY_FIN", prAus.FecPagar_Fin));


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

        /// <summary>
        /// Función que elimina físicamente un Ausentismo de la BD
        /// </summary>
        /// <param name="idEntidadBasica">Objeto con los parámetros cargados que luego se usarán para realizar DELETE</param>
        /// <returns>"OK" o un mensaje de excepción en caso de error</returns>
        public string Eliminar(string idEntidadBasica)
        {
            // Converted before the try, so a non-numeric id throws FormatException to the caller
            // instead of being returned as a message, and a null id becomes 0.
            int AusId = Convert.ToInt32(idEntidadBasica);

            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();

                SqlCommand cmm = new SqlCommand("spEliminar_Ausentismo", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;

                cmm.Parameters.Add(new SqlParameter("@AUS_NID", AusId));
                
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
        /// Función que dado un parámetro busca y retorna los datos de un ausentismo de la BD
        /// </summary>
        /// <param name="idEntidadBasica">ID a buscar</param>
        /// <returns>Entidad básica relleno con los datos recuperados de la BD</returns>
        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            // There is no try block here, so connection and procedure errors reach the caller
            // directly, just as they do through the rethrowing catch in GetALL.
            VOProgAusentismo objAusentismo = null;
            using (SqlConnection con = new SqlConnection(Connect.getConexion()))
            {
                con.Open();
                SqlCommand cmm = new SqlCommand("spGet_Ausentismo", con);
                // Unlike Eliminar, this method does not convert the id to int; it goes to the
                // procedure as the given string.
                cmm.Parameters.Add(new SqlParameter("@AUS_NID", idEntidadBasica));
                cmm.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = cmm.ExecuteReader();

                // Only the first row is mapped; when none comes back the result is null.
                if (reader.Read())
                {
                    objAusentismo = read_From_DataReader(reader);
                }
            }
            return objAusentismo;
        }

        /// <summary>
        /// Función que recupera de la BD todos los ausentismos
        /// </summary>
        /// <returns>Lista de ausentismos de la BD</returns>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                // An empty result gives an empty list, never null.
                List<VOEntidadBasica> listAusent = new List<VOEntidadBasica>();
                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand cmm = new SqlCommand("spGet_AllAusentismo", con);
                    cmm.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = cmm.ExecuteReader();

                    while (reader.Read())
                    {
                        listAusent.Add(read_From_DataReader(reader));
                    }
                }
                return listAusent;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion CRUD DATABASE        

        #region IDataCRUDgral

        public string get_cadCodigo()
        {
            // Fixed label text that does not depend on any row.
            return "Código Turno";
        }

        public string get_cadDescripcion()
        {
            return "Nombre Turno";
        }

        #endregion IDataCRUDgral

        #region READERS DATABASE

        /// <summary>
        /// Lee los datos a partir de un SQLDataReader
        /// </summary>
        /// <param name="reader">SQLDataReader</param>
        /// <returns>Ausentismo relleno con los datos del SQLDataReader</returns>
        private static VOProgAusentismo read_From_DataReader(SqlDataReader reader)
        {
            // AUS_NID, AUT_CID, TipoAusSTR, EMP_CID and AUS_BPAYTIME are read without DBNull
            // checks. A DBNull in AUS_NID or AUS_BPAYTIME throws InvalidCastException, while a
            // DBNull in any of the string columns becomes an empty string.
            int AusID = Convert.ToInt32(reader["AUS_NID"]);
            string TipoAusentId = reader["AUT_CID"].ToString();
            string TipoAusentStr = reader["TipoAusSTR"].ToString();
            string EmpleadoId = reader["EMP_CID"].ToString();

            // The absence dates are read as nullable but must be present, because .Value on a null
            // below throws InvalidOperationException, so a row missing either date cannot be
            // mapped.
            DateTime? tmpFecAus_Ini = null;
            DateTime? tmpFecAus_Fin = null;

            if (reader["AUS_DFEC_INICIO"] != DBNull.Value) { tmpFecAus_Ini = Convert.ToDateTime(reader["AUS_DFEC_INICIO"]); }
            if (reader["AUS_DFEC_FIN"] != DBNull.Value) { tmpFecAus_Fin = Convert.ToDateTime(reader["AUS_DFEC_FIN"]); }
            
            bool PagarTiempo = Convert.ToBoolean(reader["AUS_BPAYTIME"]);

            // The pay dates stay nullable all the way into VOProgAusentismo, so an absence with no
            // pay window maps with nulls.
            DateTime? tmpFecPag_Ini = null;
            DateTime? tmpFecPag_Fin = null;

            // When no exact name match exists, column lookup by name ignores case, so the AUS_DPay
            // spelling in each check finds the same column that is read right after it.
            if (reader["AUS_DPay_INICIO"] != DBNull.Value) { tmpFecPag_Ini = Convert.ToDateTime(reader["AUS_DPAY_INICIO"]); }
            if (reader["AUS_DPay_FIN"] != DBNull.Value) { tmpFecPag_Fin = Convert.ToDateTime(reader["AUS_DPAY_FIN"]); }

            return new VOProgAusentismo(AusID, TipoAusentId, TipoAusentStr, EmpleadoId, tmpFecAus_Ini.Value, tmpFecAus_Fin.Value,
                                                                PagarTiempo, tmpFecPag_Ini, tmpFecPag_Fin);
        }

        /// <summary>
        /// Uses the same mapping as GetALL, filtered by employee through spGet_Emp_Ausent. It
        /// returns the concrete VOProgAusentismo list, so callers need no cast, and an employee
        /// with no absences gives an empty list.
        /// </summary>
        public static List<VOProgAusentismo> Get_AusentXEmpleado(string IdEmpleado)
        {
            try
            {
                List<VOProgAusentismo> listAusent = new List<VOProgAusentismo>();

                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand cmm = new SqlCommand("spGet_Emp_Ausent", con);
                    cmm.CommandType = CommandType.StoredProcedure;
                    cmm.Parameters.Add(new SqlParameter("@EMP_CID", IdEmpleado));
                    SqlDataReader reader = cmm.ExecuteReader();

                    while (reader.Read())
                    {
                        listAusent.Add(read_From_DataReader(reader));
                    }
                }
                return listAusent;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion READERS DATABASE
    }
}
