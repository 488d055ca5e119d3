namespace LogNegocio.VO.Generales
{
    /// <summary>
    /// Entidad que representa el tipo de los documentos de identidad
    /// </summary>
    public class VOTipoIdentificacion
    {
        //Private Variables
        private int id = 0;
        /// <summary>
        /// The fields start as empty strings rather than null. The only constructor overwrites
        /// them, so passing null there stores null. This class does not derive from
        /// VOEntidadBasica.
        /// </summary>
        private string _codigo = "";
        private string _nombre = "";

        #region Properties
        /// <summary>
        /// Id de la entidad
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Codigo de la entidad
        /// </summary>
        public string Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
        /// <summary>
        /// Nombre de la entidad
        /// </summary>
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
        #endregion

        #region Constructores

        /// <summary>
        /// Constructor de datos iniciales
        /// </summary>
        /// <param name="id">Id de la entidad</param>
        /// <param name="codigo">Código de la entidad</param>
        /// <param name="nombre">Nombre de la entidad</param>
        public VOTipoIdentificacion(int id, string codigo, string nombre)
        {
            this.Id = id;
            this.Codigo = codigo;
            this.Nombre = nombre;
        }
        #endregion

    }
}
