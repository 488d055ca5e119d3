/*
 * Produces report rows by running spGet_RepPlanoSiigo with the codigoEmp, codigoSuc,
 * CodigoCenCosto, codigoCla and codigoCargo filters plus the fechaIni to fechaFin range, and maps
 * each row through read_From_DataReader into a VOSiigo. Exceptions from the connection, the
 * procedure or the mapping propagate to the caller.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using LogNegocio.VO.Nomina;
using LogNegocio.DA;
using LogNegocio.VO;
using System.Collections.Generic;

#endregion

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Has no fields, and its only public method is static.
    /// </summary>
    public class DASiigo
    {
        #region Metodos Get_All

        /// <summary>
        /// Trae el reporte plano para Siigo segun los filtros recibidos
        /// </summary>
        /// <param name="codigoEmp"></param>
        /// <param name="codigoSuc"></param>
        /// <param name="CodigoCenCosto"></param>
        /// <param name="codigoCla"></param>
        /// <param name="fechaIni"></param>
        /// <param name="fechaFin"></param>
        /// <param name="codigoCargo"></param>
        /// <returns></returns>
        public static List<VOSiigo> Get_ReporteSiigo(string codigoEmp,string codigoSuc,string CodigoCenCosto,string codigoCla,DateTime fechaIni,DateTime fechaFin,string codigoCargo)
        {
            try
            {
                List<VOSiigo> lista = new List<VOSiigo>();
                using (SqlConnection conectar = new SqlConnection(Connect.getConexion()))
                {
                    conectar.Open();
                    SqlCommand cmd = new SqlCommand("spGet_RepPlanoSiigo", conectar);

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;                   
                    // Parameters are bound by name, so the order in which they are added does not
                    // matter to the stored procedure.
                    cmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                    cmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                    cmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                    cmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                    cmd.Parameters.Add(new SqlParameter("@CAR_CID", codigoCargo));
                    // The dates travel as DateTime values, so no string formatting or culture
                    // applies to them.
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                    cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                        lista.Add(read_From_DataReader(reader));
                }
                // Empty when nothing matches the filters.
                return lista;
            }
            catch (Exception)
            {
                // Rethrows unchanged with its stack trace.
                throw;
            }
        }

        #endregion

        #region Metodos Read_From_DataReader

        private static VOSiigo read_From_DataReader(SqlDataReader reader)
        {
            VOSiigo vo = new VOSiigo();

            // EMP_CID, IDENTIFICACION, CCOSTO and SUBCCOSTO become empty strings when NULL.
            vo.EmpleadoId = reader["EMP_CID"].ToString();
            vo.Identificacion = reader["IDENTIFICACION"].ToString();
            // Sucursal is set to "000" for every row, whatever codigoSuc was passed; it is not
            // read from the result.
            vo.Sucursal = "000";
            vo.CCosto = reader["CCOSTO"].ToString();
            vo.SubCCosto = reader["SUBCCOSTO"].ToString();
            // Each quantity column maps NULL to 0 and otherwise converts to decimal; for example,
            // NULL gives 0 and 2.5 gives 2.5. A non-numeric value throws.
            vo.Liq_RN_CANT = reader["LIT_RN_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_RN_CANT"]);
            vo.Liq_HE_D_CANT = reader["LIT_HE_D_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_D_CANT"]);
            vo.Liq_HE_N_CANT = reader["LIT_HE_N_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_N_CANT"]);
            vo.Liq_DF_D_CANT = reader["LIT_DF_D_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_DF_D_CANT"]);
            vo.Liq_DF_N_CANT = reader["LIT_DF_N_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_DF_N_CANT"]);
            vo.Liq_HE_F_D_CANT = reader["LIT_HE_F_D_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_F_D_CANT"]);
            vo.Liq_HE_F_N_CANT = reader["LIT_HE_F_N_CANT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["LIT_HE_F_N_CANT"]);
           
            return vo;
        }


        #endregion
    }
}
