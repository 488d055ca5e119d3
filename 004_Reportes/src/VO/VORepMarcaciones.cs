/*
 * Holds one punch row as twelve strings, and each property takes the constructor argument of the
 * same name. There is no parameterless constructor, so adding a column means a new property, a new
 * parameter and a change at each place a row is built.
 */
using System;

namespace Reportes.VO
{
    /// <summary>
    /// One row of the punches report (and of the invalid-punches report), every value as text.
    /// </summary>
    public class VORepMarcaciones
    {
        public String EmpleadoId { get; set; }
        public String Nombres { get; set; }
        public String Fec_Marcacion { get; set; }
        public String Hora { get; set; }
        public String TipoStr { get; set; }
        public String TipoNvoStr { get; set; }
        public String TipoAudStr { get; set; }
        public String EstadoStr { get; set; }
        public String Manual { get; set; }
        public String MsgValidacion { get; set; }
        public String IdDispositivo { get; set; }
        public String NombreDispositivo { get; set; }

        /// <summary>
        /// All twelve arguments share one type, so swapping two of them, say hora and
        /// fec_Marcacion, still compiles and quietly puts each value in the other's column.
        /// </summary>
        public VORepMarcaciones(String empleadoId, String nombres, String fec_Marcacion, String hora, String tipoStr, String tipoNvoStr,
            String tipoAudStr, String estadoStr, String manual, String msgValidacion, String idDispositivo, String nombreDispositivo)
        {
            this.EmpleadoId = empleadoId;
            this.Nombres = nombres;
            this.Fec_Marcacion = fec_Marcacion;
            this.Hora = hora;
            this.TipoStr = tipoStr;
            this.TipoNvoStr = tipoNvoStr;
            this.TipoAudStr = tipoAudStr;
            this.EstadoStr = estadoStr;
            this.Manual = manual;
            this.MsgValidacion = msgValidacion;
            this.IdDispositivo = idDispositivo;
            this.NombreDispositivo = nombreDispositivo;
        }
    }
}
