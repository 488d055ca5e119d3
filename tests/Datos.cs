using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AppWinPresentacion.Formularios.Nomina;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;
using Xunit;

// The tests share one database; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Rows that several tests need, written through the program's own data classes.
    /// </summary>
    public static class Datos
    {
        public static void Catalogo(LogNegocio.DA.IDataCRUDgral da, LogNegocio.VO.VOEntidadBasica vo)
        {
            if (da.Buscar(vo.Codigo) == null) Assert.Equal("OK", da.Crear(vo));
        }

        /// <summary>
        /// Runs the action with BDConexion pointing at a database that does not exist, as when the
        /// server cannot be reached.
        /// </summary>
        public static void SinBaseDeDatos(Action accion)
        {
            var cadena = System.Configuration.ConfigurationManager.ConnectionStrings["BDConexion"];
            var soloLectura = typeof(System.Configuration.ConfigurationElement).GetField("readOnly",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            soloLectura.SetValue(cadena, false);
            string original = cadena.ConnectionString;
            cadena.ConnectionString = original.Replace("liqturnos_pruebas", "noexiste");
            try { accion(); }
            finally { cadena.ConnectionString = original; }
        }

        /// <summary>
        /// A schedule from entry to exit with its punch windows an hour around each; the other
        /// settings as given.
        /// </summary>
        public static VOHorario Horario(string codigo, string entrada, string salida, int tolerancia = 10, bool alimento = false,
            string alimentoIni = "", string alimentoFin = "", int tiempoA = 0, bool heAntes = false, int heAntesMin = 0,
            bool heDespues = false, string heDespuesHoras = "", int ventana = 60)
        {
            Func<string, int, string> hora = (h, m) => DateTime.Parse("2000-01-01 " + h).AddMinutes(m).ToString("HH:mm");
            var horario = new VOHorario(codigo, "Horario " + codigo, entrada, salida, tolerancia, hora(entrada, -ventana), hora(entrada, ventana),
                hora(salida, -ventana), hora(salida, ventana), alimento, alimentoIni, alimentoFin, tiempoA, heAntes, heAntesMin, heDespues, heDespuesHoras);
            var da = new DAHorario();
            Assert.Equal("OK", da.Buscar(codigo) == null ? da.Crear(horario) : da.Actualizar(horario));
            return horario;
        }

        /// <summary>
        /// A shift with one schedule per day, days numbered from 1.
        /// </summary>
        public static VOTurno Turno(string codigo, VOTurno.eUniCiclo unidad, DateTime desde, params string[] horarios)
        {
            var turno = new VOTurno(codigo, "Turno " + codigo, (int)unidad, horarios.Length, desde);
            turno.ArrDias = new List<VOTurnoDia>();
            for (int i = 0; i < horarios.Length; i++) turno.ArrDias.Add(new VOTurnoDia(codigo, i + 1, horarios[i], null));
            var da = new DATurno();
            Assert.Equal("OK", da.Buscar(codigo) == null ? da.Crear(turno) : da.Actualizar(turno));
            return turno;
        }

        /// <summary>
        /// A punch read from a clock, as the download stores it.
        /// </summary>
        public static VOMarcacion Marcar(string empleado, string fecha, VOMarcacion.eTipo tipo)
        {
            var m = new VOMarcacion { EmpleadoId = empleado, Fec_Marcacion = DateTime.Parse(fecha), TipoId = (int)tipo,
                EstadoId = (int)VOMarcacion.eEstado.Leida, IdDispositivo = 1, NombreDispositivo = "Reloj 1" };
            Assert.Equal("OK", m.Crear());
            return m;
        }

        /// <summary>
        /// Settles the period for one employee filter through the settlement popup, as the main
        /// window opens it, and returns the settled days read back; errores gets the error box's text.
        /// </summary>
        public static List<VOLiqTurnos> Liquidar(string empleado, DateTime desde, DateTime hasta, List<string> errores = null)
        {
            Programa.Ui.ConDialogos(() => new frmPoppupProcesando(desde, hasta, empleado, "0", "0", "0").ShowDialog(), popup =>
            {
                if (Programa.Ui.Control<Label>(popup, "lblMsg1").Text != "PROCESO TERMINADO ...") return false;
                if (errores != null) errores.Add(Programa.Ui.Control<TextBox>(popup, "txbError").Text);
                Programa.Ui.Clic(popup, "btnOk");
                return true;
            });
            return DALiqTurnos.Get_LiqTurnos_Top(0, empleado, "0", "0", "0", desde, hasta.AddHours(23).AddMinutes(59));
        }

        /// <summary>
        /// An active employee of the branch, with the salary given, hired on 2024-01-01, and no punches.
        /// </summary>
        public static VOEmpleado Empleado(string codigo, string sucursal = "S1", decimal sueldo = 2400000m, bool confianza = false)
        {
            Catalogo(new DASucursal(), new VOSucursal(sucursal, "Sucursal " + sucursal));
            var emp = new VOEmpleado
            {
                Codigo = codigo, Descripcion = "Empleado " + codigo, Identificacion = "9" + codigo, TipoIdentificacionId = 1,
                FechaInicio = new DateTime(2024, 1, 1), Sueldo = sueldo, EstadoId = 1, SucursalId = sucursal, Confianza = confianza
            };
            new DAEmpleado().Eliminar(codigo);
            foreach (var m in DAMarcaciones.Get_Marcaciones_Top(0, codigo, "0", "0", "0", new DateTime(2000, 1, 1), new DateTime(2100, 1, 1)))
                new DAMarcaciones().Eliminar(m.Id.ToString());
            Assert.Equal("OK", new DAEmpleado().Crear(emp));
            return emp;
        }
    }
}
