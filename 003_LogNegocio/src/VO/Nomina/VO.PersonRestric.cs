namespace LogNegocio.VO.Nomina
{
	///<summary>
	///Clase PersonRestric  Fecha:  19/11/2010 
	///Descripción  :  Clase que hereda de VOEntidadBasica con atributos y getters y setters de  PersonRestric  
	///Archivo      :  PersonRestric.cs
	///</summary >
    public class VOPersonRestric: VOEntidadBasica
    {   
		private string empresa;
		
		#region Getters y Setters
		public string Empresa
		{
			get {	return empresa;	}
			set {	empresa = value;	}
		}
			
		#endregion
		#region Constructores
		/// <summary>
		///Constructor por defecto VOPersonRestric
		/// </summary>
		public VOPersonRestric() {}
		
		/// <summary>
		///Constructor con parametros VOPersonRestric
		/// </summary>
		public VOPersonRestric(string codigo, string descripcion, string pEmpresa)
		{
			// Id is not set and stays 0. Assigning the field directly has the same effect as the
			// Empresa property.
			this.Codigo = codigo;
			this.Descripcion = descripcion;
			this.empresa = pEmpresa;
		}
        #endregion
    }
}
