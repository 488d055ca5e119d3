/*
 * Holds one row of a lateness report as plain strings: settlement date, the employee's
 * identification type and number, name, position and branch, and the "_A" set of scheduled entry
 * and exit times, recorded entry and exit punches and delay time. Values are kept exactly as
 * given, with no parsing or validation, so any date or time conversion must happen before
 * construction.
 */
using System;

namespace Reportes.VO
{
    public class VORepRetardos_A
    {
        /// <summary>
        /// Backing field for FechaLiq; each property here just reads and writes its own private
        /// field, so null or empty strings pass through unchanged.
        /// </summary>
        private String fechaliq;

        public String FechaLiq
        {
            get { return fechaliq; }
            set { fechaliq = value; }
        }
        private String tipoidentficacion;

        public String TipoIdentficacion
        {
            get { return tipoidentficacion; }
            set { tipoidentficacion = value; }
        }
        private String identificacion;

        public String Identificacion
        {
            get { return identificacion; }
            set { identificacion = value; }
        }
        private String nombreempleado;

        public String NombreEmpleado
        {
            get { return nombreempleado; }
            set { nombreempleado = value; }
        }
        /// <summary>
        /// Scheduled entry time as text; nothing here compares it with MarcacionEntrada_A, so
        /// TiempoRetardo_A is whatever the caller computed.
        /// </summary>
        private String horarioentrada_A;

        public String HorarioEntrada_A
        {
            get { return horarioentrada_A; }
            set { horarioentrada_A = value; }
        }
        private String horariosalida_A;

        public String HorarioSalida_A
        {
            get { return horariosalida_A; }
            set { horariosalida_A = value; }
        }
        private String marcacionsalida_A;

        public String MarcacionSalida_A
        {
            get { return marcacionsalida_A; }
            set { marcacionsalida_A = value; }
        }
        private String marcacionentrada_A;

        public String MarcacionEntrada_A
        {
            get { return marcacionentrada_A; }
            set { marcacionentrada_A = value; }
        }
        private String tiemporetardo_A;

        public String TiempoRetardo_A
        {
            get { return tiemporetardo_A; }
            set { tiemporetardo_A = value; }
        }
        private String cargo;

        public String Cargo
        {
            get { return cargo; }
            set { cargo = value; }
        }
        private String sucursal;

        public String Sucursal
        {
            get { return sucursal; }
            set { sucursal = value; }
        }
        /// <summary>
        /// Arguments are positional and all strings, so swapping two compiles silently; the
        /// recorded exit punch comes before the recorded entry punch, the reverse of the
        /// scheduled-time pair.
        /// </summary>
        public VORepRetardos_A(String fechaliq, String tipoIdentficacion, String identificacion, String nombreEmpleado, String horarioEntrada_A, String horarioSalida_A, String marcacionSalida_A, String marcacionEntrada_A, String tiempoRetardo_A,String cargo, String sucursal)
        {
            // Assigns through the property setters rather than the fields, which has the same
            // effect while the setters stay plain.
            this.FechaLiq = fechaliq;
            this.TipoIdentficacion = tipoIdentficacion;
            this.Identificacion = identificacion;
            this.NombreEmpleado = nombreEmpleado;
            this.HorarioEntrada_A = horarioEntrada_A;
            this.HorarioSalida_A = horarioSalida_A;
            this.MarcacionSalida_A = marcacionSalida_A;
            this.MarcacionEntrada_A = marcacionEntrada_A;
            this.TiempoRetardo_A = tiempoRetardo_A;
            this.Cargo = cargo;
            this.Sucursal = sucursal;
        }
    }
}
