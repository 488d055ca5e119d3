using System;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;
using Xunit;

// The tests share one database; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Rows that several tests need, written through the program's own data classes.
    /// </summary>
    public static class Datos
    {
        public static void Catalogo(LogNegocio.DA.IDataCRUDgral da, LogNegocio.VO.VOEntidadBasica vo)
        {
            if (da.Buscar(vo.Codigo) == null) Assert.Equal("OK", da.Crear(vo));
        }

        /// <summary>
        /// An active employee of branch SUC, with the salary given, hired on 2024-01-01.
        /// </summary>
        public static VOEmpleado Empleado(string codigo, string sucursal = "S1", decimal sueldo = 2400000m, bool confianza = false)
        {
            Catalogo(new DASucursal(), new VOSucursal(sucursal, "Sucursal " + sucursal));
            var emp = new VOEmpleado
            {
                Codigo = codigo, Descripcion = "Empleado " + codigo, Identificacion = "9" + codigo, TipoIdentificacionId = 1,
                FechaInicio = new DateTime(2024, 1, 1), Sueldo = sueldo, EstadoId = 1, SucursalId = sucursal, Confianza = confianza
            };
            new DAEmpleado().Eliminar(codigo);
            Assert.Equal("OK", new DAEmpleado().Crear(emp));
            return emp;
        }
    }
}
