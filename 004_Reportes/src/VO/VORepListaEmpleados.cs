/*
 * Holds one employee-list row as eleven strings filled by a single positional constructor; because
 * Sueldo and FechaIng are text, any ordering or arithmetic on them needs a parse first.
 */
using System;

namespace Reportes.VO
{
    /// <summary>
    /// One row of the employee list, every value as text.
    /// </summary>
    public class VORepListaEmpleados
    {
        public String Codigo { get; set; }
        public String TipoIdentficacion { get; set; }
        public String Identificacion { get; set; }
        public String NombreEmpleado { get; set; }
        public String FechaIng { get; set; }
        public String Sueldo { get; set; }
        public String Estado { get; set; }
        public String Cargo { get; set; }
        public String Sucursal { get; set; }
        public String CenCosto { get; set; }
        public String Clasificador { get; set; }

        /// <summary>
        /// Arguments are stored unchecked, in parameter order. Comparing Sueldo as text misorders
        /// amounts: ordinally, "900" comes after "1000" because '9' sorts after '1'.
        /// </summary>
        public VORepListaEmpleados(String codigo, String tipoIdentficacion, String identificacion, String nombreEmpleado, String fechaIng,
            String sueldo, String estado, String cargo, String sucursal, String cenCosto, String clasificador)
        {
            this.Codigo = codigo;
            this.TipoIdentficacion = tipoIdentficacion;
            this.Identificacion = identificacion;
            this.NombreEmpleado = nombreEmpleado;
            this.FechaIng = fechaIng;
            this.Sueldo = sueldo;
            this.Estado = estado;
            this.Cargo = cargo;
            this.Sucursal = sucursal;
            this.CenCosto = cenCosto;
            this.Clasificador = clasificador;
        }
    }
}
