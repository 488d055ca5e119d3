/*
 * Stores and reads records keyed by a finger id and an employee code, each carrying a template
 * string, its length and a flag, all through stored procedures. Crear and Actualizar are instance
 * methods, while the delete, lookup and list methods are static. All of them open a new connection
 * per call. Writes run inside a transaction that either commits and returns "OK" or rolls back and
 * returns the exception text, while reads let exceptions propagate. Get_FPTemplate maps full rows
 * through read_From_DataReader, whereas Buscar and GetAll_FPT fill only some properties.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using LogNegocio.VO.Nomina;
using LogNegocio.DA;
using System.Collections.Generic;

#endregion

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Has no fields; the static and instance methods share nothing but Connect.getConexion.
    /// </summary>
    public class DAFPT
    {
        #region Metodos Implementados

        /// <summary>
        /// Crea un nuevo registro en la base de datos
        /// </summary>
        /// <param name="objFPT"></param>
        /// <returns></returns>
        public string Crear(VOFPT objFPT)
        {
           

            string resultado = "OK";
            // Built outside the try, so a bad connection string throws instead of being returned
            // as text.
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction oTran = null;
            SqlCommand cmd;

            try
            {
                if (conexion.State != System.Data.ConnectionState.Open)
                    conexion.Open();
                oTran = conexion.BeginTransaction();
                //Ejecucion del insert
                string vSql = "spCrear_FPT";
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                
                // Eliminar and Buscar use FIG_NID and EMP_CID alone, so this pair identifies a
                // record; the template, its length and the flag travel alongside.
                cmd.Parameters.Add(new SqlParameter("@FIG_NID", objFPT.FingerId));
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", objFPT.EmpleadoId));
                cmd.Parameters.Add(new SqlParameter("@FPT_CVALUE", objFPT.FPtemplate));
                cmd.Parameters.Add(new SqlParameter("@FPT_NLENGTH", objFPT.LeghtFPT));
                cmd.Parameters.Add(new SqlParameter("@FPT_NFLAG", objFPT.Flag));
                
                // Must be set before executing, because SqlClient rejects a command on a
                // connection with an open transaction it is not enlisted in.
                cmd.Transaction = oTran;
                cmd.ExecuteNonQuery();
                oTran.Commit();
                return resultado;
            }
            catch (Exception ex)
            {
                // Null when Open or BeginTransaction threw, in which case nothing is rolled back.
                if (oTran != null)
                    oTran.Rollback();
                // Any failure, including a null objFPT hitting a property read, comes back as the
                // exception message instead of being thrown.
                return ex.Message.ToString();
            }
            finally
            {
                if (conexion.State != System.Data.ConnectionState.Closed)
                    conexion.Close();
                conexion.Dispose();
            }
        }
        /// <summary>
        /// Actualiza un registro en la base de datos
        /// </summary>
        /// <param name="objFPT"></param>
        /// <returns></returns>
        public string Actualizar(VOFPT objFPT)
        {
           
            // Sends the same five values as Crear; which row spActualizar_FPT changes is left to
            // the procedure.
            string resultado = "OK";
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction oTran = null;
            SqlCommand cmd;

            try
            {
                if (conexion.State != System.Data.ConnectionState.Open)
                    conexion.Open();
                oTran = conexion.BeginTransaction();
                //Ejecucion del Update
                string vSql = "spActualizar_FPT";
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
               
                
                cmd.Parameters.Add(new SqlParameter("@FIG_NID", objFPT.FingerId));
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", objFPT.EmpleadoId));
                cmd.Parameters.Add(new SqlParameter("@FPT_CVALUE", objFPT.FPtemplate));
                cmd.Parameters.Add(new SqlParameter("@FPT_NLENGTH", objFPT.LeghtFPT));
                cmd.Parameters.Add(new SqlParameter("@FPT_NFLAG", objFPT.Flag));
                cmd.Transaction = oTran;
                cmd.ExecuteNonQuery();
                oTran.Commit();
                return resultado;
            }
            catch (Exception ex)
            {
                if (oTran != null)
                    oTran.Rollback();
                return ex.Message.ToString();
            }
            finally
            {
                if (conexion.State != System.Data.ConnectionState.Closed)
                    conexion.Close();
                conexion.Dispose();
            }
        }
        /// <summary>
        /// Elimina un registro de la base de datos
        /// </summary>
        /// <param name="pFingerId"></param>
        /// <param name="pEmpleadoId"></param>
        /// <returns></returns>
        public static string Eliminar(int pFingerId, string pEmpleadoId)
        {
            // Static, unlike Crear and Actualizar, so it is called on the class; its result
            // follows the same "OK"-or-message rule.
            string resultado = "OK";
            SqlConnection conexion = new SqlConnection(Connect.getConexion());
            SqlTransaction oTran = null;
            SqlCommand cmd;
            try
            {
                if(conexion.State != System.Data.ConnectionState.Open)
                    conexion.Open();
                oTran = conexion.BeginTransaction();
                //Ejecucion del Delete
                string vSql = "spEliminar_FPT";
                cmd = new SqlCommand(vSql, conexion);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;  
              
                cmd.Parameters.Add(new SqlParameter("@FIG_NID", pFingerId));
                cmd.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                
                cmd.Transaction = oTran;
                // The affected-row count is ignored, so deleting a pair that does not exist still
                // returns "OK" unless the procedure raises an error.
                cmd.ExecuteNonQuery();
                oTran.Commit();
                return resultado;
            }
            catch (Exception err)
            {
                if (oTran != null)
                    oTran.Rollback();
                return err.Message.ToString();
            }
            finally
            {
                if (conexion.State != System.Data.ConnectionState.Closed)
                    conexion.Close();
                conexion.Dispose();
            }
        }
        /// <summary>
        /// Busca un registro en la base de datos
        /// </summary>
        /// <param name="pFingerId"></param>
        /// <param name="pEmpleadoId"></param>
        /// <returns></returns>
        public static VOFPT Buscar(int pFingerId, string pEmpleadoId)
        {
            // Null when no row matches the finger id and employee code.
            VOFPT objVoFPT = null;
            using (SqlConnection conectar = new SqlConnection(Connect.getConexion()))
            {
                conectar.Open();
                string vSql = "spGet_FPT";
                SqlCommand comando = new SqlCommand(vSql, conectar);
                comando.CommandType = System.Data.CommandType.StoredProcedure;  
               
                comando.Parameters.Add(new SqlParameter("@FIG_NID", pFingerId));
                comando.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                SqlDataReader reader = comando.ExecuteReader();
                if (reader.Read())
                {
                      // Only the two key fields are filled; the template, length and flag keep
                      // their defaults. Get_FPTemplate is the reader that returns the template
                      // itself.
                      objVoFPT = new VOFPT();
                      objVoFPT.FingerId = Convert.ToInt32(reader["FIG_NID"]);
                      objVoFPT.EmpleadoId = reader["EMP_CID"].ToString();
                }
                  
            }
            return objVoFPT;
        }

        #endregion

        #region Metodos read_From_DataReader

         /// <summary>
        /// Retorna un FPT leyendo de un SqlDataReader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static VOFPT read_From_DataReader(SqlDataReader reader)
        {           
            // A NULL FIG_NID throws InvalidCastException, while a NULL length or flag becomes 0.
            // For example, a row with FPT_NLENGTH NULL and FPT_NFLAG 1 gives legth 0 and flag 1.
            int idFinger = Convert.ToInt32(reader["FIG_NID"]);
            string empleado = reader["EMP_CID"].ToString();
            // A NULL template becomes an empty string rather than null.
            string FP= reader["FPT_CVALUE"].ToString();
            int legth = reader["FPT_NLENGTH"] == DBNull.Value ? 0 :Convert.ToInt32(reader["FPT_NLENGTH"]);
            int flag = reader["FPT_NFLAG"] == DBNull.Value ? 0 : Convert.ToInt32(reader["FPT_NFLAG"]);

            return new VOFPT(idFinger, empleado, FP,legth, flag);
        }

          /// <summary>
        /// Trae las plantillas de huella de un empleado
        /// </summary>
        /// <param name="pEmpleadoId"></param>
        /// <returns></returns>
         public static List<VOFPT> Get_FPTemplate(string pEmpleadoId)
         {
             // Empty when the employee has no rows, never null.
             List<VOFPT> listaIn = new List<VOFPT>();

             using (SqlConnection conexion = new SqlConnection(Connect.getConexion()))
             {
                 conexion.Open();
                 SqlCommand cmd = new SqlCommand( "spGet_FPTS_XEMP",conexion);

                 // The parameter is added before CommandType is set; the order does not matter
                 // because both are only used at ExecuteReader.
                 cmd.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));

                 cmd.CommandType = System.Data.CommandType.StoredProcedure;
                 SqlDataReader reader = cmd.ExecuteReader();
                 while (reader.Read())
                 {
                     listaIn.Add(read_From_DataReader(reader));
                 }
             }
             return listaIn;
         }

         /// <summary>
         /// Returns every stored template paired with the employee text from the EMPLEADOSTR
         /// column; FingerId, length and flag keep their defaults on each object.
         /// </summary>
         public static List<VOFPT> GetAll_FPT()
         {
             try
             {

                 List<VOFPT> listaIn = new List<VOFPT>();

                 VOFPT obj;

                 using (SqlConnection conexion = new SqlConnection(Connect.getConexion()))
                 {
                     conexion.Open();
                     SqlCommand cmd = new SqlCommand("spGetAll_FPTS", conexion);

                     cmd.CommandType = System.Data.CommandType.StoredProcedure;
                     SqlDataReader reader = cmd.ExecuteReader();

                     while (reader.Read())
                     {
                         obj = new VOFPT();
                         
                         obj.FPtemplate= reader["FPT_CVALUE"].ToString();
                         // EMPLEADOSTR is a column of the spGetAll_FPTS result, not EMP_CID as in
                         // the other readers.
                         obj.EmpleadoId = reader["EMPLEADOSTR"].ToString();

                         listaIn.Add(obj);
                     }
                 }
                 return listaIn;

             }
             catch (Exception)
             {
                 // Rethrows with the original stack trace; the try adds no handling.
                 throw;
             }

         }
        #endregion                
    }
}
