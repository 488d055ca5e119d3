/*
 * Creates, updates, deletes and reads cargo records in SQL Server, with each method opening its
 * own connection from Connect.getConexion() and calling one stored procedure. Crear, Actualizar
 * and Eliminar run their procedure inside a transaction and report the outcome as a string: "OK"
 * on success or the exception message on failure, so callers check the string rather than catch.
 * Buscar, GetALL and TraeListaDatos let exceptions propagate, and Buscar and GetALL turn rows into
 * VOCargo through read_From_DataReader. No state is kept between calls, so the methods can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using LogNegocio.VO;

using LogNegocio.VO.Nomina;

namespace LogNegocio.DA.Nomina
{
    /// <summary>
    /// Both interfaces are served by the same cargo procedures; TraeDato(string) simply forwards to
    /// Buscar.
    /// </summary>
    public class DACargo : IDataSourceALDEREN, IDataCRUDgral
    {
        /// <summary>
        /// get_cadCodigo and get_cadDescripcion return their own literals, not these public fields,
        /// so editing a field here does not change what those methods return.
        /// </summary>
        public string cadTitulo = "CARGOS";
        public string cadCodigo ="Código Cargo";
        public string cadDescripcion = "Descripción Cargo"; 


        #region IDataSourceALDEREN
        /// <summary>
        /// The transaction wraps a single procedure call, so a failure inside spCrear_Cargo is
        /// rolled back as a unit. Any exception, including a failed Open, comes back as its message
        /// text instead of being thrown.
        /// </summary>
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            string returnstring = "OK";
            //********************************************************//
            SqlConnection conn = new SqlConnection(Connect.getConexion());
            SqlTransaction tx = null;
            //********************************************************//
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                tx = conn.BeginTransaction();

                SqlCommand cm = new SqlCommand("spCrear_Cargo", conn);
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.Add(new SqlParameter("@CAR_CID", objEntidadBasica.Codigo));
                cm.Parameters.Add(new SqlParameter("@CAR_CNOMBRE", objEntidadBasica.Descripcion));
                // The command must be enlisted in the transaction, because SqlClient refuses to
                // execute a command without it while the connection has a pending local
                // transaction.
                cm.Transaction = tx;
                cm.ExecuteNonQuery();

                tx.Commit();
                // Returning from inside the try still runs the finally block, so the connection is
                // closed on the success path as well.
                return returnstring;
            }
            catch (Exception e)
            {
                // tx is null when Open or BeginTransaction failed; then there is nothing to roll back.
                if (tx != null) tx.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                // Close and then Dispose release the connection whether the method left through
                // the try's return or the catch's return.
                if (conn.State != ConnectionState.Closed) conn.Close();
                conn.Dispose();
            }            
        }

        
        /// <summary>
        /// Follows the same flow as Crear, but calls spActualizar_Cargo with the same two
        /// parameters. Whether an unknown code raises an error or updates nothing is decided by the
        /// procedure.
        /// </summary>
        public string Actualizar(VOEntidadBasica objEntidadBasica)
        {
            string returnstring = "OK";
            //********************************************************//
            SqlConnection conn = new SqlConnection(Connect.getConexion());
            SqlTransaction tx = null;
            //********************************************************//
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                tx = conn.BeginTransaction();

                SqlCommand cm = new SqlCommand("spActualizar_Cargo", conn);
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.Add(new SqlParameter("@CAR_CID", objEntidadBasica.Codigo));
                cm.Parameters.Add(new SqlParameter("@CAR_CNOMBRE", objEntidadBasica.Descripcion));
                cm.Transaction = tx;
                cm.ExecuteNonQuery();

                tx.Commit();
                return returnstring;
            }
            catch (Exception e)
            {
                if (tx != null) tx.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                if (conn.State != ConnectionState.Closed) conn.Close();
                conn.Dispose();
            }
        }
        

        /// <summary>
        /// Only the code is sent. The affected-row count from ExecuteNonQuery is discarded, so "OK"
        /// means the procedure finished without error, even if no row matched.
        /// </summary>
        public string Eliminar(string idEntidadBasica)
        {
            string returnstring = "OK";
            //********************************************************//
            SqlConnection conn = new SqlConnection(Connect.getConexion());
            SqlTransaction tx = null;
            //********************************************************//
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                tx = conn.BeginTransaction();

                SqlCommand cm = new SqlCommand("spEliminar_Cargo", conn);
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.Add(new SqlParameter("@CAR_CID", idEntidadBasica));
                cm.Transaction = tx;
                cm.ExecuteNonQuery();

                tx.Commit();
                return returnstring;
            }
            catch (Exception e)
            {
                if (tx != null) tx.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                if (conn.State != ConnectionState.Closed) conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Returns the first row of spGet_Cargo as a VOCargo, or null when the procedure returns no
        /// rows; any extra rows are ignored. Unlike the write methods, database errors are thrown
        /// to the caller.
        /// </summary>
        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            VOCargo vCargo = null;
            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand("spGet_Cargo", cn);
                cm.Parameters.Add(new SqlParameter("@CAR_CID", idEntidadBasica));
                cm.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = cm.ExecuteReader();
                if (reader.Read()) vCargo = read_From_DataReader(reader);
            }
            return vCargo;
        }

        /// <summary>
        /// Reads every row of spGet_AllCargos in order, and an empty result gives an empty list
        /// rather than null. The catch only rethrows, so exceptions reach the caller with their
        /// original stack.
        /// </summary>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> lstCargo = new List<VOEntidadBasica>();
                using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
                {
                    cn.Open();
                    SqlCommand cm = new SqlCommand("spGet_AllCargos", cn);
                    cm.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = cm.ExecuteReader();
                    while (reader.Read()) lstCargo.Add(read_From_DataReader(reader));
                }
                return lstCargo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string get_cadCodigo()
        {
            return "Código Cargo";
        }

        public string get_cadDescripcion()
        {
            return "Nombre Cargo";
        }
        #endregion


        #region IDataCRUDgeneral

        /// <summary>
        /// Returns null for an unknown code.
        /// </summary>
        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }

        /// <summary>
        /// Returns null for any id; lookups must go through TraeDato(string).
        /// </summary>
        public VOEntidadBasica TraeDato(int Id)
        {
            return null;
        }

        /// <summary>
        /// Campo and Filtro are passed unchanged to spGet_Cargo_Filtro, which must return columns
        /// named Codigo and Descripcion. The rows become plain VOEntidadBasica objects, not
        /// VOCargo.
        /// </summary>
        public List<VOEntidadBasica> TraeListaDatos(string Campo, string Filtro)
        {
            try
            {
                VOEntidadBasica eFilaCargoBasica;
                List<VOEntidadBasica> ListaCargo = new List<VOEntidadBasica>();
                using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
                {
                    cn.Open();

                    SqlCommand cm = new SqlCommand("spGet_Cargo_Filtro", cn);
                    cm.Parameters.Add(new SqlParameter("@Campo", Campo));
                    cm.Parameters.Add(new SqlParameter("@Filtro", Filtro));
                    cm.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = cm.ExecuteReader();
                    while (reader.Read())
                    {
                        eFilaCargoBasica = new VOEntidadBasica();
                        
                        // A NULL column leaves that property as the new object set it, instead of
                        // storing a converted DBNull.
                        if (reader["Codigo"] != DBNull.Value) eFilaCargoBasica.Codigo = Convert.ToString(reader["Codigo"]);
                        if (reader["Descripcion"] != DBNull.Value) eFilaCargoBasica.Descripcion = Convert.ToString(reader["Descripcion"]);

                        ListaCargo.Add(eFilaCargoBasica);
                    }

                    return ListaCargo;
                }


            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Metodos_Referencia_BD
        /// <summary>
        /// Both columns go through ToString, so a NULL value becomes an empty string. A result set
        /// missing either column throws IndexOutOfRangeException.
        /// </summary>
        private static VOCargo read_From_DataReader(SqlDataReader reader)
        {
            string CodigoCargo = reader["CAR_CID"].ToString();
            string nomCargo = reader["CAR_CNOMBRE"].ToString();


            return new VOCargo(CodigoCargo, nomCargo);
        }
        #endregion
    }
}
