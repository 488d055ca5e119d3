using LogNegocio.DA.Seguridad;

namespace LogNegocio.VO.Seguridad
{
    /// <summary>
    /// The company licence: Codkey1 is the most active employees allowed ("0" = no limit).
    /// </summary>
    public class VOEmpresa
    {
        public string Nombre { get; set; }
        public string Nit { get; set; }
        public string DigVer { get; set; }
        public string Codkey1 { get; set; }
        public string Codkey2 { get; set; }

        /// <summary>
        /// Reads the company licence; with none, Codkey1 stays empty.
        /// </summary>
        public void Get_DatosEmpresa()
        {
            DALicPC.Get_LicenciaEmpresa(this);
        }
    }
}
