/*
 * Gets the rows of the stored procedure sp_Rep_Retardos, filtered by four codes and a date range.
 * Get_RetardoExcel takes DateTime bounds, reads the rows with a data reader and turns each one
 * into a VORepRetardos through the private Read. get_Rep_Retardos takes the dates as text, parses
 * them and fills a DataSet. Each call opens its own connection from Connect.getConexion() and
 * keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Reportes.VO;
using System.Data.SqlClient;

namespace Reportes.DA
{
    public class DARepRetardos
    {
        #region "Métodos Públicos"
        /// <summary>
        /// Método para Extraer datos para excel.
        /// </summary>
        /// <param name="codigoEmp">Código del empleador</param>
        /// <param name="fechaIni">Fecha de inicio</param>
        /// <param name="fechaFin">Fecha final </param>
        /// <param name="codigoSuc"> Codigo de la sucursal</param>
        /// <param name="CodigoCenCosto">Codigo del centro de costo</param>
        /// <param name="codigoCla">Codigo de la clasificacion</param>
        /// <returns>Lista de retardos para reporte</returns>
        public static List<VORepRetardos> Get_RetardoExcel(string codigoEmp, string codigoSuc, string CodigoCenCosto,
            string codigoCla, DateTime fechaIni, DateTime fechaFin)
        {
            // Starts empty, so no rows gives an empty list rather than null.
            List<VORepRetardos> Lstretardos = new List<VORepRetardos>();
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                SqlCommand comm;
                SqlDataReader reader;

                // ExecuteReader needs the connection already open; the using block closes it after
                // the loop.
                conn.Open();
                comm = new SqlCommand("sp_Rep_Retardos", conn);
                comm.CommandType = CommandType.StoredProcedure;
               
                    // Parameters are matched by name, not by position; a null code sends no value,
                    // so the procedure's default applies or the call fails.
                    comm.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    comm.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    comm.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    comm.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));
                
                // Only the first result set is read.
                reader = comm.ExecuteReader();

                while (reader.Read() == true)
                {
                    // Each row is converted before the next Read moves the reader on.
                    Lstretardos.Add(Read(reader));
                }
            }
            return Lstretardos;
        }
        /// <summary>
        /// Método para cargar datos en DataSet para reporte. Retardos.
        /// </summary>
        /// <returns>Dataset con datos para el reporte</returns>
        public static DataSet get_Rep_Retardos(string codigoEmp, string codigoSuc, string CodigoCenCosto,string codigoCla, string fechaIni, string fechaFin)
        {
            // The try only rethrows, so parse, connection and procedure errors reach the caller
            // unchanged.
            try
            {
                DataSet datos = new DataSet();
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    SqlCommand comm = new SqlCommand("sp_Rep_Retardos", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    comm.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    comm.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    comm.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    // Convert.ToDateTime uses the current culture, so text in another date format
                    // throws FormatException or gives a different date.
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", Convert.ToDateTime(fechaIni)));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", Convert.ToDateTime(fechaFin)));

                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    // Fill builds one DataTable per result set returned by the procedure.
                    da.Fill(datos);
                }
                return datos;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
        #region "Métodos Privados"
        /// <summary>
        /// Logica para carga de datos a la clase VORepRetardos.
        /// </summary>
        /// <returns>Un objeto de la clase VORepRetardos</returns>
        private static VORepRetardos Read(SqlDataReader reader)
        {
            // ToString turns a database NULL into an empty string, and a missing column name
            // throws IndexOutOfRangeException.
            string fecha = reader["LIT_DFECHA"].ToString();
            string codTipoId = reader["TID_CCODIGO"].ToString();
            string numDocId = reader["EMP_CNUM_DOC"].ToString();
            string nombreCompl = reader["EMP_CNOMBRES"].ToString();
            // The scheduled hours (HOR_TENTRADA, HOR_TSALIDA) and the recorded times
            // (LIT_DENTRADA, LIT_DSALIDA) are read as four separate text values.
            string horEntrada = reader["HOR_TENTRADA"].ToString();
            string horSalida = reader["HOR_TSALIDA"].ToString();
            string entrada = reader["LIT_DENTRADA"].ToString();
            string salida = reader["LIT_DSALIDA"].ToString();
            // LIT_NRETARDOS is passed on as text, so callers that need a number must parse it
            // themselves.
            string minTarde = reader["LIT_NRETARDOS"].ToString();
            string cargo = reader["CAR_CNOMBRE"].ToString();
            string sucursal = reader["SUC_CNOMBRE"].ToString();


            // Arguments are positional, so their order must match the VORepRetardos constructor; a
            // swap still compiles.
            return new VORepRetardos(fecha, codTipoId, numDocId, nombreCompl,
                horEntrada, horSalida, entrada, salida, minTarde, cargo,sucursal);
        }
        #endregion
    }
}
