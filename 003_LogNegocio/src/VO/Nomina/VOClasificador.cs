/*
 * Value object for a classifier that reuses the code and description of VOEntidadBasica, set
 * either later or through the two-argument constructor.
 */
using LogNegocio.DA;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
    {
    public class VOClasificador:VOEntidadBasica
        {
        #region "Constructor"
            public VOClasificador() { }
            public VOClasificador(string codigo, string descripcion)
                {
                Codigo = codigo;
                Descripcion = descripcion;
                }
        #endregion
        }

    }
