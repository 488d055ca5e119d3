/*
 * Pairs a profile's id and name with the module values it may use; the empty constructor starts an
 * empty list, while the other keeps the caller's own list, so the caller's later changes to it
 * show here.
 */
using System.Collections.Generic;

namespace LogNegocio.VO.Seguridad
{
    /// <summary>
    /// A user profile and the modules it may use.
    /// </summary>
    public class VOPerfil
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public List<VOModulo.Modulo> Modulos { get; set; }

        public VOPerfil()
        {
            Modulos = new List<VOModulo.Modulo>();
        }
        public VOPerfil(int id, string nombre, List<VOModulo.Modulo> modulos)
        {
            Id = id;
            Nombre = nombre;
            Modulos = modulos;
        }
    }
}
