/*
 * Integration tests for schedules, shifts, shift assignments per employee and programmed absences,
 * with setup done through the Datos helpers. A shift lists schedule codes either for the seven
 * weekdays or as a cycle of N days from a start date, and the code "0" marks a day without a
 * schedule. Trae_Horario_paraFecha turns a date into that day's schedule with concrete entry and
 * exit date-times, moving an exit earlier than its entry onto the next day. Assignments and
 * absences tie a shift or absence type to an employee over a date range whose end may be open.
 */
using System;
using System.Linq;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;
using Xunit;

namespace Tests.Negocio
{
    public class TurnosTests
    {
        [Fact]
        public void Horario_se_crea_cambia_busca_lista_y_elimina()
        {
            // The assertions below tie these positional arguments to fields: 60 is read back as
            // Tiempo_A, 30 as HE_Before and "01:30" as 1.5 hours from getHEAfter_TotHoras.
            var horario = Datos.Horario("H1", "08:00", "17:00", 5, true, "12:00", "13:00", 60, true, 30, true, "01:30");
            horario.Descripcion = "Oficina";
            horario.Tolerancia_Retardos = 15;
            var da = new DAHorario();
            // Actualizar writes the changed Descripcion and Tolerancia_Retardos onto the existing
            // row.
            Assert.Equal("OK", da.Actualizar(horario));
            var leido = VOHorario.Buscar("H1");
            Assert.Equal(new object[] { "Oficina", 15, true, 60, true, 30, true },
                new object[] { leido.Descripcion, leido.Tolerancia_Retardos, leido.Maneja_tAlimentacion, leido.Tiempo_A, leido.GeneraHE_Before, leido.HE_Before, leido.GeneraHE_After });
            // ToString gives the code, two spaces, then entry and exit in parentheses.
            Assert.Equal("H1  (08:00 - 17:00)", leido.ToString());
            Assert.Equal(1.5m, leido.getHEAfter_TotHoras());
            // 08:00 to 17:00 is 9 hours; taking off the 12:00 to 13:00 meal leaves the expected 8.
            Assert.Equal(8m, leido.getHorasHabiles());
            // Get_Horarios returns a non-generic keyed collection, so its keys are cast to string
            // codes.
            Assert.Contains(DAHorario.Get_Horarios().Keys.Cast<string>(), k => k == "H1");
            Assert.Equal("Oficina", da.TraeListaDatos("Codigo", "H1").Single().Descripcion);
            Assert.Equal("OK", da.Eliminar("H1"));
            Assert.Null(da.Buscar("H1"));
        }

        [Fact]
        public void Turno_semanal_y_por_ciclo_guardan_sus_dias_y_al_cambiar_los_reemplazan()
        {
            Datos.Horario("D8", "07:00", "15:00");
            Datos.Horario("N8", "22:00", "06:00");
            // The seven codes run Monday to Sunday; 2024-01-01 is a Monday.
            Datos.Turno("TS", VOTurno.eUniCiclo.Semanal, new DateTime(2024, 1, 1), "D8", "D8", "D8", "D8", "D8", "N8", "0");
            var ciclo = Datos.Turno("TC", VOTurno.eUniCiclo.Xdias, new DateTime(2024, 3, 1), "D8", "N8", "0", "0");
            Assert.Equal(new[] { "D8", "N8", "0", "0" }, DATurno.Get_Listado_de_Dias("TC").Select(d => d.HorarioId));

            // Saving TC again with three days replaces the four stored days rather than appending,
            // and they come back in cycle order.
            ciclo = Datos.Turno("TC", VOTurno.eUniCiclo.Xdias, new DateTime(2024, 3, 1), "N8", "0", "D8");
            var dias = DATurno.Get_Listado_de_Dias("TC");
            Assert.Equal(new[] { "N8", "0", "D8" }, dias.Select(d => d.HorarioId));
            Assert.Equal("N8  (22:00 - 06:00)", dias[0].HorarioStr);
            var leido = (VOTurno)new DATurno().Buscar("TC");
            // Xdias is stored as UnidadCiclo 1, and CantDias equals the number of days in the
            // cycle, here 3.
            Assert.Equal(new object[] { 1, 3, new DateTime(2024, 3, 1) }, new object[] { leido.UnidadCiclo, leido.CantDias, leido.FecIniciaDesde });

            var todos = DATurno.GetAll_Turnos().Select(t => t.Codigo).ToList();
            Assert.Contains("TS", todos);
            // The no-schedule code "0" never shows up as a shift of its own.
            Assert.DoesNotContain("0", todos);
            Assert.Equal("OK", new DATurno().Eliminar("TC"));
            // Deleting the shift also removes its day rows.
            Assert.Empty(DATurno.Get_Listado_de_Dias("TC"));
        }

        [Fact]
        public void Turno_programado_para_un_empleado_se_crea_cambia_y_elimina()
        {
            Datos.Horario("D8", "07:00", "15:00");
            Datos.Turno("TS", VOTurno.eUniCiclo.Semanal, new DateTime(2024, 1, 1), "D8", "D8", "D8", "D8", "D8", "0", "0");
            Datos.Empleado("9201");
            var prog = new VOProgTurno(0, "TS", null, "9201", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
            // Crear is called on the value object itself and returns "OK" on success.
            Assert.Equal("OK", prog.Crear());
            prog = DAProgTurno.Get_TurnosXEmpleado("9201").Single();
            Assert.Equal(new object[] { "TS", "Turno TS", new DateTime(2024, 3, 31) }, new object[] { prog.TurnoId, prog.Descripcion, prog.FecProg_Fin });

            prog.FecProg_Fin = new DateTime(2024, 4, 30);
            Assert.Equal("OK", prog.Actualizar());
            // Buscar takes the id as a string and returns an object that must be cast.
            Assert.Equal(new DateTime(2024, 4, 30), ((VOProgTurno)new DAProgTurno().Buscar(prog.Id.ToString())).FecProg_Fin);
            Assert.Contains(new DAProgTurno().GetALL(), p => p.Id == prog.Id);
            Assert.Equal("OK", prog.Eliminar());
            Assert.Empty(DAProgTurno.Get_TurnosXEmpleado("9201"));
        }

        [Fact]
        public void Turno_programado_sin_fecha_final_cubre_toda_fecha_posterior()
        {
            Datos.Horario("D8", "07:00", "15:00");
            Datos.Turno("TS", VOTurno.eUniCiclo.Semanal, new DateTime(2024, 1, 1), "D8", "D8", "D8", "D8", "D8", "0", "0");
            Datos.Empleado("9202");
            // A null end date leaves the assignment open-ended.
            Assert.Equal("OK", new VOProgTurno(0, "TS", null, "9202", new DateTime(2024, 3, 1), null).Crear());
            Assert.Null(DAProgTurno.Get_TurnosXEmpleado("9202").Single().FecProg_Fin);
            // The open assignment matches a date years later but not one before its 2024-03-01
            // start.
            Assert.Equal("TS", DATurno.ListaTurnosProgramados_XEMP("9202", new DateTime(2031, 7, 1)).Single().Codigo);
            Assert.Empty(DATurno.ListaTurnosProgramados_XEMP("9202", new DateTime(2024, 2, 29)));
        }

        [Fact]
        public void Ausentismo_programado_se_crea_cambia_busca_y_elimina()
        {
            Datos.Catalogo(new DATipoAusentismo(), new VOTipoAusentismo("VAC", "Vacaciones"));
            Datos.Empleado("9203");
            var da = new DAProgAusentismo();
            // The absence runs from 2024-03-04 to 18:00 on 2024-03-08, is unpaid and has no pay
            // dates.
            Assert.Equal("OK", da.Crear(new VOProgAusentismo(0, "VAC", null, "9203", new DateTime(2024, 3, 4), new DateTime(2024, 3, 8, 18, 0, 0), false, null, null)));
            var aus = DAProgAusentismo.Get_AusentXEmpleado("9203").Single();
            // TipoAusentismoStr is filled from the catalog description of the type code.
            Assert.Equal(new object[] { "VAC", "Vacaciones", false, null }, new object[] { aus.TipoAusentismoId, aus.TipoAusentismoStr, aus.PagarTiempo, aus.FecPagar_Inicio });

            aus.PagarTiempo = true;
            aus.FecPagar_Inicio = new DateTime(2024, 3, 4);
            aus.FecPagar_Fin = new DateTime(2024, 3, 8);
            Assert.Equal("OK", da.Actualizar(aus));
            // Re-reading by id confirms that the payment flag and both pay dates were stored.
            var leido = (VOProgAusentismo)da.Buscar(aus.Id.ToString());
            Assert.Equal(new object[] { true, new DateTime(2024, 3, 4), new DateTime(2024, 3, 8) }, new object[] { leido.PagarTiempo, leido.FecPagar_Inicio, leido.FecPagar_Fin });
            Assert.Contains(da.GetALL(), a => a.Id == aus.Id);
            Assert.Equal("OK", da.Eliminar(aus.Id.ToString()));
            Assert.Empty(DAProgAusentismo.Get_AusentXEmpleado("9203"));
        }

        [Fact]
        public void Horario_para_una_fecha_en_turno_semanal_con_noche_que_termina_al_dia_siguiente()
        {
            Datos.Horario("D8", "07:00", "15:00");
            Datos.Horario("N8", "22:00", "06:00");
            var turno = Datos.Turno("TS", VOTurno.eUniCiclo.Semanal, new DateTime(2024, 1, 1), "D8", "D8", "D8", "D8", "D8", "N8", "0");
            var lunes = turno.Trae_Horario_paraFecha(new DateTime(2024, 3, 4));
            Assert.Equal(new object[] { "D8", new DateTime(2024, 3, 4, 7, 0, 0), new DateTime(2024, 3, 4, 15, 0, 0) },
                new object[] { lunes.Codigo, lunes.FecHora_Entrada, lunes.FecHora_Salida });
            var sabado = turno.Trae_Horario_paraFecha(new DateTime(2024, 3, 9));
            // Saturday uses N8, whose 06:00 exit comes before its 22:00 entry, so the exit lands
            // on Sunday 2024-03-10, and the exit window is expected to close an hour later.
            Assert.Equal(new object[] { "N8", new DateTime(2024, 3, 9, 22, 0, 0), new DateTime(2024, 3, 10, 6, 0, 0), new DateTime(2024, 3, 10, 7, 0, 0) },
                new object[] { sabado.Codigo, sabado.FecHora_Entrada, sabado.FecHora_Salida, sabado.FecHoraVentana_Sal_fin });
            var domingo = turno.Trae_Horario_paraFecha(new DateTime(2024, 3, 10));
            // A "0" day still yields a schedule object, whose windows span 00:01 to 23:59 of that
            // date.
            Assert.Equal(new object[] { "0", new DateTime(2024, 3, 10, 0, 1, 0), new DateTime(2024, 3, 10, 23, 59, 0) },
                new object[] { domingo.Codigo, domingo.FecHoraVentana_Ent_ini, domingo.FecHoraVentana_Sal_fin });
        }

        [Fact]
        public void Horario_para_una_fecha_en_ciclo_cuenta_la_posicion_desde_el_inicio()
        {
            Datos.Horario("D8", "07:00", "15:00");
            Datos.Horario("N8", "22:00", "06:00");
            var turno = Datos.Turno("TC3", VOTurno.eUniCiclo.Xdias, new DateTime(2024, 3, 1), "D8", "N8", "0");
            // A date before the cycle start has no position, so the result is null.
            Assert.Null(turno.Trae_Horario_paraFecha(new DateTime(2024, 2, 29)));
            // The position is the number of days since the start modulo 3, so the three codes
            // repeat.
            Assert.Equal(new[] { "D8", "N8", "0", "D8", "N8", "0", "D8" },
                Enumerable.Range(0, 7).Select(i => turno.Trae_Horario_paraFecha(new DateTime(2024, 3, 1).AddDays(i)).Codigo));
            // 2024-03-29 is 28 days after the start, and 28 mod 3 = 1 selects N8, whose exit falls
            // at 06:00 on 03-30.
            Assert.Equal("N8", turno.Trae_Horario_paraFecha(new DateTime(2024, 3, 29)).Codigo);
            Assert.Equal(new DateTime(2024, 3, 30, 6, 0, 0), turno.Trae_Horario_paraFecha(new DateTime(2024, 3, 29)).FecHora_Salida);
        }
    }
}
