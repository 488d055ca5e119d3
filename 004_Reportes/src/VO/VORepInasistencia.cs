/*
 * Holds one absence-report row as eight strings filled through a single constructor; with no
 * parameterless constructor, every new row must supply all eight values in parameter order.
 */
using System;

namespace Reportes.VO
{
    /// <summary>
    /// One scheduled day without attendance, every value as text.
    /// </summary>
    public class VORepInasistencia
    {
        public String FechaLiq { get; set; }
        public String TipoIdentficacion { get; set; }
        public String Identificacion { get; set; }
        public String NombreEmpleado { get; set; }
        public String Cargo { get; set; }
        public String Sucursal { get; set; }
        public String HoraEntreda { get; set; }
        public String HoraSalida { get; set; }

        /// <summary>
        /// Stores each argument as given, null or empty included; nothing is parsed, so FechaLiq
        /// and the two hour values keep whatever format the caller built.
        /// </summary>
        public VORepInasistencia(String fechaliq, String tipoIdentficacion, String identificacion, String nombreEmpleado, String cargo,
            String sucursal, String horaEntreda, String horaSalida)
        {
            this.FechaLiq = fechaliq;
            this.TipoIdentficacion = tipoIdentficacion;
            this.Identificacion = identificacion;
            this.NombreEmpleado = nombreEmpleado;
            this.Cargo = cargo;
            this.Sucursal = sucursal;
            this.HoraEntreda = horaEntreda;
            this.HoraSalida = horaSalida;
        }
    }
}
