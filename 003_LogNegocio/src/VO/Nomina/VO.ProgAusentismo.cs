using System;
using LogNegocio.DA;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
{
	///<summary>
	///Clase ProgAusentismo  Fecha:  05/12/2007 
	///Descripción  :  Clase que hereda de VOEntidadBasica con atributos y getters y setters de  ProgAusentismo  
	///Archivo      :  ProgAusentismo.cs
	///</summary >
    public class VOProgAusentismo : VOEntidadBasica
    {
		/// <summary>
		/// TipoAusentismoId holds the type key, and TipoAusentismoStr holds its separate text;
		/// neither is derived from the other.
		/// </summary>
		private string _tipoAusentismoId;
		private String _tipoAusentismoSTR;
		private string _empleadoID;
		/// <summary>
		/// The absence dates are not nullable. The parameterless constructor leaves them at
		/// DateTime.MinValue.
		/// </summary>
		private DateTime _fecAus_Inicio;
		private DateTime _fecAus_Fin;
		private bool _pagarTiempo;
		/// <summary>
		/// The payment dates are nullable, so they can stay empty, for example when PagarTiempo is
		/// false.
		/// </summary>
		private DateTime? _fecPagar_Inicio;
		private DateTime? _fecPagar_Fin;
		
		#region Getters y Setters
        /// <summary>
        /// Gets or Sets TipoAusentismoID
        /// </summary>
		public string TipoAusentismoId
		{
			get { return this._tipoAusentismoId;  }
			set { this._tipoAusentismoId = value; }
		}
		/// <summary>
		/// Gets or Sets TipoAusentismo String
		/// </summary>
		public String TipoAusentismoStr
		{
			get { return this._tipoAusentismoSTR;  }
			set { this._tipoAusentismoSTR = value; }
		}
		/// <summary>
		/// Gets or sets EmpleadoId
		/// </summary>
		public string EmpleadoId
		{
            get { return this._empleadoID; }
            set { this._empleadoID = value; }
		}
		/// <summary>
		/// Gets or sets FecAus_Inicio
		/// </summary>
		public DateTime FecAus_Inicio
		{
			get { return _fecAus_Inicio;	}
			set { _fecAus_Inicio = value;	}
		}
		/// <summary>
		/// Gets or sets FecAus_Fin
		/// </summary>
		public DateTime FecAus_Fin
		{
			get { return _fecAus_Fin;	}
			set { _fecAus_Fin = value;	}
		}
		/// <summary>
		/// Gets or sets  PagarTiempo
		/// </summary>
		public bool PagarTiempo
		{
			get { return _pagarTiempo;	}
			set { _pagarTiempo = value;	}
		}
		/// <summary>
		/// Gets or Sets FecPagar_Inicio
		/// </summary>
		public DateTime? FecPagar_Inicio
		{
			get { return _fecPagar_Inicio;	}
			set { _fecPagar_Inicio = value;	}
		}
		/// <summary>
		/// Gets or sets FecPagar_Fin
		/// </summary>
		public DateTime? FecPagar_Fin
		{
			get { return _fecPagar_Fin;	}
			set { _fecPagar_Fin = value;	}
        }
        #endregion
        #region Contructores
        /// <summary>
        ///Constructor por defecto ProgAusentismo 
        /// </summary>
        public VOProgAusentismo() { }
        /// <summary>
        ///Constructor con parametros ProgAusentismo 
        /// </summary>
        public VOProgAusentismo(int pIdProgAusentismo, String pTipoAusentismoId, String pTipoAusentismoSTR, string pEmpleadoID, DateTime pFecAus_Inicio, DateTime pFecAus_Fin, bool pPagarTiempo, DateTime? pFecPagar_Inicio, DateTime? pFecPagar_Fin)
        {
            this.Id = pIdProgAusentismo;
            // Descripcion is forced to an empty string; Codigo is not set and stays null.
            this.Descripcion = "";
            this.EmpleadoId = pEmpleadoID;
            this.TipoAusentismoId = pTipoAusentismoId;
            this.TipoAusentismoStr = pTipoAusentismoSTR;
            this.FecAus_Inicio = pFecAus_Inicio;
            this.FecAus_Fin = pFecAus_Fin;
            this.PagarTiempo = pPagarTiempo;
            this.FecPagar_Inicio = pFecPagar_Inicio;
            this.FecPagar_Fin = pFecPagar_Fin;
        }
        #endregion
        /// <summary>
        ///  Instancia de la capa DA ProgAusentismo
        /// </summary>
        private IDataCRUDgral IDataAusentismo = new DAProgAusentismo();

        #region Métodos DA
        /// <summary>
        /// Crea un registro de Programación de Ausentismo
        /// </summary>
        public void Crear()
        {
            // Each instance creates its own DAProgAusentismo, and all three operations pass
            // through IDataCRUDgral.
            IDataAusentismo.Crear(this);
        }
        /// <summary>
        /// Actuliza un registro de Programación de Ausentismo
        /// </summary>
        public void Actualizar()
        {
            IDataAusentismo.Actualizar(this);
        }
        /// <summary>
        /// Elimina un registro de Programación de Ausentismo
        /// </summary>
        public void Eliminar()
        {
            // Deletion is keyed only on Id, sent as text; an instance left with Id 0 sends "0".
            IDataAusentismo.Eliminar(Id.ToString());
        }
        #endregion

    }
}
