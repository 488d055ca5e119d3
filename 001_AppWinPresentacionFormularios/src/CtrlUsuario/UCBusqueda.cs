/*
 * A lookup control pairs a code box with a read-only description. Leaving the box, pressing Enter,
 * or picking a row in the frmBusqueda dialog runs Set_Id, which asks the IDataSourceUCB in
 * OrigenDatosUC for the entity and fills Id and Descripcion. frmBusqueda lists rows from the same
 * source, filtered by the chosen field and the typed text, and hands back the selected row's code.
 * The source has to be assigned in code first; without it a lookup clears the description and the
 * button does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LogNegocio.DA;
using LogNegocio.VO;

namespace AppWinPresentacion.CtrlUsuario
{
    /// <summary>
    /// Search box: a code that shows the description its source finds, and a button that lists the
    /// source's rows to pick one. Codigo is kept in a field, so other threads can read it.
    /// </summary>
    public class UCBusqueda : UserControl
    {
        private readonly TextBox txtCodigo = new TextBox { Name = "txtCodigo", Location = new Point(0, 0), Size = new Size(80, 20) };
        private readonly Button btnBuscar = new Button { Name = "btnBuscar", Text = "...", Location = new Point(82, 0), Size = new Size(26, 21) };
        private readonly TextBox txtDescripcion = new TextBox { Name = "txtDescripcion", Location = new Point(110, 0), Size = new Size(224, 20), ReadOnly = true, TabStop = false };
        /// <summary>
        /// Last code applied through Set_Id or Codigo. The Validated handler compares the box text
        /// with it, so leaving the box unchanged does not query the source again.
        /// </summary>
        private string codigo;

        public UCBusqueda()
        {
            Size = new Size(334, 23);
            Controls.AddRange(new Control[] { txtCodigo, btnBuscar, txtDescripcion });
            // Validated re-queries only when the text differs from the last applied code, while
            // the Enter handler below re-queries even for the same code.
            txtCodigo.Validated += (s, e) => { if (txtCodigo.Text != codigo) Set_Id(txtCodigo.Text); };
            txtCodigo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Set_Id(txtCodigo.Text); };
            btnBuscar.Click += (s, e) => Buscar();
        }

        /// <summary>
        /// The designer neither shows nor serializes this property, so designer code never sets the
        /// source and it must be assigned at runtime, as the popups do.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDataSourceUCB OrigenDatosUC { get; set; }

        public bool Is_stringId { get; set; }
        public int opcParametro1 { get; set; }
        public int Id { get; set; }

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; txtCodigo.Text = value; }
        }

        public string Descripcion
        {
            get { return txtDescripcion.Text; }
            set { txtDescripcion.Text = value; }
        }

        /// <summary>
        /// Takes the code and shows the description that the source finds for it (by code, or by
        /// number when Is_stringId is false); an unknown code keeps an empty description.
        /// </summary>
        public void Set_Id(string pCodigo)
        {
            // Setting Codigo first keeps the field equal to the box text, so the later Validated
            // event does not repeat this lookup.
            Codigo = pCodigo;
            VOEntidadBasica dato = null;
            int id;
            if (OrigenDatosUC != null)
                dato = Is_stringId ? OrigenDatosUC.TraeDato(pCodigo) : (int.TryParse(pCodigo, out id) ? OrigenDatosUC.TraeDato(id) : null);
            Id = dato == null ? 0 : dato.Id;
            Descripcion = dato == null ? "" : dato.Descripcion;
        }

        private void Buscar()
        {
            if (OrigenDatosUC == null) return;
            // The dialog is disposed here because a form shown with ShowDialog is not disposed
            // when it closes.
            using (frmBusqueda forma = new frmBusqueda(OrigenDatosUC))
            {
                // Cancel, or OK with no row selected, leaves the current code alone. Otherwise the
                // picked code goes through Set_Id, so Id and Descripcion come from TraeDato and
                // not from the grid.
                if (forma.ShowDialog(this) == DialogResult.OK && forma.Codigo != null) Set_Id(forma.Codigo);
            }
        }
    }

    /// <summary>
    /// The list of the search box: the rows of TraeListaDatos for the field and the text typed.
    /// </summary>
    public class frmBusqueda : Form
    {
        private readonly IDataSourceUCB origen;
        private readonly ComboBox cmbCampo = new ComboBox { Name = "cmbCampo", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 8), Size = new Size(150, 21) };
        private readonly TextBox txtFiltro = new TextBox { Name = "txtFiltro", Location = new Point(164, 8), Size = new Size(300, 20) };
        private readonly DataGridView dgvDatos = new DataGridView
        {
            Name = "dgvDatos", Location = new Point(8, 36), Size = new Size(456, 260), ReadOnly = true, AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = false
        };
        private readonly Button btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Location = new Point(308, 304), DialogResult = DialogResult.OK };
        private readonly Button btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(389, 304), DialogResult = DialogResult.Cancel };

        public frmBusqueda(IDataSourceUCB pOrigen)
        {
            origen = pOrigen;
            Text = "Búsqueda";
            ClientSize = new Size(472, 336);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            cmbCampo.Items.AddRange(new object[] { origen.get_cadCodigo(), origen.get_cadDescripcion() });
            // Filtering starts by description. The index is set before the SelectedIndexChanged
            // handler is attached, so the only initial load is the Listar call at the end.
            cmbCampo.SelectedIndex = 1;
            dgvDatos.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Codigo", HeaderText = origen.get_cadCodigo(), Width = 120 });
            dgvDatos.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Descripcion", HeaderText = origen.get_cadDescripcion(), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            Controls.AddRange(new Control[] { cmbCampo, txtFiltro, dgvDatos, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            cmbCampo.SelectedIndexChanged += (s, e) => Listar();
            txtFiltro.TextChanged += (s, e) => Listar();
            // The header has RowIndex -1, so only a double-click on a data row accepts.
            dgvDatos.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { DialogResult = DialogResult.OK; Close(); } };
            Listar();
        }

        /// <summary>
        /// The code of the selected row, or null when nothing is selected.
        /// </summary>
        public string Codigo
        {
            get { return dgvDatos.CurrentRow == null ? null : ((VOEntidadBasica)dgvDatos.CurrentRow.DataBoundItem).Codigo; }
        }

        private void Listar()
        {
            // Index 0 of the field list holds the code caption and maps to "Codigo"; index 1 maps
            // to "Descripcion". Each field change and each keystroke in the filter comes here and
            // rebinds the grid.
            dgvDatos.DataSource = origen.TraeListaDatos(cmbCampo.SelectedIndex == 0 ? "Codigo" : "Descripcion", txtFiltro.Text).ToList();
        }
    }
}
