namespace LogNegocio.VO.Generales
{
    /// <summary>
    /// Implementa la descripción de una entidad de tipo TipoDato
    /// </summary>
    public class VOTipoDato : VOEntidadBasica
    {
        #region Constructores
        /// <summary>
        /// Constructor de la clase, recibr  dos parametros
        /// </summary>
        /// <param name="id"></param>
        /// <param name="descripcion"></param>
        public VOTipoDato(int id, string descripcion)
        {
            // Only Id and Descripcion are set; Codigo stays null. There is no parameterless
            // constructor.
            this.Id = id;
            this.Descripcion= descripcion;
        }
        #endregion
    }
}
