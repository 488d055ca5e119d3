/*
 * These tests drive the main settlement window against one employee's two days of punches.
 * DatosPrograma writes schedule D8, a weekly shift, employee 9501 of branch S5 and four punches
 * once per class. Each test opens a fresh frmLiqTurnos and closes it afterwards. Actualizar sets
 * the window's filters and refreshes, and dialogs and message boxes are answered through
 * Ui.ConDialogos. Changes that other tests would see, such as the manual punch and the license
 * row, are removed before the test ends.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AppWinPresentacion.CtrlUsuario;
using AppWinPresentacion.Formularios.Nomina;
using AppWinPresentacion.Formularios.Seguridad;
using LogNegocio.DA;
using LogNegocio.DA.Nomina;
using LogNegocio.DA.Seguridad;
using LogNegocio.VO.Nomina;
using LogNegocio.VO.Seguridad;
using Xunit;

namespace Tests.Programa
{
    /// <summary>
    /// Employee 9501 of branch S5 with schedule D8 from May 2024: Monday 6 and Tuesday 7 punched in
    /// and out.
    /// </summary>
    public class DatosPrograma
    {
        public static readonly DateTime Lunes = new DateTime(2024, 5, 6);

        public DatosPrograma()
        {
            // With the default ventana of 60, the punch windows are 06:00–08:00 and 14:00–16:00
            // and the tolerance is 10 minutes.
            Datos.Horario("D8", "07:00", "15:00");
            Datos.Turno("TD8", VOTurno.eUniCiclo.Semanal, new DateTime(2024, 1, 1), Enumerable.Repeat("D8", 7).ToArray());
            // Recreating the employee removes old punches, so the grid later shows exactly the
            // four punches below.
            Datos.Empleado("9501", "S5");
            // The shift assignment runs from Monday through Tuesday.
            Assert.Equal("OK", new VOProgTurno(0, "TD8", null, "9501", Lunes, Lunes.AddDays(1)).Crear());
            Datos.Marcar("9501", "2024-05-06 06:58", VOMarcacion.eTipo.Entrada);
            Datos.Marcar("9501", "2024-05-06 15:02", VOMarcacion.eTipo.Salida);
            Datos.Marcar("9501", "2024-05-07 07:00", VOMarcacion.eTipo.Entrada);
            Datos.Marcar("9501", "2024-05-07 15:00", VOMarcacion.eTipo.Salida);
        }
    }

    public class ProgramaTests : IClassFixture<DatosPrograma>, IDisposable
    {
        private static readonly DateTime Lunes = DatosPrograma.Lunes;
        private readonly frmLiqTurnos ventana;

        public ProgramaTests()
        {
            ventana = new frmLiqTurnos(null, null);
            ventana.Show();
            // Pumping messages lets the window finish loading before tests set its controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            ventana.Close();
            ventana.Dispose();
        }

        /// <summary>
        /// Sets the window's filters to employee 9501 on Monday and Tuesday and clicks Actualizar.
        /// </summary>
        private void Actualizar()
        {
            Ui.Control<DateTimePicker>(ventana, "dtpFecDesde").Value = Lunes;
            Ui.Control<DateTimePicker>(ventana, "dtpFecHasta").Value = Lunes.AddDays(1);
            Ui.Control<UCBusqueda>(ventana, "ucbEmpleado").Set_Id("9501");
            Ui.Clic(ventana, "btnActualizar");
        }

        private DataGridView Grilla(string nombre)
        {
            return Ui.Control<DataGridView>(ventana, nombre);
        }

        [Fact]
        public void El_inicio_abre_la_ventana_principal_con_el_mes_en_curso()
        {
            // The program's entry point runs on an STA thread of its own, as Windows Forms needs,
            // because its message loop blocks until the main window closes.
            var hilo = new Thread(() => typeof(frmLiqTurnos).Assembly.EntryPoint.Invoke(null, null));
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            // SharedInstance is polled until it exists, has a handle and is visible, so later
            // Invoke calls have a handle to marshal to.
            Ui.Esperar(() => frmLiqTurnos.SharedInstance != null && frmLiqTurnos.SharedInstance.IsHandleCreated && frmLiqTurnos.SharedInstance.Visible);
            var principal = frmLiqTurnos.SharedInstance;
            // The expected values are the first of the current month, today, and the window title.
            var esperadas = new[] { new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToShortDateString(), DateTime.Today.ToShortDateString(), "LIQUIDACIÓN DE TURNOS" };
            // The controls belong to the program's thread, so they are read through Invoke on that
            // thread.
            Func<string[]> fechas = () => (string[])principal.Invoke(new Func<string[]>(() => new[] {
                Ui.Control<DateTimePicker>(principal, "dtpFecDesde").Text, Ui.Control<DateTimePicker>(principal, "dtpFecHasta").Text, principal.Text }));
            // This polls up to 100 times at 100 ms, about ten seconds, for the load to set both
            // dates.
            for (int i = 0; i < 100 && !fechas().SequenceEqual(esperadas); i++) Thread.Sleep(100);
            Assert.Equal(esperadas, fechas());
            // Closing the main window ends the program's message loop, so its thread must finish
            // within 30 seconds.
            principal.Invoke(new Action(principal.Close));
            Assert.True(hilo.Join(30000));
        }

        [Fact]
        public void Actualizar_llena_las_dos_grillas_con_los_filtros()
        {
            // Settling first gives the settlement grid its two days.
            Datos.Liquidar("9501", Lunes, Lunes.AddDays(1));
            Actualizar();
            // Four punches, the first with a white background, and two settled days.
            Assert.Equal(4, Grilla("dgvMarcaciones").Rows.Count);
            Assert.Equal(Color.FromArgb(255, 255, 255), Grilla("dgvMarcaciones").Rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(2, Grilla("dgvLiquidacion").Rows.Count);
        }

        [Fact]
        public void Elegir_un_empleado_en_la_caja_de_busqueda()
        {
            var caja = Ui.Control<UCBusqueda>(ventana, "ucbEmpleado");
            Ui.ConDialogos(() => Ui.Clic(caja, "btnBuscar"), lista =>
            {
                // The filter narrows the list to 9501 before its first row is made current and
                // accepted.
                Ui.Control<TextBox>(lista, "txtFiltro").Text = "Empleado 9501";
                var filas = Ui.Control<DataGridView>(lista, "dgvDatos");
                Assert.Equal(new[] { "Código Empleado", "Descripción " }, filas.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                filas.CurrentCell = filas.Rows[0].Cells[0];
                Ui.Clic(lista, "btnAceptar");
                return true;
            });
            Assert.Equal(new[] { "9501", "Empleado 9501" }, new[] { caja.Codigo, caja.Descripcion });
        }

        [Fact]
        public void Busqueda_sin_filas_conserva_el_filtro_y_actualizar_da_su_mensaje()
        {
            var caja = Ui.Control<UCBusqueda>(ventana, "ucbEmpleado");
            // The employee box is emptied first, so a search that finds nothing leaves it empty.
            caja.Set_Id("");
            Ui.ConDialogos(() => Ui.Clic(caja, "btnBuscar"), lista =>
            {
                // No employee matches "zzzz", so accepting picks nothing, and the refresh below
                // stops with the missing-employee message.
                Ui.Control<TextBox>(lista, "txtFiltro").Text = "zzzz";
                Ui.Clic(lista, "btnAceptar");
                return true;
            });
            var mensajes = new List<string>();
            Ui.ConDialogos(() => Ui.Clic(ventana, "btnActualizar"), Ui.Mensaje(mensajes));
            Assert.Equal(new[] { "Se debe Seleccionar un Empleado... !" }, mensajes);
        }

        [Fact]
        public void Cambiar_tipo_de_la_marcacion_elegida_y_crear_una_manual()
        {
            Actualizar();
            var grilla = Grilla("dgvMarcaciones");
            // OnCellClick is raised through reflection on row 1, column 0, which makes the second
            // punch the current one.
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grilla, new object[] { new DataGridViewCellEventArgs(0, 1) });
            Ui.ConDialogos(() => Ui.Clic(ventana, "lnkCambiarTipo"), popup =>
            {
                Ui.Control<ComboBox>(popup, "cmbTipo").SelectedItem = VOMarcacion.eTipo.EntradaAlimentacion;
                Ui.Clic(popup, "btnAceptar");
                return true;
            });
            // Index 1 is read again from the data layer over Monday to Wednesday, taking the rows
            // in the same order as the grid.
            var cambiada = DAMarcaciones.Get_Marcaciones_Top(0, "9501", "0", "0", "0", Lunes, Lunes.AddDays(2))[1];
            Assert.Equal(new object[] { (int)VOMarcacion.eTipo.EntradaAlimentacion, "EntradaAlimentacion" }, new object[] { cambiada.TipoAudId, cambiada.TipoAudStr });
            // Once its type is changed, the row takes a different background from the white of
            // untouched punches.
            Assert.Equal(Color.FromArgb(209, 227, 254), grilla.Rows[1].DefaultCellStyle.BackColor);

            Ui.ConDialogos(() => Ui.Clic(ventana, "lnkCrearMarcacion"), popup =>
            {
                Ui.Control<UCBusqueda>(popup, "ucbEmpleado").Set_Id("9501");
                // The punch is entered at 12:00:25; the check below expects 12:00:00, so the
                // seconds are dropped when it is stored.
                Ui.Control<DateTimePicker>(popup, "dtpFecha").Value = Lunes.AddHours(12).AddSeconds(25);
                Ui.Control<ComboBox>(popup, "cmbTipo").SelectedItem = VOMarcacion.eTipo.SalidaAlimentacion;
                Ui.Clic(popup, "btnAceptar");
                return true;
            });
            // Single assumes no earlier manual punch is left for 9501, which the deletion at the
            // end of this test keeps true.
            var nueva = DAMarcaciones.Get_Marcaciones_Top(0, "9501", "0", "0", "0", Lunes, Lunes.AddDays(2)).Single(m => m.Manual);
            Assert.Equal(new object[] { Lunes.AddHours(12), "SalidaAlimentacion", "OK" }, new object[] { nueva.Fec_Marcacion, nueva.TipoStr, nueva.EstadoStr });
            // Five rows: the four fixture punches plus the new one.
            Assert.Equal(5, grilla.Rows.Count);

            // The punch just created is the current one, so its type can be changed at once.
            Ui.ConDialogos(() => Ui.Clic(ventana, "lnkCambiarTipo"), popup =>
            {
                Ui.Control<ComboBox>(popup, "cmbTipo").SelectedItem = VOMarcacion.eTipo.Entrada;
                Ui.Clic(popup, "btnAceptar");
                return true;
            });
            Assert.Equal((int)VOMarcacion.eTipo.Entrada, ((VOMarcacion)new DAMarcaciones().Buscar(nueva.Id.ToString())).TipoAudId);
            // Deleting the manual punch leaves the four fixture punches for the other tests.
            new DAMarcaciones().Eliminar(nueva.Id.ToString());
        }

        [Fact]
        public void Liquidar_turnos_sin_licencia_se_rechaza()
        {
            var mensajes = new List<string>();
            // With no license row in the database, the click gives only this message and opens no
            // settlement popup.
            Ui.ConDialogos(() => Ui.Clic(ventana, "lnkLiqTurnos"), Ui.Mensaje(mensajes));
            Assert.Equal(new[] { "Este Proceso no se puede ejecutar, su Licencia a superado el Limite de Empleados. Comuniquese con su proveedor... !" }, mensajes);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmPoppupProcesando);
        }

        [Fact]
        public void Liquidar_turnos_con_licencia_cuyas_claves_no_se_descifran_se_rechaza()
        {
            // Writes a company license row whose keys are both "0".
            Assert.Equal("OK", DALicPC.ActualizarLicenciaEmpresa(new VOEmpresa { Nombre = "Prueba", Nit = "1", DigVer = "0", Codkey1 = "0", Codkey2 = "0" }));
            var mensajes = new List<string>();
            try { Ui.ConDialogos(() => Ui.Clic(ventana, "lnkLiqTurnos"), Ui.Mensaje(mensajes)); }
            finally
            {
                // The license row is always deleted, even when the click fails, so later tests
                // find no license, as the test above expects.
                using (var con = new SqlConnection(Connect.getConexion()))
                {
                    con.Open();
                    new SqlCommand("DELETE GEN_EMPRESA", con).ExecuteNonQuery();
                }
            }
            Assert.StartsWith("POR FAVOR REPORTAR ESTE MENSAJE", mensajes.Single());
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmPoppupProcesando);
        }

        [Fact]
        public void Filtro_vacio_se_detiene_con_su_mensaje()
        {
            var mensajes = new List<string>();
            // A code of a single space counts as no branch; the refresh stops before any grid is
            // bound.
            Ui.Control<UCBusqueda>(ventana, "ucbSucursal").Codigo = " ";
            Ui.ConDialogos(() => Ui.Clic(ventana, "btnActualizar"), Ui.Mensaje(mensajes));
            Assert.Equal(new[] { "Se debe Seleccionar una Sucursal... !" }, mensajes);
            Assert.Null(Grilla("dgvMarcaciones").DataSource);
        }

        [Fact]
        public void Conexion_se_prueba_contra_un_servidor_bueno_y_uno_malo()
        {
            var mensajes = new List<string>();
            using (var forma = new ConnectionForm())
            {
                forma.Show();
                Ui.Control<RadioButton>(forma, "rdSql").Checked = true;
                Ui.Control<TextBox>(forma, "txtDBname").Text = "liqturnos_pruebas";
                Ui.Control<TextBox>(forma, "txtUserId").Text = "liqturnos";
                Ui.Control<TextBox>(forma, "txtPass").Text = "liqturnos";
                // The password box masks its text.
                Assert.True(Ui.Control<TextBox>(forma, "txtPass").UseSystemPasswordChar);
                Ui.Control<TextBox>(forma, "txtServerName").Text = "127.0.0.1";
                Ui.ConDialogos(() => Ui.Clic(forma, "btnTest"), Ui.Mensaje(mensajes));
                // The "host,port" form points the test at port 1 of the same host, where the
                // connection fails.
                Ui.Control<TextBox>(forma, "txtServerName").Text = "127.0.0.1,1";
                Ui.ConDialogos(() => Ui.Clic(forma, "btnTest"), Ui.Mensaje(mensajes));
            }
            Assert.Equal("Conexión ...OK", mensajes[0]);
            Assert.StartsWith("No se puede conectar, Error:", mensajes[1]);
        }
    }
}
