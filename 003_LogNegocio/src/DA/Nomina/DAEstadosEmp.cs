/*
 * Loads every row returned by the stored procedure spGet_AllEstados into a list of VOEstadosEmp,
 * mapping each row through Read. A new connection is opened per call and is released when the
 * using block ends.
 */
namespace LogNegocio.DA.Nomina
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using LogNegocio.VO.Nomina;

    public class DAEstadosEmp
    {
        public static List<VOEstadosEmp> Get_EstadosEmp()
        {
            List<VOEstadosEmp> Lista = new List<VOEstadosEmp>();
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("spGet_AllEstados", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                    Lista.Add(Read(reader));
            }
            return Lista;
        }

        /// <summary>
        /// EST_NID goes through Convert.ToInt32, so a null there throws, while a null EST_CNOMBRE
        /// becomes an empty string through ToString.
        /// </summary>
        private static VOEstadosEmp Read(SqlDataReader reader)
        {
            int ID = Convert.ToInt32(reader["EST_NID"]);
            string Descripcion = reader["EST_CNOMBRE"].ToString();
            return new VOEstadosEmp(ID, Descripcion);
        }
    }
}
