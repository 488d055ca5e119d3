namespace LogNegocio.VO.Nomina
{
    /// <summary>
    /// Entidad que representa la interface para exportar los desprendibles de pago a SIIGO
    /// </summary>
    public class VOSiigo
    {
        #region Miembros privados

        /// <summary>
        /// The strings start as string.Empty and the quantities as 0, so an unset field holds an
        /// empty or zero value rather than null.
        /// </summary>
        private string empleadoId = string.Empty; //EmpleadoId
        private string identificacion = string.Empty; //Identificacion
        private string sucursal = string.Empty; // Codigo Sucursal
        private string cCosto = string.Empty; //CCosto
        private string subCCosto = string.Empty; //SubCCosto

        /// <summary>
        /// The quantities use decimal, so fractional hours such as 1.5 are kept exactly, with no
        /// binary rounding.
        /// </summary>
        private decimal liq_RN_CANT = 0.0m; //Cantidad RN
        private decimal liq_HE_D_CANT = 0.0m; //Cantidad HE Diurna
        private decimal liq_HE_N_CANT = 0.0m; //Cantidad HE Nocturna
        private decimal liq_DF_D_CANT = 0.0m; //Cantidad DF Diurna
        private decimal liq_DF_N_CANT = 0.0m; //Cantidad DF Nocturna
        private decimal liq_HE_F_D_CANT = 0.0m; //Cantidad  HE  Fest Diurna
        private decimal liq_HE_F_N_CANT = 0.0m; //Cantidad HE Fest Nocturna
        #endregion

        #region Miembros publicos

        /// <summary>
        /// Indica el Empleado al que se le aplica la interface
        /// </summary>
        /// <value>Valor del Empleado</value>
        public string EmpleadoId { get { return empleadoId; } set { empleadoId = value; } }
        /// <summary>
        /// Número de Identificación del Empleado
        /// </summary>
        /// <value>Número de identificación del Empleado</value>
        public string Identificacion { get { return identificacion; } set { identificacion = value; } }
        ///<summary>
        ///Código Sucursal en SIIGO
        ///</summary>
        public string Sucursal { get { return sucursal; } set { sucursal = value; } }
        ///<summary>
        ///Centro de Costo en SIIGO
        ///</summary>
        public string CCosto { get { return cCosto; } set { cCosto = value; } }
        ///<summary>
        ///Subcentro de Costo en SIIGO
        ///</summary>
        public string SubCCosto { get { return subCCosto; } set { subCCosto = value; } }        
        ///<summary>
        ///Cantidad del Recargo Nocturno en Horas
        ///</summary>
        public decimal Liq_RN_CANT { get { return liq_RN_CANT; } set { liq_RN_CANT = value; } }
        /// <summary>
        /// Cantidad en Horas Extra Diurna
        /// </summary>
        public decimal Liq_HE_D_CANT { get { return liq_HE_D_CANT; } set { liq_HE_D_CANT = value; } }
        /// <summary>
        /// Like the properties above, these setters accept any decimal, including negative values,
        /// without checks.
        /// </summary>
        public decimal Liq_HE_N_CANT { get { return liq_HE_N_CANT; } set { liq_HE_N_CANT = value; } }
        public decimal Liq_DF_D_CANT { get { return liq_DF_D_CANT; } set { liq_DF_D_CANT = value; } }
        public decimal Liq_DF_N_CANT { get { return liq_DF_N_CANT; } set { liq_DF_N_CANT = value; } }
        public decimal Liq_HE_F_D_CANT { get { return liq_HE_F_D_CANT; } set { liq_HE_F_D_CANT = value; } }
        public decimal Liq_HE_F_N_CANT { get { return liq_HE_F_N_CANT; } set { liq_HE_F_N_CANT = value; } }
        
        #endregion
        #region Contructor
        ///<summary>
        ///Constructor de la clase
        ///</summary>
        public VOSiigo() { }
        #endregion

    }
}
