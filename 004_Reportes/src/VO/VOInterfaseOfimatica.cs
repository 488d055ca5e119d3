using System;

namespace Reportes.VO
{
    /// <summary>
    /// One line of the payroll interface file: a concept of one settled day of one employee.
    /// </summary>
    public class VOInterfaseOfimatica
    {
        public String IdDispositivo { get; set; }
        public String Identificacion { get; set; }
        public DateTime Fecha { get; set; }
        public String Grupo { get; set; }
        public String Concepto { get; set; }
        public String Valor { get; set; }
        public String Horas { get; set; }
    }
}
