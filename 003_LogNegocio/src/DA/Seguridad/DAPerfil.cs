/*
 * Reads and writes profiles and their module links through stored procedures, opening a new
 * SqlConnection per call from Connect.getConexion(). A profile's modules live in separate link
 * rows. Creating a profile inserts the profile row first to get its id, then adds one link per
 * module. Updating replaces every link. The single-profile reads load Modulos with a second query
 * after the profile row is read. Read maps one row to a VOPerfil whose module list starts empty.
 */
using System;
using LogNegocio.VO.Seguridad;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace LogNegocio.DA.Seguridad
{
    public class DAPerfil
    {
        #region Create region
        /// <summary>
        /// Crea un  perfil
        /// </summary>
        /// <param name="perfil">VPerfil que contiene los valores del perfil a crear.</param>
        /// <returns>Retorna el Id  del perfil.</returns>
        public static int CrearPerfil(VOPerfil perfil)
        {
            int id = 0;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                 SqlCommand command = new SqlCommand("SpCrearPerfil", conn);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // The id parameter is added first so it sits at index 0, which both the Output
                // direction setting and the read after ExecuteNonQuery rely on; the procedure
                // fills it.
                command.Parameters.Add(new SqlParameter("@PER_ID", System.Data.SqlDbType.BigInt));
                command.Parameters.Add(new SqlParameter("@PER_NOMBRE", perfil.Nombre));
                command.Parameters[0].Direction = System.Data.ParameterDirection.Output;
                command.ExecuteNonQuery();
                // The BigInt output arrives as a boxed long and Convert.ToInt32 narrows it, so an
                // id above Int32.MaxValue would throw OverflowException.
                id = Convert.ToInt32(command.Parameters[0].Value);
            }
            // Links are written only after the profile connection is closed, each on its own
            // connection, so a profile with three modules costs four connections; an empty Modulos
            // list creates the profile with no links.
            foreach(VOModulo.Modulo module in perfil.Modulos ){
                CrearPerfilModulo(id, (int)module);
            }
            return id;
        }

        /// <summary>
        /// Crea la tabla perfilmodulo
        /// </summary>
        /// <param name="perfilId">Id del perfil</param>
        /// <param name="moduleId">Id del modulo</param>
        private static void CrearPerfilModulo(int perfilId, int moduleId)
        {
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                // Inserts one link row; only CrearPerfil and ActualizarPerfil call it, once per
                // module.
                SqlCommand command = new SqlCommand("SpCrearPerfilModulo", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = 
                    { 
                        new SqlParameter("@PER_ID", perfilId),
                        new SqlParameter("@MOD_ID",moduleId)
                    }
                };
                command.ExecuteNonQuery();


            }
        }
        #endregion

        #region Update region
        /// <summary>
        /// Actualiza los datos  del  perfil
        /// </summary>
        /// <param name="perfil">VOPerfil que contiene los valores del perfil a actualizar.</param>
        public static void ActualizarPerfil(VOPerfil perfil)
        {
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SpActualizarPerfil", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = { 
                        new SqlParameter("@PER_ID", perfil.Id),
                        new SqlParameter("@PER_NOMBRE",perfil.Nombre)
                    }
                };
                command.ExecuteNonQuery();

            }
            // Actualizar  la  relación  de  permisos - perfil
            BorrarPerfilModulo(perfil.Id);
            // Links are replaced rather than compared: every link of the profile is removed first,
            // then each listed module is re-added, so stored {1,2} with list {2,3} ends as {2,3},
            // and an empty list leaves no links.
            foreach (VOModulo.Modulo permission in perfil.Modulos)
            {
                CrearPerfilModulo(perfil.Id, (int)permission);
            }
        }
        #endregion

        #region Deletes region
        /// <summary>
        /// Borra  un  PerfilModulo
        /// </summary>
        /// <param name="perfilId"></param>
        private static void BorrarPerfilModulo(int perfilId)
        {
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SpBorrarPerfilModulo", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = { new SqlParameter("@PER_ID", perfilId) }
                };
                command.ExecuteNonQuery();
            }
        }

       

        #endregion

         #region  Read  region
        /// <summary>
        /// Retorna  un  { VOPerfil }  a  partir  de su id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static VOPerfil getPerfil(int id)
        {
            VOPerfil perfil = null;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SpGetPerfil", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = { new SqlParameter("@PER_ID", id) }                               
                };                
                // Only the first row is read; when none comes back, perfil stays null and no
                // module query is made.
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                    perfil = Read(reader);
            }
            if (perfil != null)
            {
                // Runs after the first connection is disposed, so the module query opens its own;
                // this replaces the empty list Read created.
                perfil.Modulos = getPerfilModulo(perfil.Id);
            }
            return perfil;
        }

        public static List<VOPerfil> getPerfiles() {
            List<VOPerfil> perfiles = new List<VOPerfil>();
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                 // The same procedure is called here without @PER_ID and every row is mapped;
                 // these profiles keep the empty Modulos lists from Read.
                 SqlCommand command = new SqlCommand("SpGetPerfil", conn);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                    perfiles.Add(Read(reader));
            }
            return perfiles;
        }

        private static List<VOModulo.Modulo> getPerfilModulo(int perfilId)
        {
            List<VOModulo.Modulo> modulos = new List<VOModulo.Modulo>();

            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SpGetPerfilModulo", conn);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@PER_ID", perfilId));
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                    modulos.Add((VOModulo.Modulo)reader["MOD_ID"]);
            }
            return modulos;
        }

        /// <summary>
        /// Expects the reader already advanced to a row; maps PER_ID and PER_NOMBRE, and only the
        /// getPerfil overloads later fill the modules.
        /// </summary>
        private static VOPerfil Read(SqlDataReader reader)
        {
            int perfilId = Convert.ToInt32(reader["PER_ID"]);
            string perfilNombre = reader["PER_NOMBRE"].ToString();
            return new VOPerfil(perfilId, perfilNombre, new List<VOModulo.Modulo>());
        }

        /// <summary>
        /// Retorna  un  { VOPerfil }  a  partir  del  nombre del perfil
        /// </summary>
        /// <param name="nombre"> Nombre del perfil</param>
        /// <returns></returns>
        public static VOPerfil getPerfil(string nombre)
        {
            VOPerfil perfil = null;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SpGetPerfilNombre", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = {new SqlParameter("@PER_NOMBRE", nombre)
                }
                };
                // Same flow as the id overload: first matching row only, null when none, modules
                // loaded afterwards on a separate connection.
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                    perfil = Read(reader);

            }
            if (perfil != null)
            {
                perfil.Modulos = getPerfilModulo(perfil.Id);
            }
            return perfil;
        }
        #endregion

         
    }
}
