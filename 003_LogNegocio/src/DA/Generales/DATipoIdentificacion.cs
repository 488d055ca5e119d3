/*
 * Loads the full list of identification types, each an integer id, a code and a name, by running
 * spGet_AllTipoIden and mapping every row through Read. Errors from the connection or the
 * procedure propagate to the caller.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using LogNegocio.VO.Generales;
using LogNegocio.VO;
using LogNegocio.DA;
using System.Collections.Generic;

#endregion

namespace LogNegocio.DA.Generales
{
    public class DATipoIdentificacion
    {
         #region Metodos Get_All

         /// <summary>
         /// Trae todos los tipos de identificacion
         /// </summary>
         /// <returns></returns>
         public static List<VOTipoIdentificacion> Get_AllTipoIden()
        {
            List<VOTipoIdentificacion> lista = new List<VOTipoIdentificacion>();
            using (SqlConnection conectar = new SqlConnection(Connect.getConexion()))
            {
                conectar.Open();
                SqlCommand cmd = new SqlCommand("spGet_AllTipoIden", conectar);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                    lista.Add(Read(reader));
            }
            // An empty result set gives an empty list, never null.
            return lista;
        }

         #endregion

        #region Metodos

        private static VOTipoIdentificacion Read(SqlDataReader reader)
        {
            // Convert.ToInt32 throws on a NULL TID_NID, while NULL code or name columns become
            // empty strings.
            int tipoId = Convert.ToInt32(reader["TID_NID"]);
            string idCodigo = reader["TID_CCODIGO"].ToString();
            string nombre = reader["TID_CNOMBRE"].ToString();
            return new VOTipoIdentificacion(tipoId, idCodigo, nombre);
        }

        #endregion
    }
}
