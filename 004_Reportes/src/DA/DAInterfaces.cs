/*
 * Runs the sp_InterfazOfimatica stored procedure, filtered by company, branch, cost center,
 * classifier and a date range, and turns each returned row into a VOInterfaseOfimatica. Each call
 * opens its own connection through Connect.getConexion and reads the rows forward-only. It returns
 * the whole list once the connection is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Reportes.VO;

namespace Reportes.DA
{
    public class DAInterfaces
    {
     
        public static List<VOInterfaseOfimatica> Get_InterfazOfimatica(String codigoEmp, String codigoSuc, String CodigoCenCosto, String codigoCla, DateTime fechaIni,DateTime fechaFin)
        {
            VOInterfaseOfimatica voInterfaz;

            List<VOInterfaseOfimatica> listaVoInterfaz = new List<VOInterfaseOfimatica>();

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("sp_InterfazOfimatica", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                cmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                cmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                cmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));
          
                // All rows must be read inside the using block, because disposing the connection
                // ends the reader.
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    voInterfaz = new VOInterfaseOfimatica();

                    voInterfaz.IdDispositivo = reader["IdDispositivo"].ToString();
                    voInterfaz.Identificacion = reader["EMP_CNUM_DOC"].ToString();
                    // LIT_DFECHA is the only column converted to a typed value, so a DBNull there
                    // throws, while DBNull in the ToString columns gives an empty string.
                    voInterfaz.Fecha = Convert.ToDateTime(reader["LIT_DFECHA"]);
                    voInterfaz.Grupo = reader["Grupo"].ToString();
                    voInterfaz.Concepto = reader["CONCEPTO"].ToString();
                    voInterfaz.Valor = reader["VALOR"].ToString();
                    voInterfaz.Horas =reader["CANTIDAD"].ToString();


                    listaVoInterfaz.Add(voInterfaz);
                }
            }


            // When no rows match, an empty list is returned rather than null.
            return listaVoInterfaz;
        }


    }
}
