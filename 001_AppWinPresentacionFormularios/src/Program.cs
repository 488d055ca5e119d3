/*
 * Start-up tests the configured database connection first, then runs either the main window or the
 * connection setup form as the application's main form.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using AppWinPresentacion.Formularios.Nomina;
using AppWinPresentacion.Formularios.Seguridad;

namespace AppWinPresentacion
{
    static class Program
    {
        /// <summary>
        /// Opens the main window, or the connection setup when the BDConexion database cannot be
        /// reached.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (Conecta())
                Application.Run(frmLiqTurnos.Instance(null, null));
            else
                Application.Run(ConnectionForm.Instance());
        }

        private static bool Conecta()
        {
            try
            {
                // Opening and disposing at once only checks that the server can be reached. A
                // missing BDConexion entry throws on the null lookup and is caught below as a
                // failure.
                using (SqlConnection cnx = new SqlConnection(ConfigurationManager.ConnectionStrings["BDConexion"].ConnectionString))
                    cnx.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
