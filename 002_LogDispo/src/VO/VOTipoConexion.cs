namespace LogDispo.VO
{
    /// <summary>
    /// A way of connecting to a clock.
    /// </summary>
    public class VOTipoConexion
    {
        public int Id { get; set; }
        public string Nombre { get; set; }

        public VOTipoConexion(int id, string nombre)
        {
            this.Id = id;
            this.Nombre = nombre;
        }
    }
}
