#region Using Directives

using System.Data.SqlClient;
using System.Configuration;

#endregion

namespace LogNegocio.DA
{
    /// <summary>
    /// Every data access class here opens its own connection from this one connection string entry.
    /// </summary>
    public static class Connect
    {
        public static string getConexion()
        {
            // Throws NullReferenceException if the config file has no "BDConexion" entry, so every
            // caller fails as soon as it asks for the connection.
            return ConfigurationManager.ConnectionStrings["BDConexion"].ConnectionString;
        }   
    }  
}
