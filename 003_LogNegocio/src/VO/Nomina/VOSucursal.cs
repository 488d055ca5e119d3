namespace LogNegocio.VO.Nomina
{
    /// <summary>
    /// A branch: code and name.
    /// </summary>
    public class VOSucursal : VOEntidadBasica
    {
        public VOSucursal() { }
        public VOSucursal(string codigo, string descripcion)
        {
            Codigo = codigo;
            Descripcion = descripcion;
        }
    }
}
