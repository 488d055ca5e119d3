/*
 * Runs the stored procedure sp_Rep_Retardos_Alimento with company, branch, cost-center and class
 * codes plus a date range, and returns the rows in one of two shapes. Get_RetardoExcel_A reads
 * rows one at a time and turns each into a VORepRetardos_A through Read. get_Rep_Retardos_A takes
 * the dates as strings, converts them, and loads the whole result into a DataSet. Each call opens
 * its own connection from Connect.getConexion and disposes it when its using block ends, so calls
 * share no state.
 */
using System;
using System.Collections.Generic;
using Reportes.VO;
using System.Data.SqlClient;
using System.Data;

namespace Reportes.DA
{
    public class DARepRetardos_A
    {
        /// <summary>
        /// Obtiene los datos de la consulta antes de generar el excel
        /// </summary>
        public static List<VORepRetardos_A> Get_RetardoExcel_A(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                                                                              string codigoCla, DateTime fechaIni, DateTime fechaFin)
        {
            // The list starts empty, so a query with no rows returns an empty list rather than
            // null.
            List<VORepRetardos_A> result = new List<VORepRetardos_A>();
            using (SqlConnection cnn = new SqlConnection(Connect.getConexion()))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand("sp_Rep_Retardos_Alimento", cnn);
                cmd.CommandType = CommandType.StoredProcedure;
                        
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                cmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                cmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                cmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));
                
                // The reader moves forward one row per Read call. Read(rdr) maps the current row,
                // so rows keep the order the procedure returns them in.
                SqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                    result.Add(Read(rdr));
            }
            return result;
        }
        public static DataSet get_Rep_Retardos_A(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                                                                              string codigoCla, string fechaIni, string fechaFin)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection cnn = new SqlConnection(Connect.getConexion()))
                {
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand("sp_Rep_Retardos_Alimento", cnn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    cmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    cmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    cmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    // Convert.ToDateTime parses with the current culture. A string it cannot parse
                    // throws FormatException before the procedure runs, and a null string becomes
                    // DateTime.MinValue.
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", Convert.ToDateTime(fechaIni)));
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", Convert.ToDateTime(fechaFin)));

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    // Fill puts each result set the procedure returns into its own table in ds.
                    da.Fill(ds);
                }
                return ds;         
            }
            catch (Exception)
            {               
                // A bare throw keeps the original stack trace, so the caller gets the exception
                // unchanged.
                throw;
            }
        }
        /// <summary>
        /// Looks up each value by column name, so a missing column throws. Each value is turned
        /// into a string with ToString, which makes a DBNull an empty string.
        /// </summary>
        private static VORepRetardos_A Read(SqlDataReader reader)
        {                       
            string fecha = reader["LIT_DFECHA"].ToString();
            string codTipoId = reader["TID_CCODIGO"].ToString();
            string numDocId = reader["EMP_CNUM_DOC"].ToString();
            string nombreEmp = reader["EMP_CNOMBRES"].ToString();
            string horaIniAli = reader["HOR_TALIM_INI"].ToString();
            string horaFinAli = reader["HOR_TALIM_FIN"].ToString();
            string horaSalAli = reader["LIT_DSALIDA_TA"].ToString();
            string horaEntAli = reader["LIT_DENTRADA_TA"].ToString();           
            string horaTotalAli = reader["LIT_NHORAS_TOTAL_TA"].ToString();            
            string cargo = reader["CAR_CNOMBRE"].ToString();
            string sucursal = reader["SUC_CNOMBRE"].ToString();

            // The arguments are matched to the constructor by position, so their order must follow
            // its parameter list.
            return new VORepRetardos_A(fecha,codTipoId,numDocId,nombreEmp,horaIniAli,horaFinAli,horaSalAli,horaEntAli,horaTotalAli, cargo, sucursal);
        }
    }
}
