/*
 * These tests cover the main window's exports and report links against one set of settled data.
 * DatosExportaciones builds that data once per class: a schedule, a shift, two cargos, two
 * employees with punches and a leave, and a settlement of both days. For each test, the
 * constructor empties the Informes folder and opens the main window filtered to 3–4 June and
 * branch S6. Exportar calls an export method on a thread of its own and returns the lines of the
 * file it left. The remaining tests click buttons and links and answer the filter dialogs and
 * message boxes through Ui.ConDialogos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppWinPresentacion.CtrlUsuario;
using AppWinPresentacion.Formularios.Nomina;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;
using Xunit;

namespace Tests.Programa
{
    /// <summary>
    /// Branch S6, 3 and 4 June 2024, schedule DA (07:00-16:00, meal 12:00-13:00 of 60 minutes,
    /// overtime after the exit): 9601 (cargo C1) is out at 17:30 with an 80-minute meal on Monday,
    /// 30 minutes late on Tuesday and has a stray punch at 20:00; 9602 (cargo C2) works Monday and
    /// is absent Tuesday, on leave.
    /// </summary>
    public class DatosExportaciones
    {
        public static readonly DateTime Lunes = new DateTime(2024, 6, 3);

        public DatosExportaciones()
        {
            // With ventana 120 the punch windows are 05:00–09:00 around the entry and 14:00–18:00
            // around the exit, so the 17:30 exit falls inside and the 20:00 punch falls outside.
            Datos.Horario("DA", "07:00", "16:00", 10, true, "12:00", "13:00", 60, heDespues: true, heDespuesHoras: "00:00", ventana: 120);
            Datos.Turno("TDA", VOTurno.eUniCiclo.Semanal, new DateTime(2024, 1, 1), Enumerable.Repeat("DA", 7).ToArray());
            // Catalogo creates a row only when its code is missing, so the fixture can run again
            // against the same database.
            Datos.Catalogo(new DACargo(), new VOCargo("C1", "Operario"));
            Datos.Catalogo(new DACargo(), new VOCargo("C2", "Supervisor"));
            Datos.Catalogo(new DATipoAusentismo(), new VOTipoAusentismo("LIC", "Licencia"));
            foreach (var codigo in new[] { "9601", "9602" })
            {
                // Datos.Empleado deletes and recreates the employee and its punches, so only the
                // punches written below exist for 9601 and 9602.
                var emp = Datos.Empleado(codigo, "S6");
                emp.Cargo = codigo == "9601" ? "C1" : "C2";
                Assert.Equal("OK", new DAEmpleado().Actualizar(emp));
                // The shift assignment starts on Monday and has no end date.
                Assert.Equal("OK", new VOProgTurno(0, "TDA", null, codigo, Lunes, null).Crear());
            }
            const VOMarcacion.eTipo E = VOMarcacion.eTipo.Entrada, S = VOMarcacion.eTipo.Salida;
            Datos.Marcar("9601", "2024-06-03 06:58", E); Datos.Marcar("9601", "2024-06-03 12:00", VOMarcacion.eTipo.SalidaAlimentacion);
            Datos.Marcar("9601", "2024-06-03 13:20", VOMarcacion.eTipo.EntradaAlimentacion); Datos.Marcar("9601", "2024-06-03 17:30", S);
            Datos.Marcar("9601", "2024-06-04 07:30", E); Datos.Marcar("9601", "2024-06-04 16:00", S);
            // 9601 ends with seven punches and 9602 with two, the nine rows the Marcaciones export
            // and link expect.
            Datos.Marcar("9601", "2024-06-04 20:00", S);
            Datos.Marcar("9602", "2024-06-03 07:00", E); Datos.Marcar("9602", "2024-06-03 16:00", S);
            // The leave covers Tuesday from 00:00 to 23:00, the day 9602 has no punches.
            Assert.Equal("OK", new DAProgAusentismo().Crear(new VOProgAusentismo(0, "LIC", null, "9602", Lunes.AddDays(1), Lunes.AddDays(1).AddHours(23), false, null, null)));
            Datos.Liquidar("9601", Lunes, Lunes.AddDays(1));
            Datos.Liquidar("9602", Lunes, Lunes.AddDays(1));
        }
    }

    /// <summary>
    /// xUnit builds this class anew for each test, so every test gets its own window and a cleared
    /// Informes folder, while the fixture data is written only once.
    /// </summary>
    public class ExportacionesTests : IClassFixture<DatosExportaciones>, IDisposable
    {
        private static readonly DateTime Lunes = DatosExportaciones.Lunes;
        private readonly frmLiqTurnos ventana;
        private readonly string informes = Path.Combine(Application.StartupPath, "Informes");

        public ExportacionesTests()
        {
            Directory.CreateDirectory(informes);
            // Leftover files are removed so that Exportar's prefix search finds only the file of
            // the current test.
            foreach (string anterior in Directory.GetFiles(informes)) File.Delete(anterior);
            ventana = new frmLiqTurnos(null, null);
            ventana.Show();
            // Pumping messages once lets the shown window finish loading before its filters are
            // set.
            Application.DoEvents();
            Ui.Control<DateTimePicker>(ventana, "dtpFecDesde").Value = Lunes;
            Ui.Control<DateTimePicker>(ventana, "dtpFecHasta").Value = Lunes.AddDays(1);
            Ui.Control<UCBusqueda>(ventana, "ucbSucursal").Set_Id("S6");
        }

        public void Dispose()
        {
            ventana.Close();
            ventana.Dispose();
        }

        /// <summary>
        /// Runs an export as its button's thread runs it, and returns the lines of the file it
        /// wrote. The last step, asking the desktop to open the file, fails on this Mono.
        /// </summary>
        private string[] Exportar(string metodo, string etiqueta, string archivo, string cargo = "0")
        {
            // What the button does before it starts the thread: the cargo filter and the label.
            typeof(frmLiqTurnos).GetField("CodigoCargo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ventana, cargo);
            // The label is brought to its tab and shown, as the button does before its thread
            // starts.
            Ui.AlFrente(Ui.Control<Label>(ventana, etiqueta)).Visible = true;
            Exception error = null;
            var hilo = new Thread(() =>
            {
                // Reflection wraps whatever the method throws in TargetInvocationException; the
                // inner exception is kept for the check below.
                try { typeof(frmLiqTurnos).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ventana, null); }
                catch (TargetInvocationException e) { error = e.InnerException; }
            });
            hilo.Start();
            // Join makes the file complete before it is read.
            hilo.Join();
            // Only the final open-the-file step is expected to fail; any earlier exception, or
            // none, fails the test here.
            Assert.IsType<Win32Exception>(error);
            // The written name carries more after the prefix; Single fails if the export wrote no
            // file or several.
            string escrito = Directory.GetFiles(informes, archivo + "*").Single();
            string[] lineas = File.ReadAllLines(escrito);
            File.Delete(escrito);
            return lineas;
        }

        /// <summary>
        /// filas counts data lines after the header; for example, Marcaciones expects 9, the seven
        /// punches of 9601 plus the two of 9602, and Empleados expects the two employees of S6.
        /// </summary>
        [Theory]
        [InlineData("StartReport_NominaHorasExtras", "lblGenerando", "NominaHorasExtras", "No IDENTIFICACION; NOMBRES; CARGO; FECHA DIA;", 4)]
        [InlineData("StartReport_HorasValorExtras", "lblGenerandoVlr", "InfHorasValorExtras", "No IDENTIFICACION; NOMBRES; CARGO; FECHA DIA;", 4)]
        [InlineData("repExcelInasistencias", "lblGenerandoInast", "Inasistencia", "FECHA;TIPO;IDENTIFICACION;NOMBRE;CARGO;SUCURSAL;HORARIO ENT;HORARIO SAL", 1)]
        [InlineData("StartReport_Retardos", "lblGenerandoRet", "Retardos", "FECHA;TIPO;IDENTIFICACION;NOMBRE;HORARIO ENT;HORARIO SAL;MARCACION ENT;MARCACION SAL;RETARDO;CARGO;SUCURSAL", 1)]
        [InlineData("StartReport_Marcaciones", "lblGenerandoMarcac", "Marcaciones", "IdDispositivo;NombreDispositivo;CODIGO;NOMBRE;FECHA MARC;TIPO;TIPO NUEVO;TIPO AUD.;ESTADO;MANUAL", 9)]
        [InlineData("StartReport_MarcNoValidas", "lblGenerandoNoValidas", "Marc. No Validas", "CODIGO;NOMBRE;FECHA MARC;TIPO;TIPO NUEVO;TIPO AUD.;ESTADO;MANUAL;MENSAJE", 1)]
        [InlineData("StartReport_ListaEmpleados", "lblGenerandoListaEmp", "Empleados", "CODIGO;TIPO;IDENTIFICACION;NOMBRE;FECHA ING;SUELDO;ESTADO;CARGO;SUCURSAL;CENTRO COSTO;CLASIFICADOR", 2)]
        [InlineData("StartReport_Retardos_A", "lblGenerandoRet_A", "Retardos Alimento", "FECHA;TIPO;IDENTIFICACION;NOMBRE;HORARIO ENT;HORARIO SAL;MARCACION SAL;MARCACION ENT;RETARDO;CARGO;SUCURSAL", 1)]
        [InlineData("StartReport_Ausentismos_Excel", "lblGenerandoAusent", "Ausentismos", "IDENTIFICACION;NOMBRE;SUCURSAL;CCOSTO;CLASIFICADOR;TIPO AUSENTISMO;FECHA INICIO;FECHA FIN;TIEMPO-MINUTOS", 1)]
        [InlineData("StartReportOfimatica", "lbGenerandoOfimatica", "InterfazOfimatica", "IdDispositivo;CODCC;CODIGO;CONCEP;FECHA;FECING;FECLIQUIDA;FECMOD;GRUPO;NOMABIERTA;NROHORAS;PASSWORDIN;PASSWORDMO;VALOR;INTEGRADO", 1)]
        public void Exportacion_escribe_su_archivo_con_encabezado_y_filas(string metodo, string etiqueta, string archivo, string encabezado, int filas)
        {
            string[] lineas = Exportar(metodo, etiqueta, archivo);
            Assert.StartsWith(encabezado, lineas[0]);
            Assert.Equal(filas, lineas.Length - 1);
        }

        [Fact]
        public void Exportacion_con_filtro_de_un_cargo_solo_lleva_ese_cargo()
        {
            // With cargo C1 only 9601 remains: two lines, each led by its code, name and cargo
            // description.
            string[] operario = Exportar("StartReport_HorasValorExtras", "lblGenerandoVlr", "InfHorasValorExtras", "C1");
            Assert.Equal(2, operario.Length - 1);
            Assert.All(operario.Skip(1), l => Assert.StartsWith("9601;Empleado 9601;Operario;", l));
        }

        [Fact]
        public void Plano_siigo_una_linea_por_cantidad_con_su_concepto_y_anchos_fijos()
        {
            Datos.Catalogo(new DACenCosto(), new VOCenCosto("0101002", "Planta"));
            // A separate branch, S7, keeps this employee apart from the S6 data; the filter is
            // switched to it below.
            var emp = Datos.Empleado("9603", "S7");
            emp.Identificacion = "12345";
            emp.CenCostoId = "0101002";
            Assert.Equal("OK", new DAEmpleado().Actualizar(emp));
            // The settlement row is written directly, with fixed quantities, rather than settled
            // from punches.
            new VOLiqTurnos { EmpleadoId = "9603", Fec_Dia = Lunes, TurnoId = "0", HorarioId = "0", Liq_RN_CANT = 2.5m, Liq_HE_D_CANT = 1.5m,
                Liq_HE_N_CANT = 0.75m, Liq_DF_D_CANT = 8m, Liq_HE_F_D_CANT = 10m, Liq_HE_F_N_CANT = 1m }.Crear();
            Ui.Control<UCBusqueda>(ventana, "ucbSucursal").Set_Id("S7");
            // Every expected line ends with the same 33 characters: 31 zeros and then 72.
            string ceros = new string('0', 31) + "72";
            // Each line is the identification padded to 13 digits, a six-digit concept, the cost
            // center and the quantity times 100 in seven digits. For example, 2.5 gives 0000250,
            // 0.75 gives 0000075 and 10 gives 0001000. The expected lines keep the order RN, HE_D,
            // HE_N, HE_F_D, HE_F_N, and the 8 of Liq_DF_D_CANT gives no line.
            Assert.Equal(new[] {
                "0000000012345000006" + "0101002" + "0000250" + ceros,
                "0000000012345000004" + "0101002" + "0000150" + ceros,
                "0000000012345000005" + "0101002" + "0000075" + ceros,
                "0000000012345000007" + "0101002" + "0001000" + ceros,
                "0000000012345000008" + "0101002" + "0000100" + ceros }, Exportar("StartReport_SIIGO", "lblGenSiigo", "PlanoSIIGO"));
        }

        [Fact]
        public void Exportacion_sin_carpeta_de_informes_muestra_el_error_y_deja_el_boton_listo()
        {
            // Without the folder the export cannot write its file, which drives the error path.
            Directory.Delete(informes, true);
            var mensajes = new List<string>();
            var boton = Ui.Control<Button>(ventana, "BtnInfNomHE_Excel");
            // The button first opens the cargo filter, which is accepted; the error then arrives
            // as a message box. Esperar pumps messages until the export thread re-enables the
            // button.
            Ui.ConDialogos(() => { Ui.Clic(ventana, "BtnInfNomHE_Excel"); Ui.Esperar(() => boton.Enabled); },
                filtro => { Ui.Clic(filtro, "btnAceptar"); return true; }, Ui.Mensaje(mensajes));
            Assert.StartsWith("POR FAVOR REPORTAR ESTE MENSAJE", mensajes.Single());
            Assert.Contains("Informes", mensajes.Single());
            Assert.False(Ui.Control<Label>(ventana, "lblGenerando").Visible);
        }

        [Fact]
        public void Filtro_de_cargo_cancelado_no_exporta()
        {
            // Cancelling the filter must leave the button enabled and write no file.
            Ui.ConDialogos(() => Ui.Clic(ventana, "BtnInfNomHE_Excel"), filtro => { Ui.Clic(filtro, "btnCancelar"); return true; });
            Assert.True(Ui.Control<Button>(ventana, "BtnInfNomHE_Excel").Enabled);
            Assert.Empty(Directory.GetFiles(informes, "NominaHorasExtras*"));
        }

        [Theory]
        [InlineData("linkRepMarcaciones", 9)]
        [InlineData("linkRepNoValidas", 1)]
        [InlineData("linkListaEmp", 2)]
        [InlineData("linkInfNomHorExt", 2)]
        [InlineData("linkInfHorVlrExt", 2)]
        [InlineData("linkInfInansist", 1)]
        [InlineData("linkInfAusent", 1)]
        [InlineData("linkInfRetardos", 1)]
        [InlineData("linkInfRetardos_A", 1)]
        [InlineData("lnkHorasTurno", 4)]
        [InlineData("linkInfHorVlrHabil", 4)]
        public void Enlace_de_informe_abre_su_reporte_con_los_filtros_de_la_ventana(string enlace, int filas)
        {
            // Forms already open are recorded so that the report the link opens can be told apart.
            var antes = Application.OpenForms.Cast<Form>().ToList();
            Action clic = () => Ui.Clic(ventana, enlace);
            // These two links open the cargo filter first; choosing C1 leaves 9601 alone, hence
            // their 2 rows.
            if (enlace == "linkInfNomHorExt" || enlace == "linkInfHorVlrExt")
                Ui.ConDialogos(clic, filtro => { Ui.Control<UCBusqueda>(filtro, "ucbCargo").Set_Id("C1"); Ui.Clic(filtro, "btnAceptar"); return true; });
            else clic();
            // Single fails if the click opened no form or more than one; using disposes the report
            // after the check.
            using (var reporte = Application.OpenForms.Cast<Form>().Single(f => !antes.Contains(f)))
            {
                // Pumping messages lets the report fill its grid before the rows are counted.
                Application.DoEvents();
                Assert.Equal(filas, Ui.Control<DataGridView>(reporte, "dgvReporte").Rows.Count);
                reporte.Close();
            }
        }
    }
}
