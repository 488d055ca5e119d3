/*
 * Stores and loads users in SQL Server, opening a new connection per call. Passwords go through
 * Encryptor.Encrypt on every write and Encryptor.Decrypt in Read, so users built by Read hold the
 * decrypted password in memory. Read fills only the profile id. The single-user getters replace
 * that stub with the full profile from DAPerfil.getPerfil, while getUsuarios keeps the stub.
 * Deletion uses a parameterized DELETE and reports its outcome as a string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using LogNegocio.VO.Seguridad;
namespace LogNegocio.DA.Seguridad
{
    public class DAUsuario
    {

        /// <summary>
        /// Crear  usuario  
        /// </summary>
        /// <param name="usuario"> { VOUsuario } y debe  tener  definido el { VOPerfil }.</param>
        /// <returns>Retorna el Id del usuario.</returns>
        public static int CrearUsuario(VOUsuario usuario)
        {
            int id = 0;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SpCrearUsuario", conn);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // Added first so the Output direction and the id read after execution can use
                // index 0.
                command.Parameters.Add(new SqlParameter("@USU_ID", System.Data.SqlDbType.BigInt));
                command.Parameters.Add(new SqlParameter("@USU_USUARIO", usuario.UserName));
                command.Parameters.Add(new SqlParameter("@USU_PASSWORD", Encryptor.Encrypt(usuario.Password)));
                command.Parameters.Add(new SqlParameter("@USU_CORREO", usuario.Correo));
                command.Parameters.Add(new SqlParameter("@USU_ESTADO", usuario.Estado));
                // usuario.Perfil must be set; a null profile throws NullReferenceException before
                // the command executes.
                command.Parameters.Add(new SqlParameter("@PER_ID", usuario.Perfil.Id));
                command.Parameters[0].Direction = System.Data.ParameterDirection.Output;
                command.ExecuteNonQuery();
                id = Convert.ToInt32(command.Parameters[0].Value);
            }
                  
            return id;
        }

        /// <summary>
        /// Guarda los cambios  del usuario.
        /// </summary>
        /// <param name="usuario"> {VOUsuario} que contiene los cambios del {VOUsuario} a actualizar.</param>
        public static void ActualizarUsuario(VOUsuario usuario)
        {
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                // Every column is rewritten, including the password, which is encrypted again from
                // the plaintext in usuario.Password; a user loaded through Read and saved
                // unchanged keeps the same password.
                SqlCommand command = new SqlCommand("SpActualizarUsuario", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = { new SqlParameter("@USU_ID", usuario.Id), 
                        new SqlParameter("@USU_USUARIO", usuario.UserName),
                        new SqlParameter("@USU_PASSWORD", Encryptor.Encrypt(usuario.Password)),
                        new SqlParameter("@USU_CORREO", usuario.Correo),
                        new SqlParameter("@USU_ESTADO", usuario.Estado),
                        new SqlParameter("@PER_ID", usuario.Perfil.Id)
                    }
                };
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Elimina  el  Usuario, 
        /// </summary>
        /// <param name="pId"></param>
        /// <returns>OK  si  se  ha  eliminado  correctamente</returns>
        public static string EliminarUsuario(int pId)
        {
            try
            {                
                using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
                {
                    conn.Open();
                    // Inline text instead of a stored procedure, but the id still travels as a
                    // parameter, not concatenated into the SQL.
                    string sqlT = @" DELETE FROM GEN_USUARIO WHERE USU_ID=@USU_ID";

                    SqlCommand comand=new SqlCommand(sqlT, conn){CommandType=CommandType.Text,
                        Parameters={new SqlParameter("@USU_ID",pId)   }
                    };
                    comand.ExecuteNonQuery();                    
                    // Reached whenever ExecuteNonQuery finishes; the affected row count is
                    // ignored, so an unknown id also yields "OK".
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                // Failures come back as the exception's full text instead of being thrown, so
                // callers must compare the result with "OK".
                return ex.ToString();
            }       
        }

        /// <summary>
        /// Retorna  un  { VOUsuario }  a  partir  de el Id  del  usuario  pasado como  parametro
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static VOUsuario getUsuario(int id)
        {
            VOUsuario usuario = null;
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SpGetUsuario", conn){
                    Parameters={new SqlParameter("@USU_ID", id)    },
                    CommandType = System.Data.CommandType.StoredProcedure
                };                
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                    usuario = Read(reader);

            }
            if (usuario != null)
            {
                // Read set only Perfil.Id; this swaps in the full profile with its name and
                // modules, or null if no profile has that id.
                usuario.Perfil = DAPerfil.getPerfil(usuario.Perfil.Id);
            }
            return usuario;
        }

        /// <summary>
        /// Retorna  un  { VOUsuario }  a  partir  USUARIO  pasado  como  parametro
        /// </summary>
        /// <param name="nombreUsuario">sea  el  nombre del usuario</param>
        /// <returns></returns>
        public static VOUsuario getUsuario(string nombreUsuario)
        {
            VOUsuario usuario = null;
            try
            {
                String strConnection = Connect.getConexion();
                using (SqlConnection conn = new SqlConnection(strConnection))
                {
                    conn.Open();
                    SqlCommand command = new SqlCommand("SpGetUsuarioNombre", conn)
                    {
                        Parameters = { new SqlParameter("@USU_USUARIO", nombreUsuario) }, 
                        CommandType = System.Data.CommandType.StoredProcedure
                    };
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                        usuario = Read(reader);
                }
                if (usuario != null)
                {
                    usuario.Perfil = DAPerfil.getPerfil(usuario.Perfil.Id);
                }
                return usuario;
            }
            catch (Exception)
            {       
                // Rethrows with the original stack trace, so the failure reaches the caller
                // unchanged.
                throw;
            }
        }

        private static VOUsuario Read(SqlDataReader reader)
        {
            int usuarioId = Convert.ToInt32(reader["USU_ID"]);
            string usuarioNombre = reader["USU_USUARIO"].ToString();
            // Reverses the encryption applied on write, so the returned object holds the plain
            // password.
            string usuarioPassword = Encryptor.Decrypt(reader["USU_PASSWORD"].ToString());
            string usuarioCorreo = reader["USU_CORREO"].ToString();
            bool usuarioEstado = Convert.ToBoolean(reader["USU_ESTADO"]);
            // Profile stub carrying only PER_ID; callers decide whether to load the rest.
            VOPerfil perfilUsuario=new VOPerfil();
            perfilUsuario.Id=Convert.ToInt32(reader["PER_ID"]);
            return new VOUsuario(usuarioId,usuarioNombre,usuarioPassword,usuarioCorreo,usuarioEstado,perfilUsuario);
        }
        /// <summary>
        /// Retorna  una  lista  de usuarios con  los  que  estan  actualmente  creados
        /// </summary>
        /// <returns></returns>
        public static List<VOUsuario> getUsuarios() {
            List<VOUsuario> usuarios=new List<VOUsuario>();
            using (SqlConnection conn = new SqlConnection(Connect.getConexion()))
            {
                conn.Open();
                 // Called without @USU_ID and maps every row returned; users in this list keep the
                 // id-only profile stub.
                 SqlCommand command = new SqlCommand("SpGetUsuario", conn);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                    usuarios.Add(Read(reader));
            }            
            return usuarios;
        }
    }
}
