/*
 * Shift that maps a date to a VOHorario. A shift cycles either weekly, with day entries 1–7
 * standing for Monday to Sunday, or every CantDias days counted from FecIniciaDesde.
 * Llenar_arrTurnosDia loads the day entries through DATurno and labels them with Formatear_DIAS.
 * Trae_Horario_paraFecha reloads them, picks the entry for the date with Trae_TurnoDia_paraFecha,
 * then loads that entry's schedule and anchors it to the date.
 */
using System;
using System.Collections.Generic;
using LogNegocio.DA;
using LogNegocio.DA.Nomina;


namespace LogNegocio.VO.Nomina
{
    public  class VOTurno: VOEntidadBasica
    {
        #region "Variables"
            private int _UnidadCiclo;
            private int _CantDias;
            private DateTime _FecIniciaDesde;
        #endregion
        #region "Propiedades"
            public int UnidadCiclo
            {
                get { return _UnidadCiclo; }
                set { _UnidadCiclo = value; }
            }
            public int CantDias
            {
                get { return _CantDias; }
                set { _CantDias = value; }
            }
            public DateTime FecIniciaDesde
            {
                get { return _FecIniciaDesde; }
                set { _FecIniciaDesde = value; }
            }
            /// <summary>
            /// Null until Llenar_arrTurnosDia runs; Trae_TurnoDia_paraFecha reads it as it stands.
            /// </summary>
            public List<VOTurnoDia> ArrDias { get; set; }
        #endregion
        /// <summary>
        /// Compared with UnidadCiclo through GetHashCode, which returns the enum's int value: 0 for
        /// weekly, 1 for X-day cycles.
        /// </summary>
        public enum eUniCiclo{ Semanal= 0, Xdias = 1}

        #region "Constructor"
            public VOTurno() { }
            public VOTurno(string pCodigo, string pDescripcion, int pUnidadCiclo, int pCantDias, DateTime pFecIniciaDesde)
                {
                Codigo              = pCodigo;
                Descripcion         = pDescripcion;
                UnidadCiclo         = pUnidadCiclo;
                CantDias            = pCantDias;
                FecIniciaDesde      = pFecIniciaDesde;
                }
        #endregion

        #region "Métodos Públicos"
            public void Llenar_arrTurnosDia()
                {
                ArrDias = Formatear_DIAS(DATurno.Get_Listado_de_Dias(Codigo), UnidadCiclo, FecIniciaDesde);
                }
            /// <summary>
            /// Changes the items in place and returns the same list. TipoDia is cleared, then set
            /// to "S" for Saturday and to "F" for Sunday or a holiday.
            /// </summary>
            public static List<VOTurnoDia> Formatear_DIAS(List<VOTurnoDia> arrTurnosDia, int pUnidadCiclo, DateTime? pFecDesde)
                {
                DateTime xFec;
                bool xConFecha = false;
                // Both day-first and month-first cultures read "01/01/1900" as 1 January 1900. For
                // X-day cycles, calendar labels are applied only with a start after that.
                if (pFecDesde.HasValue && pFecDesde.Value > Convert.ToDateTime("01/01/1900")) xConFecha = true;
                
                foreach (VOTurnoDia item in arrTurnosDia)
                    {
                    item.TipoDia = string.Empty;
                    if (pUnidadCiclo == eUniCiclo.Semanal.GetHashCode())
                        {
                        // Days outside 1–7 keep their previous DiaStr and an empty TipoDia.
                        if (item.Dia == 1) item.DiaStr = "Lunes";
                        else if (item.Dia == 2) item.DiaStr = "Martes";
                        else if (item.Dia == 3) item.DiaStr = "Miercoles";
                        else if (item.Dia == 4) item.DiaStr = "Jueves";
                        else if (item.Dia == 5) item.DiaStr = "Viernes";
                        else if (item.Dia == 6) { item.DiaStr = "Sábado"; item.TipoDia = "S"; }
                        else if (item.Dia == 7) { item.DiaStr = "Domingo"; item.TipoDia = "F"; }
                        }
                    else
                        {
                        item.DiaStr = item.Dia.ToString();
                        if (xConFecha)
                            {
                            // Day 1 of the cycle is pFecDesde itself: with a start on a Thursday,
                            // day 3 is a Saturday and gets "S". The holiday check runs afterwards,
                            // so "F" overrides "S".
                            xFec = pFecDesde.Value.AddDays(item.Dia - 1);
                            if (xFec.DayOfWeek == DayOfWeek.Saturday) item.TipoDia = "S";
                            if (VOLiqTurnos.DiaFestivo(xFec)) item.TipoDia = "F";
                            }
                        }

                    // Horario "0" is labelled as not applicable; other items keep HorarioStr as
                    // loaded.
                    if (item.HorarioId == "0")
                        {
                        item.HorarioStr = "0 (No Aplica)";
                        }
                    }
                return arrTurnosDia;
                }

            /// <summary>
            /// Devuelve el Horario asignado para la fecha ingresada. Si el turno maneja ciclos, de acuerdo a la fecha calcula cuál día del ciclo al que pertenece....
            /// </summary>
            public VOHorario Trae_Horario_paraFecha(DateTime pFecha)
                {
                VOHorario xHorario = null;
                
                // The day list is reloaded on every call, so each lookup goes to the data layer.
                Llenar_arrTurnosDia();

                VOTurnoDia xTurnoDia = Trae_TurnoDia_paraFecha(pFecha);
                // If the date has no entry in the list, the result is null.
                if (xTurnoDia != null)
                    {
                    // The loaded schedule is anchored to pFecha, which gives its windows the date
                    // needed to classify that day's punches.
                    xHorario = VOHorario.Buscar(xTurnoDia.HorarioId);
                    xHorario.Asigna_FechaHoraIniFin_xFecha(pFecha);
                    }

                return xHorario;
                }

            /// <summary>
            /// The day entry of ArrDias that applies to the date, as it stands (no database call), or
            /// null when there is none.
            /// </summary>
            public VOTurnoDia Trae_TurnoDia_paraFecha(DateTime pFecha)
                {
                if (UnidadCiclo == eUniCiclo.Semanal.GetHashCode())
                    {
                    // DayOfWeek counts Sunday as 0, so it is mapped to 7 to match the
                    // Monday-to-Sunday numbering 1–7 used by Formatear_DIAS.
                    int xDia_a_Filtrar = ((int)pFecha.DayOfWeek);
                    xDia_a_Filtrar = xDia_a_Filtrar == 0 ? 7 : xDia_a_Filtrar;
                    return ArrDias.Find(item => item.Dia == xDia_a_Filtrar);
                    }
                else // por ciclos de X días
                    {

                    // Debo identificar en cuál día del ciclo cae la fecha a verificar..... La fecha de inicio del turno corresponde al primer día del turno
                    int xDia_a_Filtrar = 0;
                    // A date before the shift's start has no cycle day.
                    if ( FecIniciaDesde.Date > pFecha.Date ) return null;   // Valido que la fecha sea superior a la fecha de inicio del turno
                    DateTime xFecHorarioInicial = FecIniciaDesde.Date;
                    // Walks day by day from the start, numbering days 1 to CantDias and restarting
                    // at 1 after each cycle. Example: CantDias 3, a Monday start and a Saturday
                    // pFecha give Mon 1, Tue 2, Wed 3, Thu 1, Fri 2, Sat 3, so day 3. CantDias
                    // must be at least 1 for the walk to move forward.
                    while (xFecHorarioInicial <= pFecha.Date)
                        {
                        for (int i = 1; i <= CantDias; i++)
                            {
                            if (xFecHorarioInicial == pFecha.Date)
                                {
                                xDia_a_Filtrar = i;
                                xFecHorarioInicial = xFecHorarioInicial.AddDays(1);
                                break;//inicio un nuevo ciclo de horarios
                                }
                            xFecHorarioInicial = xFecHorarioInicial.AddDays(1);
                            }
                        }

                    // If no entry has that day number, Find returns null.
                    return ArrDias.Find(item => item.Dia == xDia_a_Filtrar);
                    }
                }
        #endregion
    }
}
