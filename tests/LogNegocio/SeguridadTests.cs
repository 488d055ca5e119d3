/*
 * Integration tests for user, profile, module and computer-license data access, run against the
 * SQL Server database reached through Connect.getConexion. Each test creates its own rows, using
 * GUID-suffixed names so repeated runs do not clash on unique names or keys. The Perfil helper has
 * to run before any user is created, because a user needs a stored profile id. Guardado reads one
 * raw column straight from the database so a test can compare what was stored with what the
 * data-access classes return.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using LogNegocio.DA;
using LogNegocio.DA.Seguridad;
using LogNegocio.VO.Seguridad;
using Xunit;

namespace Tests.Negocio
{
    public class SeguridadTests
    {
        /// <summary>
        /// Builds a profile with id 0 and a unique name, inserts it, then copies the returned id
        /// onto the object so later user inserts and ActualizarPerfil target that row; with no
        /// arguments the module list is empty.
        /// </summary>
        private static VOPerfil Perfil(params VOModulo.Modulo[] modulos)
        {
            var perfil = new VOPerfil(0, "Perfil " + Guid.NewGuid(), modulos.ToList());
            perfil.Id = DAPerfil.CrearPerfil(perfil);
            return perfil;
        }

        private static string Guardado(string sql, int id)
        {
            using (var con = new SqlConnection(Connect.getConexion()))
            {
                con.Open();
                var cmd = new SqlCommand(sql, con);
                cmd.Parameters.Add(new SqlParameter("@ID", id));
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void Usuario_se_crea_con_perfil_y_se_lee_por_id_y_por_nombre_con_la_clave_cifrada()
        {
            var perfil = Perfil(VOModulo.Modulo.Reportes);
            string nombre = "ana" + Guid.NewGuid().ToString("N");
            int id = DAUsuario.CrearUsuario(new VOUsuario(0, nombre, "s3creta", "ana@correo.co", true, perfil));
            var leido = DAUsuario.getUsuario(id);
            // The password is read back as the plaintext, so getUsuario hands it back decrypted.
            Assert.Equal(new object[] { nombre, "s3creta", "ana@correo.co", true, perfil.Nombre }, new object[] { leido.UserName, leido.Password, leido.Correo, leido.Estado, leido.Perfil.Nombre });
            Assert.Equal(VOModulo.Modulo.Reportes, leido.Perfil.Modulos.Single());
            Assert.Equal(id, DAUsuario.getUsuario(nombre).Id);
            Assert.Contains(DAUsuario.getUsuarios(), u => u.Id == id);
            // The raw column must not contain the plaintext, yet Encryptor.Decrypt must restore
            // it, proving CrearUsuario encrypts on write.
            string guardada = Guardado("SELECT USU_PASSWORD FROM GEN_USUARIO WHERE USU_ID = @ID", id);
            Assert.DoesNotContain("s3creta", guardada);
            Assert.Equal("s3creta", Encryptor.Decrypt(guardada));
        }

        [Fact]
        public void Usuario_se_cambia_y_se_elimina()
        {
            var perfil = Perfil();
            string nombre = "luis" + Guid.NewGuid().ToString("N");
            int id = DAUsuario.CrearUsuario(new VOUsuario(0, nombre, "uno", "l@c.co", true, perfil));
            var otroPerfil = Perfil();
            // One update changes password, mail, state and profile together, and all four are
            // checked after re-reading.
            DAUsuario.ActualizarUsuario(new VOUsuario(id, nombre, "dos", "nuevo@c.co", false, otroPerfil));
            var leido = DAUsuario.getUsuario(id);
            Assert.Equal(new object[] { "dos", "nuevo@c.co", false, otroPerfil.Id }, new object[] { leido.Password, leido.Correo, leido.Estado, leido.Perfil.Id });
            // A successful delete returns the literal "OK", and afterwards both lookups give null
            // instead of throwing.
            Assert.Equal("OK", DAUsuario.EliminarUsuario(id));
            Assert.Null(DAUsuario.getUsuario(id));
            Assert.Null(DAUsuario.getUsuario(nombre));
        }

        [Fact]
        public void Perfil_con_modulos_se_cambia_y_se_lee_por_id_nombre_y_en_la_lista()
        {
            var perfil = Perfil(VOModulo.Modulo.LiquidacionTurnos, VOModulo.Modulo.Reportes);
            // The two modules are expected to read back as ints 1 and 2, in that order.
            Assert.Equal(new[] { 1, 2 }, DAPerfil.getPerfil(perfil.Id).Modulos.Select(m => (int)m));
            perfil.Nombre += " cambiado";
            perfil.Modulos = new List<VOModulo.Modulo> { VOModulo.Modulo.Seguridad };
            // ActualizarPerfil replaces the module set rather than adding to it, so the lookup by
            // the new name finds only Seguridad.
            DAPerfil.ActualizarPerfil(perfil);
            var leido = DAPerfil.getPerfil(perfil.Nombre);
            Assert.Equal(new object[] { perfil.Id, VOModulo.Modulo.Seguridad }, new object[] { leido.Id, leido.Modulos.Single() });
            Assert.Contains(DAPerfil.getPerfiles(), p => p.Id == perfil.Id && p.Nombre == perfil.Nombre);
            // The module catalog is expected to hold exactly ids 1 to 4.
            Assert.Equal(new[] { 1, 2, 3, 4 }, DAModulo.getModulos().Select(m => m.Id));
        }

        [Fact]
        public void Licencia_de_computador_se_guarda_y_se_lee_descifrada()
        {
            string cpu = "CPU" + Guid.NewGuid().ToString("N");
            // The caller encrypts the key before CrearLicenciaPC, and Buscar, matching on CPU and
            // disk, returns it decrypted with no last login.
            Assert.Equal("OK", DALicPC.CrearLicenciaPC(new VOLicPc(cpu, "HD1", "CAJA-1", Encryptor.Encrypt("CLAVE-1"), null)));
            var leida = DALicPC.Buscar(new VOLicPc(cpu, "HD1", null, null, null));
            Assert.Equal(new object[] { "CAJA-1", "CLAVE-1", null }, new object[] { leida.PcName, leida.KeyValid, leida.LastLogIn });
            Assert.Equal("OK", DALicPC.ActualizarLicenciaPC(new VOLicPc(cpu, "HD1", "CAJA-2", Encryptor.Encrypt("CLAVE-2"), new DateTime(2024, 5, 1, 8, 30, 0))));
            Assert.Contains(DALicPC.Get_AllLicPC(), l => l.CpuId == cpu && l.PcName == "CAJA-2" && l.KeyValid == "CLAVE-2" && l.LastLogIn == new DateTime(2024, 5, 1, 8, 30, 0));
            // Only a nonempty result is required, since other licenses may already exist.
            Assert.NotEqual("", DALicPC.Get_FirstLicPC());
        }
    }
}
