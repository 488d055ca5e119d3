/*
 * Holds one late-arrival row as eleven strings set through a single positional constructor;
 * nothing here compares the Horario pair with the Marcacion pair or computes TiempoRecargo, which
 * is stored as whatever text the caller built.
 */
using System;

namespace Reportes.VO
{
    /// <summary>
    /// One row of the late-arrival report, every value as text.
    /// </summary>
    public class VORepRetardos
    {
        public String FechaLiq { get; set; }
        public String TipoIdentficacion { get; set; }
        public String Identificacion { get; set; }
        public String NombreEmpleado { get; set; }
        public String HorarioEntrada { get; set; }
        public String HorarioSalida { get; set; }
        public String MarcacionEntrada { get; set; }
        public String MarcacionSalida { get; set; }
        public String TiempoRecargo { get; set; }
        public String Cargo { get; set; }
        public String Sucursal { get; set; }

        /// <summary>
        /// The Horario and Marcacion parameters sit side by side, so a call that swaps
        /// horarioSalida and marcacionEntrada still compiles and misplaces both values; there is no
        /// parameterless constructor to fall back on.
        /// </summary>
        public VORepRetardos(String fechaliq, String tipoIdentficacion, String identificacion, String nombreEmpleado, String horarioEntrada,
            String horarioSalida, String marcacionEntrada, String marcacionSalida, String tiempoRecargo, String cargo, String sucursal)
        {
            this.FechaLiq = fechaliq;
            this.TipoIdentficacion = tipoIdentficacion;
            this.Identificacion = identificacion;
            this.NombreEmpleado = nombreEmpleado;
            this.HorarioEntrada = horarioEntrada;
            this.HorarioSalida = horarioSalida;
            this.MarcacionEntrada = marcacionEntrada;
            this.MarcacionSalida = marcacionSalida;
            this.TiempoRecargo = tiempoRecargo;
            this.Cargo = cargo;
            this.Sucursal = sucursal;
        }
    }
}
