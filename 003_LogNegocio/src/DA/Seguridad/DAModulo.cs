/*
 * Loads every row returned by SpGetModulo into a list with one VOModulo per row, using a fresh
 * connection for each call. An empty result gives an empty list, and errors propagate to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using LogNegocio.VO.Seguridad;

namespace LogNegocio.DA.Seguridad
{
    public class DAModulo
    {
        public static List<VOModulo> getModulos()
        {
            List<VOModulo> modulos = new List<VOModulo>();
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SpGetModulo", conn);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    modulos.Add(Read(reader));
                }
            }
            return modulos;

        }

        /// <summary>
        /// If MOD_ID is NULL, Convert.ToInt32 throws InvalidCastException, because DBNull cannot be
        /// converted to a number.
        /// </summary>
        private static VOModulo Read(SqlDataReader reader)
        {
            int modId = Convert.ToInt32(reader["MOD_ID"]);
            string modNombre = reader["MOD_NOMBRE"].ToString();

            return new VOModulo(modId, modNombre);
        }
    }
}
