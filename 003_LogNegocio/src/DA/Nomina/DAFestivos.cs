/*
 * Reads and writes public holidays through stored procedures, with one procedure per operation and
 * each call on its own connection. The three write methods share one shape: open the connection,
 * begin a transaction, run the procedure, then commit and return "OK", or roll back and return the
 * exception's message, and finally close and dispose the connection. The read methods let
 * exceptions reach the caller and map rows through read_From_DataReader into VOFestivos, with the
 * holiday's date serving as its key. TraeDato(string) and TraeListaDatos serve the IDataSourceUCB
 * side, and the first of these reuses Buscar.
 */
using LogNegocio.VO;
using LogNegocio.VO.Nomina;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;


namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Every call builds its own SqlConnection from Connect.getConexion(), so instances hold no
    /// state and calls do not depend on order.
    /// </summary>
    public class DAFestivos:IDataSourceUCB, IDataCRUDgral
    {
        public string Crear(LogNegocio.VO.VOEntidadBasica objEntidadBasica)
        {
            // The cast runs before the try, so passing any other VOEntidadBasica throws
            // InvalidCastException to the caller instead of returning a message.
            VOFestivos objFestivo = (VOFestivos) objEntidadBasica;

            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                // A new connection starts closed, so Open always runs here. The transaction starts
                // only after Open succeeds, which is why the catch checks myTransaction for null
                // before rolling back.
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();

                SqlCommand cmm = new SqlCommand("spCrear_Festivos", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;

                cmm.Parameters.Add(new SqlParameter("@FES_DFECHA", objFestivo.FechaFes));
                cmm.Parameters.Add(new SqlParameter("@FES_CDESCRIPCION", objFestivo.Descripcion));
                
                cmm.Transaction = myTransaction;
                // The affected-row count is ignored, so "OK" comes back even when the procedure
                // changed no row, unless it raises an error.
                cmm.ExecuteNonQuery();
                myTransaction.Commit();
                return Mensaje;
            }
            catch (Exception ex)
            {
                // If Open or BeginTransaction failed, no transaction exists and only the message
                // is returned; otherwise the insert is undone before the message is returned.
                if (myTransaction != null) { myTransaction.Rollback(); }
                // Callers must compare the result with "OK", because any other string is an error
                // message rather than an exception.
                return ex.Message.ToString();
            }
            finally
            {
                if (con.State != ConnectionState.Closed) { con.Close(); }
                con.Dispose();
            }
        }

        public string Actualizar(LogNegocio.VO.VOEntidadBasica objEntidadBasica)
        {
            VOFestivos objFestivo = (VOFestivos)objEntidadBasica;

            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();

                SqlCommand cmm = new SqlCommand("spActualizar_Festivos", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;

                // These are the same two parameters as Crear and no separate id is sent, so the
                // procedure has only the date to find the holiday whose description changes.
                cmm.Parameters.Add(new SqlParameter("@FES_DFECHA", objFestivo.FechaFes));
                cmm.Parameters.Add(new SqlParameter("@FES_CDESCRIPCION", objFestivo.Descripcion));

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
        
        public string Eliminar(string idEntidadBasica)
        {
            string Mensaje = "OK";
            SqlConnection con = new SqlConnection(Connect.getConexion());
            SqlTransaction myTransaction = null;

            try
            {
                if (con.State != ConnectionState.Open) { con.Open(); }
                myTransaction = con.BeginTransaction();

                SqlCommand cmm = new SqlCommand("spEliminar_Festivos", con); //nombre del SP
                cmm.CommandType = CommandType.StoredProcedure;

                // The key is read as a date in the current culture, as Buscar reads it, so both
                // reach the same holiday.
                cmm.Parameters.Add(new SqlParameter("@FES_DFECHA", Convert.ToDateTime(idEntidadBasica)));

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

        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            try 
            {
                // A null key becomes DateTime.MinValue. Text that is not a date throws
                // FormatException, which the catch rethrows unchanged.
                DateTime FecFes = Convert.ToDateTime(idEntidadBasica);
                VOFestivos objFestivo = null;
                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand cmm = new SqlCommand("spGet_Festivos", con);
                    cmm.Parameters.Add(new SqlParameter("@FES_DFECHA", FecFes));
                    cmm.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = cmm.ExecuteReader();

                    // Only the first row is mapped; when no row comes back the method returns
                    // null.
                    if (reader.Read())
                    {
                        objFestivo = read_From_DataReader(reader);
                    }
                }
                return objFestivo;
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                // An empty table yields an empty list, never null.
                List<VOEntidadBasica> listFestivos = new List<VOEntidadBasica>();
                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand cmm = new SqlCommand("spGet_All_Festivos", con);
                    cmm.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = cmm.ExecuteReader();
                    
                    while (reader.Read())
                    {
                        listFestivos.Add(read_From_DataReader(reader));
                    }
                }
                return listFestivos;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region IDataCRUDgral

        /// <summary>
        /// Fixed label text that does not depend on any row.
        /// </summary>
        public string get_cadCodigo()
        {
            return "Código Generales";
        }

        public string get_cadDescripcion()
        {
            return "Nombre Generales";
        }

        #endregion IDataCRUDgral

        #region IDataSourceUCB

        public VOEntidadBasica TraeDato(string Codigo)
        {
            // Buscar's result is null when no holiday falls on that date.
            return Buscar(Codigo);
        }

        public VOEntidadBasica TraeDato(int Id)
        {
            // This overload always returns null; holidays are looked up by their date string
            // through the other overload.
            return null;
        }

        public List<VOEntidadBasica> TraeListaDatos(string Campo, string Filtro)
        {
            try
            {
                VOEntidadBasica objFestivo;
                List<VOEntidadBasica> listFestivos = new List<VOEntidadBasica>();
                using (SqlConnection con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    SqlCommand cmm = new SqlCommand("spGet_Festivos_Filtro", con);
                    // Campo and Filtro are passed through as values, and how they select rows is
                    // up to spGet_Festivos_Filtro.
                    cmm.Parameters.Add(new SqlParameter("@Campo", Campo));
                    cmm.Parameters.Add(new SqlParameter("@Filtro", Filtro));
                    cmm.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = cmm.ExecuteReader();
                    
                    while (reader.Read())
                    {
                        // Rows become plain VOEntidadBasica objects, not VOFestivos, and a DBNull
                        // column leaves that property at its default.
                        objFestivo = new VOEntidadBasica();
                        if (reader["Codigo"] != DBNull.Value) { objFestivo.Codigo = Convert.ToString(reader["Codigo"]); }
                        if (reader["Descripcion"] != DBNull.Value) { objFestivo.Descripcion = Convert.ToString(reader["Descripcion"]); }
                        listFestivos.Add(objFestivo);
                    }
                }
                return listFestivos;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion IDataSourceUCB

        #region READERS DB

        private static VOFestivos read_From_DataReader(SqlDataReader reader)
        {
            // A DBNull date throws InvalidCastException here, while a DBNull description becomes
            // an empty string through ToString.
            DateTime FecFes = Convert.ToDateTime(reader["FES_DFECHA"]);
            string Descripcion = reader["FES_CDESCRIPCION"].ToString();

            return new VOFestivos(FecFes, Descripcion);
        }

        #endregion READERS DB
    }
}
