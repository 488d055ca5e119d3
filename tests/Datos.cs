using System;
using System.Collections.Generic;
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
        /// A schedule from entry to exit with its punch windows an hour around each; the other
        /// settings as given.
        /// </summary>
        public static VOHorario Horario(string codigo, string entrada, string salida, int tolerancia = 10, bool alimento = false,
            string alimentoIni = "", string alimentoFin = "", int tiempoA = 0, bool heAntes = false, int heAntesMin = 0,
            bool heDespues = false, string heDespuesHoras = "")
        {
            Func<string, int, string> hora = (h, m) => DateTime.Parse("2000-01-01 " + h).AddMinutes(m).ToString("HH:mm");
            var horario = new VOHorario(codigo, "Horario " + codigo, entrada, salida, tolerancia, hora(entrada, -60), hora(entrada, 60),
                hora(salida, -60), hora(salida, 60), alimento, alimentoIni, alimentoFin, tiempoA, heAntes, heAntesMin, heDespues, heDespuesHoras);
            var da = new DAHorario();
            Assert.Equal("OK", da.Buscar(codigo) == null ? da.Crear(horario) : da.Actualizar(horario));
            return horario;
        }

        /// <summary>
        /// A shift with one schedule per day, days numbered from 1.
        /// </summary>
        public static VOTurno Turno(string codigo, VOTurno.eUniCiclo unidad, DateTime desde, params string[] horarios)
        {
            var turno = new VOTurno(codigo, "Turno " + codigo, (int)unidad, horarios.Length, desde);
            turno.ArrDias = new List<VOTurnoDia>();
            for (int i = 0; i < horarios.Length; i++) turno.ArrDias.Add(new VOTurnoDia(codigo, i + 1, horarios[i], null));
            var da = new DATurno();
            Assert.Equal("OK", da.Buscar(codigo) == null ? da.Crear(turno) : da.Actualizar(turno));
            return turno;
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
