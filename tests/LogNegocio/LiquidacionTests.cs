/*
 * Checks punch storage and daily pay liquidation. Each test creates its own employee on a weekly
 * shift of one schedule, stores punches with Datos.Marcar and runs Datos.Liquidar over a day
 * range. It then checks each day's VOLiqTurnos: the entry and exit used, worked and on-time hours,
 * lateness, and seven surcharge and overtime quantities and values, read through Cantidades and
 * Valores in the order of parameters B010 to B016. Punch states set by liquidation and the export
 * report are checked from the same data. Two tests change a general parameter and write it back in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LogNegocio.DA.Generales;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Generales;
using LogNegocio.VO.Nomina;
using Xunit;

namespace Tests.Negocio
{
    /// <summary>
    /// Salary 2,400,000 gives Base_Liq 10,000 an hour; B010-B016 are 35, 125, 175, 75, 110, 200, 250.
    /// </summary>
    public class LiquidacionTests
    {
        /// <summary>
        /// Monday 4 March 2024; shifts are programmed from 1 March, so every date tested here is
        /// covered.
        /// </summary>
        private static readonly DateTime Lunes = new DateTime(2024, 3, 4);
        private const VOMarcacion.eTipo E = VOMarcacion.eTipo.Entrada, S = VOMarcacion.eTipo.Salida;

        /// <summary>
        /// xUnit makes a new instance for each test, so D8 (07:00-15:00) and N8 (22:00-06:00) are
        /// set up before every test.
        /// </summary>
        public LiquidacionTests()
        {
            Datos.Horario("D8", "07:00", "15:00");
            Datos.Horario("N8", "22:00", "06:00");
        }

        /// <summary>
        /// An employee of its own, with a weekly shift of the same schedule every day from March 2024.
        /// </summary>
        private static void Empleado(string codigo, string horario, bool confianza = false)
        {
            Datos.Empleado(codigo, confianza: confianza);
            // The shift id is "T" plus the schedule, so employees on the same schedule share one
            // shift.
            Datos.Turno("T" + horario, VOTurno.eUniCiclo.Semanal, new DateTime(2024, 1, 1), Enumerable.Repeat(horario, 7).ToArray());
            Assert.Equal("OK", new VOProgTurno(0, "T" + horario, null, codigo, new DateTime(2024, 3, 1), null).Crear());
        }

        private static decimal[] Cantidades(VOLiqTurnos d)
        {
            // Order of B010-B016: night surcharge, day and night overtime, Sunday/holiday day and
            // night, Sunday/holiday day and night overtime; each value is quantity × 10,000 × its
            // percentage.
            return new[] { d.Liq_RN_CANT, d.Liq_HE_D_CANT, d.Liq_HE_N_CANT, d.Liq_DF_D_CANT, d.Liq_DF_N_CANT, d.Liq_HE_F_D_CANT, d.Liq_HE_F_N_CANT };
        }

        private static decimal[] Valores(VOLiqTurnos d)
        {
            return new[] { d.Liq_RN_VLR, d.Liq_HE_D_VLR, d.Liq_HE_N_VLR, d.Liq_DF_D_VLR, d.Liq_DF_N_VLR, d.Liq_HE_F_D_VLR, d.Liq_HE_F_N_VLR };
        }

        [Fact]
        public void Marcacion_se_guarda_cambia_de_tipo_y_de_estado()
        {
            Empleado("9301", "D8");
            Datos.Marcar("9301", "2024-03-04 07:01:30", E);
            var m = DAMarcaciones.Get_Marcaciones_Top(0, "9301", "0", "0", "0", Lunes, Lunes.AddDays(1)).Single();
            // A new punch reads as Entrada, state Leida, device 1 named "Reloj 1".
            Assert.Equal(new object[] { "Empleado 9301", "Entrada", "Leida", 1, "Reloj 1" }, new object[] { m.Nombres, m.TipoStr, m.EstadoStr, m.IdDispositivo, m.NombreDispositivo });

            // Sets the audited type; once saved, TipoAudStr and GetTipoMarcacion both give Salida.
            m.TipoAudId = (int)S;
            m.Actualizar();
            m = (VOMarcacion)new DAMarcaciones().Buscar(m.Id.ToString());
            Assert.Equal(new object[] { "Salida", (int)S }, new object[] { m.TipoAudStr, m.GetTipoMarcacion() });
            Assert.Equal("OK", DAMarcaciones.Actualiza_Estado(m.Id, (int)VOMarcacion.eEstado.INVALIDO));
            Assert.Equal("INVALIDO", ((VOMarcacion)new DAMarcaciones().Buscar(m.Id.ToString())).EstadoStr);
            Assert.Contains(new DAMarcaciones().GetALL(), x => x.Id == m.Id);
            // Import keys join employee, date and hour:minute with no zero padding and no seconds:
            // 07:01:30 on 4 March gives "9301-2024-3-4-7:1".
            Assert.Contains("9301-2024-3-4-7:1", DAMarcaciones.Get_Marcaciones_ToValidarImport(Lunes, Lunes).Keys.Cast<string>());
        }

        [Fact]
        public void Listas_de_marcaciones_y_dias_liquidados_siguen_los_filtros()
        {
            Empleado("9302", "D8");
            Datos.Marcar("9302", "2024-03-04 06:58", E);
            Datos.Marcar("9302", "2024-03-04 15:03", S);
            // Top 1 limits the result to one of the two punches.
            Assert.Single(DAMarcaciones.Get_Marcaciones_Top(1, "9302", "0", "0", "0", Lunes, Lunes.AddDays(1)));
            Assert.Equal(2, DAMarcaciones.Get_Marcaciones_Top(0, "0", "S1", "0", "0", Lunes, Lunes.AddDays(1)).Count(x => x.EmpleadoId == "9302"));
            Assert.Empty(DAMarcaciones.Get_Marcaciones_Top(0, "0", "S9", "0", "0", Lunes, Lunes.AddDays(1)));

            Datos.Liquidar("9302", Lunes, Lunes);
            // Branch S1 over the day returns the single liquidated day.
            Assert.Single(DALiqTurnos.Get_LiqTurnos_Top(150, "0", "S1", "0", "0", Lunes, Lunes.AddHours(23)), d => d.EmpleadoId == "9302");
            Assert.Equal("Turno TD8", DALiqTurnos.Get_LiqTurnos_RepExcel("9302", "0", "0", "0", Lunes, Lunes, "0").Single().TurnoStr);
            // Filter "C9" in the last argument leaves the report empty.
            Assert.Empty(DALiqTurnos.Get_LiqTurnos_RepExcel("9302", "0", "0", "0", Lunes, Lunes, "C9"));
            var da = new DALiqTurnos();
            // DALiqTurnos finds and deletes by employee code.
            Assert.Equal(Lunes, ((VOLiqTurnos)da.Buscar("9302")).Fec_Dia);
            Assert.Contains(da.GetALL(), d => ((VOLiqTurnos)d).EmpleadoId == "9302");
            Assert.Equal("OK", da.Eliminar("9302"));
            Assert.Null(da.Buscar("9302"));
        }

        [Fact]
        public void Liquidar_periodo_como_lo_prepara_el_popup_y_extraer_el_plano_siigo()
        {
            // DX is 07:00-15:00 with overtime after exit counted from 00:00 and a window of 180;
            // the other tests that use DX define it the same way.
            Datos.Horario("DX", "07:00", "15:00", heDespues: true, heDespuesHoras: "00:00", ventana: 180);
            Empleado("9303", "DX");
            for (int i = 0; i < 5; i++)
            {
                Datos.Marcar("9303", Lunes.AddDays(i).ToString("yyyy-MM-dd") + " 06:55", E);
                Datos.Marcar("9303", Lunes.AddDays(i).ToString("yyyy-MM-dd") + " 17:05", S);
            }
            var dias = Datos.Liquidar("9303", Lunes, Lunes.AddDays(4));
            Assert.Equal(5, dias.Count);
            var lunes = dias[0];
            // 06:55 to 17:05 is 10 h 10 min, or 10.17 hours; on-time hours stop at the 8
            // scheduled, 8 × 10,000 = 80,000, and the early arrival adds no lateness.
            Assert.Equal(new object[] { Lunes, "TDX", "DX", "07:00", "15:00", Lunes.AddHours(6).AddMinutes(55), Lunes.AddHours(17).AddMinutes(5), 10.17m, 0, 0, 10000m, 8m, 80000m },
                new object[] { lunes.Fec_Dia, lunes.TurnoId, lunes.HorarioId, lunes.Horario_Entrada, lunes.Horario_Salida, lunes.Liq_Entrada, lunes.Liq_Salida,
                    lunes.Tiempo_total, lunes.RetardosMin, lunes.SalTempranoMin, lunes.Base_Liq, lunes.HorasHabilesTra, lunes.Vlr_HorasHabiles });
            // 15:00 to 17:05 gives 2.08 hours of day overtime at 125%: 2.08 × 10,000 × 1.25 =
            // 26,000.
            Assert.Equal(new[] { 0, 2.08m, 0, 0, 0, 0, 0 }, Cantidades(lunes));
            Assert.Equal(26000m, lunes.Liq_HE_D_VLR);
            // Liquidation marks every punch OK, stamps shift and schedule, and groups it by its
            // date.
            Assert.All(DAMarcaciones.Get_Marcaciones_Top(0, "9303", "0", "0", "0", Lunes, Lunes.AddDays(5)),
                m => Assert.Equal(new object[] { "OK", "TDX", "DX", m.Fec_Marcacion.Date }, new object[] { m.EstadoStr, m.TurnoId, m.HorarioId, m.Grupo }));

            var siigo = DASiigo.Get_ReporteSiigo("9303", "0", "0", "0", Lunes, Lunes.AddDays(4), "0").Single();
            // The report sums the five days: 5 × 2.08 = 10.40 day overtime hours for
            // identification "99303".
            Assert.Equal(new object[] { "99303", 10.40m, 0m }, new object[] { siigo.Identificacion, siigo.Liq_HE_D_CANT, siigo.Liq_RN_CANT });
        }

        [Fact]
        public void Dia_normal_con_retardo_y_salida_temprana()
        {
            Empleado("9304", "D8");
            Datos.Marcar("9304", "2024-03-04 07:08", E);
            Datos.Marcar("9304", "2024-03-04 15:00", S);
            Datos.Marcar("9304", "2024-03-05 07:25", E);
            Datos.Marcar("9304", "2024-03-05 14:30", S);
            var dias = Datos.Liquidar("9304", Lunes, Lunes.AddDays(1));
            // 07:08 to 15:00: 8 minutes late record no lateness, and on-time hours are 7 h 52 min
            // = 7.87.
            Assert.Equal(new object[] { 0, 0, 7.87m }, new object[] { dias[0].RetardosMin, dias[0].SalTempranoMin, dias[0].HorasHabilesTra });
            // 07:25 to 14:30: 25 minutes late, 30 early, 7 h 05 min = 7.08 hours, worth 70,800 at
            // 10,000.
            Assert.Equal(new object[] { 25, 30, 7.08m, 70800m }, new object[] { dias[1].RetardosMin, dias[1].SalTempranoMin, dias[1].HorasHabilesTra, dias[1].Vlr_HorasHabiles });
            // Inside the schedule, every surcharge and overtime quantity stays 0.
            Assert.All(dias, d => Assert.Equal(new decimal[7], Cantidades(d)));
        }

        [Fact]
        public void Turno_nocturno_cruza_la_medianoche_con_recargo_y_dia_programado_sin_marcaciones()
        {
            Empleado("9305", "N8");
            Datos.Marcar("9305", "2024-03-05 21:55", E);
            Datos.Marcar("9305", "2024-03-06 06:02", S);
            var dias = Datos.Liquidar("9305", Lunes.AddDays(1), Lunes.AddDays(2));
            var martes = dias[0];
            // 21:55 to 06:02 the next day is 8.12 hours, all on Tuesday's shift; on-time hours
            // stop at 8.
            Assert.Equal(new object[] { new DateTime(2024, 3, 6, 6, 2, 0), 8.12m, 8m }, new object[] { martes.Liq_Salida, martes.Tiempo_total, martes.HorasHabilesTra });
            Assert.Equal(new[] { 8m, 0, 0, 0, 0, 0, 0 }, Cantidades(martes));
            // All 8 hours carry the 35% night surcharge: 8 × 10,000 × 0.35 = 28,000.
            Assert.Equal(28000m, martes.Liq_RN_VLR);

            var miercoles = dias[1];
            // Wednesday is scheduled but has no punches: schedule N8, no entry or exit, zero
            // hours.
            Assert.Equal(new object[] { "N8", null, null, 0m, 0m }, new object[] { miercoles.HorarioId, miercoles.Liq_Entrada, miercoles.Liq_Salida, miercoles.Tiempo_total, miercoles.HorasHabilesTra });
        }

        [Fact]
        public void Comida_que_cruza_la_medianoche_se_toma_de_sus_marcaciones()
        {
            // A 60-minute meal from 23:30 to 00:30, spanning midnight.
            Datos.Horario("NA", "22:00", "06:00", alimento: true, alimentoIni: "23:30", alimentoFin: "00:30", tiempoA: 60);
            Empleado("9313", "NA");
            Datos.Marcar("9313", "2024-03-04 21:55", E);
            Datos.Marcar("9313", "2024-03-04 23:30", S);
            Datos.Marcar("9313", "2024-03-05 00:15", E);
            Datos.Marcar("9313", "2024-03-05 06:00", S);
            var dia = Datos.Liquidar("9313", Lunes, Lunes.AddDays(1))[0];
            // Out at 23:30 and back at 00:15 the next day is 0.75 hours; 21:55 to 06:00 is 8.08
            // hours, less 0.75 gives 7.33.
            Assert.Equal(new object[] { Lunes.AddHours(23).AddMinutes(30), Lunes.AddDays(1).AddMinutes(15), 0.75m, 7.33m },
                new object[] { dia.Liq_Salida_TA, dia.Liq_Entrada_TA, dia.Tiempo_total_TA, dia.Tiempo_total });

            // A punch outside the entry, exit and meal windows is left as it was read.
            var horario = VOHorario.Buscar("NA");
            // Sets the schedule's start and end instants for Monday before a punch is classified
            // against them.
            horario.Asigna_FechaHoraIniFin_xFecha(Lunes);
            // Lunes plus 27 hours is Tuesday 03:00, in the middle of the night shift.
            var suelta = new VOMarcacion { HorarioId = "NA", Fec_Marcacion = Lunes.AddHours(27), EstadoId = (int)VOMarcacion.eEstado.Leida };
            suelta.Asigna_TipoMAR_Ent_Sal(horario);
            Assert.Equal((int)VOMarcacion.eEstado.Leida, suelta.EstadoId);
        }

        [Fact]
        public void Horas_extra_despues_de_la_salida_desde_el_minimo_por_banda_y_no_para_confianza()
        {
            Datos.Horario("DX", "07:00", "15:00", heDespues: true, heDespuesHoras: "00:00", ventana: 180);
            Datos.Horario("TX", "14:00", "22:00", heDespues: true, heDespuesHoras: "00:00", ventana: 180);
            Empleado("9306", "DX");
            Datos.Marcar("9306", "2024-03-04 07:00", E);
            // Leaving at 15:10 is only 10 minutes past exit, under the minimum, so Monday shows no
            // overtime.
            Datos.Marcar("9306", "2024-03-04 15:10", S);
            Datos.Marcar("9306", "2024-03-05 07:00", E);
            Datos.Marcar("9306", "2024-03-05 17:00", S);
            var dias = Datos.Liquidar("9306", Lunes, Lunes.AddDays(1));
            Assert.Equal(new decimal[7], Cantidades(dias[0]));
            // A 17:00 exit gives 2 day overtime hours at 125%: 2 × 10,000 × 1.25 = 25,000.
            Assert.Equal(new[] { 0, 2m, 0, 0, 0, 0, 0 }, Cantidades(dias[1]));
            Assert.Equal(new[] { 0, 25000m, 0, 0, 0, 0, 0 }, Valores(dias[1]));

            Empleado("9307", "TX");
            Datos.Marcar("9307", "2024-03-04 14:00", E);
            // TX 14:00-22:00 left at 23:30: the 1.5 hours after 22:00 are night overtime, 1.5 ×
            // 10,000 × 1.75 = 26,250.
            Datos.Marcar("9307", "2024-03-04 23:30", S);
            var noche = Datos.Liquidar("9307", Lunes, Lunes).Single();
            Assert.Equal(new[] { 0, 0, 1.5m, 0, 0, 0, 0 }, Cantidades(noche));
            Assert.Equal(26250m, noche.Liq_HE_N_VLR);

            Empleado("9308", "DX", confianza: true);
            Datos.Marcar("9308", "2024-03-05 07:00", E);
            Datos.Marcar("9308", "2024-03-05 17:00", S);
            // The same two extra hours give no overtime for an employee with Confianza set.
            Assert.Equal(new decimal[7], Cantidades(Datos.Liquidar("9308", Lunes.AddDays(1), Lunes.AddDays(1)).Single()));
        }

        [Fact]
        public void Domingo_y_festivo_pagan_recargo_dominical_y_extra_festiva()
        {
            Datos.Horario("DX", "07:00", "15:00", heDespues: true, heDespuesHoras: "00:00", ventana: 180);
            Empleado("9309", "DX");
            Datos.Marcar("9309", "2024-03-10 07:00", E);
            Datos.Marcar("9309", "2024-03-10 17:00", S);
            var domingo = Datos.Liquidar("9309", new DateTime(2024, 3, 10), new DateTime(2024, 3, 10)).Single();
            // Sunday 10 March, 07:00-17:00: 8 Sunday day hours at 75% (60,000) and 2
            // Sunday/holiday day overtime hours at 200% (40,000).
            Assert.Equal(new[] { 0, 0, 0, 8m, 0, 2m, 0 }, Cantidades(domingo));
            Assert.Equal(new[] { 0, 0, 0, 60000m, 0, 40000m, 0 }, Valores(domingo));

            // Removes any 25 March holiday left over so Crear can return "OK".
            new DAFestivos().Eliminar(new DateTime(2024, 3, 25).ToShortDateString());
            Assert.Equal("OK", new DAFestivos().Crear(new VOFestivos(new DateTime(2024, 3, 25), "San José")));
            Empleado("9310", "N8");
            Datos.Marcar("9310", "2024-03-25 22:00", E);
            Datos.Marcar("9310", "2024-03-26 06:00", S);
            var festivo = Datos.Liquidar("9310", new DateTime(2024, 3, 25), new DateTime(2024, 3, 26))[0];
            // A holiday night 22:00-06:00 gives 8 Sunday/holiday night hours at 110%: 8 × 10,000 ×
            // 1.10 = 88,000.
            Assert.Equal(new[] { 0, 0, 0, 0, 8m, 0, 0 }, Cantidades(festivo));
            Assert.Equal(88000m, festivo.Liq_DF_N_VLR);
        }

        [Fact]
        public void Marcacion_repetida_en_el_minuto_y_fuera_de_horario()
        {
            Empleado("9311", "D8");
            Datos.Marcar("9311", "2024-03-04 06:55:10", E);
            Datos.Marcar("9311", "2024-03-04 06:55:40", E);
            Datos.Marcar("9311", "2024-03-04 15:00", S);
            Datos.Marcar("9311", "2024-03-04 19:00", S);
            var dia = Datos.Liquidar("9311", Lunes, Lunes).Single();
            // The first of the two same-minute entries is the one used, seconds kept.
            Assert.Equal(Lunes.AddHours(6).AddMinutes(55).AddSeconds(10), dia.Liq_Entrada);
            Assert.Equal(Lunes.AddHours(15), dia.Liq_Salida);
            var estados = DAMarcaciones.Get_Marcaciones_Top(0, "9311", "0", "0", "0", Lunes, Lunes.AddDays(1)).Select(m => m.EstadoStr + " " + m.MsgValidacion);
            // In time order: first entry OK, the repeat REPETIDO, the 15:00 exit OK, the 19:00
            // exit INVALIDO; MsgValidacion is empty on OK rows.
            Assert.Equal(new[] { "OK ", "REPETIDO Repetida en el mismo minuto", "OK ", "INVALIDO Fuera de los horarios del periodo" }, estados);
        }

        [Fact]
        public void Sin_turno_programado_las_horas_son_extra_solo_con_el_parametro()
        {
            Datos.Empleado("9312");
            Datos.Marcar("9312", "2024-03-04 08:00", E);
            Datos.Marcar("9312", "2024-03-04 12:00", S);
            var sinPago = Datos.Liquidar("9312", Lunes, Lunes).Single();
            // Without a shift, shift and schedule read "0", with 4 hours total and no on-time
            // hours.
            Assert.Equal(new object[] { "0", "0", 4m, 0m }, new object[] { sinPago.TurnoId, sinPago.HorarioId, sinPago.Tiempo_total, sinPago.HorasHabilesTra });
            Assert.Equal(new decimal[7], Cantidades(sinPago));
            var da = new DAGenerales();
            var b101 = (VOGenerales)da.Buscar("B101");
            // With B101 set to "1" the same 4 hours become day overtime; the original row is
            // written back in finally.
            Assert.Equal("OK", da.Actualizar(new VOGenerales("B101", b101.Descripcion, b101.TipoDato, "1", b101.DelSistema)));
            try { Assert.Equal(new[] { 0, 4m, 0, 0, 0, 0, 0 }, Cantidades(Datos.Liquidar("9312", Lunes, Lunes).Single())); }
            finally { da.Actualizar(b101); }
        }

        [Fact]
        public void Empleado_que_falla_se_informa_y_el_proceso_termina()
        {
            Empleado("9314", "D8");
            Datos.Marcar("9314", "2024-03-04 07:00", E);
            Datos.Marcar("9314", "2024-03-04 15:00", S);
            var da = new DAGenerales();
            var b103 = (VOGenerales)da.Buscar("B103");
            // With B103 set to "-1" the liquidation of 9314 fails; the parameter is restored
            // before the check.
            Assert.Equal("OK", da.Actualizar(new VOGenerales("B103", b103.Descripcion, b103.TipoDato, "-1", b103.DelSistema)));
            var errores = new List<string>();
            try { Datos.Liquidar("9314", Lunes, Lunes, errores); }
            finally { da.Actualizar(b103); }
            // The failure is collected in errores as one line starting "Error: 9314: " rather than
            // thrown.
            Assert.StartsWith("Error: 9314: ", errores.Single());
        }
    }
}
