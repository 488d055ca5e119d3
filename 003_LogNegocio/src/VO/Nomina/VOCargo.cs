/*
 * Value object for a charge entry that carries only the code and description from VOEntidadBasica;
 * the two-argument constructor sets both.
 */
using LogNegocio.DA;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
    {
    public class VOCargo:VOEntidadBasica
        {
        #region "Constructor"
            public VOCargo() { }
            public VOCargo(string codigo, string descripcion)
                {
                Codigo = codigo;
                Descripcion = descripcion;
                }
        #endregion
        }

    }
