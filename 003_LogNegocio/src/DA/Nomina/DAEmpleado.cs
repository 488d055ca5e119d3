/*
 * Persists and reads employee records through SQL Server stored procedures. Writes run one
 * procedure inside a transaction and return "OK" or the exception message, while reads let
 * exceptions propagate. Full employee rows from spGet_Empleado, spGet_AllEmpleados and
 * spGet_Lista_Empleados all pass through read_From_DataReader, so those procedures must return the
 * same set of columns. Static helpers add two list queries, an active-employee count, an existence
 * check and a photo loader that fetches the image the row mapping leaves out. Every method opens
 * and disposes its own connection, so no state is shared between calls.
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
    /// TraeDato(string) forwards to Buscar, while TraeDato(int) returns null for any id, so only
    /// string codes are looked up here.
    /// </summary>
    public class DAEmpleado : IDataSourceALDEREN, IDataCRUDgral
    {
        #region IDataSourceALDEREN
        public string Crear(VOEntidadBasica objEntidadBasica)
        {
            // The cast runs before the try. Passing a VOEntidadBasica that is not a VOEmpleado
            // therefore throws InvalidCastException to the caller instead of returning a message.
            // A null argument casts to null and fails later inside the try, where the transaction
            // is rolled back and the error is returned as text.
            VOEmpleado obEmpleado = (VOEmpleado)objEntidadBasica;
            string returnstring = "OK";
            //********************************************************//
            SqlConnection conn = new SqlConnection(Connect.getConexion());
            SqlTransaction tx = null;
            //********************************************************//
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                tx = conn.BeginTransaction();

                // Each parameter name must match a parameter of spCrea_Empleado. The image bytes
                // in ArrImagen travel in this same call.
                SqlCommand cm = new SqlCommand("spCrea_Empleado", conn);
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.Add(new SqlParameter("@EMP_CID", obEmpleado.Codigo));
                cm.Parameters.Add(new SqlParameter("@TID_NID", obEmpleado.TipoIdentificacionId));
                cm.Parameters.Add(new SqlParameter("@EMP_CNUM_DOC", obEmpleado.Identificacion));
                cm.Parameters.Add(new SqlParameter("@EMP_CNOMBRES", obEmpleado.Descripcion));
                cm.Parameters.Add(new SqlParameter("@EMP_DFEC_INI", obEmpleado.FechaInicio));
                cm.Parameters.Add(new SqlParameter("@EMP_DFEC_FIN", obEmpleado.FechaFinal));
                cm.Parameters.Add(new SqlParameter("@EMP_NSUELDO", obEmpleado.Sueldo));
                cm.Parameters.Add(new SqlParameter("@EST_NID", obEmpleado.EstadoId));
                cm.Parameters.Add(new SqlParameter("@SUC_CID", obEmpleado.SucursalId));
                cm.Parameters.Add(new SqlParameter("@CEN_CID", obEmpleado.CenCostoId));
                cm.Parameters.Add(new SqlParameter("@CLA_CID", obEmpleado.Clasificador1Id));
                cm.Parameters.Add(new SqlParameter("@CAR_CID", obEmpleado.Cargo));
                cm.Parameters.Add(new SqlParameter("@EMP_DFEC_NAC", obEmpleado.FechaNacimiento));
                cm.Parameters.Add(new SqlParameter("@EMP_IMAGEN", obEmpleado.ArrImagen));
                cm.Parameters.Add(new SqlParameter("@EMP_CDIRECCION", obEmpleado.Direccion));
                cm.Parameters.Add(new SqlParameter("@EMP_CTELEFONO", obEmpleado.Telefono));
                cm.Parameters.Add(new SqlParameter("@EMP_BCONFIANZA", obEmpleado.Confianza));
                cm.Parameters.Add(new SqlParameter("@EMP_BEST_DISPO", obEmpleado.EstadoenDispo));
                cm.Parameters.Add(new SqlParameter("@EMP_NPRIVILEGE", obEmpleado.Privilegio));

                // Enlisting the command is required because the connection has a pending local
                // transaction.
                cm.Transaction = tx;
                cm.ExecuteNonQuery();

                tx.Commit();
                return returnstring;
            }
            catch (Exception e)
            {
                // If Open or BeginTransaction itself failed, tx is still null here and there is
                // nothing to roll back.
                if (tx != null) tx.Rollback();
                return e.Message.ToString();
            }
            finally
            {
                // This block runs after both the return in the try and the return in the catch, so
                // the connection is released on every path.
                if (conn.State != ConnectionState.Closed) conn.Close();
                conn.Dispose();
            }


        }

        /// <summary>
        /// Uses the same cast-before-try and transaction flow as Crear, sending the same parameter
        /// names and values to spActualizar_Empleado.
        /// </summary>
        public string Actualizar(VOEntidadBasica objEntidadBasica)
        {
            VOEmpleado obEmpleado = (VOEmpleado)objEntidadBasica;
            string returnstring = "OK";
            //********************************************************//
            SqlConnection conn = new SqlConnection(Connect.getConexion());
            SqlTransaction tx = null;
            //********************************************************//
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                tx = conn.BeginTransaction();

                SqlCommand cm = new SqlCommand("spActualizar_Empleado", conn);
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.Add(new SqlParameter("@EMP_CID", obEmpleado.Codigo));
                cm.Parameters.Add(new SqlParameter("@TID_NID", obEmpleado.TipoIdentificacionId));
                cm.Parameters.Add(new SqlParameter("@EMP_CNUM_DOC", obEmpleado.Identificacion));
                cm.Parameters.Add(new SqlParameter("@EMP_CNOMBRES", obEmpleado.Descripcion));
                cm.Parameters.Add(new SqlParameter("@EMP_DFEC_INI", obEmpleado.FechaInicio));
                cm.Parameters.Add(new SqlParameter("@EMP_DFEC_FIN", obEmpleado.FechaFinal));
                cm.Parameters.Add(new SqlParameter("@EMP_NSUELDO", obEmpleado.Sueldo));
                cm.Parameters.Add(new SqlParameter("@EST_NID", obEmpleado.EstadoId));
                cm.Parameters.Add(new SqlParameter("@SUC_CID", obEmpleado.SucursalId));
                cm.Parameters.Add(new SqlParameter("@CEN_CID", obEmpleado.CenCostoId));
                cm.Parameters.Add(new SqlParameter("@CLA_CID", obEmpleado.Clasificador1Id));
                cm.Parameters.Add(new SqlParameter("@CAR_CID", obEmpleado.Cargo));
                cm.Parameters.Add(new SqlParameter("@EMP_DFEC_NAC", obEmpleado.FechaNacimiento));
                cm.Parameters.Add(new SqlParameter("@EMP_IMAGEN", obEmpleado.ArrImagen));
                cm.Parameters.Add(new SqlParameter("@EMP_CDIRECCION", obEmpleado.Direccion));
                cm.Parameters.Add(new SqlParameter("@EMP_CTELEFONO", obEmpleado.Telefono));
                cm.Parameters.Add(new SqlParameter("@EMP_BCONFIANZA", obEmpleado.Confianza));
                cm.Parameters.Add(new SqlParameter("@EMP_BEST_DISPO", obEmpleado.EstadoenDispo));
                cm.Parameters.Add(new SqlParameter("@EMP_NPRIVILEGE", obEmpleado.Privilegio));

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
        /// Deletes by code only. The affected-row count is discarded, so "OK" means the procedure
        /// finished without error, not that a row was removed.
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

                SqlCommand cm = new SqlCommand("spEliminar_Empleado", conn);
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.Add(new SqlParameter("@EMP_CID", idEntidadBasica));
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
        /// Returns the first matching row mapped to a full VOEmpleado, or null when no employee
        /// matches. The photo is not included, because read_From_DataReader never reads EMP_IMAGEN.
        /// </summary>
        public VOEntidadBasica Buscar(string idEntidadBasica)
        {
            VOEmpleado vEmpleado = null;
            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand("spGet_Empleado", cn);
                cm.Parameters.Add(new SqlParameter("@EMP_CID", idEntidadBasica));
                cm.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = cm.ExecuteReader();
                if (reader.Read()) vEmpleado = read_From_DataReader(reader);
            }
            return vEmpleado;
        }

        /// <summary>
        /// Every row of spGet_AllEmpleados is mapped in full, and an empty result gives an empty
        /// list. The catch only rethrows.
        /// </summary>
        public List<VOEntidadBasica> GetALL()
        {
            try
            {
                List<VOEntidadBasica> lstEmpleado = new List<VOEntidadBasica>();
                using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
                {
                    cn.Open();
                    SqlCommand cm = new SqlCommand("spGet_AllEmpleados", cn);
                    cm.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = cm.ExecuteReader();
                    while (reader.Read()) lstEmpleado.Add(read_From_DataReader(reader));
                }
                return lstEmpleado;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string get_cadCodigo()
        {
            return "Código Empleado";
        }

        public string get_cadDescripcion()
        {
            // The description label keeps its trailing space.
            return "Descripción ";
        }
        #endregion


        #region IDataCRUDgeneral

        /// <summary>
        /// The result is whatever Buscar returns, including null when the code is not found.
        /// </summary>
        public VOEntidadBasica TraeDato(string Codigo)
        {
            return Buscar(Codigo);
        }

        public VOEntidadBasica TraeDato(int Id)
        {
            return null;
        }

        /// <summary>
        /// Campo and Filtro are forwarded unchanged to spGet_Empleado_Filtro, which must name its
        /// output columns Codigo and Descripcion. Each row becomes a lightweight VOEntidadBasica
        /// rather than a VOEmpleado.
        /// </summary>
        public List<VOEntidadBasica> TraeListaDatos(string Campo, string Filtro)
        {
            try
            {
                VOEntidadBasica eFilaEmpleadoBasica;
                List<VOEntidadBasica> ListaEmpleado = new List<VOEntidadBasica>();
                using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
                {
                    cn.Open();

                    SqlCommand cm = new SqlCommand("spGet_Empleado_Filtro", cn);
                    cm.Parameters.Add(new SqlParameter("@Campo", Campo));
                    cm.Parameters.Add(new SqlParameter("@Filtro", Filtro));
                    cm.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = cm.ExecuteReader();
                    while (reader.Read())
                    {
                        eFilaEmpleadoBasica = new VOEntidadBasica();

                        // NULL columns are skipped, so the property keeps whatever value the new
                        // object started with.
                        if (reader["Codigo"] != DBNull.Value) eFilaEmpleadoBasica.Codigo = Convert.ToString(reader["Codigo"]);
                        if (reader["Descripcion"] != DBNull.Value) eFilaEmpleadoBasica.Descripcion = Convert.ToString(reader["Descripcion"]);

                        ListaEmpleado.Add(eFilaEmpleadoBasica);
                    }

                    return ListaEmpleado;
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
        /// Columns are read by name, so every procedure using this mapper must return all the
        /// columns named below, including FechaCreacion; a missing one throws
        /// IndexOutOfRangeException. A NULL column leaves its property untouched, and EMP_IMAGEN is
        /// never read here.
        /// </summary>
        private static VOEmpleado read_From_DataReader(SqlDataReader reader)
        {

            VOEmpleado vEmpleado = new VOEmpleado();

            if (reader["EMP_CID"] != DBNull.Value) vEmpleado.Codigo = reader["EMP_CID"].ToString();
            if (reader["EMP_CNUM_DOC"] != DBNull.Value) vEmpleado.Identificacion = reader["EMP_CNUM_DOC"].ToString();
            if (reader["EMP_CNOMBRES"] != DBNull.Value) vEmpleado.Descripcion = reader["EMP_CNOMBRES"].ToString();

            // The DBNull checks are needed because Convert.ToDateTime, Convert.ToDecimal and
            // Convert.ToInt32 throw InvalidCastException when given DBNull.Value.
            if (reader["EMP_DFEC_INI"] != DBNull.Value) vEmpleado.FechaInicio = Convert.ToDateTime(reader["EMP_DFEC_INI"]);
            if (reader["EMP_DFEC_FIN"] != DBNull.Value) vEmpleado.FechaFinal = Convert.ToDateTime(reader["EMP_DFEC_FIN"]);

            if (reader["EMP_NSUELDO"] != DBNull.Value) vEmpleado.Sueldo = Convert.ToDecimal(reader["EMP_NSUELDO"]);

            if (reader["EST_NID"] != DBNull.Value) vEmpleado.EstadoId = Convert.ToInt32(reader["EST_NID"]);

            if (reader["SUC_CID"] != DBNull.Value) vEmpleado.SucursalId = reader["SUC_CID"].ToString();
            if (reader["CEN_CID"] != DBNull.Value) vEmpleado.CenCostoId = reader["CEN_CID"].ToString();
            if (reader["CLA_CID"] != DBNull.Value) vEmpleado.Clasificador1Id = reader["CLA_CID"].ToString();
            if (reader["CAR_CID"] != DBNull.Value) vEmpleado.Cargo = reader["CAR_CID"].ToString();

            if (reader["TID_NID"] != DBNull.Value) vEmpleado.TipoIdentificacionId = Convert.ToInt32(reader["TID_NID"]);

            if (reader["EMP_DFEC_NAC"] != DBNull.Value) vEmpleado.FechaNacimiento = Convert.ToDateTime(reader["EMP_DFEC_NAC"]);
            if (reader["EMP_CDIRECCION"] != DBNull.Value) vEmpleado.Direccion = reader["EMP_CDIRECCION"].ToString();
            if (reader["EMP_CTELEFONO"] != DBNull.Value) vEmpleado.Telefono = reader["EMP_CTELEFONO"].ToString();
            // Confianza and EstadoenDispo are set to false before their checks, so a NULL column
            // yields false explicitly. For example, a row with EMP_BCONFIANZA NULL and
            // EMP_BEST_DISPO 1 maps to Confianza false and EstadoenDispo true.
            vEmpleado.Confianza = false;
            if (reader["EMP_BCONFIANZA"] != DBNull.Value) vEmpleado.Confianza = Convert.ToBoolean(reader["EMP_BCONFIANZA"]);
            vEmpleado.EstadoenDispo = false;
            if (reader["EMP_BEST_DISPO"] != DBNull.Value) vEmpleado.EstadoenDispo = Convert.ToBoolean(reader["EMP_BEST_DISPO"]);

            // Privilegio likewise falls back to 0 when EMP_NPRIVILEGE is NULL. FechaCreacion is
            // only read back here; Crear and Actualizar never send it.
            vEmpleado.Privilegio = 0;
            if (reader["EMP_NPRIVILEGE"] != DBNull.Value) vEmpleado.Privilegio = Convert.ToInt32(reader["EMP_NPRIVILEGE"]);
            if (reader["FechaCreacion"] != DBNull.Value) vEmpleado.FechaCreacion = Convert.ToDateTime(reader["FechaCreacion"]);

            

            return vEmpleado;
        }

        /// <summary>
        /// 30 Julio 2015
        /// Lista de Empleados que se utiliza en el área de Nomina.
        /// </summary>
        /// <param name="pEmpleadoId"></param>
        /// <param name="pSucId"></param>
        /// <param name="pCcoId"></param>
        /// <param name="pClaId"></param>
        /// <param name="pFechaCreacion"></param>
        /// <returns></returns>
        public static List<VOEmpleado> TraeLista_Empleados(string pEmpleadoId, string pSucId, string pCcoId, string pClaId, DateTime? pFechaCreacion)
        {
            // Rows are mapped through read_From_DataReader, so spGet_Lista_Empleados must return
            // the full employee column set. How empty or null filters narrow the list is left to
            // the procedure.
            List<VOEmpleado> lstEmpleados = new List<VOEmpleado>();


            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();

                SqlCommand cm = new SqlCommand("spGet_Lista_Empleados", cn);
                cm.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                cm.Parameters.Add(new SqlParameter("@SUC_CID", pSucId));
                cm.Parameters.Add(new SqlParameter("@CEN_CID", pCcoId));
                cm.Parameters.Add(new SqlParameter("@CLA_CID", pClaId));
                cm.Parameters.Add(new SqlParameter("@FechaCreacion", pFechaCreacion));
                cm.CommandType = CommandType.StoredProcedure;

                SqlDataReader reader = cm.ExecuteReader();

                while (reader.Read())
                {
                    lstEmpleados.Add(read_From_DataReader(reader));
                }              
            }
            return lstEmpleados;
        }

        /// <summary>
        /// 13 /Dic /2015  //Rango de Fechas a consolidar..
        /// Lista de Empleados que se utiliza en el área de Nomina.
        /// </summary>
        /// <param name="pEmpleadoId"></param>
        /// <param name="pSucId"></param>
        /// <param name="pCcoId"></param>
        /// <param name="pClaId"></param>
        /// <param name="pFecInicial"></param>
        /// <param name="pFecFinal"></param>
        /// <returns></returns>
        public static List<VOEmpleado> TraeLista_Empleados(string pEmpleadoId, string pSucId, string pCcoId, string pClaId, DateTime pFecInicial, DateTime pFecFinal)
        {
            // Unlike the other overload, rows are not passed to read_From_DataReader. Only Codigo,
            // Sueldo, FechaInicio and Confianza are filled, so the other VOEmpleado properties
            // stay at their defaults, and the procedure need only return EMP_CID, SUELDO,
            // EMP_DFEC_INI and EMP_BCONFIANZA.
            List<VOEmpleado> lstEmpleados = new List<VOEmpleado>();

            VOEmpleado vEmpleado = null;

            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();

                SqlCommand cm = new SqlCommand("spGet_Lista_Empleados_Mar", cn);
                cm.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                cm.Parameters.Add(new SqlParameter("@SUC_CID", pSucId));
                cm.Parameters.Add(new SqlParameter("@CEN_CID", pCcoId));
                cm.Parameters.Add(new SqlParameter("@CLA_CID", pClaId));
                cm.Parameters.Add(new SqlParameter("@FEC_INI", pFecInicial));
                cm.Parameters.Add(new SqlParameter("@FEC_FIN", pFecFinal));

                cm.CommandType = CommandType.StoredProcedure;

                SqlDataReader reader = cm.ExecuteReader();

                while (reader.Read())
                {
                    // A new VOEmpleado is created for each row before it is added, so list entries
                    // never share one object.
                    vEmpleado = new VOEmpleado();
                    // A NULL code becomes an empty string, and a NULL SUELDO leaves the salary at 0.
                    vEmpleado.Codigo = reader["EMP_CID"].ToString();
                    // The salary is read from a column named SUELDO rather than EMP_NSUELDO, so
                    // this overload takes whatever value spGet_Lista_Empleados_Mar returns under
                    // that name.
                    if (reader["SUELDO"] != DBNull.Value) vEmpleado.Sueldo = Convert.ToDecimal(reader["SUELDO"]);

                    if (reader["EMP_DFEC_INI"] != DBNull.Value) vEmpleado.FechaInicio = Convert.ToDateTime(reader["EMP_DFEC_INI"]);
                    vEmpleado.Confianza = false;
                    if (reader["EMP_BCONFIANZA"] != DBNull.Value) vEmpleado.Confianza = Convert.ToBoolean(reader["EMP_BCONFIANZA"]);

                    lstEmpleados.Add(vEmpleado);
                }
            }
            return lstEmpleados;
        }

        /// <summary>
        /// Returns the single value produced by spGet_CuantosEmpActivos. The using block disposes
        /// the connection even when the cast below throws.
        /// </summary>
        public static int Empleados_Activos()
        {
            int cantidadActivos = 0;
            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand("spGet_CuantosEmpActivos", cn);
                cm.CommandType = CommandType.StoredProcedure;
                // The direct (int) cast requires the procedure to return an int in the first
                // column; an empty result throws NullReferenceException, and a NULL, a bigint or a
                // decimal throws InvalidCastException.
                cantidadActivos = (int)cm.ExecuteScalar();
            }
            return cantidadActivos;
        }

        #endregion
        #region ReferenciaBD_Funciones

        /// <summary>
        /// Reuses spGet_Empleado but only checks whether a first row exists, skipping the column
        /// mapping that Buscar does. True means at least one row came back for that code.
        /// </summary>
        public static bool Existe_en_BD(string pEmpleadoId)
        {
            bool bolReturn = false;

            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand("spGet_Empleado", cn);
                cm.Parameters.Add(new SqlParameter("@EMP_CID", pEmpleadoId));
                cm.CommandType = CommandType.StoredProcedure;

                SqlDataReader reader = cm.ExecuteReader();
                if (reader.Read()) bolReturn = true;
            }

            return bolReturn;
        }

        #endregion

        /// <summary>
        /// Loads the image separately from the row mapping. It returns null both when no employee
        /// row is found and when EMP_IMAGEN is NULL, so callers cannot tell the two cases apart
        /// from the result.
        /// </summary>
        public static byte[] CargarFoto(string idEmpleado)

        {
            byte[] imagen = null;
            using (SqlConnection cn = new SqlConnection(Connect.getConexion()))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand("spGet_FotoEmpleado", cn);
                cm.Parameters.Add(new SqlParameter("@EMP_CID", idEmpleado));
                cm.CommandType = CommandType.StoredProcedure;

                SqlDataReader reader = cm.ExecuteReader();

                if (reader.Read())

                {
                    if (reader["EMP_IMAGEN"] != DBNull.Value)
                    {

                       // The direct cast needs EMP_IMAGEN to be a binary column, which SqlClient
                       // returns as byte[].
                       imagen=(byte[])reader["EMP_IMAGEN"];
                    }
                }


            }
            return imagen;
        }
    }
}
