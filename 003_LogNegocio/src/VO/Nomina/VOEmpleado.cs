using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace LogNegocio.VO.Nomina
{
    /// <summary>
    /// An employee: Codigo is the employee code (the PIN on the clocks) and Descripcion the full
    /// name. The settlement inputs are set by the settlement popup before Liquidar_Turnos.
    /// </summary>
    public class VOEmpleado : VOEntidadBasica
    {
        #region "Datos"
        public string Identificacion { get; set; }
        public int TipoIdentificacionId { get; set; }
        public DateTime? FechaInicio { get; set; }
        public DateTime? FechaFinal { get; set; }
        public decimal Sueldo { get; set; }
        public int? EstadoId { get; set; }
        public string SucursalId { get; set; }
        public string CenCostoId { get; set; }
        public string Clasificador1Id { get; set; }
        public string Cargo { get; set; }
        public DateTime? FechaNacimiento { get; set; }
        public byte[] ArrImagen { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public bool Confianza { get; set; }
        public bool EstadoenDispo { get; set; }
        public int Privilegio { get; set; }
        public string Password { get; set; }
        public List<VOFPT> ArrFPT { get; set; }
        #endregion

        #region "Entradas de la liquidación"
        public List<VOMarcacion> ListaMarcaciones { get; set; }
        public decimal porRN { get; set; }
        public decimal porExt_D { get; set; }
        public decimal porExt_N { get; set; }
        public decimal porDF_D { get; set; }
        public decimal porDF_N { get; set; }
        public decimal porExt_DF_D { get; set; }
        public decimal porExt_DF_N { get; set; }
        public bool VG_PagaHE_sinTurno_Programado { get; set; }
        public int VG_PagaHE_DespuesDeXmin { get; set; }
        public int VG_Redondeo { get; set; }
        public HybridDictionary arrDicc_Horarios { get; set; }
        public List<VOTurno> ListaAllTurnos { get; set; }
        #endregion

        public VOEmpleado()
        {
            ArrFPT = new List<VOFPT>();
            ListaMarcaciones = new List<VOMarcacion>();
        }
    }
}
