/*
 * Attendance punch for an employee, carrying three type codes that all start at SinAsignar: TipoId
 * as recorded, TipoNvoId as derived from a schedule, and TipoAudId as edited.
 * Asigna_TipoMAR_Ent_Sal compares the punch time with the windows of a VOHorario that must already
 * be anchored to the punch's date, and sets the derived type, EstadoId and the meal flag deTA.
 * GetTipoMarcacion decides which of the three codes applies. Crear and Actualizar hand the object
 * to a DAMarcaciones instance through IDataCRUDgral.
 */
using System;
using LogNegocio.DA.Nomina;
using LogNegocio.DA;

namespace LogNegocio.VO.Nomina
{
    public class VOMarcacion: VOEntidadBasica
    {
        #region "Metodos"
        /// <summary>
        /// Types are stored as plain ints. GetHashCode on an int-based enum returns its numeric
        /// value, so eTipo.Entrada.GetHashCode() is 0 and SinAsignar is −1.
        /// </summary>
        public enum eTipo { SinAsignar =-1, Entrada = 0, Salida = 1, SalidaAlimentacion = 2, EntradaAlimentacion = 3 }
        /// <summary>
        /// Of these states, the methods in this class assign only OK.
        /// </summary>
        public enum eEstado { OK = 1, INVALIDO = 2, REPETIDO = 3, FECHA_INVALIDA = 4, Leida = 5, ErrorLectura = 6 }

        #endregion

        #region "Variables"
            private string _EmpleadoId;
            private string _Nombres;
            private DateTime _Fec_Marcacion;
            private int _TipoId;
            private string _TipoStr;
            private int _TipoNvoId;
            private string _TipoNvoStr;
            private int _TipoAudId;
            private string _TipoAudStr;
            private int _EstadoId;
            private string _EstadoStr;
            private string _MsgValidacion;

            private bool _Manual;
            private string _TurnoId;
            private string _HorarioId;
            private DateTime? _Grupo;

            private int _IdDispositivo;
            private string _NombreDispositivo;

            /// <summary>
            /// Set to true when the punch falls inside the meal window. Nothing in this class sets
            /// it back to false, so classifying the same object again leaves it true.
            /// </summary>
            public bool deTA = false;
            public double DifEnt_TurnoAuto = 0.0;
            public bool TurnoAutomatico = false;
        #endregion
        #region "Propiedades"

            public string EmpleadoId
                {
                get { return _EmpleadoId; }
                set { _EmpleadoId = value; }
                }
            public string Nombres
                {
                get { return _Nombres; }
                set { _Nombres = value; }
                }
            public DateTime Fec_Marcacion
            {
                get { return _Fec_Marcacion; }
                set { _Fec_Marcacion = value; }
            }
            public int TipoId
                {
                get { return _TipoId; }
                set { _TipoId = value; }
                }
            public string TipoStr
                {
                get { return _TipoStr; }
                set { _TipoStr = value; }
                }
            public int TipoNvoId
            {
                get { return _TipoNvoId; }
                set { _TipoNvoId = value; }
            }
            public string TipoNvoStr
                {
                get { return _TipoNvoStr; }
                set { _TipoNvoStr = value; }
                }
            public int TipoAudId
            {
                get { return _TipoAudId; }
                set { _TipoAudId = value; }
            }
            public string TipoAudStr
            {
                get { return _TipoAudStr; }
                set { _TipoAudStr = value; }
            }
            public int EstadoId
                {
                get { return _EstadoId; }
                set { _EstadoId = value; }
                }
            public string EstadoStr
                {
                get { return _EstadoStr; }
                set { _EstadoStr = value; }
                }
            public string MsgValidacion
                {
                get { return _MsgValidacion; }
                set { _MsgValidacion = value; }
                }
            public bool Manual
                {
                get { return _Manual; }
                set { _Manual = value; }
                }
            public string TurnoId
                {
                get { return _TurnoId; }
                set { _TurnoId = value; }
                }
            public string HorarioId
                {
                get { return _HorarioId; }
                set { _HorarioId = value; }
                }
            public DateTime? Grupo
                {
                get { return _Grupo; }
                set { _Grupo = value; }
                }

            public int IdDispositivo
            {
                get { return _IdDispositivo; }
                set { _IdDispositivo = value; }
            }
            public string NombreDispositivo
            {
                get { return _NombreDispositivo; }
                set { _NombreDispositivo = value; }
            }
        #endregion
        #region "Constructor"
        /// <summary>
        /// With all three type codes at −1, GetTipoMarcacion returns TipoId until a schedule or an
        /// edit sets one of the others.
        /// </summary>
        public VOMarcacion()
            {
            TipoId = eTipo.SinAsignar.GetHashCode();
            TipoNvoId = eTipo.SinAsignar.GetHashCode();
            TipoAudId = eTipo.SinAsignar.GetHashCode();
            MsgValidacion = "";
            }
        #endregion

        #region "Metodos Publicos"
        /// <summary>
        /// Each instance creates its own DAMarcaciones, and Crear and Actualizar pass this object
        /// to it.
        /// </summary>
        private IDataCRUDgral IDataMarcacion = new DAMarcaciones();
        /// <summary>
        /// The windows of pHorario must already be anchored by Asigna_FechaHoraIniFin_xFecha for
        /// the punch's date. Otherwise they hold default DateTime values and no window matches.
        /// </summary>
        public void Asigna_TipoMAR_Ent_Sal(VOHorario pHorario)
            {
            // The derived type is reset first, so a punch outside both windows ends as SinAsignar;
            // EstadoId is left unchanged in that case.
            TipoNvoId = eTipo.SinAsignar.GetHashCode();
            // Horario "0" is the free-day code, so those punches get no derived type and pHorario
            // is not read.
            if (HorarioId == "0") return;
            // Both windows include their ends, and the entry window is checked first, so a punch
            // in an overlap counts as an entry. TipoNvoId is set only when it differs from the
            // recorded type. A punch already recorded as an entry keeps SinAsignar here, and
            // GetTipoMarcacion then falls back to TipoId.
            if (Fec_Marcacion >= pHorario.FecHoraVentana_Ent_ini && Fec_Marcacion <= pHorario.FecHoraVentana_Ent_fin)
                {
                if (TipoId != eTipo.Entrada.GetHashCode()) { TipoNvoId = eTipo.Entrada.GetHashCode(); }
                EstadoId = eEstado.OK.GetHashCode();
                }
            else if (Fec_Marcacion >= pHorario.FecHoraVentana_Sal_ini && Fec_Marcacion <= pHorario.FecHoraVentana_Sal_fin)
                {
                if (TipoId != eTipo.Salida.GetHashCode()) { TipoNvoId = eTipo.Salida.GetHashCode(); }
                EstadoId = eEstado.OK.GetHashCode();
                }

            // The meal check runs apart from the checks above. A punch inside the meal window sets
            // deTA and OK even if it also matched entry or exit, and TipoNvoId is not changed
            // here.
            if (pHorario.Maneja_tAlimentacion)
                {
                if (Fec_Marcacion >= pHorario.FecHoraVentana_Sal_TA && Fec_Marcacion <= pHorario.FecHoraVentana_Ent_TA)
                    {
                    deTA = true;
                    EstadoId = eEstado.OK.GetHashCode();
                    }
                }
            
            }

        /// <summary>
        /// Si el tipo de marcación fué editado, entonces este es el valor válido, de lo contrario es el TipoAsistencia original o el TipoAsistencia nuevo
        /// </summary>
        public int GetTipoMarcacion()
            {
            // Precedence is edited type, then schedule type, then recorded type. Example: TipoId
            // 0, TipoNvoId 1, TipoAudId SinAsignar returns 1.
            if (TipoAudId > eTipo.SinAsignar.GetHashCode()) return TipoAudId;
            else if (TipoNvoId > eTipo.SinAsignar.GetHashCode()) return TipoNvoId;
            else return TipoId;
            }
        #endregion

        #region "Métos CRUD"
        /// <summary>
        /// Returns the string that the data layer's Crear gives back.
        /// </summary>
        public string Crear()
            {
            return IDataMarcacion.Crear(this);
            }
        public void Actualizar()
            {
            IDataMarcacion.Actualizar(this);
            }
        /// <summary>
        /// Sets the state back to OK and clears the validation message.
        /// </summary>
        public void Limpiar_Validacion()
            {
            EstadoId = eEstado.OK.GetHashCode();
            MsgValidacion = string.Empty;
            }

        #endregion
    }
}
