namespace LogNegocio.VO.Seguridad
{
    /// <summary>
    /// A module of the program that a profile may use. The enum values are the MOD_ID rows of the
    /// modules table.
    /// </summary>
    public class VOModulo
    {
        public enum Modulo { LiquidacionTurnos = 1, Reportes = 2, Dispositivos = 3, Seguridad = 4 }

        public int Id { get; set; }
        public string Nombre { get; set; }

        public VOModulo(int modId, string modNombre)
        {
            Id = modId;
            Nombre = modNombre;
        }
    }
}
