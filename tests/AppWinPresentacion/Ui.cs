using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.Programa
{
    /// <summary>
    /// Drives the program's forms as a user does: finds a control by name, sets it, clicks it.
    /// </summary>
    public static class Ui
    {
        public static T Control<T>(Control raiz, string nombre) where T : Control
        {
            return (T)raiz.Controls.Find(nombre, true).First();
        }

        /// <summary>
        /// Brings the control's tab to the front, as a user does before using it.
        /// </summary>
        public static Control AlFrente(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            Application.DoEvents();
            return control;
        }

        public static void Clic(Control raiz, string nombre)
        {
            Control control = AlFrente(Control<Control>(raiz, nombre));
            LinkLabel enlace = control as LinkLabel;
            if (enlace == null) ((Button)control).PerformClick();
            else typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(enlace, new object[] { new LinkLabelLinkClickedEventArgs(enlace.Links[0]) });
        }

        /// <summary>
        /// Runs accion; each window that opens meanwhile (a dialog, a message box) is handed in turn
        /// to the next of dialogos, again and again until it says it is done with it.
        /// </summary>
        public static void ConDialogos(Action accion, params Func<Form, bool>[] dialogos)
        {
            var vistas = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int hechos = 0;
            Form actual = null;
            var reloj = new System.Windows.Forms.Timer { Interval = 50 };
            reloj.Tick += (s, e) =>
            {
                if (hechos == dialogos.Length) return;
                if (actual == null) actual = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !vistas.Contains(f));
                if (actual == null) return;
                vistas.Add(actual);
                if (dialogos[hechos](actual)) { hechos++; actual = null; }
            };
            reloj.Start();
            try { accion(); }
            finally { reloj.Dispose(); }
            Assert.Equal(dialogos.Length, hechos);
        }

        /// <summary>
        /// A dialog handler that reads a message box's text (another window's type name) into
        /// mensajes and closes it.
        /// </summary>
        public static Func<Form, bool> Mensaje(List<string> mensajes)
        {
            return caja =>
            {
                FieldInfo texto = caja.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                mensajes.Add(texto == null ? caja.GetType().Name : (string)texto.GetValue(caja));
                caja.Close();
                return true;
            };
        }

        public static void Esperar(Func<bool> condicion)
        {
            DateTime limite = DateTime.Now.AddSeconds(60);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "Tiempo agotado");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
