using System;

namespace Reportes.VO
{
    /// <summary>
    /// One programmed absence in the period, every value as text; Tiempo is its length in minutes.
    /// </summary>
    public class VORepAusentismos
    {
        public String Identificacion { get; set; }
        public String NombreEmpleado { get; set; }
        public String TipoAusentismo { get; set; }
        public String NomSucursal { get; set; }
        public String NomCCosto { get; set; }
        public String NomClasificador { get; set; }
        public String FechaInicio { get; set; }
        public String FechaFin { get; set; }
        public String Tiempo { get; set; }
    }
}
