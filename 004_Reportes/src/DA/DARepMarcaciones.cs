/*
 * Loads report data for marcaciones from two stored procedures, sp_Rep_Marcaciones and
 * sp_Rep_Mar_NoValidas, and offers each one in two shapes. The get_Rep_* methods take the dates as
 * text, parse them and fill a DataSet. The *Excel methods take DateTime values, read the rows with
 * a data reader and build a list of VORepMarcaciones. Both list methods map rows through the same
 * private Read, so both procedures must return the same column names. Each call opens and closes
 * its own connection, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Reportes.VO;

namespace Reportes.DA
{
    /// <summary>
    /// All members are static, and each public method pairs one procedure with one result shape.
    /// </summary>
    public class DARepMarcaciones
    {
        #region "Métodos Públicos"
        /// <summary>
        /// Método para cargar datos en DataSet para reporte. Marcaciones.
        /// </summary>
        /// <param name="codigoEmp">Código del empleador</param>
        /// <param name="fechaIni">Fecha de inicio de marcaciones</param>
        /// <param name="fechaFin">Fecha final de marcaciones</param>
        /// <returns>Dataset con datos para el reporte</returns>
        public static DataSet get_Rep_Marcaciones(string codigoEmp, string codigoSuc, string CodigoCenCosto,
                                                      string codigoCla, string fechaIni, string fechaFin)
        {
            // The try only rethrows, so any failure in opening, parsing or filling reaches the
            // caller unchanged.
            try
            {
                DataSet datos = new DataSet();
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    // Same procedure as Get_MarcacionesExcel with the same parameters, so the
                    // DataSet and the list describe the same rows.
                    SqlCommand comm = new SqlCommand("sp_Rep_Marcaciones", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    comm.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    comm.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    comm.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    // The date text is parsed with the current culture; a string in another format
                    // either throws FormatException or is read with day and month swapped.
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", Convert.ToDateTime(fechaIni)));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", Convert.ToDateTime(fechaFin)));

                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    // Fill adds one DataTable per result set returned by the procedure; the
                    // explicit Open above means Fill leaves the connection open for the using
                    // block to close.
                    da.Fill(datos);
                }
                return datos;
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original stack trace; ex itself is never read.
                throw;
            }
        }
        /// <summary>
        /// Método para Extraer datos para excel.
        /// </summary>
        /// <param name="codigoEmp">Código del empleador</param>
        /// <param name="fechaIni">Fecha de inicio</param>
        /// <param name="fechaFin">Fecha final </param>
        /// <returns>Lista de marcaciones para reporte</returns>
        public static List<VORepMarcaciones> Get_MarcacionesExcel(string codigoEmp, string codigoSuc, string CodigoCenCosto,
            string codigoCla, DateTime fechaIni, DateTime fechaFin)
        {
            // Returned as is when the procedure yields no rows, so callers get an empty list,
            // never null.
            List<VORepMarcaciones> Lstmarcaciones = new List<VORepMarcaciones>();

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                SqlCommand comm;
                SqlDataReader reader;

                // The connection must be open before ExecuteReader; the reader then depends on it
                // until the using block ends.
                conn.Open();
                comm = new SqlCommand("sp_Rep_Marcaciones", conn);
                comm.CommandType = CommandType.StoredProcedure;

                // Parameters are matched by name; a null code sends no value, so the procedure's
                // default applies or the call fails.
                comm.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                comm.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                comm.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                comm.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));

                // Only the first result set is consumed.
                reader = comm.ExecuteReader();

                while (reader.Read() == true)
                {
                    // The reader's current row is valid only until the next Read, so each row is
                    // turned into an object before advancing.
                    Lstmarcaciones.Add(Read(reader));
                }
            }
            // The using block has already closed the connection here, which works only because
            // every row was copied into the list first.
            return Lstmarcaciones;
        }
        /// <summary>
        /// Metodo para cargar datos en DataSet para reporte. Marcaciones No Válidas.
        /// </summary>
        /// <returns>Dataset con datos para el reporte</returns>
        public static DataSet get_Rep_MarcNoValidas(string codigoEmp, string codigoSuc, string CodigoCenCosto,
            string codigoCla, string fechaIni, string fechaFin)
        {
            try
            {
                DataSet datos = new DataSet();
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    // Same six parameters as sp_Rep_Marcaciones, so callers can switch between the
                    // two reports without changing their inputs.
                    SqlCommand comm = new SqlCommand("sp_Rep_Mar_NoValidas", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    comm.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    comm.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    comm.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", Convert.ToDateTime(fechaIni)));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", Convert.ToDateTime(fechaFin)));

                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    // One DataTable per result set, as in get_Rep_Marcaciones.
                    da.Fill(datos);
                }
                return datos;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Método para Extraer datos para excel.
        /// </summary>
        /// <param name="codigoEmp">Código del empleador</param>
        /// <param name="fechaIni">Fecha de inicio</param>
        /// <param name="fechaFin">Fecha final </param>
        /// <returns>Lista de marcaciones no válidad para reporte</returns>
        public static List<VORepMarcaciones> Get_MarcNoValidasExcel(string codigoEmp, string codigoSuc, string CodigoCenCosto,
            string codigoCla, DateTime fechaIni, DateTime fechaFin)
        {
            List<VORepMarcaciones> Lstmarcaciones = new List<VORepMarcaciones>();

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                SqlCommand comm;
                SqlDataReader reader;

                conn.Open();
                // Rows from this procedure also go through Read, so it must return every column
                // Read asks for, or the lookup throws IndexOutOfRangeException.
                comm = new SqlCommand("sp_Rep_Mar_NoValidas", conn);
                comm.CommandType = CommandType.StoredProcedure;

                comm.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                comm.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                comm.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                comm.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));

                reader = comm.ExecuteReader();

                while (reader.Read() == true)
                {
                    // Items are VORepMarcaciones, the same type the valid-marks list uses.
                    Lstmarcaciones.Add(Read(reader));
                }
            }
            return Lstmarcaciones;
        }
        #endregion
        #region "Métodos Privados"
        /// <summary>
        /// Logica para carga de datos a la clase VORepMarcaciones
        /// </summary>
        /// <returns>Un objeto de la clase VORepMarcaciones</returns>
        private static VORepMarcaciones Read(SqlDataReader reader)
        {
            // Each column is converted with ToString, so a database NULL becomes an empty string
            // and a date becomes text in the current culture's format.
            string codEmp = reader["EMP_CID"].ToString();
            string empleado = reader["NOMBRES"].ToString();
            // fecha and hora both take the same full MAR_DFECHA text; no split into date and time
            // happens in this method.
            string fecha = reader["MAR_DFECHA"].ToString();
            string hora = reader["MAR_DFECHA"].ToString();
            // Three separate type columns are read: TipoStr, TipoNvoStr and TipoAudStr, each
            // passed on as text.
            string tipo = reader["TipoStr"].ToString();
            string tipoNuevo = reader["TipoNvoStr"].ToString();
            string tipoAudit = reader["TipoAudStr"].ToString();
            string estado = reader["MAS_CDESCRIPCION"].ToString();
            // Whatever type MAR_MANUAL has in the result set, it reaches the constructor as its
            // ToString text.
            string manual = reader["MAR_MANUAL"].ToString();
            string mensajeVal = reader["MSG_VALIDACION"].ToString();
            string idDispositivo = reader["IdDispositivo"].ToString();
            string nombDispositivo = reader["NombreDispositivo"].ToString();

            // Arguments are positional, so their order must match the VORepMarcaciones constructor
            // exactly; swapping two string values would still compile.
            return new VORepMarcaciones(codEmp, empleado, fecha, hora, 
                tipo, tipoNuevo, tipoAudit, estado, manual, mensajeVal, idDispositivo, nombDispositivo);
        }
        #endregion
    }
}
