/*
 * Runs the stored procedure sp_Rep_Empleados and returns its rows in one of two shapes.
 * Get_ListaEmpleadosExcel takes DateTime bounds, reads the rows with a data reader and turns each
 * one into a VORepListaEmpleados through the private Read. get_Rep_ListaEmpleados takes the dates
 * as text, parses them and fills a DataSet. Each call opens its own connection from
 * Connect.getConexion(), sends the same six filter parameters and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Reportes.VO;
using System.Data.SqlClient;


namespace Reportes.DA
{
    public class DARepListaEmpleados
    {
        #region "Métodos Públicos"
        /// <summary>
        /// Carga de lista de empleados en la clase VORepListaEmpleados.
        /// </summary>
        /// <returns>Lista de la clase VORepListaEmpleados</returns>

        public static List<VORepListaEmpleados> Get_ListaEmpleadosExcel(string codigoEmp, string codigoSuc,
            string CodigoCenCosto, string codigoCla, DateTime fechaIni, DateTime fechaFin)
        {
            // Starts empty, so a procedure that returns no rows yields an empty list rather than
            // null.
            List<VORepListaEmpleados> LstempleadosRep = new List<VORepListaEmpleados>();

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                SqlCommand comm;
                SqlDataReader reader;

                // ExecuteReader needs an open connection, and SqlCommand does not open it by
                // itself.
                conn.Open();
                comm = new SqlCommand("sp_Rep_Empleados", conn);
                comm.CommandType = CommandType.StoredProcedure;
                
                    // Parameters are bound by name, so their order here need not match the
                    // procedure's declaration; a null argument sends no value, so the procedure's
                    // default applies or the call fails.
                    comm.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    comm.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    comm.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    comm.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));
                
                // Only the first result set is read, because NextResult is never called.
                reader = comm.ExecuteReader();

                while (reader.Read() == true)
                {
                    // Each row is copied out at once, because the reader's current row is valid
                    // only until the next Read call.
                    LstempleadosRep.Add(Read(reader));
                }
            }
            return LstempleadosRep;
        }
        /// <summary>
        /// Lista de empleados.
        /// </summary>
        /// <param name="codigoEmp">Código del empleador</param>
        /// <returns>Dataset con datos para el reporte.</returns>
        public static DataSet get_Rep_ListaEmpleados(string codigoEmp, string codigoSuc,string CodigoCenCosto, string codigoCla, string fechaIni, string fechaFin)
        {
            try
            {
                DataSet datos = new DataSet();
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    SqlCommand comm = new SqlCommand("sp_Rep_Empleados", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    comm.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    comm.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    comm.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    // Convert.ToDateTime parses with the current culture, so the same text can
                    // give a different date under other regional settings; text it cannot parse
                    // raises FormatException.
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", Convert.ToDateTime(fechaIni)));
                    comm.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", Convert.ToDateTime(fechaFin)));

                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    // Fill puts each result set of the procedure in its own DataTable inside
                    // datos.
                    da.Fill(datos);
                }
                return datos;
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace intact; the
                // catch adds no handling.
                throw;
            }
        }
        #endregion
        #region "Métodos Privados"
        /// <summary>
        /// Logica para carga de datos a la clase VORepListaEmpleados.
        /// </summary>
        /// <returns>Un objeto de la clase VORepListaEmpleados</returns>
        private static VORepListaEmpleados Read(SqlDataReader reader)
        {
            // Every column goes through ToString, so a database NULL becomes an empty string, and
            // a column name missing from the result set throws IndexOutOfRangeException.
            string codEmpl = reader["EMP_CID"].ToString();
            string codTipoId = reader["TID_CCODIGO"].ToString();
            string numDocId = reader["EMP_CNUM_DOC"].ToString();
            string nombreCompl = reader["EMP_CNOMBRES"].ToString();
            // Dates and the salary also arrive as text, formatted by the current culture rather
            // than in a fixed format.
            string fecIniCont = reader["EMP_DFEC_INI"].ToString();
            string sueldo = reader["EMP_NSUELDO"].ToString();
            string estado = reader["EST_CNOMBRE"].ToString();
            string cargo = reader["CAR_CNOMBRE"].ToString();
            string sucursal = reader["SUC_CNOMBRE"].ToString();
            string centroCosto = reader["CEN_CNOMBRE"].ToString();
            string claModalidad = reader["CLA_CNOMBRE"].ToString();

            return new VORepListaEmpleados(codEmpl, codTipoId, numDocId, nombreCompl,
                fecIniCont, sueldo, estado, cargo,sucursal, centroCosto, claModalidad);
        }
        #endregion
    }
}
