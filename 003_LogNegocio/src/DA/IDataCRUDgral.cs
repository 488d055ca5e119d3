using System.Collections.Generic;
using LogNegocio.VO;

namespace LogNegocio.DA
{
    /// <summary>
    /// Create, update, delete and find for one entity. Crear, Actualizar and Eliminar return "OK"
    /// or the exception's message; Buscar returns null when nothing is found.
    /// </summary>
    public interface IDataCRUDgral
    {
        string Crear(VOEntidadBasica objEntidadBasica);
        string Actualizar(VOEntidadBasica objEntidadBasica);
        string Eliminar(string idEntidadBasica);
        VOEntidadBasica Buscar(string idEntidadBasica);
        List<VOEntidadBasica> GetALL();
        string get_cadCodigo();
        string get_cadDescripcion();
    }
}
