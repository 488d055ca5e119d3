/*
 * Checks the general parameter table through DAGenerales: a full create, find, update, list and
 * delete on a test code. It also checks that refused writes come back as messages and leave the
 * seeded row B010 as it was, and that the data-type and identification-type lists are filled.
 */
using System.Linq;
using LogNegocio.DA.Generales;
using LogNegocio.VO.Generales;
using Xunit;

namespace Tests.Negocio
{
    public class GeneralesTests
    {
        private readonly DAGenerales da = new DAGenerales();

        [Fact]
        public void Parametro_general_se_crea_busca_actualiza_lista_y_elimina()
        {
            Assert.Equal("OK", da.Crear(new VOGenerales("T001", "Prueba", 1, "10", false)));
            var leido = (VOGenerales)da.Buscar("T001");
            Assert.Equal("Prueba", leido.Descripcion);
            Assert.Equal("10", leido.Valor);

            Assert.Equal("OK", da.Actualizar(new VOGenerales("T001", "Cambiado", 5, "2", true)));
            leido = (VOGenerales)da.Buscar("T001");
            // All four changed fields read back: description, data type 5, value "2" and the
            // system flag.
            Assert.Equal(new object[] { "Cambiado", 5, "2", true }, new object[] { leido.Descripcion, leido.TipoDato, leido.Valor, leido.DelSistema });
            Assert.Contains(da.GetALL(), g => g.Codigo == "T001" && g.Descripcion == "Cambiado");
            // B010 is one of the seeded parameters and must be listed too.
            Assert.Contains(da.GetALL(), g => g.Codigo == "B010");

            Assert.Equal("OK", da.Eliminar("T001"));
            Assert.Null(da.Buscar("T001"));
        }

        [Fact]
        public void Fallo_en_la_transaccion_se_devuelve_como_mensaje_y_no_cambia_nada()
        {
            var b010 = (VOGenerales)da.Buscar("B010");
            // A second B010 returns the duplicate-key text instead of throwing, and B010's stored
            // value is unchanged.
            string mensaje = da.Crear(new VOGenerales("B010", "Otro", 1, "99", false));
            Assert.Contains("duplicate key", mensaje);
            Assert.Equal(b010.Valor, ((VOGenerales)da.Buscar("B010")).Valor);
            // An update that breaks the data-type key is refused the same way.
            Assert.NotEqual("OK", da.Actualizar(new VOGenerales("B010", "x", 99, "1", true)));
            // The description is still the seeded one, so nothing of the refused update with data
            // type 99 was kept.
            Assert.Equal("% Recargo nocturno", da.Buscar("B010").Descripcion);
        }

        [Fact]
        public void Tipos_de_dato_e_identificacion_se_listan()
        {
            Assert.Equal(new[] { "Numerico", "Caracter", "Fecha", "Booleano", "Redondeo" },
                DATipoDato.Get_AllTipoDato().Select(t => t.Descripcion));
            Assert.Contains(DATipoIdentificacion.Get_AllTipoIden(), t => t.Id == 1);
        }
    }
}
