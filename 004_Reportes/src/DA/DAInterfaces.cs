using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Reportes.VO;

namespace Reportes.DA
{
    public class DAInterfaces
    {
     
        /// <summary>
        /// Runs sp_InterfazOfimatica with the six filters and maps each row to one
        /// VOInterfaseOfimatica. Returns an empty list when nothing matches.
        /// </summary>
        public static List<VOInterfaseOfimatica> Get_InterfazOfimatica(String codigoEmp, String codigoSuc, String CodigoCenCosto, String codigoCla, DateTime fechaIni,DateTime fechaFin)
        {
            VOInterfaseOfimatica voAdvertenciaPermiso;

            List<VOInterfaseOfimatica> listaVoAdvertenciaPermiso = new List<VOInterfaseOfimatica>();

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
          
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    voAdvertenciaPermiso = new VOInterfaseOfimatica();

                    voAdvertenciaPermiso.IdDispositivo = reader["IdDispositivo"].ToString();
                    voAdvertenciaPermiso.Identificacion = reader["EMP_CNUM_DOC"].ToString();
                    // Convert.ToDateTime throws on DBNull, so one null LIT_DFECHA aborts the whole
                    // read. The ToString fields instead turn DBNull into an empty string.
                    voAdvertenciaPermiso.Fecha = Convert.ToDateTime(reader["LIT_DFECHA"]);
                    voAdvertenciaPermiso.Grupo = reader["Grupo"].ToString();
                    voAdvertenciaPermiso.Concepto = reader["CONCEPTO"].ToString();
                    voAdvertenciaPermiso.Valor = reader["VALOR"].ToString();
                    // Horas is filled from the CANTIDAD column and kept as text.
                    voAdvertenciaPermiso.Horas =reader["CANTIDAD"].ToString();


                    listaVoAdvertenciaPermiso.Add(voAdvertenciaPermiso);
                }
            }


            return listaVoAdvertenciaPermiso;
        }


    }
}
