using System.Collections.Generic;
using LogNegocio.VO;

namespace LogNegocio.DA
{
    /// <summary>
    /// Source of the search control (UCBusqueda): the captions of its two columns, one row by code
    /// or id, and the rows whose field Campo matches Filtro.
    /// </summary>
    public interface IDataSourceUCB
    {
        string get_cadCodigo();
        string get_cadDescripcion();
        VOEntidadBasica TraeDato(string Codigo);
        VOEntidadBasica TraeDato(int Id);
        List<VOEntidadBasica> TraeListaDatos(string Campo, string Filtro);
    }
}
