/*
 * Shift settlement for one employee walks each day of a range and picks the programmed shift and
 * its schedule. It assigns the sorted punches that fall inside that schedule's windows, types and
 * validates them, and fills one VOLiqTurnos row with hours, lateness, surcharges and overtime.
 * Validar_Marcaciones and Liquidar_Dia handle a single day, and the static helpers measure hour
 * spans and their night part. Punches and rows are written only at the end.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
{
    /// <summary>
    /// An employee: Codigo is the employee code (the PIN on the clocks) and Descripcion the full
    /// name. The settlement inputs are set by the settlement popup before Liquidar_Turnos.
    /// </summary>
    public class VOEmpleado : VOEntidadBasica
    {
        #region "Datos"
        public string Identificacion { get; set; }
        public int TipoIdentificacionId { get; set; }
        public DateTime? FechaInicio { get; set; }
        public DateTime? FechaFinal { get; set; }
        public decimal Sueldo { get; set; }
        public int? EstadoId { get; set; }
        public string SucursalId { get; set; }
        public string CenCostoId { get; set; }
        public string Clasificador1Id { get; set; }
        public string Cargo { get; set; }
        public DateTime? FechaNacimiento { get; set; }
        public DateTime? FechaCreacion { get; set; }
        public byte[] ArrImagen { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public bool Confianza { get; set; }
        public bool EstadoenDispo { get; set; }
        public int Privilegio { get; set; }
        public string Password { get; set; }
        public List<VOFPT> ArrFPT { get; set; }
        #endregion

        #region "Entradas de la liquidación"
        public List<VOMarcacion> ListaMarcaciones { get; set; }
        public decimal porRN { get; set; }
        public decimal porExt_D { get; set; }
        public decimal porExt_N { get; set; }
        public decimal porDF_D { get; set; }
        public decimal porDF_N { get; set; }
        public decimal porExt_DF_D { get; set; }
        public decimal porExt_DF_N { get; set; }
        public bool VG_PagaHE_sinTurno_Programado { get; set; }
        /// <summary>
        /// Minimum minutes an overtime block must reach to be paid, checked per block in
        /// Liquidar_Dia.
        /// </summary>
        public int VG_PagaHE_DespuesDeXmin { get; set; }
        public int VG_Redondeo { get; set; }
        /// <summary>
        /// Schedules keyed by code. The map must hold "0", the schedule used on days without a
        /// shift, or the cast and Clone in Liquidar_Turnos fail.
        /// </summary>
        public HybridDictionary arrDicc_Horarios { get; set; }
        public List<VOTurno> ListaAllTurnos { get; set; }
        #endregion

        public VOEmpleado()
        {
            ArrFPT = new List<VOFPT>();
            ListaMarcaciones = new List<VOMarcacion>();
        }

        #region "Liquidación"
        /// <summary>
        /// Settles each day from pFecInicial to pFecFinal: the day's schedule comes from the
        /// programmed shift (shift "0" without one); the punches inside its windows are typed and
        /// grouped under the day, the rest are invalid; one row is written per day with a schedule
        /// or with punches, with its hours, lateness, surcharges and overtime.
        /// </summary>
        public void Liquidar_Turnos(DateTime pFecInicial, DateTime pFecFinal)
        {
            List<VOProgTurno> programados = DAProgTurno.Get_TurnosXEmpleado(Codigo);
            // A time-ordered working copy holding the same punch objects, so changes made through
            // it show in ListaMarcaciones, which is saved at the end.
            List<VOMarcacion> pendientes = ListaMarcaciones.OrderBy(m => m.Fec_Marcacion).ToList();
            List<VOLiqTurnos> dias = new List<VOLiqTurnos>();

            // Both ends are inclusive and times are ignored; if pFecInicial is after pFecFinal no
            // day runs and every punch ends up invalid.
            for (DateTime dia = pFecInicial.Date; dia <= pFecFinal.Date; dia = dia.AddDays(1))
            {
                VOProgTurno prog = programados.FirstOrDefault(p => p.FecProg_Inicio.Date <= dia && (p.FecProg_Fin == null || p.FecProg_Fin.Value.Date >= dia));
                VOTurno turno = prog == null ? null : ListaAllTurnos.Find(t => t.Codigo == prog.TurnoId);
                VOTurnoDia turnoDia = turno == null ? null : turno.Trae_TurnoDia_paraFecha(dia);
                // Cloned so that anchoring the times to this day does not change the shared
                // dictionary entry that other days use.
                VOHorario horario = ((VOHorario)arrDicc_Horarios[turnoDia == null ? "0" : turnoDia.HorarioId]).Clone();
                horario.Asigna_FechaHoraIniFin_xFecha(dia);

                List<VOMarcacion> delDia = pendientes.Where(m => m.Fec_Marcacion >= horario.FecHoraVentana_Ent_ini && m.Fec_Marcacion <= horario.FecHoraVentana_Sal_fin).ToList();
                // Removing the taken punches means a punch inside the windows of two consecutive
                // days belongs only to the earlier day.
                pendientes.RemoveAll(delDia.Contains);
                // A scheduled day with no punches still gets a row, so the absence is recorded; a
                // day on schedule "0" without punches gets none.
                if (horario.Codigo == "0" && delDia.Count == 0) continue;

                // The hourly base is the salary over 240, so 2,400,000 gives 10,000 per hour.
                VOLiqTurnos liq = new VOLiqTurnos { EmpleadoId = Codigo, Fec_Dia = dia, TurnoId = turno == null ? "0" : turno.Codigo, HorarioId = horario.Codigo, Base_Liq = Sueldo / 240 };
                Liquidar_Dia(liq, horario, Validar_Marcaciones(delDia, liq, horario));
                dias.Add(liq);
            }

            // Punches left over fell in no window of the range; they are marked invalid and
            // detached from any day.
            foreach (VOMarcacion m in pendientes)
            {
                m.EstadoId = VOMarcacion.eEstado.INVALIDO.GetHashCode();
                m.MsgValidacion = "Fuera de los horarios del periodo";
                m.TurnoId = null; m.HorarioId = null; m.Grupo = null;
            }
            VOLiqTurnos.Actualiza_Marcaciones(ListaMarcaciones);
            VOLiqTurnos.Insertar_arrLiqTurnos(dias);
        }

        /// <summary>
        /// Groups the day's punches under the day and types them against the schedule; a second
        /// punch of the same type in the same minute is REPETIDO. Returns the valid ones.
        /// </summary>
        private static List<VOMarcacion> Validar_Marcaciones(List<VOMarcacion> delDia, VOLiqTurnos liq, VOHorario horario)
        {
            List<VOMarcacion> validas = new List<VOMarcacion>();
            foreach (VOMarcacion m in delDia)
            {
                m.TurnoId = liq.TurnoId; m.HorarioId = horario.Codigo; m.Grupo = liq.Fec_Dia;
                m.Limpiar_Validacion();
                m.deTA = false;
                m.Asigna_TipoMAR_Ent_Sal(horario);
                // Only the last kept punch is compared, and punches arrive in time order. Two
                // Entrada punches at 07:58:10 and 07:58:50 share a minute, so the second is
                // REPETIDO; punches at 07:58 and 07:59 are both kept.
                VOMarcacion anterior = validas.LastOrDefault();
                if (anterior != null && anterior.GetTipoMarcacion() == m.GetTipoMarcacion()
                    && anterior.Fec_Marcacion.Ticks / TimeSpan.TicksPerMinute == m.Fec_Marcacion.Ticks / TimeSpan.TicksPerMinute)
                {
                    // A repeated punch keeps its day group and is saved with it, but takes no part
                    // in the settlement.
                    m.EstadoId = VOMarcacion.eEstado.REPETIDO.GetHashCode();
                    m.MsgValidacion = "Repetida en el mismo minuto";
                }
                else validas.Add(m);
            }
            return validas;
        }

        /// <summary>
        /// Fills the day's row from its valid punches: times, hours, lateness, surcharges and overtime.
        /// </summary>
        private void Liquidar_Dia(VOLiqTurnos liq, VOHorario horario, List<VOMarcacion> validas)
        {
            VOMarcacion entrada = validas.FirstOrDefault(m => m.GetTipoMarcacion() == VOMarcacion.eTipo.Entrada.GetHashCode());
            VOMarcacion salida = validas.LastOrDefault(m => m.GetTipoMarcacion() == VOMarcacion.eTipo.Salida.GetHashCode());
            // Meal punches are any other valid ones flagged deTA or whose type value is
            // SalidaAlimentacion or higher, so this depends on the enum's order.
            List<VOMarcacion> alimento = validas.Where(m => m != entrada && m != salida
                && (m.deTA || m.GetTipoMarcacion() >= VOMarcacion.eTipo.SalidaAlimentacion.GetHashCode())).ToList();
            if (entrada != null) { liq.Liq_Entrada = entrada.Fec_Marcacion; liq.IdDispositivo = entrada.IdDispositivo; liq.NombreDispositivo = entrada.NombreDispositivo; }
            if (salida != null) liq.Liq_Salida = salida.Fec_Marcacion;
            // The first meal punch is the break out and the last the break in. With only one,
            // Liq_Entrada_TA stays empty and the meal time falls back to the schedule.
            if (alimento.Count > 0) liq.Liq_Salida_TA = alimento.First().Fec_Marcacion;
            if (alimento.Count > 1) liq.Liq_Entrada_TA = alimento.Last().Fec_Marcacion;
            bool libre = horario.Codigo == "0";
            // Tolerance only decides whether lateness counts. Once past it, the whole delay from
            // scheduled entry is recorded, truncated to minutes: entry 08:00 with tolerance 5
            // gives 7 for a punch at 08:07:40 and 0 for one at 08:04.
            if (!libre && entrada != null && entrada.Fec_Marcacion > horario.FecHora_Entrada.AddMinutes(horario.Tolerancia_Retardos))
                liq.RetardosMin = (int)(entrada.Fec_Marcacion - horario.FecHora_Entrada).TotalMinutes;
            if (!libre && salida != null && salida.Fec_Marcacion < horario.FecHora_Salida)
                liq.SalTempranoMin = (int)(horario.FecHora_Salida - salida.Fec_Marcacion).TotalMinutes;
            if (entrada == null || salida == null) return;

            // The meal: between its punches, else the schedule's Tiempo_A from the start of its window.
            DateTime? comIni = null, comFin = null;
            if (liq.Liq_Entrada_TA.HasValue) { comIni = liq.Liq_Salida_TA; comFin = liq.Liq_Entrada_TA; }
            else if (horario.Maneja_tAlimentacion) { comIni = horario.FecHoraVentana_Sal_TA; comFin = comIni.Value.AddMinutes(horario.Tiempo_A); }
            decimal tiempoTA = comIni.HasValue ? Horas(comIni.Value, comFin.Value) : 0;
            liq.Tiempo_total_TA = Redondear(tiempoTA);
            // For example, 07:00 to 17:00 with a one-hour meal gives 9 hours.
            liq.Tiempo_total = Redondear(Horas(entrada.Fec_Marcacion, salida.Fec_Marcacion) - tiempoTA);

            bool festivo = VOLiqTurnos.DiaFestivo(liq.Fec_Dia);
            List<decimal[]> extras = new List<decimal[]>();
            if (libre)
            {
                // A day without a shift has no ordinary hours; its whole presence is overtime only
                // when VG_PagaHE_sinTurno_Programado is on.
                if (VG_PagaHE_sinTurno_Programado) extras.Add(Partes(entrada.Fec_Marcacion, salida.Fec_Marcacion, comIni, comFin));
            }
            else
            {
                // Ordinary time is presence clipped to the schedule: punches at 06:30 and 16:45 on
                // a 07:00-16:00 schedule count 07:00 to 16:00.
                decimal[] ordinarias = Partes(Mayor(entrada.Fec_Marcacion, horario.FecHora_Entrada), Menor(salida.Fec_Marcacion, horario.FecHora_Salida), comIni, comFin);
                liq.HorasHabilesTra = Redondear(Math.Min(ordinarias[0], horario.getHorasHabiles()));
                liq.Vlr_HorasHabiles = Math.Round(liq.HorasHabilesTra * liq.Base_Liq, 2);
                if (festivo)
                {
                    // On a holiday the ordinary hours split into day and night holiday quantities;
                    // on other days only the night part earns the RN surcharge.
                    liq.Liq_DF_D_CANT = Redondear(ordinarias[0] - ordinarias[1]);
                    liq.Liq_DF_N_CANT = Redondear(ordinarias[1]);
                }
                else liq.Liq_RN_CANT = Redondear(ordinarias[1]);
                // HE_Before is only a threshold, and the overtime runs from the punch to scheduled
                // entry. With entry 07:00 and HE_Before 30, a punch at 06:15 gives 0.75 hours and
                // one at 06:40 gives none.
                if (horario.GeneraHE_Before && entrada.Fec_Marcacion < horario.FecHora_Entrada.AddMinutes(-horario.HE_Before))
                    extras.Add(Partes(entrada.Fec_Marcacion, horario.FecHora_Entrada, comIni, comFin));
                // The after-hours threshold is getHEAfter_TotHoras past scheduled exit, but the
                // block is counted from scheduled exit.
                if (horario.GeneraHE_After && salida.Fec_Marcacion > horario.FecHora_Salida.AddHours((double)horario.getHEAfter_TotHoras()))
                    extras.Add(Partes(horario.FecHora_Salida, salida.Fec_Marcacion, comIni, comFin));
            }

            decimal extraNoche = 0, extraTotal = 0;
            // With Confianza set no block counts. Otherwise each block must reach the minute
            // threshold, e.g. 0.5 hours is 30 minutes and passes a threshold of 30.
            foreach (decimal[] extra in extras.Where(e => !Confianza && e[0] * 60 >= VG_PagaHE_DespuesDeXmin))
            {
                extraTotal += extra[0];
                extraNoche += extra[1];
            }
            if (festivo)
            {
                liq.Liq_HE_F_D_CANT = Redondear(extraTotal - extraNoche);
                liq.Liq_HE_F_N_CANT = Redondear(extraNoche);
            }
            else
            {
                liq.Liq_HE_D_CANT = Redondear(extraTotal - extraNoche);
                liq.Liq_HE_N_CANT = Redondear(extraNoche);
            }

            liq.Liq_RN_VLR = Valor(liq.Liq_RN_CANT, liq.Base_Liq, porRN);
            liq.Liq_HE_D_VLR = Valor(liq.Liq_HE_D_CANT, liq.Base_Liq, porExt_D);
            liq.Liq_HE_N_VLR = Valor(liq.Liq_HE_N_CANT, liq.Base_Liq, porExt_N);
            liq.Liq_DF_D_VLR = Valor(liq.Liq_DF_D_CANT, liq.Base_Liq, porDF_D);
            liq.Liq_DF_N_VLR = Valor(liq.Liq_DF_N_CANT, liq.Base_Liq, porDF_N);
            liq.Liq_HE_F_D_VLR = Valor(liq.Liq_HE_F_D_CANT, liq.Base_Liq, porExt_DF_D);
            liq.Liq_HE_F_N_VLR = Valor(liq.Liq_HE_F_N_CANT, liq.Base_Liq, porExt_DF_N);
        }

        private decimal Redondear(decimal horas)
        {
            // Midpoints round away from zero: with VG_Redondeo 2, 1.125 hours becomes 1.13.
            return Math.Round(horas, VG_Redondeo, MidpointRounding.AwayFromZero);
        }

        private static decimal Valor(decimal cantidad, decimal baseLiq, decimal porcentaje)
        {
            // For example, 2 hours at a base of 10,000 with 35 percent gives 7,000.00.
            return Math.Round(cantidad * baseLiq * porcentaje / 100, 2);
        }

        private static DateTime Mayor(DateTime a, DateTime b) { return a > b ? a : b; }
        private static DateTime Menor(DateTime a, DateTime b) { return a < b ? a : b; }

        private static decimal Horas(DateTime a, DateTime b)
        {
            // A reversed or empty span counts as zero, so clipped spans never go negative.
            return b > a ? (decimal)(b - a).TotalHours : 0;
        }

        /// <summary>
        /// Hours from a to b in the night band, 22:00 to 06:00.
        /// </summary>
        private static decimal Nocturnas(DateTime a, DateTime b)
        {
            decimal horas = 0;
            // Each d covers d 22:00 to d+1 06:00, and the loop starts the day before a to catch
            // early-morning hours. A span from 05:00 to 07:00 gets 1 hour from the previous
            // night's band and none from that evening's.
            for (DateTime d = a.Date.AddDays(-1); d <= b.Date; d = d.AddDays(1))
                horas += Horas(Mayor(a, d.AddHours(22)), Menor(b, d.AddHours(30)));
            return horas;
        }

        /// <summary>
        /// Hours from a to b, and those of them at night, less the meal.
        /// </summary>
        private static decimal[] Partes(DateTime a, DateTime b, DateTime? comIni, DateTime? comFin)
        {
            decimal[] partes = { Horas(a, b), Nocturnas(a, b) };
            if (comIni.HasValue)
            {
                // The meal is clipped to the span, so a meal outside it subtracts nothing because
                // Horas returns 0.
                DateTime ci = Mayor(a, comIni.Value), cf = Menor(b, comFin.Value);
                partes[0] -= Horas(ci, cf);
                partes[1] -= Nocturnas(ci, cf);
            }
            return partes;
        }
        #endregion
    }
}
