using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Reportes.VO;

namespace Reportes.DA
{
    public class DARepAusentismos
    {
        /// <summary>
        /// Obtengo ausentismos para exportar directo a excel
        /// </summary>
        /// <param name="codigoEmp"></param>
        /// <param name="codigoSuc"></param>
        /// <param name="CodigoCenCosto"></param>
        /// <param name="codigoCla"></param>
        /// <param name="fechaIni"></param>
        /// <param name="fechaFin"></param>
        /// <returns></returns>
        public static List<VORepAusentismos> Get_Ausentismos_aExcel(String codigoEmp, String codigoSuc, String CodigoCenCosto, String codigoCla, DateTime fechaIni,DateTime fechaFin)
        {
           
            List<VORepAusentismos> listaVoAusentismos = new List<VORepAusentismos>();

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();

                // The same procedure feeds get_Rep_Ausentismos, so its columns must match what
                // Read expects for both the list and the DataSet.
                SqlCommand cmd = new SqlCommand("sp_Rep_Emp_Ausentismos", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                //Establece los parametros a enviar
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                cmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                cmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                cmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));
                //Ejecuta el comando
                SqlDataReader reader = cmd.ExecuteReader();

                //Recorrer los registros devueltos
                while (reader.Read())
                {
                    //Mientras el cursor tenga registros
                    listaVoAusentismos.Add(Read(reader));
                }
            }
                // Returns an empty list, not null, when the procedure yields no rows.
                return listaVoAusentismos;
        }


        /// <summary>
        /// Retorna un data set con los datos de los ausentimos generados en x sucursal junto con datos de los 
        /// empleados que tienen ese ausentismo durante rango de fecha dado.
        /// </summary>
        /// <param name="codigoEmp"></param>
        /// <param name="codigoSuc"></param>
        /// <param name="CodigoCenCosto"></param>
        /// <param name="codigoCla"></param>
        /// <param name="fechaIni"></param>
        /// <param name="fechaFin"></param>
        /// <returns></returns>
        public static DataSet get_Rep_Ausentismos(String codigoEmp, String codigoSuc, String CodigoCenCosto, String codigoCla, String fechaIni, String fechaFin)
        {

            try
            {
                DataSet dsRecibo = new DataSet();
                SqlDataAdapter sqlDataAdapter;
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();

                    // Same procedure as Get_Ausentismos_aExcel, here with the dates passed in as
                    // strings.
                    SqlCommand cmd = new SqlCommand("sp_Rep_Emp_Ausentismos", conn);
                    cmd.CommandType = CommandType.StoredProcedure;

                    //Establece los parametros a enviar
                    cmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    cmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    cmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    cmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                   
                  
                    // The strings are parsed with the current culture, so a day/month order
                    // different from the machine's may be misread or throw FormatException before
                    // the query runs. A null string becomes DateTime.MinValue, which SQL datetime
                    // cannot hold.
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", Convert.ToDateTime(fechaIni)));
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", Convert.ToDateTime(fechaFin)));
                  
                    //Ejecuta el comando
                    sqlDataAdapter = new SqlDataAdapter(cmd);
                    // The connection is already open, so Fill leaves it open and the using block
                    // closes it. Each result set returned becomes a table in dsRecibo.
                    sqlDataAdapter.Fill(dsRecibo);
                   
                }
                 return dsRecibo;
             
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so callers see the same exception as
                // without the try.
                throw;
            }
            
        }


        /// <summary>
        /// Carga un DTO de tipo VORepAusentismos
        /// </summary>
        /// <param name="reader">Resultset de la base</param>
        /// <returns>VO de tipo VORepAusentismos</returns>
        private static VORepAusentismos Read(SqlDataReader reader)
        {

            // Column names must match those returned by sp_Rep_Emp_Ausentismos. A missing column
            // throws IndexOutOfRangeException.
            VORepAusentismos ausent = new VORepAusentismos();
            ausent.Identificacion = reader["EMP_CNUM_DOC"].ToString();
            ausent.NombreEmpleado = reader["EMP_CNOMBRES"].ToString();
            ausent.TipoAusentismo = reader["AUT_CNOMBRE"].ToString();
            ausent.NomSucursal = reader["SUC_CNOMBRE"].ToString();
            ausent.NomCCosto = reader["CEN_CNOMBRE"].ToString();
            ausent.NomClasificador = reader["CLA_CNOMBRE"].ToString();
            // Dates are kept as the reader's ToString text, so their format follows the current
            // culture. Null dates become empty strings.
            ausent.FechaInicio = reader["AUS_DFEC_INICIO"].ToString();
            ausent.FechaFin = reader["AUS_DFEC_FIN"].ToString();
            ausent.Tiempo = reader["Tiempo"].ToString();
            return ausent;

        }

    }
}
