namespace LogNegocio.VO.Nomina
{
    /// <summary>
    /// An employee state: numeric id and name.
    /// </summary>
    public class VOEstadosEmp : VOEntidadBasica
    {
        public VOEstadosEmp(int id, string descripcion)
        {
            this.Id = id;
            this.Descripcion = descripcion;
        }
    }
}
