/*
 * Reads the connection string named BDConexion from the application configuration.
 */
using System;
using System.Configuration;

namespace Reportes.DA
{
    public static class Connect
    {
        public static String getConexion()
        {
            return ConfigurationManager.ConnectionStrings["BDConexion"].ConnectionString;
        }
    }
}
