namespace LogNegocio.VO
{
    /// <summary>
    /// Implementa la descripción básica de una entidad
    /// </summary>
    public class VOEntidadBasica
    {
       /// <summary>
       /// Gets or Sets Identificador de la entidad
       /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Código de la entidad
        /// </summary>
        public string Codigo { get; set; }
        /// <summary>
        /// Descripción de la entidad
        /// </summary>
        public virtual string Descripcion { get; set; }

    }
}
