/*
 * An end-to-end check of the first-run connection setup. It copies the built program into a fresh
 * temporary folder and points its saved catalog at a database that does not exist. It then starts
 * the program under mono and types the connection settings into the window that opens, using
 * xdotool at fixed coordinates. After OK, it expects the restarted program's main window and the
 * rewritten connection string in the copied config. Ejecutar runs each external command to
 * completion and returns its trimmed output, which for xdotool search is the id of the window
 * found.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Programa
{
    /// <summary>
    /// The real program in a process of its own, driven with xdotool: OK of the connection setup
    /// saves the configuration and restarts the program, which would restart a test runner.
    /// </summary>
    public class ConexionTests
    {
        private static string Ejecutar(string programa, string argumentos)
        {
            // Standard output is redirected so that xdotool's window id can be read back; reading
            // it to the end before WaitForExit keeps a full pipe from stalling the child.
            var p = Process.Start(new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, RedirectStandardOutput = true });
            string salida = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return salida.Trim();
        }

        [Fact]
        public void Sin_conexion_abre_la_configuracion_y_OK_guarda_BDConexion_y_reinicia()
        {
            string origen = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "001_AppWinPresentacionFormularios", "bin", "Debug", "net48");
            // The "N" format gives 32 hex digits with no hyphens, so each run gets its own folder,
            // whose path is also the pattern pkill matches later.
            string carpeta = Path.Combine(Path.GetTempPath(), "liqturnos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            foreach (string archivo in Directory.GetFiles(origen)) File.Copy(archivo, Path.Combine(carpeta, Path.GetFileName(archivo)));
            string config = Path.Combine(carpeta, "AppWinPresentacion.exe.config");
            // The match stops at the next semicolon, so "Initial Catalog=liqturnos_pruebas;"
            // becomes "Initial Catalog=noexiste;" and the rest of the string is kept.
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "Initial Catalog=[^;]*", "Initial Catalog=noexiste"));
            try
            {
                Process.Start("mono", Path.Combine(carpeta, "AppWinPresentacion.exe"));
                // timeout bounds the --sync wait to 60 seconds; if no window title matches,
                // xdotool is killed with no output and the assertion below fails instead of
                // hanging.
                string ventana = Ejecutar("timeout", "60 xdotool search --sync --name \"Crear conexi\"");
                Assert.NotEqual("", ventana);
                // Server, database, user and password boxes, then OK, where the form lays them out.
                foreach (var campo in new[] { "208 143 127.0.0.1", "208 190 liqturnos_pruebas", "291 318 liqturnos", "291 347 liqturnos" })
                {
                    // Each entry is "x y text"; none of the typed values contain spaces, so c[2]
                    // is the whole text.
                    string[] c = campo.Split(' ');
                    // The pauses let the click focus the box before typing starts.
                    Ejecutar("xdotool", "mousemove --window " + ventana + " " + c[0] + " " + c[1] + " sleep 0.3 click 1 sleep 0.5 type --delay 30 " + c[2]);
                }
                Ejecutar("xdotool", "mousemove --window " + ventana + " 259 433 sleep 0.3 click 1");
                // The main window's title appearing is what shows that the program restarted after
                // saving.
                Assert.NotEqual("", Ejecutar("timeout", "60 xdotool search --sync --name LIQUIDACI"));
                Assert.Contains("connectionString=\"Data Source=127.0.0.1;Initial Catalog=liqturnos_pruebas;User ID=liqturnos;Password=liqturnos\"", File.ReadAllText(config));
            }
            finally
            {
                // pkill -f matches full command lines containing the folder path, which reaches
                // the restarted program too, whose process the test never holds.
                Ejecutar("pkill", "-f " + carpeta);
                Directory.Delete(carpeta, true);
            }
        }
    }
}
