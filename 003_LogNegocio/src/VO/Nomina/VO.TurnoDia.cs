/*
 * Holds one day of a shift as plain data: the parent shift id, the day number and its text, the
 * assigned schedule id and text, a selection flag and a day type, with no logic or validation of
 * its own.
 */
using System;

namespace LogNegocio.VO.Nomina
{
	///<summary>
	///Clase TurnoDia 
	///Descripción  :  Clase con atributos y getters y setters de  TurnoDia  
	///Archivo      :  TurnoDia.cs
	///</summary >
    public class VOTurnoDia
	{
		#region Atributos 
		private String turnoIdPadre;
		/// <summary>
		/// Stored as given; nothing here checks its range.
		/// </summary>
		private int dia;
		private String diaStr;
		private String horarioId;
		private String horarioStr;
		private Boolean seleccionado;
		private String tipoDia;
		#endregion
		#region Propiedades
		public String TurnoIdPadre
		{
			get {	return turnoIdPadre;	}
			set {	turnoIdPadre = value;	}
		}
		public int Dia
		{
			get {	return dia;	}
			set {	dia = value;	}
		}
		public String DiaStr
		{
			get {	return diaStr;	}
			set {	diaStr = value;	}
		}
		public String HorarioId
		{
			get {	return horarioId;	}
			set {	horarioId = value;	}
		}
		public String HorarioStr
		{
			get {	return horarioStr;	}
			set {	horarioStr = value;	}
		}
		public Boolean Seleccionado
		{
			get {	return seleccionado;	}
			set {	seleccionado = value;	}
		}
		public String TipoDia
		{
			get {	return tipoDia;	}
			set {	tipoDia = value;	}
		}
		#endregion
		#region Constructores
		/// <summary>
		///Constructor por defecto VOTurnoDia
		/// </summary>
		public VOTurnoDia() { }

		/// <summary>
		///Constructor con parametros 
		/// </summary>
		public VOTurnoDia(String pTurnoIdPadre, int pDia, string pHorarioId, 
			string pHorarioStr) 
		{ 
			// Only four values are set; DiaStr and TipoDia stay null and Seleccionado stays false
			// until assigned through their properties.
			this.TurnoIdPadre = pTurnoIdPadre;
            this.Dia = pDia;
			this.HorarioId = pHorarioId;
			this.HorarioStr = pHorarioStr;
		}
		#endregion
    }
}
