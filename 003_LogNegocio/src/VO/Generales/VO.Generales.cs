namespace LogNegocio.VO.Generales
{
    /// <summary>Generales
    /// </summary>
    public class VOGenerales : VOEntidadBasica
    {
        /// <summary>
        /// Indica el tipo del dato
        /// </summary>
        public int TipoDato { get; set; }
        /// <summary>
        /// Valor del
        /// </summary>
        public string Valor { get; set; }
        /// <summary>
        /// Indica si el registro es importado por el sistema
        /// </summary>
        public bool DelSistema { get; set; }
        
        

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public VOGenerales() { }

        /// <summary>
        /// Constructor con parametros
        /// </summary>
        /// <param name="codigo">codio del dato general</param>
        /// <param name="descripcion">Descripción del parametro</param>
        /// <param name="tipoDato">Tipo del parametro</param>
        /// <param name="valor">Valor del parametro</param>
        public VOGenerales(string codigo, string descripcion, int tipoDato, string valor, bool pDelSistema)
        {
            // Id is not set here and stays 0.
            this.Codigo = codigo;
            this.Descripcion = descripcion;
            // Holds the integer value of an eTipoDato member.
            this.TipoDato = tipoDato;
            this.Valor = valor;
            this.DelSistema = pDelSistema;            
        }

        /// <summary>
        /// Stored as an int in TipoDato. No member has the value 0, so the default TipoDato left by
        /// the parameterless constructor matches none of them.
        /// </summary>
        public enum eTipoDato
        {
            Numerico = 1,
            Caracter = 2,
            Fecha = 3,
            Booleano = 4,
            Redondeo = 5
        }
    }
}
