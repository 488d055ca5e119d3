/*
 * A modal dialog either changes the type of an existing punch or records a new manual one. The
 * caller passes the punch and a create flag. The constructor fills the employee, plus the date and
 * type when editing, and locks the employee and date unless creating. Aceptar runs Grabar, which
 * saves through the punch's Actualizar or Crear and closes with OK only after a save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppWinPresentacion.CtrlUsuario;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;

namespace AppWinPresentacion.Formularios.Nomina
{
    /// <summary>
    /// Changes the type of a punch (the edited type, TipoAudId), or creates a manual punch for an
    /// employee, date and time. The punch saved is in pMarActual.
    /// </summary>
    public class frmPoppupMarcacion : Form
    {
        /// <summary>
        /// When editing, this stays the object passed in with TipoAudId changed; after a create it
        /// is replaced by the new punch.
        /// </summary>
        public VOMarcacion pMarActual;

        private readonly bool swNuevo;
        private readonly UCBusqueda ucbEmpleado = new UCBusqueda { Name = "ucbEmpleado", Location = new Point(90, 12) };
        private readonly DateTimePicker dtpFecha = new DateTimePicker
        {
            Name = "dtpFecha", Location = new Point(90, 40), Size = new Size(150, 20), Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm"
        };
        private readonly ComboBox cmbTipo = new ComboBox { Name = "cmbTipo", Location = new Point(90, 68), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };

        public frmPoppupMarcacion(VOMarcacion value, bool pSwNewReg)
        {
            pMarActual = value;
            swNuevo = pSwNewReg;
            // This button has no DialogResult, so a failed check in Grabar keeps the dialog open;
            // Grabar sets OK itself.
            Button btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Location = new Point(268, 100) };
            Button btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(349, 100), DialogResult = DialogResult.Cancel };
            ClientSize = new Size(434, 134);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.AddRange(new Control[] {
                new Label { Text = "Empleado", Location = new Point(8, 15), AutoSize = true }, ucbEmpleado,
                new Label { Text = "Fecha y hora", Location = new Point(8, 43), AutoSize = true }, dtpFecha,
                new Label { Text = "Tipo", Location = new Point(8, 71), AutoSize = true }, cmbTipo, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            // The items are the enum values themselves, so Grabar can cast SelectedItem straight
            // back; SinAsignar is never offered.
            foreach (VOMarcacion.eTipo tipo in Enum.GetValues(typeof(VOMarcacion.eTipo)))
                if (tipo != VOMarcacion.eTipo.SinAsignar) cmbTipo.Items.Add(tipo);
            ucbEmpleado.Is_stringId = true;
            ucbEmpleado.OrigenDatosUC = new DAEmpleado();
            ucbEmpleado.Set_Id(value == null ? "" : value.EmpleadoId);
            // In create mode only the employee is taken from value; the picker keeps its default
            // current time and no type is selected.
            if (value != null && !swNuevo)
            {
                dtpFecha.Value = value.Fec_Marcacion;
                cmbTipo.SelectedItem = (VOMarcacion.eTipo)value.GetTipoMarcacion();
            }
            // Only the type of an existing punch can change.
            ucbEmpleado.Enabled = dtpFecha.Enabled = swNuevo;
            btnAceptar.Click += (s, e) => Grabar();
        }

        private void Grabar()
        {
            if (cmbTipo.SelectedItem == null)
            {
                MessageBox.Show("Seleccione el Tipo de Marcación... !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int tipo = (int)(VOMarcacion.eTipo)cmbTipo.SelectedItem;
            if (!swNuevo)
            {
                // Editing stores the chosen type in TipoAudId and leaves TipoId as it was.
                pMarActual.TipoAudId = tipo;
                pMarActual.Actualizar();
            }
            else
            {
                // Seconds and below are cut off because the picker shows only minutes, so 08:15:42
                // becomes 08:15:00.
                VOMarcacion nueva = new VOMarcacion { EmpleadoId = ucbEmpleado.Codigo, Fec_Marcacion = dtpFecha.Value.AddTicks(-(dtpFecha.Value.Ticks % TimeSpan.TicksPerMinute)), TipoId = tipo, Manual = true };
                nueva.Limpiar_Validacion();
                string resultado = nueva.Crear();
                // On failure the text from Crear is shown, and the dialog stays open with
                // pMarActual unchanged.
                if (resultado != "OK")
                {
                    MessageBox.Show("Error al Crear la Marcación: " + resultado, "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                pMarActual = nueva;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
