namespace LogNegocio.VO.Generales
{
    /// <summary>
    /// Clase para almacenar los mensajes que se guardan en la tabla LogProceso al ejecutar un proceso.
    /// </summary>
    public class VOLogProceso : VOEntidadBasica
    {
        /// <summary>
        /// Tipo de msg pude ser: E error, A alerta, I informativo, 
        /// </summary>
        public string TipoMsg { get; set; }
        /// <summary>
        /// Texto del msg que se desea guardar
        /// </summary>
        public string Mensaje { get; set; }             

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public VOLogProceso() { }
        /// <summary>
        /// Constructor de la clase con sus atributos
        /// </summary>
        /// <param name="codigo">Código del proceso</param>
        /// <param name="descripcion">Descripción del procesoS</param>
        /// <param name="pTipoMsg">Tipo de mensaje </param>
        /// <param name="pMensaje">Texto del mensaje</param>
        public VOLogProceso(string codigo, string descripcion, string pTipoMsg, string pMensaje)
        {
            // Id is not set here and stays 0.
            this.Codigo = codigo;
            this.Descripcion = descripcion;
            this.TipoMsg = pTipoMsg;
            this.Mensaje = pMensaje;
        }


        /// <summary>
        /// Copies Codigo, Descripcion, TipoMsg and Mensaje only. Id is not copied, so the clone
        /// always has Id 0. The strings are immutable, so the copies can share them.
        /// </summary>
        public VOLogProceso Clone()
        {
            return new VOLogProceso(this.Codigo, this.Descripcion, this.TipoMsg, this.Mensaje);
        }
    }
}
