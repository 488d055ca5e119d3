/*
 * Supplies lookup lists for device data: connection types come from the spGet_AllTipoConexion
 * procedure as one VOTipoConexion per row, while device families are a fixed list built in code.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using LogDispo.VO;

namespace LogDispo.DA
{
    public class DATipoConexion
    {
        public static List<VOTipoConexion> Get_AllTipoConexion()
        {
            List<VOTipoConexion> lstTipoConexion = new List<VOTipoConexion>();
            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("spGet_AllTipoConexion", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    lstTipoConexion.Add(Read(dr));
                }
            }
            return lstTipoConexion;
        }

        /// <summary>
        /// Neither column is checked for DBNull, so a null DIS_NTIPOCONEXION makes Convert.ToInt32
        /// throw InvalidCastException.
        /// </summary>
        private static VOTipoConexion Read(SqlDataReader reader)
        {
             int id = System.Convert.ToInt32(reader["DIS_NTIPOCONEXION"]);
             string nombre = reader["DIS_CNOMBRE"].ToString();

             return new VOTipoConexion(id, nombre);
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it. Its ids and labels must match
        /// the mapping in DADispoZK.read_From_DataReader.
        /// </summary>
        public static List<VOFamilyDispo> Get_FamiliaTipoDispositivo()
        {
            List<VOFamilyDispo> lstFamilyDispo = new List<VOFamilyDispo>();

            lstFamilyDispo.Add(new VOFamilyDispo(1, "TFT"));
            lstFamilyDispo.Add(new VOFamilyDispo(2, "B&W"));
            lstFamilyDispo.Add(new VOFamilyDispo(3, "FACE"));
            
            return lstFamilyDispo;

             
        }
    }
}
