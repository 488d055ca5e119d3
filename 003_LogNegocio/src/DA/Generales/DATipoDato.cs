/*
 * Loads the full list of data types, each an integer id and a description, by running
 * spGet_AllTipoDato and mapping every row through Read. Errors from the connection or the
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
    public class DATipoDato
    {
         #region Metodos Get_All

         /// <summary>
         /// Trae todos los tipos de dato
         /// </summary>
         /// <returns></returns>
         public static List<VOTipoDato> Get_AllTipoDato()
        {
            List<VOTipoDato> lista = new List<VOTipoDato>();
            using (SqlConnection conectar = new SqlConnection(Connect.getConexion()))
            {
                conectar.Open();
                SqlCommand cmd = new SqlCommand("spGet_AllTipoDato", conectar);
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

        private static VOTipoDato Read(SqlDataReader reader)
        {
            // Convert.ToInt32 throws on a NULL DAT_NID, while a NULL DAT_CDESCRIPCION becomes an
            // empty string.
            int idTipo = Convert.ToInt32(reader["DAT_NID"]);
            string descripcion = reader["DAT_CDESCRIPCION"].ToString();           
            return new VOTipoDato(idTipo,descripcion);
        }

        #endregion
    }
}
