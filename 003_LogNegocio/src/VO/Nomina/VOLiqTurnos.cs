/*
 * Holds one employee's shift liquidation for one day: scheduled entry and exit, punch times, total
 * times, late and early-leave minutes, and a quantity and value for each of several pay
 * categories. Decimal hour amounts are stored as numbers and turned into "hh:mm" text by read-only
 * getters, which share three scratch fields. Single records are saved through a DALiqTurnos
 * instance. Static helpers delete a date range, save a list of records or update a list of
 * VOMarcacion punches. Formatear_DIA classifies the day, using DiaFestivo and the DAFestivos
 * lookup.
 */
using System;
using System.Collections.Generic;
using LogNegocio.DA;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
{
    public class VOLiqTurnos : VOEntidadBasica
    {
        /// <summary>
        /// Scratch values reused by every "hh:mm" getter below; each call overwrites them, so they
        /// carry no meaning between calls.
        /// </summary>
        private TimeSpan tsStr;
        private Int32 parteInt, parteMin;
        //Propiedades para Entrada y Salida desde Horario--------------------------------------------------
        private String _Horario_Entrada, _Horario_Salida;
        ////Propiedades para Entrada y Salida desde Marcaciones----------------------------------------------
        public DateTime? Liq_Entrada, Liq_Salida, Liq_Salida_TA, Liq_Entrada_TA;
        //Propiedades Adicionales
        private String empleadoId, nombres, cargo;
        /// <summary>
        /// Formatear_DIA compares this date with 1900-01-01, so the default DateTime value counts
        /// as "no date".
        /// </summary>
        private DateTime fec_Dia;
        private String turnoId, turnoStr;
        private String horarioId;
        /// <summary>
        /// The full constructor fills HorasHabilesTra and Vlr_HorasHabiles, while
        /// HorasHabilesHorario is set only through its property.
        /// </summary>
        private decimal horasHabilesHorario, horasHabilesTra, vlr_HorasHabiles;


        public String EmpleadoId
        {
            get { return empleadoId; }
            set { empleadoId = value; }
        }
        public String Nombres
        {
            get { return nombres; }
            set { nombres = value; }
        }
        public String Cargo
        {
            get { return cargo; }
            set { cargo = value; }
        }
        public DateTime Fec_Dia
        {
            get { return fec_Dia; }
            set { fec_Dia = value; }
        }
        public String TurnoId
        {
            get { return turnoId; }
            set { turnoId = value; }
        }
        public String TurnoStr
        {
            get { return turnoStr; }
            set { turnoStr = value; }
        }
        public String HorarioId
        {
            get { return horarioId; }
            set { horarioId = value; }
        }
        public decimal HorasHabilesHorario
        {
            get { return horasHabilesHorario; }
            set { horasHabilesHorario = value; }
        }
        public decimal HorasHabilesTra
        {
            get { return horasHabilesTra; }
            set { horasHabilesTra = value; }
        }
        public decimal Vlr_HorasHabiles
        {
            get { return vlr_HorasHabiles; }
            set { vlr_HorasHabiles = value; }
        }
        public String Horario_Entrada
        {
            // A non-empty stored value is cut to its first five characters, e.g. "07:00:00" reads
            // "07:00"; null or empty is returned as is, and a non-empty value shorter than five
            // characters makes Substring throw.
            get { return (!String.IsNullOrEmpty(this._Horario_Entrada)) ? this._Horario_Entrada.Substring(0, 5) : this._Horario_Entrada; }
            set { this._Horario_Entrada = value; }
        }
        public String Horario_Salida
        {
            // Same five-character cut as Horario_Entrada, applied to the stored exit time.
            get { return (!String.IsNullOrEmpty(this._Horario_Salida)) ? this._Horario_Salida.Substring(0, 5) : this._Horario_Salida; }
            set { this._Horario_Salida = value; }
        }
        public String Liq_Entrada_Hora
        {
            // Shows only the time part of the punch in the current culture's short time format, or
            // an empty string when there is no punch.
            get { return Liq_Entrada.HasValue ? Liq_Entrada.Value.ToShortTimeString() : ""; }
            // The setter discards its value; the text always comes from the nullable Liq_Entrada
            // field.
            set { }
        }
        public String Liq_Salida_Hora
        {
            get { return Liq_Salida.HasValue ? Liq_Salida.Value.ToShortTimeString() : ""; }
            set { }
        }
        public String Liq_Salida_TA_Hora
        {
            get { return Liq_Salida_TA.HasValue ? Liq_Salida_TA.Value.ToShortTimeString() : ""; }
            set { }
        }
        public String Liq_Entrada_TA_Hora
        {
            get { return Liq_Entrada_TA.HasValue ? Liq_Entrada_TA.Value.ToShortTimeString() : ""; }
            set { }
        }

        public decimal Tiempo_total { get; set; }
        public decimal Tiempo_total_TA { get; set; }
        public Int32 RetardosMin { get; set; }
        public Int32 SalTempranoMin { get; set; }
        public decimal Base_Liq { get; set; }
        public decimal Liq_RN_CANT { get; set; }
        public decimal Liq_RN_VLR { get; set; }
        public decimal Liq_HE_D_CANT { get; set; }
        public decimal Liq_HE_D_VLR { get; set; }
        public decimal Liq_HE_N_CANT { get; set; }
        public decimal Liq_HE_N_VLR { get; set; }
        public decimal Liq_DF_D_CANT { get; set; }
        public decimal Liq_DF_D_VLR { get; set; }
        public decimal Liq_DF_N_CANT { get; set; }
        public decimal Liq_DF_N_VLR { get; set; }
        public decimal Liq_HE_F_D_CANT { get; set; }
        public decimal Liq_HE_F_D_VLR { get; set; }
        public decimal Liq_HE_F_N_CANT { get; set; }
        public decimal Liq_HE_F_N_VLR { get; set; }


        /// <summary>
        /// Each instance gets its own DALiqTurnos, used by Crear and Actualizar to persist this
        /// object.
        /// </summary>
        private IDataCRUDgral IDataLiqTurnos = new DALiqTurnos();


        public Int32 IdDispositivo { get; set; }
        public String NombreDispositivo { get; set; }

        /// <summary>
        /// Converts decimal hours to "hh:mm" text; zero or negative amounts give an empty string.
        /// </summary>
        public String getHorasHabTra
        {
            get
            {
                if (HorasHabilesTra > 0)
                {
                    // Convert.ToInt32 rounds to the nearest integer, ties to even, rather than
                    // truncating, so the minutes computed next can be negative.
                    parteInt = Convert.ToInt32(HorasHabilesTra);
                    // Worked example: 7.75 rounds to 8, (7.75 - 8) * 60 = -15, and TimeSpan(8,
                    // -15, 0) normalises to 7:45; 8.5 rounds to 8, giving +30 minutes and 8:30.
                    parteMin = Convert.ToInt32(Decimal.Round((HorasHabilesTra - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    // TimeSpan.ToString() gives "hh:mm:ss" here, and the first five characters
                    // keep "hh:mm".
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }

        /// <summary>
        /// Same rounding and normalising conversion as getHorasHabTra, applied to Tiempo_total.
        /// </summary>
        public String getTiempo_Tot
        {
            get
            {
                if (Tiempo_total > 0)
                {
                    parteInt = Convert.ToInt32(Tiempo_total);
                    parteMin = Convert.ToInt32(Decimal.Round((Tiempo_total - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }

        /// <summary>
        /// Same conversion applied to Tiempo_total_TA.
        /// </summary>
        public String getTiempo_Tot_TA
        {
            get
            {
                if (Tiempo_total_TA > 0)
                {
                    parteInt = Convert.ToInt32(Tiempo_total_TA);
                    parteMin = Convert.ToInt32(Decimal.Round((Tiempo_total_TA - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }

        /// <summary>
        /// Lateness is held in whole minutes and needs no decimal split.
        /// </summary>
        public String getRetardos
        {
            get
            {
                if (RetardosMin > 0)
                {
                    // TimeSpan normalises minutes past 59, e.g. 75 minutes becomes 01:15.
                    tsStr = new TimeSpan(0, RetardosMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }

        public String getSalTemprano
        {
            get
            {
                if (SalTempranoMin > 0)
                {
                    // Early-leave minutes are normalised the same way, e.g. 130 becomes 02:10.
                    tsStr = new TimeSpan(0, SalTempranoMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }
        /// <summary>
        /// From here on, each category quantity uses the getHorasHabTra conversion; the matching
        /// _VLR values have no text getter.
        /// </summary>
        public String getRN_CANT
        {
            get
            {
                if (Liq_RN_CANT > 0)
                {
                    parteInt = Convert.ToInt32(Liq_RN_CANT);
                    parteMin = Convert.ToInt32(Decimal.Round((Liq_RN_CANT - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }
        public String getHE_D_CANT
        {
            get
            {
                if (Liq_HE_D_CANT > 0)
                {
                    parteInt = Convert.ToInt32(Liq_HE_D_CANT);
                    parteMin = Convert.ToInt32(Decimal.Round((Liq_HE_D_CANT - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }
        public String getHE_N_CANT
        {
            get
            {
                if (Liq_HE_N_CANT > 0)
                {
                    parteInt = Convert.ToInt32(Liq_HE_N_CANT);
                    parteMin = Convert.ToInt32(Decimal.Round((Liq_HE_N_CANT - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }

        public String getDF_D_CANT
        {
            get
            {
                if (Liq_DF_D_CANT > 0)
                {
                    parteInt = Convert.ToInt32(Liq_DF_D_CANT);
                    parteMin = Convert.ToInt32(Decimal.Round((Liq_DF_D_CANT - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }
        public String getDF_N_CANT
        {
            get
            {
                if (Liq_DF_N_CANT > 0)
                {
                    parteInt = Convert.ToInt32(Liq_DF_N_CANT);
                    parteMin = Convert.ToInt32(Decimal.Round((Liq_DF_N_CANT - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }

        public String getHE_F_D_CANT
        {
            get
            {
                if (Liq_HE_F_D_CANT > 0)
                {
                    parteInt = Convert.ToInt32(Liq_HE_F_D_CANT);
                    parteMin = Convert.ToInt32(Decimal.Round((Liq_HE_F_D_CANT - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }
        public String getHE_F_N_CANT
        {
            get
            {
                if (Liq_HE_F_N_CANT > 0)
                {
                    parteInt = Convert.ToInt32(Liq_HE_F_N_CANT);
                    parteMin = Convert.ToInt32(Decimal.Round((Liq_HE_F_N_CANT - parteInt) * 60, 0));
                    tsStr = new TimeSpan(parteInt, parteMin, 0);
                    return tsStr.ToString().Substring(0, 5);
                }
                else
                    return String.Empty;
            }
        }

        private String tipoDia;
        public String TipoDia
        {
            get { return tipoDia; }
            set { tipoDia = value; }
        }

        public VOLiqTurnos()
        { }
        /// <summary>
        /// The argument order differs from the field order: the TA exit and entry come before
        /// Liq_Salida, and pHorasHabiles goes to HorasHabilesTra. TipoDia is not set here, so
        /// Formatear_DIA must be called to classify the day.
        /// </summary>
        public VOLiqTurnos(String pEmpleadoId, String pNombres, String pCargo, DateTime pFec_Dia, String pTurnoId, String pTurnoStr, String pHorarioId, String pHor_Entrada, String pHor_Salida, DateTime? pLiq_Entrada, DateTime? pLiq_Salida_TA, DateTime? pLiq_Entrada_TA, DateTime? pLiq_Salida, Decimal pTiempo_total, Decimal pTiempo_total_TA, Int32 pRetardos, Int32 pSalTemprano, decimal pBase_liq, decimal pLiq_RN_CANT, decimal pLiq_RN_VLR, decimal pLiq_HE_D_CANT, decimal pLiq_HE_D_VLR, decimal pLiq_HE_N_CANT, decimal pLiq_HE_N_VLR, decimal pLiq_DF_D_CANT, decimal pLiq_DF_D_VLR, decimal pLiq_DF_N_CANT, decimal pLiq_DF_N_VLR, decimal pLiq_HE_F_D_CANT, decimal pLiq_HE_F_D_VLR, decimal pLiq_HE_F_N_CANT, decimal pLiq_HE_F_N_VLR, decimal pHorasHabiles, decimal pVlrHorasHabiles)
        {
            this.EmpleadoId = pEmpleadoId;
            this.Nombres = pNombres;
            this.Cargo = pCargo;
            this.Fec_Dia = pFec_Dia;
            this.TurnoId = pTurnoId;
            this.TurnoStr = pTurnoStr;
            this.HorarioId = pHorarioId;
            // Goes through the property setter, so the full string is stored and only the getter
            // shortens it.
            this.Horario_Entrada = pHor_Entrada;
            this.Horario_Salida = pHor_Salida;
            this.Liq_Entrada = pLiq_Entrada;
            this.Liq_Salida_TA = pLiq_Salida_TA;
            this.Liq_Entrada_TA = pLiq_Entrada_TA;
            this.Liq_Salida = pLiq_Salida;
            this.Tiempo_total = pTiempo_total;
            this.Tiempo_total_TA = pTiempo_total_TA;
            this.RetardosMin = pRetardos;
            this.SalTempranoMin = pSalTemprano;
            this.Base_Liq = pBase_liq;
            this.Liq_RN_CANT = pLiq_RN_CANT;
            this.Liq_RN_VLR = pLiq_RN_VLR;
            this.Liq_HE_D_CANT = pLiq_HE_D_CANT;
            this.Liq_HE_D_VLR = pLiq_HE_D_VLR;
            this.Liq_HE_N_CANT = pLiq_HE_N_CANT;
            this.Liq_HE_N_VLR = pLiq_HE_N_VLR;
            this.Liq_DF_D_CANT = pLiq_DF_D_CANT;
            this.Liq_DF_D_VLR = pLiq_DF_D_VLR;
            this.Liq_DF_N_CANT = pLiq_DF_N_CANT;
            this.Liq_DF_N_VLR = pLiq_DF_N_VLR;
            this.Liq_HE_F_D_CANT = pLiq_HE_F_D_CANT;
            this.Liq_HE_F_D_VLR = pLiq_HE_F_D_VLR;
            this.Liq_HE_F_N_CANT = pLiq_HE_F_N_CANT;
            this.Liq_HE_F_N_VLR = pLiq_HE_F_N_VLR;
            this.HorasHabilesTra = pHorasHabiles;
            this.Vlr_HorasHabiles = pVlrHorasHabiles;
        }

        /// <summary>
        /// Any result returned by the data layer is discarded.
        /// </summary>
        public void  Crear()
        {
            IDataLiqTurnos.Crear(this);
        }
        public void  Actualizar()
        {
            IDataLiqTurnos.Actualizar(this);
        }
        public decimal getTot_HE()
        {
            return 0;
        }

        /// <summary>
        /// Deletes stored liquidation rows for the given employee, filters and date range through a
        /// static DALiqTurnos call; no instance is needed.
        /// </summary>
        public static void Borrar_LiqTurnos(String pEmpleadoId, String pSucId, String pCcoId, String pClaId, DateTime pFecInicial, DateTime pFecFinal)
        {
            DALiqTurnos.Delete_LiqTurnos_Fechas(pEmpleadoId, pSucId, pCcoId, pClaId, pFecInicial, pFecFinal);
        }

        /// <summary>
        /// Saves the items one by one in list order, one Crear call each; an empty list does
        /// nothing.
        /// </summary>
        internal static void Insertar_arrLiqTurnos(List<VOLiqTurnos> arrLiqTurnos)
        {
            foreach (VOLiqTurnos item in arrLiqTurnos)
            {
                item.Crear();
            }
        }

        /// <summary>
        /// Passes the same employee, filters and date range to the DALiqTurnos method of the same
        /// name.
        /// </summary>
        private static void Actualiza_LiqTurnosFromMarcaciones(String pEmpleadoId, String pSucId, String pCcoId, String pClaId, DateTime pFecInicial, DateTime pFecFinal)
        {
            DALiqTurnos.Actualiza_LiqTurnosFromMarcaciones(pEmpleadoId, pSucId, pCcoId, pClaId, pFecInicial, pFecFinal);
        }

        /// <summary>
        /// Calls Actualizar on each VOMarcacion in list order.
        /// </summary>
        internal static void Actualiza_Marcaciones(List<VOMarcacion> ListaMarcaciones)
        {
            foreach (VOMarcacion item in ListaMarcaciones)
            {
                item.Actualizar();
            }
        }

        /// <summary>
        /// Leaves TipoDia as "S" for Saturday, "F" for Sunday or a holiday, and empty for any other
        /// day or when there is no date.
        /// </summary>
        public void Formatear_DIA()
        {
            Boolean existeFecha = false;
            // Both day-first and month-first parsing of this string give 1 January 1900, so the
            // current culture does not change the cutoff.
            if (Fec_Dia > Convert.ToDateTime("01/01/1900")) existeFecha = true;

            this.TipoDia = String.Empty;
            if (existeFecha)
            {
                if (Fec_Dia.DayOfWeek == DayOfWeek.Saturday) TipoDia = "S";
                // Checked after the Saturday test, so a Saturday that is also a holiday ends up as
                // "F".
                if (DiaFestivo(Fec_Dia)) TipoDia = "F";
            }
        }

        /// <summary>
        /// Treats Sunday as a holiday without a lookup. Any other date counts only if
        /// DAFestivos.Buscar returns a non-null result.
        /// </summary>
        public static Boolean DiaFestivo(DateTime pFecha)
        {
            try
            {
                DAFestivos DA_festivo = new DAFestivos();
                if (pFecha.DayOfWeek == DayOfWeek.Sunday) return true;
                // The key is the date in the current culture's short date format, so it has to
                // match how the data layer stores or parses dates.
                if (DA_festivo.Buscar(pFecha.ToShortDateString()) != null) return true;

                return false;
            }
            catch (Exception)
            {
                // Rethrows the original exception with its stack trace, so the lookup failure
                // reaches the caller.
                throw;
            }
        }
    }
}
