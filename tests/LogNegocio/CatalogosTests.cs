/*
 * Checks the database access classes for the code-and-description catalogs, holidays, fingerprint
 * templates and employees. A theory runs six catalog access objects, each paired with a factory
 * for its value object, through one create, update, find, list and delete sequence and through
 * field searches. Each object is used both as IDataCRUDgral and, by cast, as IDataSourceUCB. Other
 * tests check that a missing database, a duplicate code and a foreign key come back as returned
 * message strings rather than exceptions. The rest check that employee fields, photos, list
 * filters and active counts survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LogNegocio.DA;
using LogNegocio.DA.Nomina;
using LogNegocio.VO;
using LogNegocio.VO.Nomina;
using Xunit;

namespace Tests.Negocio
{
    public class CatalogosTests
    {
        /// <summary>
        /// Each row is an access object plus a factory from code and description; VOPersonRestric
        /// takes a third argument, fixed here to "Contratista".
        /// </summary>
        public static IEnumerable<object[]> Catalogos()
        {
            yield return new object[] { new DACargo(), (Func<string, string, VOEntidadBasica>)((c, d) => new VOCargo(c, d)) };
            yield return new object[] { new DACenCosto(), (Func<string, string, VOEntidadBasica>)((c, d) => new VOCenCosto(c, d)) };
            yield return new object[] { new DAClasificador(), (Func<string, string, VOEntidadBasica>)((c, d) => new VOClasificador(c, d)) };
            yield return new object[] { new DASucursal(), (Func<string, string, VOEntidadBasica>)((c, d) => new VOSucursal(c, d)) };
            yield return new object[] { new DATipoAusentismo(), (Func<string, string, VOEntidadBasica>)((c, d) => new VOTipoAusentismo(c, d)) };
            yield return new object[] { new DAPersonRestric(), (Func<string, string, VOEntidadBasica>)((c, d) => new VOPersonRestric(c, d, "Contratista")) };
        }

        [Theory, MemberData(nameof(Catalogos))]
        public void Catalogo_se_crea_cambia_busca_lista_y_elimina(IDataCRUDgral da, Func<string, string, VOEntidadBasica> nuevo)
        {
            // Removes any K1 left over so Crear can return "OK"; this result is ignored.
            da.Eliminar("K1");
            Assert.Equal("OK", da.Crear(nuevo("K1", "Primero")));
            Assert.Equal("OK", da.Actualizar(nuevo("K1", "Cambiado")));
            Assert.Equal("Cambiado", da.Buscar("K1").Descripcion);
            // The cast needs every catalog in the list to implement IDataSourceUCB too, and
            // TraeDato must agree with Buscar.
            Assert.Equal("Cambiado", ((IDataSourceUCB)da).TraeDato("K1").Descripcion);
            Assert.Contains(da.GetALL(), v => v.Codigo == "K1" && v.Descripcion == "Cambiado");
            Assert.Equal("OK", da.Eliminar("K1"));
            Assert.Null(da.Buscar("K1"));
        }

        [Theory, MemberData(nameof(Catalogos))]
        public void Busqueda_por_campo_y_filtro_devuelve_codigo_y_descripcion(IDataCRUDgral da, Func<string, string, VOEntidadBasica> nuevo)
        {
            // Datos.Catalogo seeds both rows for the searches below.
            Datos.Catalogo(da, nuevo("F1", "Bodega Norte"));
            Datos.Catalogo(da, nuevo("F2", "Oficina Sur"));
            var fuente = (IDataSourceUCB)da;
            // The description search is a case-insensitive substring match: "bodega" finds only
            // "Bodega Norte".
            Assert.Equal(new[] { "F1" }, fuente.TraeListaDatos("Descripcion", "bodega").Select(v => v.Codigo));
            Assert.Equal("Oficina Sur", fuente.TraeListaDatos("Codigo", "F2").Single().Descripcion);
            // An empty filter on Codigo returns every row, F1 among them.
            Assert.Contains(fuente.TraeListaDatos("Codigo", ""), v => v.Codigo == "F1");
        }

        [Fact]
        public void Codigo_repetido_se_devuelve_como_mensaje()
        {
            var da = new DACargo();
            Datos.Catalogo(da, new VOCargo("R1", "Repetido"));
            // A repeated code does not throw; Crear returns the database text, which contains
            // "duplicate key".
            Assert.Contains("duplicate key", da.Crear(new VOCargo("R1", "Otra vez")));
        }

        [Fact]
        public void Sin_base_de_datos_crear_cambiar_y_eliminar_devuelven_el_error()
        {
            // Six access objects, employee and shift among them, each with one value to write
            // under code X1.
            var catalogos = new Dictionary<IDataCRUDgral, VOEntidadBasica>
            {
                { new DACargo(), new VOCargo("X1", "X") }, { new DACenCosto(), new VOCenCosto("X1", "X") },
                { new DAClasificador(), new VOClasificador("X1", "X") }, { new DASucursal(), new VOSucursal("X1", "X") },
                { new DAEmpleado(), new VOEmpleado { Codigo = "X1" } }, { new DATurno(), new VOTurno("X1", "X", 1, 1, DateTime.Today) }
            };
            // With no database reachable, each Crear, Actualizar and Eliminar returns a message
            // containing "noexiste" instead of throwing.
            Datos.SinBaseDeDatos(() =>
            {
                foreach (var c in catalogos)
                    Assert.All(new[] { c.Key.Crear(c.Value), c.Key.Actualizar(c.Value), c.Key.Eliminar("X1") }, m => Assert.Contains("noexiste", m));
            });
        }

        [Fact]
        public void Cargo_en_uso_no_se_elimina()
        {
            Datos.Catalogo(new DACargo(), new VOCargo("U1", "En uso"));
            var emp = Datos.Empleado("9101");
            emp.Cargo = "U1";
            // Linking employee 9101 to cargo U1 makes its delete fail on the foreign key, returned
            // as a message, and the row stays.
            Assert.Equal("OK", new DAEmpleado().Actualizar(emp));
            Assert.Contains("foreign key", new DACargo().Eliminar("U1"));
            Assert.NotNull(new DACargo().Buscar("U1"));
        }

        [Fact]
        public void Festivo_se_crea_busca_lista_y_elimina()
        {
            var da = new DAFestivos();
            var fecha = new DateTime(2030, 12, 25);
            // Holidays are keyed by the short date string of the current culture.
            da.Eliminar(fecha.ToShortDateString());
            Assert.Equal("OK", da.Crear(new VOFestivos(fecha, "Navidad")));
            Assert.Equal("OK", da.Actualizar(new VOFestivos(fecha, "Navidad 2030")));
            Assert.Equal("Navidad 2030", da.Buscar(fecha.ToShortDateString()).Descripcion);
            // DiaFestivo reads the holiday table, so it is true after Crear and false again after
            // Eliminar.
            Assert.True(VOLiqTurnos.DiaFestivo(fecha));
            Assert.Contains(da.GetALL(), f => ((VOFestivos)f).FechaFes == fecha);
            Assert.Equal("OK", da.Eliminar(fecha.ToShortDateString()));
            Assert.Null(da.Buscar(fecha.ToShortDateString()));
            Assert.False(VOLiqTurnos.DiaFestivo(fecha));

            // Day first in the program's culture, month first in the database.
            var abril = new DateTime(2030, 4, 3);
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            // es-CO writes the short date day first; the previous culture is put back in finally
            // so later tests keep theirs.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
            try
            {
                Assert.Equal("OK", da.Crear(new VOFestivos(abril, "Abril")));
                Assert.Equal("OK", da.Eliminar(abril.ToShortDateString()));
                Assert.Null(da.Buscar(abril.ToShortDateString()));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }

        [Fact]
        public void Plantilla_de_huella_se_crea_actualiza_lista_y_elimina()
        {
            Datos.Empleado("9102");
            Assert.Equal("OK", new VOFPT(3, "9102", "TPL-A", 5, 1).Crear());
            // Crear on an existing finger updates it.
            Assert.Equal("OK", new VOFPT(3, "9102", "TPL-B", 5, 2).Crear());
            // Single shows the second Crear replaced finger 3 instead of adding a row; template
            // and flag are those of the second call.
            var huella = DAFPT.Get_FPTemplate("9102").Single();
            Assert.Equal(new object[] { 3, "TPL-B", 5, 2 }, new object[] { huella.FingerId, huella.FPtemplate, huella.LeghtFPT, huella.Flag });
            Assert.Contains(DAFPT.GetAll_FPT(), h => h.EmpleadoId == "9102" && h.FPtemplate == "TPL-B");
            Assert.Equal("OK", VOFPT.Eliminar(3, "9102"));
            Assert.Null(DAFPT.Buscar(3, "9102"));
        }

        [Fact]
        public void Empleado_se_crea_cambia_busca_y_elimina()
        {
            var da = new DAEmpleado();
            // Datos.Empleado seeds the employee; the fields changed below are written with
            // Actualizar.
            var emp = Datos.Empleado("9103");
            emp.Descripcion = "Ana Pérez";
            emp.FechaFinal = new DateTime(2031, 6, 30);
            emp.Confianza = true;
            emp.Privilegio = 3;
            emp.FechaNacimiento = new DateTime(1990, 4, 15);
            Assert.Equal("OK", da.Actualizar(emp));
            var leido = (VOEmpleado)da.TraeDato("9103");
            // Values seeded by Datos.Empleado (identification "99103", type 1, salary 2,400,000,
            // state 1, branch S1) come back next to the ones changed here.
            Assert.Equal(new object[] { "Ana Pérez", "99103", 1, 2400000m, 1, "S1", true, 3, new DateTime(2031, 6, 30), new DateTime(1990, 4, 15) },
                new object[] { leido.Descripcion, leido.Identificacion, leido.TipoIdentificacionId, leido.Sueldo, leido.EstadoId, leido.SucursalId, leido.Confianza, leido.Privilegio, leido.FechaFinal, leido.FechaNacimiento });
            Assert.True(DAEmpleado.Existe_en_BD("9103"));
            // "ana pé" finds "Ana Pérez" regardless of case, accent included.
            Assert.Equal(new[] { "9103" }, da.TraeListaDatos("Descripcion", "ana pé").Select(e => e.Codigo));
            Assert.Equal("OK", da.Eliminar("9103"));
            Assert.Null(da.Buscar("9103"));
            Assert.False(DAEmpleado.Existe_en_BD("9103"));
        }

        [Fact]
        public void Todos_los_empleados_se_listan()
        {
            Datos.Empleado("9108");
            Assert.Contains(new DAEmpleado().GetALL(), e => e.Codigo == "9108" && e.Descripcion == "Empleado 9108");
        }

        [Fact]
        public void Foto_del_empleado_vuelve_como_se_guardo_y_se_conserva_al_actualizar_sin_foto()
        {
            var emp = Datos.Empleado("9104");
            Assert.Null(DAEmpleado.CargarFoto("9104"));
            // The bytes include 0 and 255 so the round trip covers both ends of the byte range.
            emp.ArrImagen = new byte[] { 0, 1, 2, 250, 255 };
            Assert.Equal("OK", new DAEmpleado().Actualizar(emp));
            // Updating with no photo keeps the stored one rather than clearing it.
            emp.ArrImagen = null;
            Assert.Equal("OK", new DAEmpleado().Actualizar(emp));
            Assert.Equal(new byte[] { 0, 1, 2, 250, 255 }, DAEmpleado.CargarFoto("9104"));
        }

        [Fact]
        public void Listas_de_empleados_toman_cero_como_todos()
        {
            Datos.Empleado("9105", "S1", 1000m);
            Datos.Empleado("9106", "S2", 2000m, confianza: true);
            // "0" in every filter means all, and a null date skips the period filter.
            var todos = DAEmpleado.TraeLista_Empleados("0", "0", "0", "0", (DateTime?)null).Select(e => e.Codigo).ToList();
            Assert.Contains("9105", todos);
            Assert.Contains("9106", todos);
            // Branch S2 picks only 9106.
            Assert.Equal(new[] { "9106" }, DAEmpleado.TraeLista_Empleados("0", "S2", "0", "0", (DateTime?)null).Select(e => e.Codigo));

            // A March 2024 period returns the row with salary 2000 and Confianza true; a January
            // 2023 period returns nothing.
            var periodo = DAEmpleado.TraeLista_Empleados("9106", "0", "0", "0", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)).Single();
            Assert.Equal(new object[] { 2000m, true }, new object[] { periodo.Sueldo, periodo.Confianza });
            Assert.Empty(DAEmpleado.TraeLista_Empleados("9106", "0", "0", "0", new DateTime(2023, 1, 1), new DateTime(2023, 1, 31)));
        }

        [Fact]
        public void Estados_y_empleados_activos()
        {
            // States read in the order Inactivo, Activo; setting EstadoId to 0 drops the active
            // count by one.
            Assert.Equal(new[] { "Inactivo", "Activo" }, DAEstadosEmp.Get_EstadosEmp().Select(e => e.Descripcion));
            var emp = Datos.Empleado("9107");
            int activos = DAEmpleado.Empleados_Activos();
            emp.EstadoId = 0;
            new DAEmpleado().Actualizar(emp);
            Assert.Equal(activos - 1, DAEmpleado.Empleados_Activos());
        }
    }
}
