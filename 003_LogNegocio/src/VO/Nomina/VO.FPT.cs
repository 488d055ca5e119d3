using System;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
{
    /// <summary>
    /// Entidad FPT
    /// </summary>
    public class VOFPT
    {
        /// <summary>
        /// Identificador del dedo dectilar (ver enumeracion)
        /// </summary>
        private int fingerId;
        /// <summary>
        /// Values follow eFingerId, 0 to 9.
        /// </summary>
        public int FingerId
        {
            get { return fingerId; }
            set { fingerId = value; }
        }
        /// <summary>
        /// Identificador del empleado.
        /// </summary>
        private String empleadoId;
        public String EmpleadoId
        {
            get { return empleadoId; }
            set { empleadoId = value; }
        }
        /// <summary>
        /// Plantilla en string UTF8
        /// </summary>
        private String fPtemplate_Str;
        /// <summary>
        /// The string template and fPtemplate_Bytes are independent fields; setting one never
        /// updates the other.
        /// </summary>
        public String FPtemplate
        {
            get { return fPtemplate_Str; }
            set { fPtemplate_Str = value; }
        }
        /// <summary>
        /// Plantilla en vector de bytes
        /// </summary>
        private byte[] _fPtemplate_Bytes;
        public byte[] fPtemplate_Bytes
        {
            get { return _fPtemplate_Bytes; }
            set { _fPtemplate_Bytes = value; }
        }
        /// <summary>
        /// Longitud de la plantilla
        /// </summary>
        private int leghtFPT;
        /// <summary>
        /// Set by the caller, not derived from either template.
        /// </summary>
        public int LeghtFPT
        {
            get { return leghtFPT; }
            set { leghtFPT = value; }
        }
        /// <summary>
        /// Falg en entero para determinar estado activo del finger.
        /// </summary>
        private int flag;
        public int Flag
        {
            get { return flag; }
            set { flag = value; }
        }
        /// <summary>
        /// Instancia de la capa de datos VOFPT
        /// </summary>
        DAFPT objDAFPT=new DAFPT();
        #region Constructores

        /// <summary>
        /// Every instance, including one built by this constructor, creates its own DAFPT.
        /// </summary>
        public VOFPT()
        {
        }
        /// <summary>
        /// Fills the string template only; fPtemplate_Bytes stays null.
        /// </summary>
        public VOFPT(int pFingerId, String pEmpleadoId, String pFPtemplate, int pLeghtFPT, int pFlag)
        {
               this.fingerId=pFingerId;
                this.empleadoId=pEmpleadoId;
                this.fPtemplate_Str=pFPtemplate;
                this.leghtFPT=pLeghtFPT;
                this.flag=pFlag;
        }
        #endregion 
        #region Metodos de conexion DA

        /// <summary>
        /// Works as an upsert keyed on finger and employee: an existing record is updated,
        /// otherwise one is created. The lookup and the write are two separate data-layer calls.
        /// </summary>
        public String Crear()
        {
            if (Buscar()!=null)
                return objDAFPT.Actualizar(this);
            else
                return objDAFPT.Crear(this);
        }

        public String Actualizar()
        {
            return objDAFPT.Actualizar(this);
        }
        /// <summary>
        /// Returns the record found by DAFPT, not this instance.
        /// </summary>
        public VOFPT Buscar()
        {
            return DAFPT.Buscar(this.fingerId, this.empleadoId);
        }
        /// <summary>
        /// Static, because deletion needs only the key pair, not a loaded instance.
        /// </summary>
        public static String  Eliminar(int pFingerId, String pEmpleadoId)
        {
            return DAFPT.Eliminar(pFingerId, pEmpleadoId);
        }
        #endregion

        #region Enumeraciones
        /// <summary>
        /// Entero para referenciar el tipo de dedo dactilar
        /// </summary>
        public enum eFingerId { Izq0_Menique = 0, Izq1_Anular = 1, Izq2_Corazon = 2, Izq3_Indice = 3, Izq4_Pulgar = 4, Der5_Pulgar = 5, Der6_Indice = 6, Der7_Corazon = 7, Der8_Anular = 8, Der9_Menique = 9 }
        #endregion 

    }
}
