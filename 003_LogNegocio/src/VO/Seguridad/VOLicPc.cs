using System;

namespace LogNegocio.VO.Seguridad
{
    /// <summary>
    /// The licence of one computer, identified by its CPU id and disk id.
    /// </summary>
    public class VOLicPc
    {
        public string CpuId { get; set; }
        public string HdId { get; set; }
        public string PcName { get; set; }
        public string KeyValid { get; set; }
        public DateTime? LastLogIn { get; set; }

        public VOLicPc(string cpuId, string hdId, string pcName, string keyValid, DateTime? lastLogIn)
        {
            CpuId = cpuId;
            HdId = hdId;
            PcName = pcName;
            KeyValid = keyValid;
            LastLogIn = lastLogIn;
        }
    }
}
