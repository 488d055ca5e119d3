/*
 * Tests report queries against data built once by DatosReportes, which xUnit creates for the whole
 * ReportesTests class through IClassFixture. That data is an employee with one schedule, punches
 * over Monday to Thursday, a liquidation of those days and three absences. Each report method
 * takes an employee code, a branch code, two more filters and a date range, and in these calls "0"
 * leaves a filter unapplied. Each test checks that a report keeps exactly the cases the fixture
 * was shaped to produce.
 */
using System;
using System.Linq;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;
using Reportes.DA;
using Xunit;

namespace Tests.Reportes
{
    /// <summary>
    /// Employee 9401 of branch S4 with schedule DA (07:00-16:00, tolerance 10, meal 12:00-13:00 of 60
    /// minutes, overtime after the exit) from Monday 2024-04-01, settled Monday to Thursday:
    /// Monday on time with an 80-minute meal; Tuesday 30 minutes late with a 45-minute meal;
    /// Wednesday absent; Thursday out at 17:30 and a stray punch at 19:00.
    /// </summary>
    public class DatosReportes
    {
        /// <summary>
        /// Desde to Hasta covers Monday 2024-04-01 through Thursday 2024-04-04, inclusive.
        /// </summary>
        public static readonly DateTime Desde = new DateTime(2024, 4, 1), Hasta = new DateTime(2024, 4, 4);

        public DatosReportes()
        {
            Datos.Horario("DA", "07:00", "16:00", 10, true, "12:00", "13:00", 60, heDespues: true, heDespuesHoras: "00:00", ventana: 120);
            // The same DA schedule is used on all seven days, so Wednesday is also a scheduled
            // working day.
            Datos.Turno("TDA", VOTurno.eUniCiclo.Semanal, new DateTime(2024, 1, 1), Enumerable.Repeat("DA", 7).ToArray());
            Datos.Empleado("9401", "S4");
            Assert.Equal("OK", new VOProgTurno(0, "TDA", null, "9401", Desde, null).Crear());
            const VOMarcacion.eTipo E = VOMarcacion.eTipo.Entrada, S = VOMarcacion.eTipo.Salida,
                SA = VOMarcacion.eTipo.SalidaAlimentacion, EA = VOMarcacion.eTipo.EntradaAlimentacion;
            Datos.Marcar("9401", "2024-04-01 07:05", E); Datos.Marcar("9401", "2024-04-01 12:00", SA);
            Datos.Marcar("9401", "2024-04-01 13:20", EA); Datos.Marcar("9401", "2024-04-01 16:00", S);
            Datos.Marcar("9401", "2024-04-02 07:30", E); Datos.Marcar("9401", "2024-04-02 12:05", SA);
            Datos.Marcar("9401", "2024-04-02 12:50", EA); Datos.Marcar("9401", "2024-04-02 16:00", S);
            Datos.Marcar("9401", "2024-04-04 07:00", E); Datos.Marcar("9401", "2024-04-04 17:30", S);
            // A second exit punch, long after the schedule, is the one the invalid-punch report is
            // expected to flag.
            Datos.Marcar("9401", "2024-04-04 19:00", S);
            // Liquidation runs after all punches are recorded, over the same range the reports
            // query.
            Datos.Liquidar("9401", Desde, Hasta);

            Datos.Catalogo(new DATipoAusentismo(), new VOTipoAusentismo("VAC", "Vacaciones"));
            var ausentismos = new DAProgAusentismo();
            // 03-30 08:00 to 04-01 08:00 is 48 hours, or 2880 minutes, and crosses the start of
            // the range; the next one is 8 hours, or 480 minutes.
            Assert.Equal("OK", ausentismos.Crear(new VOProgAusentismo(0, "VAC", null, "9401", new DateTime(2024, 3, 30, 8, 0, 0), new DateTime(2024, 4, 1, 8, 0, 0), true, null, null)));
            Assert.Equal("OK", ausentismos.Crear(new VOProgAusentismo(0, "VAC", null, "9401", new DateTime(2024, 4, 3, 8, 0, 0), new DateTime(2024, 4, 3, 16, 0, 0), false, null, null)));
            // This May absence lies outside the range, so the absence report must leave it out.
            Assert.Equal("OK", ausentismos.Crear(new VOProgAusentismo(0, "VAC", null, "9401", new DateTime(2024, 5, 6), new DateTime(2024, 5, 7), false, null, null)));
        }
    }

    public class ReportesTests : IClassFixture<DatosReportes>
    {
        private static readonly DateTime Desde = DatosReportes.Desde, Hasta = DatosReportes.Hasta;

        [Fact]
        public void Marcaciones_del_periodo_por_filtro()
        {
            var lista = DARepMarcaciones.Get_MarcacionesExcel("9401", "0", "0", "0", Desde, Hasta);
            // 4 + 4 + 0 + 3 punches over the four days gives 11.
            Assert.Equal(11, lista.Count);
            Assert.Equal(new[] { "Empleado 9401", "Entrada", "OK", "False", "1", "Reloj 1" },
                new[] { lista[0].Nombres, lista[0].TipoStr, lista[0].EstadoStr, lista[0].Manual, lista[0].IdDispositivo, lista[0].NombreDispositivo });
            Assert.Equal(11, DARepMarcaciones.Get_MarcacionesExcel("0", "S4", "0", "0", Desde, Hasta).Count);
            Assert.Empty(DARepMarcaciones.Get_MarcacionesExcel("9401", "S9", "0", "0", Desde, Hasta));
            // A one-day range on Monday keeps only Monday's four punches.
            Assert.Equal(4, DARepMarcaciones.Get_MarcacionesExcel("9401", "0", "0", "0", Desde, Desde).Count);
        }

        [Fact]
        public void Marcaciones_no_validas_solo_las_que_no_son_validas_con_su_mensaje()
        {
            var lista = DARepMarcaciones.Get_MarcNoValidasExcel("9401", "0", "0", "0", Desde, Hasta);
            // Only the stray 19:00 punch is reported as invalid, together with its validation
            // message.
            Assert.Equal(new[] { "INVALIDO Fuera de los horarios del periodo" }, lista.Select(m => m.EstadoStr + " " + m.MsgValidacion));
            Assert.Contains("19:00", lista[0].Fec_Marcacion);
        }

        [Fact]
        public void Lista_de_empleados_por_sucursal()
        {
            // Single is applied after a filter on Codigo, because the branch may list other
            // employees.
            var emp = DARepListaEmpleados.Get_ListaEmpleadosExcel("0", "S4", "0", "0", Desde, Hasta).Single(e => e.Codigo == "9401");
            Assert.Equal(new[] { "CC", "99401", "Empleado 9401", "Activo", "Sucursal S4" }, new[] { emp.TipoIdentficacion, emp.Identificacion, emp.NombreEmpleado, emp.Estado, emp.Sucursal });
            Assert.Empty(DARepListaEmpleados.Get_ListaEmpleadosExcel("9401", "S9", "0", "0", Desde, Hasta));
        }

        [Fact]
        public void Retardos_solo_mas_alla_de_la_tolerancia()
        {
            var lista = DARepRetardos.Get_RetardoExcel("9401", "0", "0", "0", Desde, Hasta);
            // Monday's 07:05 entry is within the 10-minute tolerance, so only Tuesday's 30 minutes
            // late is reported.
            Assert.Equal(new[] { "30" }, lista.Select(r => r.TiempoRecargo));
            Assert.Contains("07:30", lista[0].MarcacionEntrada);
            Assert.Equal("07:00:00", lista[0].HorarioEntrada);
        }

        [Fact]
        public void Retardos_de_alimentacion_solo_cuando_se_pasa_del_tiempo()
        {
            var lista = DARepRetardos_A.Get_RetardoExcel_A("9401", "0", "0", "0", Desde, Hasta);
            // Monday's meal ran 80 minutes against 60 allowed, and 80/60 gives the expected 1.33;
            // Tuesday's 45-minute meal is not listed.
            Assert.Equal(new[] { "1.33" }, lista.Select(r => r.TiempoRetardo_A));
            Assert.Contains("13:20", lista[0].MarcacionEntrada_A);
        }

        [Fact]
        public void Inasistencias_dias_programados_sin_marcaciones()
        {
            // Wednesday 2024-04-03 has no punches and is reported despite its unpaid absence, with
            // the date in month/day/year form.
            var lista = global::Reportes.DA.DARepInasistencia.Get_InasistenciaExcel("9401", "0", "0", "0", Desde, Hasta);
            Assert.Equal(new[] { "99401" }, lista.Select(i => i.Identificacion));
            Assert.Contains("04/03/2024", lista[0].FechaLiq);
        }

        [Fact]
        public void Ausentismos_que_cruzan_el_periodo_con_sus_minutos()
        {
            var lista = DARepAusentismos.Get_Ausentismos_aExcel("9401", "0", "0", "0", Desde, Hasta);
            Assert.Equal(new[] { "2880", "480" }, lista.Select(a => a.Tiempo));
            Assert.Equal("Vacaciones", lista[0].TipoAusentismo);
        }

        [Fact]
        public void Interfaz_ofimatica_un_renglon_por_concepto_con_cantidad()
        {
            var lista = DAInterfaces.Get_InterfazOfimatica("9401", "0", "0", "0", Desde, Hasta);
            // Thursday's exit at 17:30 against 16:00, with overtime counted from the exit, gives
            // the single 1.50-hour row.
            Assert.Equal(new[] { "HE_D 1.50 18750.00" }, lista.Select(i => i.Concepto + " " + i.Horas + " " + i.Valor));
            Assert.Equal(new DateTime(2024, 4, 4), lista[0].Fecha);
        }
    }
}
