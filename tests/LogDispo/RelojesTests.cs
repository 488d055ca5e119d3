using System;
using System.Collections.Generic;
using System.Linq;
using LogDispo.DA;
using LogDispo.VO;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;
using Xunit;
using zkemkeeper;

namespace Tests.Relojes
{
    /// <summary>
    /// The clocks are the in-memory stand-in at 127.0.0.1, one port a test.
    /// </summary>
    public class RelojesTests
    {
        /// <summary>
        /// Monday 1 July 2024; downloads run from here to the next day, and Guardadas reads ten
        /// days either side of it.
        /// </summary>
        private static readonly DateTime Lunes = new DateTime(2024, 7, 1);

        /// <summary>
        /// Builds the clock through the production factory, points it at the local address and the
        /// given port, and connects; the test stops here if the connection fails. Codigo 1 and the
        /// description "Reloj " plus port are what downloaded punches later show as device id and
        /// device name.
        /// </summary>
        private static VODispoZK Reloj(int puerto, VODispoZK.eFamilia familia = VODispoZK.eFamilia.TFT)
        {
            var reloj = (VODispoZK)new CreadorProdZK().Crear();
            reloj.Codigo = 1; reloj.Descripcion = "Reloj " + puerto; reloj.IP = "127.0.0.1"; reloj.Puerto = puerto;
            reloj.FamilyDispoId = (int)familia;
            reloj.Conectar();
            Assert.True(reloj.Conectado);
            return reloj;
        }

        private static void Registro(int puerto, string pin, string fecha, int movimiento)
        {
            // Appends one punch to the log this port's clock returns; Verificacion is fixed at 1,
            // and Movimiento is the punch kind (the download test maps 0, 5 and 1 to entry, meal
            // exit and exit).
            CZKEM.Reloj("127.0.0.1", puerto).Registros.Add(new CZKEM.Registro { Pin = pin, Fecha = DateTime.Parse(fecha), Movimiento = movimiento, Verificacion = 1 });
        }

        private static List<VOMarcacion> Guardadas(string pin)
        {
            // Top 0 with "0" in the other filters returns every stored punch of the pin in the
            // window, as the download test gets all three back.
            return DAMarcaciones.Get_Marcaciones_Top(0, pin, "0", "0", "0", Lunes.AddDays(-10), Lunes.AddDays(10));
        }

        [Fact]
        public void Reloj_se_registra_cambia_lista_y_elimina()
        {
            var da = new DADispoZK();
            // Removes any device 71 left over so Crear can report "OK"; this result is not
            // checked.
            da.Eliminar("71");
            // TipoConexion 1 and FamilyDispoId 2 read back as "TCP/IP" and "B&W", the second name
            // in the family list checked below.
            var reloj = new VODispoZK { Codigo = 71, Descripcion = "Portería", TipoConexion = 1, IP = "127.0.0.1", Puerto = 4370, FamilyDispoId = 2 };
            Assert.Equal("OK", da.Crear(reloj));
            reloj.Descripcion = "Portería norte";
            reloj.Puerto = 4371;
            Assert.Equal("OK", da.Actualizar(reloj));
            var leido = da.Buscar("71");
            Assert.Equal(new object[] { "Portería norte", 4371, "TCP/IP", "B&W" }, new object[] { leido.Descripcion, leido.Puerto, leido.TipoConexionSTR, leido.FamilyDispoStr });
            Assert.Contains(da.GetALL(), d => d.Codigo == 71);
            // The description filter matches the substring "norte", and device 71 is the only
            // match.
            Assert.Equal(71, da.TraeListaDatos("Descripcion", "norte").Single().Codigo);
            Assert.Equal("127.0.0.1", DADispoZK.TraeLista_Dispositivo(71).Single().IP);
            Assert.Equal(new[] { "TCP/IP" }, DATipoConexion.Get_AllTipoConexion().Select(t => t.Nombre));
            Assert.Equal(new[] { "TFT", "B&W", "FACE" }, DATipoConexion.Get_FamiliaTipoDispositivo().Select(f => f.Nombre));
            Assert.Equal("OK", da.Eliminar("71"));
            // Once deleted, Buscar returns null rather than throwing.
            Assert.Null(da.Buscar("71"));
        }

        [Fact]
        public void Reloj_creado_por_la_fabrica_se_conecta_y_lee_sus_versiones()
        {
            // The algorithm option is set before connecting, so the connect itself must read it
            // for VersionFPalgo to come back as "10".
            CZKEM.Reloj("127.0.0.1", 4401).Opciones["~ZKFPVersion"] = "10";
            var reloj = Reloj(4401);
            // After a successful connect ErrorNum stays at -1 and the firmware reads "1.0".
            Assert.Equal(new object[] { -1, "1.0", "10" }, new object[] { reloj.ErrorNum, reloj.VersionFirmware, reloj.VersionFPalgo });
            reloj.Desconectar();
            Assert.False(reloj.Conectado);
        }

        [Fact]
        public void Descarga_solo_las_marcaciones_del_periodo_que_no_estan_guardadas()
        {
            Datos.Empleado("9701");
            Registro(4402, "9701", "2024-07-01 07:01:15", 0);
            Registro(4402, "9701", "2024-07-01 12:00:00", 5);
            Registro(4402, "9701", "2024-07-01 15:02:00", 1);
            // 28 June lies before the window Lunes to Lunes+1, so only three of the four records
            // count as read.
            Registro(4402, "9701", "2024-06-28 07:00:00", 0);
            var reloj = Reloj(4402);
            reloj.DescargarMarcaciones(Lunes, Lunes.AddDays(1));
            // Read 3, already in the database 0, saved 3.
            Assert.Equal(new[] { 3, 0, 3 }, new[] { reloj.CantMarLeidas, reloj.CantMarYaExistBD, reloj.CantMarGrabadas });
            var guardadas = Guardadas("9701");
            // Movements 0, 5 and 1 come back as Entrada, SalidaAlimentacion and Salida, in time
            // order.
            Assert.Equal(new[] { "Entrada", "SalidaAlimentacion", "Salida" }, guardadas.Select(m => m.TipoStr));
            Assert.All(guardadas, m => Assert.Equal(new object[] { "Leida", 1, "Reloj 4402" }, new object[] { m.EstadoStr, m.IdDispositivo, m.NombreDispositivo }));
            // Seconds are kept on the stored time: 07:01:15, not 07:01.
            Assert.Equal(new DateTime(2024, 7, 1, 7, 1, 15), guardadas[0].Fec_Marcacion);
        }

        [Fact]
        public void Marcacion_ya_guardada_se_salta_por_su_minuto()
        {
            Datos.Empleado("9702");
            // A punch is already stored at 07:01:00, so the clock's 07:01:40 falls in the same
            // minute and counts as existing, while 07:02:00 is new: read 2, existing 1, saved 1,
            // and two rows in the database.
            Datos.Marcar("9702", "2024-07-01 07:01:00", VOMarcacion.eTipo.Entrada);
            Registro(4403, "9702", "2024-07-01 07:01:40", 0);
            Registro(4403, "9702", "2024-07-01 07:02:00", 0);
            var reloj = Reloj(4403, VODispoZK.eFamilia.BW);
            reloj.DescargarMarcaciones(Lunes, Lunes.AddDays(1));
            Assert.Equal(new[] { 2, 1, 1 }, new[] { reloj.CantMarLeidas, reloj.CantMarYaExistBD, reloj.CantMarGrabadas });
            Assert.Equal(2, Guardadas("9702").Count);
        }

        [Fact]
        public void Registro_vacio_se_informa_como_mensaje_y_no_como_error()
        {
            var reloj = Reloj(4404);
            reloj.DescargarMarcaciones(Lunes, Lunes.AddDays(1));
            // An empty clock log ends with ErrorNum 0 and a "Msg:" text, not an error code.
            Assert.Equal(new object[] { 0, "Msg: No se encontraron Datos en el Dispositivo." }, new object[] { reloj.ErrorNum, reloj.Mensaje });
        }

        [Fact]
        public void Descarga_que_falla_en_la_base_de_datos_deja_el_reloj_habilitado()
        {
            Registro(4411, "1", "2024-07-01 07:00", 0);
            var reloj = Reloj(4411);
            // The database step throws inside SinBaseDeDatos and the exception reaches the caller;
            // even so, the clock at this port must report Habilitado afterward.
            Datos.SinBaseDeDatos(() => Assert.ThrowsAny<Exception>(() => reloj.DescargarMarcaciones(Lunes, Lunes.AddDays(1))));
            Assert.True(CZKEM.Reloj("127.0.0.1", 4411).Habilitado);
        }

        [Fact]
        public void Carga_de_empleados_que_falla_deja_el_reloj_habilitado()
        {
            var reloj = Reloj(4412);
            var sinEstado = Empleado("9707");
            // A null EstadoId makes the upload throw InvalidOperationException, and the clock must
            // still be enabled after it.
            sinEstado.EstadoId = null;
            Assert.Throws<InvalidOperationException>(() => reloj.Cargar_Empleados_enDispo(new List<VOEmpleado> { sinEstado }, true, true, false));
            Assert.True(CZKEM.Reloj("127.0.0.1", 4412).Habilitado);
        }

        [Fact]
        public void Cuenta_y_borra_el_registro_de_marcaciones()
        {
            Registro(4405, "1", "2024-07-01 07:00", 0);
            Registro(4405, "1", "2024-07-01 15:00", 1);
            var reloj = Reloj(4405);
            // The two seeded records give a count of 2; after clearing, a new count gives 0 and
            // the clear message.
            reloj.ConteodeMarcaciones();
            Assert.Equal(2, reloj.CantMarEnDISPO);
            reloj.LimpiarMarcaciones();
            reloj.ConteodeMarcaciones();
            Assert.Equal(new object[] { 0, "Msg: Registros de Marcaciones Borrados en Dispositivo." }, new object[] { reloj.CantMarEnDISPO, reloj.Mensaje });
        }

        /// <summary>
        /// Builds an employee with state 1, password "12" and one template on finger 6 whose text
        /// is "HUELLA-" plus the code and whose given length is 9; privilege 3 is counted as an
        /// admin by Trae_Cnt_Empleados.
        /// </summary>
        private static VOEmpleado Empleado(string codigo, int privilegio = 0)
        {
            var emp = new VOEmpleado { Codigo = codigo, Descripcion = "Empleado " + codigo, EstadoId = 1, Privilegio = privilegio, Password = "12" };
            emp.ArrFPT.Add(new VOFPT(6, codigo, "HUELLA-" + codigo, 9, 1));
            return emp;
        }

        [Fact]
        public void Sube_empleados_con_huellas_y_los_lee_de_vuelta()
        {
            var reloj = Reloj(4406);
            reloj.Cargar_Empleados_enDispo(new List<VOEmpleado> { Empleado("9703"), Empleado("9704", 3) }, true, true, true);
            Assert.Equal(new object[] { 2, 0, "Todo OK" }, new object[] { reloj.cantEMPactualizados, reloj.ErrorNum, reloj.Mensaje });

            // A second connection on the same port reads what the first one wrote, since the clock
            // state lives per port.
            var otro = Reloj(4406);
            otro.LeerEmpleados();
            Assert.Equal(new[] { "9703", "9704" }, otro.ListaEMP.Select(e => e.Codigo));
            var huella = otro.ListaEMP[0].ArrFPT.Single();
            // The read-back length is 11, the length of "HUELLA-9703", not the 9 passed in
            // Empleado.
            Assert.Equal(new object[] { 6, "HUELLA-9703", 11, 1 }, new object[] { huella.FingerId, huella.FPtemplate, huella.LeghtFPT, huella.Flag });
            otro.Trae_Cnt_Empleados();
            // One user at privilege 0 and one at 3 give one employee and one admin.
            Assert.Equal(new[] { 1, 1 }, new[] { otro.CantEmpleados, otro.CantAdmons });
        }

        [Fact]
        public void Sube_un_empleado_a_relojes_bw_y_de_rostro()
        {
            var bw = Reloj(4407, VODispoZK.eFamilia.BW);
            // On a B&W clock the single template is written and counted in the message.
            bw.Cargar_Empleado(Empleado("9705"), true);
            Assert.Equal(new object[] { "OK", "Actualizado correctamente. Huellas Grabadas (1)" }, new object[] { bw.TipoMsg, bw.Mensaje });
            bw.LeerEmpleados();
            Assert.Equal("HUELLA-9705", bw.ListaEMP.Single().ArrFPT.Single().FPtemplate);

            var rostro = Reloj(4408, VODispoZK.eFamilia.FACE);
            var emp = Empleado("9706");
            // Id 50 with length 120 is the face template; the employee still also has the finger-6
            // template from Empleado.
            emp.ArrFPT.Add(new VOFPT(50, "9706", "ROSTRO-9706", 120, 0));
            rostro.Cargar_Empleado(emp, true);
            // The message still counts one template, and only the face one is read back, with its
            // given length 120 kept.
            Assert.Equal("Actualizado correctamente. Huellas Grabadas (1)", rostro.Mensaje);
            rostro.LeerEmpleados();
            var cara = rostro.ListaEMP.Single().ArrFPT.Single();
            Assert.Equal(new object[] { 50, "ROSTRO-9706", 120 }, new object[] { cara.FingerId, cara.FPtemplate, cara.LeghtFPT });
        }

        [Fact]
        public void Lee_y_pone_la_hora_del_reloj()
        {
            // This clock runs three hours behind local time.
            CZKEM.Reloj("127.0.0.1", 4409).DesfaseHora = TimeSpan.FromHours(-3);
            var reloj = Reloj(4409);
            reloj.GetTime();
            // GetTime reports about local time minus three hours, within a minute either way.
            Assert.InRange(DateTime.Parse(reloj.TimeDispo), DateTime.Now.AddHours(-3).AddMinutes(-1), DateTime.Now.AddHours(-3).AddMinutes(1));
            // SetTime pushes local time, so the next read falls within a minute of now.
            reloj.SetTime();
            reloj.GetTime();
            Assert.InRange(DateTime.Parse(reloj.TimeDispo), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void Reinicia_cambia_algoritmo_habilita_y_borra_usuarios()
        {
            // The port's state, read after the calls to check what reached the clock.
            var estado = CZKEM.Reloj("127.0.0.1", 4410);
            var reloj = Reloj(4410);
            reloj.Reiniciar();
            reloj.Set_VersionAlgoritmo("10");
            // One reboot recorded, option "~ZKFPVersion" now "10", and ErrorNum still -1.
            Assert.Equal(new object[] { -1, 1, "10" }, new object[] { reloj.ErrorNum, estado.Reinicios, estado.Opciones["~ZKFPVersion"] });
            // Disabling returns true and clears Habilitado; the clock is enabled again before a
            // user is loaded.
            Assert.True(reloj.HabilitarDispositivo(false));
            Assert.False(estado.Habilitado);
            reloj.HabilitarDispositivo(true);
            reloj.Cargar_Empleado(Empleado("9707"), false);
            // After clearing, no users remain in the clock state and TipoMsg is "OK".
            reloj.LimpiarEmpleados();
            Assert.Equal(new object[] { "OK", 0 }, new object[] { reloj.TipoMsg, estado.Usuarios.Count });
        }

        [Fact]
        public void Ip_en_blanco_o_puerto_cero_se_rechazan_antes_de_llamar_al_reloj()
        {
            // A blank IP and a port of 0 each leave Conectado false with ErrorNum 0 and the
            // validation message.
            foreach (var reloj in new[] { new VODispoZK { IP = " ", Puerto = 4370 }, new VODispoZK { IP = "127.0.0.1", Puerto = 0 } })
            {
                reloj.Conectar();
                Assert.Equal(new object[] { false, 0, "Msg: La IP o puerto no tienen un valor válido" }, new object[] { reloj.Conectado, reloj.ErrorNum, reloj.Mensaje });
            }
        }
    }
}
