/*
 * A small modal dialog picks a cargo through the lookup control backed by DACargo, and a click on
 * Aceptar copies the chosen code into pCodCargo for the caller to read.
 */
using System.Drawing;
using System.Windows.Forms;
using AppWinPresentacion.CtrlUsuario;
using LogNegocio.DA.Nomina;

namespace AppWinPresentacion.Formularios.Nomina
{
    /// <summary>
    /// Asks for the cargo to filter a report by; "0" is every cargo. The choice is in pCodCargo.
    /// </summary>
    public class frmPoppupFiltroCargo : Form
    {
        /// <summary>
        /// Stays "0" when the dialog is cancelled, since only the Aceptar click overwrites it.
        /// </summary>
        public string pCodCargo = "0";

        private readonly UCBusqueda ucbCargo = new UCBusqueda { Name = "ucbCargo", Location = new Point(60, 16) };

        public frmPoppupFiltroCargo()
        {
            Button btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Location = new Point(238, 52), DialogResult = DialogResult.OK };
            Button btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(319, 52), DialogResult = DialogResult.Cancel };
            ClientSize = new Size(404, 86);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.AddRange(new Control[] { new Label { Text = "Cargo", Location = new Point(8, 19), AutoSize = true }, ucbCargo, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ucbCargo.Is_stringId = true;
            ucbCargo.OrigenDatosUC = new DACargo();
            // Starts on code "0", looked up as text because Is_stringId is set just above.
            ucbCargo.Set_Id("0");
            // Copies whatever code the lookup holds, whether or not the source found it.
            btnAceptar.Click += (s, e) => pCodCargo = ucbCargo.Codigo;
        }
    }
}
