namespace LogNegocio.VO.Seguridad
{
    /// <summary>
    /// A user of the program. Password holds the plain text; the data layer stores it encrypted.
    /// </summary>
    public class VOUsuario
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Correo { get; set; }
        public bool Estado { get; set; }
        public VOPerfil Perfil { get; set; }

        public VOUsuario(int id, string userName, string password, string correo, bool estado, VOPerfil perfil)
        {
            Id = id;
            UserName = userName;
            Password = password;
            Correo = correo;
            Estado = estado;
            Perfil = perfil;
        }
    }
}
