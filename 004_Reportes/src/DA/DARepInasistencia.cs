using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Reportes.VO;
using System.Data;

namespace Reportes.DA
{
    public class DARepInasistencia
    {
        /// <summary>
        /// Obtiene datos de ausentismos por inasistencia para exportar a excel.
        /// </summary>
        /// <param name="codigoEmp">String con codigo empresa</param>
        /// <param name="codigoSuc">String con codigo sucursal</param>
        /// <param name="CodigoCenCosto">String con codigo centro costo</param>
        /// <param name="codigoCla">String con codigo de clasificador</param>
        /// <param name="fechaIni">Fecha inicio</param>
        /// <param name="fechaFin">Fecha fin</param>
        /// <returns>Lista de ausentismos</returns>
        public static List<VORepInasistencia> Get_InasistenciaExcel(String codigoEmp, String codigoSuc, String CodigoCenCosto, String codigoCla, DateTime fechaIni, DateTime fechaFin)
        {

            List<VORepInasistencia> listaVoInasistencia = new List<VORepInasistencia>();

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();

                // sp_Rep_Inasistencia takes the same six filter parameters as the absence and
                // interface procedures.
                SqlCommand cmd = new SqlCommand("sp_Rep_Inasistencia", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                //Establece los parametros a enviar
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", codigoEmp));
                cmd.Parameters.Add(new SqlParameter("@SUC_CID", codigoSuc));
                cmd.Parameters.Add(new SqlParameter("@CEN_CID", CodigoCenCosto));
                cmd.Parameters.Add(new SqlParameter("@CLA_CID", codigoCla));
                cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_INI", fechaIni));
                cmd.Parameters.Add(new SqlParameter("@LIT_DFECHA_FIN", fechaFin));

                //Ejecuta el comando
                SqlDataReader lector = cmd.ExecuteReader();

                //Recorrer los registros devueltos
                while (lector.Read())
                {
                    //Mientras el cursor tenga registros
                    listaVoInasistencia.Add(Read(lector));
                }
            }

            // Returns an empty list when no rows match.
            return listaVoInasistencia;


        }


        /// <summary>
        /// Carga datos de inasistencia
        /// </summary>
        /// <param name="reader">Resulset database</param>
        /// <returns>Datos de inasistencia en VO</returns>
        private static VORepInasistencia Read(SqlDataReader reader)
        {
            // The date is kept as text formatted by the current culture, and DBNull gives an empty
            // string.
            String fechaLiq = reader["LIT_DFECHA"].ToString();
            String codTipoId = reader["TID_CCODIGO"].ToString();
            String empleadocedula = reader["EMP_CNUM_DOC"].ToString();
            String empleadoNombre = reader["NOMBRE"].ToString();
            String cargoNombre = reader["CAR_CNOMBRE"].ToString();
            String sucursalNombre = reader["SUC_CNOMBRE"].ToString();
            String horaEntrada = reader["HOR_TENTRADA"].ToString();
            String horaSalida = reader["HOR_TSALIDA"].ToString();

            // The arguments are all strings and passed by position, so their order must follow the
            // VORepInasistencia constructor. A swap still compiles and silently misplaces fields.
            return new VORepInasistencia(fechaLiq, codTipoId, empleadocedula,
                empleadoNombre, cargoNombre, sucursalNombre, horaEntrada, horaSalida);

        }
    }
}
