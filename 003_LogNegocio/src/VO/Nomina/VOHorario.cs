/*
 * Work schedule stored as clock-time strings. Asigna_FechaHoraIniFin_xFecha turns those strings
 * into DateTime values for one date and pushes any end that crosses midnight to the next day.
 * VOMarcacion.Asigna_TipoMAR_Ent_Sal compares punches against these anchored values, so a schedule
 * has to be anchored to the punch's date before classification. VOTurno.Trae_Horario_paraFecha
 * loads an instance with Buscar and anchors it in that order. getHorasHabiles and the getHEAfter_
 * helpers derive hour counts from the strings alone, with codes "0" and "1" handled as special
 * cases.
 */
using System;
using LogNegocio.DA;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
    {
    public class VOHorario:VOEntidadBasica
        {

        #region "Variables"
            /// <summary>
            /// Clock times are kept as text and parsed by appending them to a short date string
            /// with Convert.ToDateTime, so each must parse in the current culture. ToString also
            /// takes the first five characters of Hora_Entrada and Hora_Salida, so those two need
            /// at least five.
            /// </summary>
            private string _Hora_Entrada;
            private string _Hora_Salida;
            private int _Tolerancia_Retardos;
            private string _Marcacion_Entrada_Ini;
            private string _Marcacion_Entrada_Fin;
            private string _Marcacion_Salida_Ini;
            private string _Marcacion_Salida_Fin;
            private bool _Maneja_tAlimentacion;
            private string _Tiempo_Alimenta_Ini;
            private string _Tiempo_Alimenta_Fin;
            /// <summary>
            /// Meal break length in minutes, as getHorasHabiles uses it: it is subtracted from the
            /// work span only when Maneja_tAlimentacion is set.
            /// </summary>
            private int _Tiempo_A;
            private bool _GeneraHE_Before;
            private int _HE_Before;
            private bool _GeneraHE_After;
            /// <summary>
            /// Text read by position: characters 0–1 are hours and characters 3–4 are minutes, as
            /// in "02:30".
            /// </summary>
            private string _HE_After;

            /// <summary>
            /// These anchored values are written only by Asigna_FechaHoraIniFin_xFecha. Until it
            /// runs they hold the default DateTime, and for code "0" only the entry-window start
            /// and exit-window end are written.
            /// </summary>
            private DateTime _FecHora_Entrada;
            private DateTime _FecHora_Salida;
            private DateTime _FecHoraVentana_Ent_ini;
            private DateTime _FecHoraVentana_Ent_fin;
            private DateTime _FecHoraVentana_Sal_ini;
            private DateTime _FecHoraVentana_Sal_fin;

            /// <summary>
            /// Meal window anchored to a date: Sal_TA is built from Tiempo_Alimenta_Ini (start) and
            /// Ent_TA from Tiempo_Alimenta_Fin (end).
            /// </summary>
            private DateTime _FecHoraVentana_Sal_TA;
            private DateTime _FecHoraVentana_Ent_TA;

            private string _TurnoId;
        #endregion

        #region "Propiedades"
            /// <summary>
            /// Mirrors ToString; the empty setter discards any value assigned.
            /// </summary>
            public string Descripcion2
            {
            get { return this.ToString(); }
            set { }
            }
            public string Hora_Entrada
                {
                get { return _Hora_Entrada; }
                set { _Hora_Entrada = value; }
                }
            public string Hora_Salida
                {
                get { return _Hora_Salida; }
                set { _Hora_Salida = value; }
                }
            public int Tolerancia_Retardos
                {
                get { return _Tolerancia_Retardos; }
                set { _Tolerancia_Retardos = value; }
                }
            public string Marcacion_Entrada_Ini
                {
                get { return _Marcacion_Entrada_Ini; }
                set { _Marcacion_Entrada_Ini = value; }
                }
            public string Marcacion_Entrada_Fin
                {
                get { return _Marcacion_Entrada_Fin; }
                set { _Marcacion_Entrada_Fin = value; }
                }
            public string Marcacion_Salida_Ini
                {
                get { return _Marcacion_Salida_Ini; }
                set { _Marcacion_Salida_Ini = value; }
                }
            public string Marcacion_Salida_Fin
                {
                get { return _Marcacion_Salida_Fin; }
                set { _Marcacion_Salida_Fin = value; }
                }
            public bool Maneja_tAlimentacion
                {
                get { return _Maneja_tAlimentacion; }
                set { _Maneja_tAlimentacion = value; }
                }
            public string Tiempo_Alimenta_Ini
                {
                get { return _Tiempo_Alimenta_Ini; }
                set { _Tiempo_Alimenta_Ini = value; }
                }
            public string Tiempo_Alimenta_Fin
                {
                get { return _Tiempo_Alimenta_Fin; }
                set { _Tiempo_Alimenta_Fin = value; }
                }
            public int Tiempo_A
                {
                get { return _Tiempo_A; }
                set { _Tiempo_A = value; }
                }
            public bool GeneraHE_Before
                {
                get { return _GeneraHE_Before; }
                set { _GeneraHE_Before = value; }
                }
            public int HE_Before
                {
                get { return _HE_Before; }
                set { _HE_Before = value; }
                }
            public bool GeneraHE_After
                {
                get { return _GeneraHE_After; }
                set { _GeneraHE_After = value; }
                }
            public string HE_After
                {
                get { return _HE_After; }
                set { _HE_After = value; }
                }
            public DateTime FecHora_Entrada
                {
                get { return _FecHora_Entrada; }
                set { _FecHora_Entrada = value; }
                }
            public DateTime FecHora_Salida
                {
                get { return _FecHora_Salida; }
                set { _FecHora_Salida = value; }
                }
            public DateTime FecHoraVentana_Ent_ini
                {
                get { return _FecHoraVentana_Ent_ini; }
                set { _FecHoraVentana_Ent_ini = value; }
                }
            public DateTime FecHoraVentana_Ent_fin
                {
                get { return _FecHoraVentana_Ent_fin; }
                set { _FecHoraVentana_Ent_fin = value; }
                }
            public DateTime FecHoraVentana_Sal_ini
                {
                get { return _FecHoraVentana_Sal_ini; }
                set { _FecHoraVentana_Sal_ini = value; }
                }
            public DateTime FecHoraVentana_Sal_fin
                {
                get { return _FecHoraVentana_Sal_fin; }
                set { _FecHoraVentana_Sal_fin = value; }
                }

            public DateTime FecHoraVentana_Sal_TA
                {
                get { return _FecHoraVentana_Sal_TA; }
                set { _FecHoraVentana_Sal_TA = value; }
                }
            public DateTime FecHoraVentana_Ent_TA
                {
                get { return _FecHoraVentana_Ent_TA; }
                set { _FecHoraVentana_Ent_TA = value; }
                }
            public string TurnoId
                {
                get { return _TurnoId; }
                set { _TurnoId = value; }
                }
        #endregion

        #region "Constructor"
            public VOHorario() 
                {            
                }
            public VOHorario(string codigo, string descripcion, string hora_Entrada, string hora_Salida, 
                int tol_Retardos, string marcacion_Entrada_Ing, string marcacion_Entrada_Fin, 
                string marcacion_Salida_Ing, string marcacion_Salida_Fin, bool pManeja_TA,
                string tiempo_Alimenta_Ini, string tiempo_Alimenta_Fin, int pTiempo_A, 
                bool pGenHEbefore, int pHEbefore,
                bool pGenHEafter, string pHEafter)
                {
                Codigo                      = codigo;
                Descripcion                 = descripcion; 
                Hora_Entrada                = hora_Entrada; 
                Hora_Salida                 = hora_Salida; 
                Tolerancia_Retardos         = tol_Retardos; 
                Marcacion_Entrada_Ini       = marcacion_Entrada_Ing; 
                Marcacion_Entrada_Fin       = marcacion_Entrada_Fin; 
                Marcacion_Salida_Ini        = marcacion_Salida_Ing; 
                Marcacion_Salida_Fin        = marcacion_Salida_Fin; 
                Maneja_tAlimentacion        = pManeja_TA; 
                Tiempo_Alimenta_Ini         = tiempo_Alimenta_Ini; 
                Tiempo_Alimenta_Fin         = tiempo_Alimenta_Fin; 
                Tiempo_A                    = pTiempo_A;
                GeneraHE_Before             = pGenHEbefore;
                HE_Before                   = pHEbefore;
                GeneraHE_After              = pGenHEafter;
                HE_After                    = pHEafter;

                }
        #endregion

        #region "Métodos Públicos"
            /// <summary>
            /// Example: code "D1 " with entry "08:00:00" and exit "17:00:00" gives "D1  (08:00 -
            /// 17:00)". Throws when Codigo or either hour is null, or when an hour has fewer than
            /// five characters.
            /// </summary>
            public override string ToString()
                {
                return Codigo.Trim() + "  (" + Hora_Entrada.Substring(0, 5) + " - " + Hora_Salida.Substring(0, 5) + ")";
                }

            /// <summary>
            /// A copy to anchor to a date, so that a schedule shared by several employees stays as
            /// it was loaded.
            /// </summary>
            public VOHorario Clone()
                {
                // MemberwiseClone copies fields shallowly. The fields declared here are strings,
                // ints, bools and DateTimes, so re-anchoring the copy's DateTime fields does not
                // change the source.
                return (VOHorario)MemberwiseClone();
                }

            /// <summary>
            /// Devuelve el horario instanciado exc para el horarioId pasado como parámetro
            /// </summary>
            public static VOHorario Buscar(string HorarioId)
                {
                // Each call creates a new DAHorario and casts its result to VOHorario; the cast
                // throws if another type comes back.
                return (VOHorario)new DAHorario().Buscar(HorarioId);
                }

            /// <summary>
            /// Pasa las horas que contiene el VOHorario a objetos datetime segun la fecha pasada en el parámetro
            /// </summary>
            public void Asigna_FechaHoraIniFin_xFecha(DateTime pFecha)
                {
                // Code "0" is the free-day schedule. Only the outer bounds are set, 00:01 to 23:59
                // of the date, and the other anchored fields keep whatever they held before.
                if (Codigo == "0")
                    {
                    FecHoraVentana_Ent_ini          = Convert.ToDateTime(pFecha.ToShortDateString() + " 00:01");
                    FecHoraVentana_Sal_fin          = Convert.ToDateTime(pFecha.ToShortDateString() + " 23:59");
                    }
                else
                    {
                    // Every value starts on pFecha and is pushed a day forward afterwards where
                    // needed. The entry window is never moved, and the later comparisons use its
                    // start as the reference.
                    FecHora_Entrada                 = Convert.ToDateTime(pFecha.ToShortDateString() + " " + Hora_Entrada);
                    FecHoraVentana_Ent_ini          = Convert.ToDateTime(pFecha.ToShortDateString() + " " + Marcacion_Entrada_Ini);
                    FecHoraVentana_Ent_fin          = Convert.ToDateTime(pFecha.ToShortDateString() + " " + Marcacion_Entrada_Fin);

                    if (Maneja_tAlimentacion)
                        {
                        FecHoraVentana_Sal_TA       = Convert.ToDateTime(pFecha.ToShortDateString() + " " + Tiempo_Alimenta_Ini);
                        FecHoraVentana_Ent_TA       = Convert.ToDateTime(pFecha.ToShortDateString() + " " + Tiempo_Alimenta_Fin);

                        // The meal window moves to the next day when it starts before the
                        // entry window opens. Example: entry window from 21:30 and meal
                        // 01:00–01:30 become next-day times. Both ends move together. Otherwise
                        // only its end moves, when the window itself crosses midnight, as in
                        // 23:30–00:30.
                        if (FecHoraVentana_Sal_TA < FecHoraVentana_Ent_ini)
                            {
                            FecHoraVentana_Sal_TA   = FecHoraVentana_Sal_TA.AddDays(1);
                            FecHoraVentana_Ent_TA   = FecHoraVentana_Ent_TA.AddDays(1);
                            }
                        else if (FecHoraVentana_Sal_TA > FecHoraVentana_Ent_TA)
                            FecHoraVentana_Ent_TA   = FecHoraVentana_Ent_TA.AddDays(1);
                        }

                    // Exit values are anchored after the meal window, then corrected by the
                    // comparisons below.
                    FecHora_Salida                  = Convert.ToDateTime(pFecha.ToShortDateString() + " " + Hora_Salida);
                    FecHoraVentana_Sal_ini          = Convert.ToDateTime(pFecha.ToShortDateString() + " " + Marcacion_Salida_Ini);
                    FecHoraVentana_Sal_fin          = Convert.ToDateTime(pFecha.ToShortDateString() + " " + Marcacion_Salida_Fin);

                    //----- Revisar valores de las fechas, válido si hora de salida menor a hora de entrada debo incrementar la fecha......cuando por ejemplo el horario pasa de 23:00 a 05:00 están en días diferentes
                    if (FecHora_Salida < FecHora_Entrada)
                        FecHora_Salida  = FecHora_Salida.AddDays(1);

                    // When the exit window opens before the entry window, both of its ends move a
                    // day: an entry window from 21:30 with an exit window of 05:30–06:30 gives
                    // next-day exits. Otherwise only the exit-window end moves, and only when the
                    // window itself crosses midnight.
                    if (FecHoraVentana_Sal_ini < FecHoraVentana_Ent_ini)
                        {
                        FecHoraVentana_Sal_ini          = FecHoraVentana_Sal_ini.AddDays(1);
                        FecHoraVentana_Sal_fin          = FecHoraVentana_Sal_fin.AddDays(1);
                        }
                    else if (FecHoraVentana_Sal_ini > FecHoraVentana_Sal_fin)
                        FecHoraVentana_Sal_fin          = FecHoraVentana_Sal_fin.AddDays(1);
               
                    }
                }

            /// <summary>
            /// Scheduled working hours as a decimal. Free day "0" gives 0, and code "1" returns the
            /// HE_After duration instead of an entry-to-exit span. Example: entry 22:00, exit 06:00
            /// and a 30-minute meal give 8 − 0.5 = 7.5.
            /// </summary>
            public decimal getHorasHabiles()
                {
                if (Codigo == "0")  //Libre
                    return 0;
                else if (Codigo == "1")// proceso aparte de Horas extra Nocturnas
                    return getHEAfter_TotHoras();
                else
                    {
                    // Today's date is only an anchor, so the result depends on the times alone.
                    // Unlike the anchoring method, an exit equal to the entry also moves a day, so
                    // 08:00–08:00 counts as 24 hours.
                    DateTime xFecha = DateTime.Now.Date;
                    DateTime xHIni = Convert.ToDateTime(xFecha.ToShortDateString() + " " + Hora_Entrada);
                    DateTime xHFin = Convert.ToDateTime(xFecha.ToShortDateString() + " " + Hora_Salida);
                    if (xHFin <= xHIni)
                        xHFin = xHFin.AddDays(1);

                    // Only Tiempo_A is used here; the meal window times themselves play no part in
                    // this count.
                    if (Maneja_tAlimentacion)
                        xHFin = xHFin.AddMinutes(Tiempo_A * -1);

                    // TotalHours keeps fractions, so a span of 7 h 45 min returns 7.75.
                    return Convert.ToDecimal((xHFin - xHIni).TotalHours);
                    }
                }
            /// <summary>
            /// Parses the first two characters of HE_After. Null, empty or non-numeric text gives
            /// 0, and text shorter than two characters makes Substring throw.
            /// </summary>
            public int getHEAfter_Horas()
                {
                int _Horas = 0;
                if (!String.IsNullOrEmpty(HE_After))
                    { if (!Int32.TryParse(HE_After.Substring(0,2), out _Horas)) _Horas = 0; }
                return _Horas;
                }
            /// <summary>
            /// Parses the two characters after the separator, positions 3 and 4, as in "02:30".
            /// Text shorter than five characters throws in Substring, and non-numeric text gives 0.
            /// </summary>
            public int getHEAfter_Minutos()
                {
                int _Minutos = 0;
                if (!String.IsNullOrEmpty(HE_After))
                    { if (!Int32.TryParse(HE_After.Substring(3,2), out _Minutos)) _Minutos = 0; }
                return _Minutos;
                }
            /// <summary>
            /// Example: HE_After "02:30" gives 2 + 30/60 = 2.5 hours.
            /// </summary>
            public decimal getHEAfter_TotHoras()
                {
                decimal Horas=Convert.ToDecimal(getHEAfter_Horas());
                decimal Minutos=Convert.ToDecimal(getHEAfter_Minutos())/60m;
                return Horas+Minutos;
                }        
        #endregion
        }
    }
