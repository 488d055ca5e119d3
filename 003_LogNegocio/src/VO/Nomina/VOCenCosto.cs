/*
 * Value object for a cost centre with only the inherited code and description; one constructor is
 * empty and the other fills both fields.
 */
using LogNegocio.DA;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
    {
    public class VOCenCosto:VOEntidadBasica
        {
        #region "Constructor"
            public VOCenCosto() { }
            public VOCenCosto(string codigo, string descripcion)
                {
                Codigo = codigo;
                Descripcion = descripcion;
                }
        #endregion
        }

    }
