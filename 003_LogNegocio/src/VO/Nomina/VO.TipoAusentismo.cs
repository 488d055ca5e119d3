namespace LogNegocio.VO.Nomina
{
    /// <summary>
	///Clase TipoAusentismo  Fecha:  05/12/2007 
	///Descripción  :  Clase que hereda de VOEntidadBasica con atributos y getters y setters de  TipoAusentismo  
	///Archivo      :  TipoAusentismo.cs
	///</summary >
    public class VOTipoAusentismo : VOEntidadBasica
    {
        /// <summary>
        ///Constructor por defecto TipoAusentismo 
        /// </summary>
        public VOTipoAusentismo() { }
        /// <summary>
        ///Constructor con parametros TipoAusentismo 
        /// </summary>
        public VOTipoAusentismo(string codigo, string descripcion) 
        { 
		    // Id is not set and stays 0; only Codigo and Descripcion carry the type.
		    this.Codigo = codigo;
		    this.Descripcion = descripcion;
        }
		
    }
}
