/*
 * Drives a form for settling employee shifts. Filter controls choose an employee, a branch, a cost
 * center, a classifier and a date range, and those same values feed two read-only grids, a
 * settlement run and a set of report exports. btnActualizar and lnkLiqTurnos reload the grids by
 * querying the data layer into ListaMarcaciones and ListaLiquidacion, binding them and then
 * coloring the rows by index, so each grid row must line up with the list element at the same
 * position. Each export starts a new thread that reads the filters, writes a delimited file under
 * the Informes folder beside the executable and opens it. It then Invokes itself, so a second pass
 * on the UI thread hides its progress label and re-enables its trigger. Instance hands out the
 * form held in SharedInstance and creates one only when that is null; FormClosed sets it back to
 * null.
 */
using LogNegocio.DA;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;
using LogNegocio.VO.Seguridad;
using Reportes.FormulariosRep;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AppWinPresentacion.Formularios.Nomina
{
    public partial class frmLiqTurnos : Form
    {
        /// <summary>
        /// Backing field for Usuario, filled from the constructor argument.
        /// </summary>
        private VOUsuario objUsuario;

        public VOUsuario Usuario
        {
            get { return objUsuario; }
            set { objUsuario = value; }
        }

        /// <summary>
        /// Holds the form handed out by Instance. FormClosed resets it to null, so the next call
        /// builds a new form instead of returning the closed one.
        /// </summary>
        public static frmLiqTurnos SharedInstance = null;
        /// <summary>
        /// Returns the held form when there is one, and in that case the arguments are ignored.
        /// Otherwise it creates a form with them and stores it.
        /// </summary>
        public static frmLiqTurnos Instance(VOUsuario usuario, IDataCRUDgral dataCRUD)
        {
            if (SharedInstance == null) return (SharedInstance = new frmLiqTurnos(usuario, dataCRUD));
            else return SharedInstance;
        }

        /// <summary>
        /// Parameterless signature shared by every export method. It serves both as the body
        /// Generar_Reporte runs on the worker thread and as the delegate each export Invokes for
        /// its UI-thread pass.
        /// </summary>
        private delegate void GenerarReporte_Delegado();

        /// <summary>
        /// Marking last clicked in dgvMarcaciones or returned by the marking popup, and null until
        /// then. Reloading the grid does not clear it, so it can still refer to an element of an
        /// earlier list.
        /// </summary>
        public VOMarcacion objMarActual=null;

        /// <summary>
        /// Bound to dgvMarcaciones and replaced on each reload. Colores_Grilla_Marcaciones and
        /// dgvMarcaciones_CellClick read it by row index, so its order must match the grid rows.
        /// </summary>
        List<VOMarcacion> ListaMarcaciones = new List<VOMarcacion>();
        /// <summary>
        /// Bound to dgvLiquidacion and replaced on each reload. Colores_Grilla_LiqTurnos reads it
        /// by row index.
        /// </summary>
        List<VOLiqTurnos> ListaLiquidacion = new List<VOLiqTurnos>();

        IDataCRUDgral DAdataCRUD_Horarios = new DAHorario();

        /// <summary>
        /// Prefix placed before every unexpected-error message this form shows.
        /// </summary>
        string CadenaError = "POR FAVOR REPORTAR ESTE MENSAJE DE ERROR A SU PROVEEDOR, TRABAJAREMOS EN LA SOLUCION. ";

        /// <summary>
        /// Cargo filter used by the overtime, hours-and-value and fixed-width exports. Each of them
        /// sets it to "0", lets the filter dialog overwrite it, and then its worker thread reads it
        /// when querying.
        /// </summary>
        string CodigoCargo = "0";

        /// <summary>
        /// Sets each search control to use string ids and gives it its data source. The Load
        /// handler runs after this, so the sources are already in place when it calls Set_Id.
        /// </summary>
        public frmLiqTurnos(VOUsuario usuario, IDataCRUDgral dataCRUD)
        {
            InitializeComponent();
            Usuario = usuario;

            ucbEmpleado.Is_stringId = true; ucbEmpleado.OrigenDatosUC = new DAEmpleado();
            ucbSucursal.Is_stringId = true; ucbSucursal.OrigenDatosUC = new DASucursal();
            ucbCenCosto.Is_stringId = true; ucbCenCosto.OrigenDatosUC = new DACenCosto();
            ucbClasificador1.Is_stringId = true; ucbClasificador1.OrigenDatosUC = new DAClasificador();
        }

        /// <summary>
        /// Puts every search control back to id "0" and sets the range from the first day of the
        /// current month to today.
        /// </summary>
        private void frmLiqTurnos_Load(object sender, EventArgs e)
        {
            ucbEmpleado.Set_Id("0");
            ucbSucursal.Set_Id("0");
            ucbCenCosto.Set_Id("0");
            ucbClasificador1.Set_Id("0");

            // AddDays(1 - Day) steps back to day one of the month: on the 17th it adds -16. On the
            // 1st it adds 0, so both pickers show the same day.
            dtpFecDesde.Text = DateTime.Now.AddDays(1 - DateTime.Now.Day).ToShortDateString();
            dtpFecHasta.Text = DateTime.Now.ToShortDateString();
        }

        private void frmLiqTurnos_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this reset, Instance would keep returning this closed form.
            SharedInstance = null;
        }

        #region <Metodos Generales del Formulario>

        private Boolean Validacion_Grabar()
        {

            return true;
        }

        /// <summary>
        /// Switches the date pickers and all four search controls on or off together. The grids,
        /// links and buttons are left as they are.
        /// </summary>
        private void Habilitar_Controles(Boolean Estado)
        {
            ucbEmpleado.Enabled = Estado;
            dtpFecDesde.Enabled = Estado;
            dtpFecHasta.Enabled = Estado;
            ucbSucursal.Enabled = Estado;
            ucbCenCosto.Enabled = Estado;
            ucbClasificador1.Enabled = Estado;
        }

        /// <summary>
        /// Reloads the markings grid from the data layer with the current filters and range, then
        /// recolors it.
        /// </summary>
        private void Actualiza_Grilla_Marcaciones()
        {
            // The grid uses only the designer's columns, each tied to a property through
            // DataPropertyName. With auto-generation off, no column is added for the bound type's
            // other public properties.
            dgvMarcaciones.AutoGenerateColumns = false;

            // The range runs from 00:01 on the start day to 23:59 on the end day, parsed under the
            // current culture. The settlement grid starts at 00:00 instead.
            DateTime dtFecIni = Convert.ToDateTime(dtpFecDesde.Text + " 00:01");
            DateTime dtFecFin = Convert.ToDateTime(dtpFecHasta.Text + " 23:59");

            // Passes 150 as the first argument along with the four filter codes and the two
            // bounds. The result becomes the new backing list.
            ListaMarcaciones = DAMarcaciones.Get_Marcaciones_Top(150, ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecIni, dtFecFin);

            // Clearing DataSource first drops the old binding, so the grid rebuilds its rows from
            // the new list.
            dgvMarcaciones.DataSource = null;
            dgvMarcaciones.DataSource = ListaMarcaciones;
            // Coloring has to come after binding, because it walks the rows that the binding just
            // created.
            Colores_Grilla_Marcaciones();

            // Binding usually leaves the first row selected. Unselecting it leaves no row
            // highlighted until the user clicks one.
            if (dgvMarcaciones.SelectedRows.Count > 0) dgvMarcaciones.SelectedRows[0].Selected = false;
        }

        /// <summary>
        /// Colors each row from the list element at the same index. AllowUserToAddRows is off in
        /// the designer, so Rows.Count equals the list count and ElementAt never runs past the end.
        /// </summary>
        private void Colores_Grilla_Marcaciones()
        {

            for (int i = 0; i < dgvMarcaciones.Rows.Count; i++)
            {
                // Every row starts white, so a color never carries over from the rule checks of a
                // previous pass.
                dgvMarcaciones.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                VOMarcacion row = ListaMarcaciones.ElementAt(i);
                // Light blue marks a manual marking or one whose TipoAudId is zero or more.
                if (row.Manual ||row.TipoAudId>=0 ) dgvMarcaciones.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(209, 227, 254);
                // This check comes after the blue rule, so a row whose EstadoId differs from
                // GetHashCode of eEstado.OK turns pink even when it is also manual.
                if (row.EstadoId != VOMarcacion.eEstado.OK.GetHashCode()) dgvMarcaciones.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(255, 180, 180);
                
            }
        }

        /// <summary>
        /// Reloads the settlement grid the same way the markings grid is reloaded, with the range
        /// starting at 00:00.
        /// </summary>
        private void Actualiza_Grilla_LiqTurnos()
        {
            dgvLiquidacion.AutoGenerateColumns = false;

            DateTime dtFecIni = Convert.ToDateTime(dtpFecDesde.Text + " 00:00");
            DateTime dtFecFin = Convert.ToDateTime(dtpFecHasta.Text + " 23:59");

            ListaLiquidacion = DALiqTurnos.Get_LiqTurnos_Top(150, ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecIni, dtFecFin);

            // Formatear_DIA runs on every element before binding, so whatever it sets is already
            // in place when the grid first reads the properties.
            foreach (VOLiqTurnos pp in ListaLiquidacion) pp.Formatear_DIA();

            dgvLiquidacion.DataSource = null;
            dgvLiquidacion.DataSource = ListaLiquidacion;
            Colores_Grilla_LiqTurnos();

            // Refresh invalidates the grid and Update paints it at once, so the new colors show
            // before the handler returns.
            dgvLiquidacion.Refresh(); dgvLiquidacion.Update();

            if (dgvLiquidacion.SelectedRows.Count > 0) dgvLiquidacion.SelectedRows[0].Selected = false;
        }

        /// <summary>
        /// Colors only rows whose TipoDia is "S" or "F", each with its own shade of blue. Other
        /// rows are not touched.
        /// </summary>
        private void Colores_Grilla_LiqTurnos()
        {
            for (int i = 0; i < dgvLiquidacion.Rows.Count; i++)
            {
                VOLiqTurnos row = ListaLiquidacion.ElementAt(i);
                if (row.TipoDia == "S") dgvLiquidacion.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(209, 227, 254);
                else if (row.TipoDia == "F") dgvLiquidacion.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(170, 200, 254);
            }
        }

        /// <summary>
        /// Checks the filters, then reloads the markings grid and after it the settlement grid. An
        /// exception from either one, including a date parse failure, stops the rest and is shown
        /// with the CadenaError prefix.
        /// </summary>
        private void btnActualizar_Click(object sender, EventArgs e)
        {
            try
            {
                if (Validacion_Actualizar())
                {
                    Actualiza_Grilla_Marcaciones();
                    Actualiza_Grilla_LiqTurnos();
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show(CadenaError + "Error al Actualizar Grillas: "+ EX.Message.ToString(), "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }

        /// <summary>
        /// Checks the filters in order and stops at the first failure, showing one message and
        /// returning false. Each code must be non-empty after trimming, and the "0" that Load puts
        /// in every control passes. A null Codigo makes Trim throw, and btnActualizar's catch
        /// reports that.
        /// </summary>
        private Boolean Validacion_Actualizar()
        {
            if (string.IsNullOrEmpty(ucbEmpleado.Codigo.Trim()))
            {
                MessageBox.Show("Se debe Seleccionar un Empleado... !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (string.IsNullOrEmpty(ucbSucursal.Codigo.Trim()))
            {
                MessageBox.Show("Se debe Seleccionar una Sucursal... !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (string.IsNullOrEmpty(ucbCenCosto.Codigo.Trim()))
            {
                MessageBox.Show("Se debe Seleccionar un Centro de Costo... !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (string.IsNullOrEmpty(ucbClasificador1.Codigo.Trim()))
            {
                MessageBox.Show("Se debe Seleccionar un Clasificador... !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            DateTime d;
            // Both pickers always hold a date, so these checks fail only when their text cannot be
            // parsed back under the current culture.
            if (!DateTime.TryParse(dtpFecDesde.Text, out d))
            {
                MessageBox.Show("Debe Digitar una Fecha Desde... !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (!DateTime.TryParse(dtpFecHasta.Text, out d))
            {
                MessageBox.Show("Debe Digitar una Fecha Hasta... !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        
        #endregion

        /// <summary>
        /// Shows the processing popup modally with the dates and filter codes, and returns how it
        /// was closed. The calling thread waits here until the popup is dismissed.
        /// </summary>
        public DialogResult InputBox_Procesando(DateTime pFecInicial, DateTime pFecFinal, string pEmpleadoId, string pSucId, string pCcoId, string pClaId)
        {
            frmPoppupProcesando Forma = new frmPoppupProcesando(pFecInicial, pFecFinal, pEmpleadoId, pSucId, pCcoId, pClaId);
            return Forma.ShowDialog();
        }

        /// <summary>
        /// Runs the settlement. It first checks the employee limit, then hands the range and
        /// filters to the processing popup, and reloads both grids once the popup closes.
        /// Validacion_Actualizar is not called on this path.
        /// </summary>
        private void lnkLiqTurnos_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        
            try
            {
                //verifica que el numero de empleados no supere el límite especificado
                if (Supera_Limite_de_Empleados())
                {
                    // The run stops here, before any dates are parsed or the popup is shown.
                    MessageBox.Show("Este Proceso no se puede ejecutar, su Licencia a superado el Limite de Empleados. Comuniquese con su proveedor... !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Dates are parsed without a time part, so both are midnight of the chosen days.
                DateTime dtFecInicial = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                // The DialogResult is discarded, so the grids below reload whether the popup
                // returned OK or not.
                InputBox_Procesando(dtFecInicial, dtFecFinal, ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo); //ejecuta frm Procesando

                Actualiza_Grilla_Marcaciones();
                Actualiza_Grilla_LiqTurnos();

                
            }
            catch (Exception err)
            {
                MessageBox.Show(CadenaError + "Error: " + err.Message.ToString(), "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally {  }
        }

        /// <summary>
        /// Returns true, which blocks the run, when Codkey1 of the company data does not parse as
        /// an integer. A parsed 0 means no limit. Otherwise the run is blocked only when the active
        /// count is above the limit: with 50, 51 active employees block it and 50 do not.
        /// </summary>
        private Boolean Supera_Limite_de_Empleados()
        {
            //verifica que el numero de empleados no supere el límite especificado
            VOEmpresa vomp = new VOEmpresa();
            // Loads the company record into vomp; Codkey1 is read only after this.
            vomp.Get_DatosEmpresa();
            int MaxEmpleados = 0;

            if (!Int32.TryParse(vomp.Codkey1, out MaxEmpleados)) 
                return true;//no se puede determinar cuantos son los empleados contratados
            else if (MaxEmpleados == 0)
                return false;
            else if (DAEmpleado.Empleados_Activos() > MaxEmpleados)
                return true;
            else 
                return false;
        }

        /// <summary>
        /// Rejects an empty markings list with a message. A list with at least one element passes.
        /// </summary>
        private Boolean Validacion_LiquidarTurnos() 
        {
            if (ListaMarcaciones.Count<=0) 
            {
                MessageBox.Show("Lista de Marcaciones Vacía. No se puede Liquidar Turnos !", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows the cargo filter dialog modally and copies its pCodCargo into value whether the
        /// dialog returned OK or not. A caller that passes a field by ref therefore sees that field
        /// change even on cancel.
        /// </summary>
        public DialogResult InputBox_FiltroCargo(string title, ref string value)
        {
            frmPoppupFiltroCargo Forma = new frmPoppupFiltroCargo();
            Forma.Text = title;
            DialogResult result = Forma.ShowDialog();
            value = Forma.pCodCargo;
            return result;
        }

        #region <MIS INFORMES>

        #region <Informe>

        /// <summary>
        /// Opens the overtime report form with the filters, the pickers' text and the chosen cargo.
        /// Nothing opens if the dialog is cancelled.
        /// </summary>
        private void linkInfNomHorExt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string filtro = "0";

            var dr = InputBox_FiltroCargo("Filtro Adicional", ref filtro);
            if (dr == DialogResult.OK)
            {
                frmRepLiqTurnos Forma = new frmRepLiqTurnos(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text, filtro);
                Forma.Show();
            }
        }

        /// <summary>
        /// Runs an export on its worker thread. When the export fails, the error is shown and its
        /// UI-thread pass runs all the same, so its label is hidden and its button enabled again.
        /// </summary>
        private void Generar_Reporte(GenerarReporte_Delegado pReporte)
        {
            try
            {
                pReporte();
            }
            catch (Exception err)
            {
                // Invoke is synchronous, so the worker waits until the message box is closed
                // before the restore pass below runs.
                this.Invoke(new Action(() => MessageBox.Show(CadenaError + "Error: " + err.Message.ToString(), "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                this.Invoke(pReporte);
            }
        }

        /// <summary>
        /// Starts the overtime CSV export on a new thread once ValidateChildren succeeds; it
        /// returns false when any child's Validating handler cancels. The label stays visible and
        /// the button disabled until the export's UI-thread pass resets them, which also blocks a
        /// second start of this export meanwhile.
        /// </summary>
        private void BtnInfNomHE_Excel_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                // Starts at "0" for each run, and InputBox_FiltroCargo then overwrites it with the
                // dialog's value.
                CodigoCargo = "0";
                var result = InputBox_FiltroCargo("Filtro Adicional", ref CodigoCargo);
                if (result == DialogResult.OK)
                {
                    lblGenerando.Visible = true;
                    BtnInfNomHE_Excel.Enabled = false;

                    // A thread made with new Thread is a foreground thread, so the process keeps
                    // running until the export ends, even if the form closes first.
                    Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_NominaHorasExtras));
                    oThreadReport.Start();
                }

            }
        }

        /// <summary>
        /// Worker-thread entry point that also serves as its own UI-thread callback. On the first
        /// pass it builds and opens the CSV and then Invokes itself. On the second pass
        /// InvokeRequired is false, so it restores the label and button. If the first pass throws,
        /// Generar_Reporte shows the error and runs the second pass.
        /// </summary>
        private void StartReport_NominaHorasExtras()
        {
            // Both controls belong to the UI thread, so the two InvokeRequired checks always
            // agree. They are true on the worker and false on the UI thread.
            if (this.lblGenerando.InvokeRequired && this.BtnInfNomHE_Excel.InvokeRequired)
            {
                // The pickers and search controls are read here on the worker thread. The values
                // used are the ones on screen when the thread reaches this line, not when the
                // button was clicked.
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                List<VOLiqTurnos> ListaInforme = DALiqTurnos.Get_LiqTurnos_RepExcel(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal, CodigoCargo);

                StringBuilder csv = new StringBuilder();
                // Semicolon-separated, with 21 columns. Most header names follow their semicolon
                // with a space, and that space becomes part of the header cell.
                csv.AppendLine("No IDENTIFICACION; NOMBRES; CARGO; FECHA DIA; COD. TURNO; TURNO; COD. HORARIO; HORARIO ENTRADA; HORARIO SALIDA; MARCACION ENTRADA; MARCACION SALIDA; TOTAL HORAS TRABAJADAS; RETARDOS;SALIDAS TEMPRANO; CANT RECAR NOCTURNO; CANT H. EXTRA DIURNA; CANT H. EXTRA NOCT; CANT H. DOM/FEST DIURNO;CANT H. DOM/FEST NOCT;CANT H. FEST DIURNO; CANT H. FEST NOCT");

                foreach (VOLiqTurnos item in ListaInforme)
                {
                    // Values are joined with ToString under the current culture and are not
                    // quoted. Each element gives one line, in the same order as the header.
                    csv.AppendLine(item.EmpleadoId + ";" + item.Nombres + ";" + item.Cargo + ";" + item.Fec_Dia  + ";" + item.TurnoId + ";" + item.TurnoStr + ";" + item.HorarioId + ";" + item.Horario_Entrada + ";" + item.Horario_Salida + ";" + item.Liq_Entrada_Hora.ToString() + ";" + item.Liq_Salida_Hora.ToString() + ";" + item.Tiempo_total.ToString() + ";" + item.RetardosMin + ";" + item.SalTempranoMin + ";" + item.Liq_RN_CANT + ";" + item.Liq_HE_D_CANT + ";" + item.Liq_HE_N_CANT + ";" + item.Liq_DF_D_CANT + ";" + item.Liq_DF_N_CANT + ";" + item.Liq_HE_F_D_CANT + ";" + item.Liq_HE_F_N_CANT);
                }

                // StreamWriter given a path creates the file or overwrites an existing one. Two
                // exports of the same kind whose timestamps format the same therefore share a
                // file, and the later one replaces the earlier.
                string Archivo = Application.StartupPath + @"\Informes\" + "NominaHorasExtras" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                // Close flushes and releases the file before another program is asked to open it.
                objWriter.Write(csv.ToString()); objWriter.Close();

                // Asks the system to open the new file. The export does not wait for that program.
                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                // Second pass: runs this same method on the UI thread, where it takes the else
                // branch, and returns once the controls are restored.
                this.Invoke(new GenerarReporte_Delegado(this.StartReport_NominaHorasExtras));
            }
            else
            {
                lblGenerando.Visible = false;
                BtnInfNomHE_Excel.Enabled = true;
            }
        }

        /// <summary>
        /// Same as the overtime link, but opens the hours-and-value form.
        /// </summary>
        private void linkInfHorVlrExt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string filtro = "0";

            var dr = InputBox_FiltroCargo("Filtro Adicional", ref filtro);
            if (dr == DialogResult.OK)
            {
                frmLiqHrasVrlExtras Forma = new frmLiqHrasVrlExtras(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text, filtro);
                Forma.Show();
            }

        }

        /// <summary>
        /// Same threaded flow as the overtime export, using its own label, button and cargo filter.
        /// </summary>
        private void BtnInfHorVlrExt_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                CodigoCargo = "0";

                var dr = InputBox_FiltroCargo("Filtro Adicional", ref CodigoCargo);
                if (dr == DialogResult.OK)
                {
                    lblGenerandoVlr.Visible = true;
                    BtnInfHorVlrExt.Enabled = false;

                    Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_HorasValorExtras));
                    oThreadReport.Start();
                }
            }
        }

        private void StartReport_HorasValorExtras()
        {
            // Runs on the worker first and then on the UI thread, like the overtime export.
            if (this.lblGenerandoVlr.InvokeRequired && this.BtnInfHorVlrExt.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                List<VOLiqTurnos> ListaInforme = DALiqTurnos.Get_LiqTurnos_RepExcel(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal, CodigoCargo);

                StringBuilder csv = new StringBuilder();
                // 30 columns: the overtime layout plus HORAS HABILES and their value, with a value
                // column after each quantity.
                csv.AppendLine("No IDENTIFICACION; NOMBRES; CARGO; FECHA DIA; COD. TURNO; TURNO; COD. HORARIO; HORARIO ENTRADA; HORARIO SALIDA; MARCACION ENTRADA; MARCACION SALIDA; TOTAL HORAS TRABAJADAS; HORAS HABILES; VRL HORAS HABILES; RETARDOS;SALIDAS TEMPRANO; CANT RECAR NOCTURNO; VLR RECAR NOCTURNO; CANT H. EXTRA DIURNA; VLR H. EXTRA DIURNA; CANT H. EXTRA NOCT; VLR H. EXTRA NOCT;CANT Recargo FEST DIURNO; VLR Recargo FEST DIURNO;CANT Recargo FEST NOCT; VLR Recargo FEST NOCT;CANT H. Extra FEST DIURNO; VLR H. Extra FEST DIURNO;CANT H. Extra FEST NOCT; VLR H. Extra FEST NOCT");

                foreach (VOLiqTurnos item in ListaInforme)
                {
                    // Each quantity is followed by its value, matching the header pairs.
                    csv.AppendLine(item.EmpleadoId + ";" + item.Nombres + ";" + item.Cargo + ";" + item.Fec_Dia + ";" + item.TurnoId + ";" + item.TurnoStr + ";" + item.HorarioId + ";" + item.Horario_Entrada + ";" + item.Horario_Salida + ";" + item.Liq_Entrada_Hora.ToString() + ";" + item.Liq_Salida_Hora.ToString() + ";" + item.Tiempo_total.ToString() + ";" + item.HorasHabilesTra.ToString() + ";" + item.Vlr_HorasHabiles.ToString() + ";" + item.RetardosMin + ";" + item.SalTempranoMin + ";" + item.Liq_RN_CANT + ";" + item.Liq_RN_VLR + ";" + item.Liq_HE_D_CANT + ";" + item.Liq_HE_D_VLR + ";" + item.Liq_HE_N_CANT + ";" + item.Liq_HE_N_VLR + ";" + item.Liq_DF_D_CANT + ";" + item.Liq_DF_D_VLR + ";" + item.Liq_DF_N_CANT + ";" + item.Liq_DF_N_VLR + ";" + item.Liq_HE_F_D_CANT + ";" + item.Liq_HE_F_D_VLR + ";" + item.Liq_HE_F_N_CANT + ";" + item.Liq_HE_F_N_VLR);
                }

                // Named like the other exports; only the prefix differs.
                string Archivo = Application.StartupPath + @"\Informes\" + "InfHorasValorExtras" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReport_HorasValorExtras));
            }
            else
            {
                lblGenerandoVlr.Visible = false;
                BtnInfHorVlrExt.Enabled = true;
            }
        }

        #endregion

        #region <CRUD Marcaciones>
        /// <summary>
        /// Shows the marking popup modally with the given marking and new-record flag. Afterwards
        /// value is replaced with the popup's pMarActual whatever the result.
        /// </summary>
        public DialogResult InputBox_CrudMarcacion(string title, ref VOMarcacion value,Boolean pSwNewReg)
        {
            frmPoppupMarcacion Forma = new frmPoppupMarcacion(value, pSwNewReg);
            Forma.Text = title;
            DialogResult result = Forma.ShowDialog();
            value = Forma.pMarActual;
            return result;
        }

        #region <EVENTO PARA GRABAR LA ROW>
        /// <summary>
        /// Records which marking was clicked. Clicks on the header row, index -1, are ignored, and
        /// any other row picks the list element at that position.
        /// </summary>
        private void dgvMarcaciones_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1) return;

                if (dgvMarcaciones.Rows[e.RowIndex].IsNewRow) return;

                if (e.RowIndex != -1)
                {
                    // The index lookup depends on the grid rows staying in list order.
                    objMarActual = ListaMarcaciones.ElementAt(e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(CadenaError + "Error en Asignación de Horario: "+ex.Message.ToString(), "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Needs an earlier row click. The popup edits that marking, and on OK with a non-null
        /// result the grid reloads from the data layer.
        /// </summary>
        private void lnkCambiarTipo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (objMarActual == null)
            {
                MessageBox.Show("Seleccione una Marcación Primero...!", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (InputBox_CrudMarcacion("Marcación", ref objMarActual, false) == DialogResult.OK)
            {
                if (objMarActual != null)
                {
                    Actualiza_Grilla_Marcaciones();
                }
            }
        }

        /// <summary>
        /// Opens the popup in new-record mode and passes it whatever marking is held now. After OK,
        /// objMarActual holds the popup's result and the grid reloads if that result is non-null.
        /// </summary>
        private void lnkCrearMarcacion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (InputBox_CrudMarcacion("Marcación", ref objMarActual, true) == DialogResult.OK)
            {
                if (objMarActual != null)  Actualiza_Grilla_Marcaciones();
            }
        }
        #endregion

        #region <INASISTENCIAS>
        /// <summary>
        /// Opens the absences report form with the filters and the pickers' text.
        /// </summary>
        private void linkInfInansist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRepInasistencia Forma = new frmRepInasistencia(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            Forma.Show();
        }

        /// <summary>
        /// Absences CSV export. It uses the same threaded flow as the overtime export, without the
        /// cargo dialog.
        /// </summary>
        private void btnInfInasist_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                lblGenerandoInast.Visible = true;
                btnInfInasist.Enabled = false;

                Thread oThreadReport = new Thread(() => Generar_Reporte(this.repExcelInasistencias));
                oThreadReport.Start();
            }
        }

        private void repExcelInasistencias()
        {
            // The first pass, on the worker, builds the file. The Invoke at the end repeats the
            // call on the UI thread, which takes the else branch.
            if (this.lblGenerandoInast.InvokeRequired && this.btnInfInasist.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                var ListaInforme = global::Reportes.DA.DARepInasistencia.Get_InasistenciaExcel(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal);

                StringBuilder csv = new StringBuilder();
                // Eight columns, matching the eight values appended for each element.
                csv.AppendLine("FECHA;TIPO;IDENTIFICACION;NOMBRE;CARGO;SUCURSAL;HORARIO ENT;HORARIO SAL");

                foreach (global::Reportes.VO.VORepInasistencia item in ListaInforme)
                {

                    csv.AppendLine(item.FechaLiq + ";" + item.TipoIdentficacion + ";" + item.Identificacion + ";" + item.NombreEmpleado +
                                   ";" + item.Cargo + ";" + item.Sucursal + ";" + item.HoraEntreda + ";" + item.HoraSalida);
                }

                string Archivo = Application.StartupPath + @"\Informes\" + "Inasistencia" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.repExcelInasistencias));
            }
            else
            {
                lblGenerandoInast.Visible = false;
                btnInfInasist.Enabled = true;
            }
        }

        #endregion

        #region <RETARDOS>
        /// <summary>
        /// Opens the late-arrivals report form with the filters.
        /// </summary>
        private void linkInfRetardos_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRepRetardos verOpciones = new frmRepRetardos(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            verOpciones.Show();
        }

        /// <summary>
        /// Late-arrivals CSV export, using the same threaded flow.
        /// </summary>
        private void btnInfRetardos_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                lblGenerandoRet.Visible = true;
                btnInfRetardos.Enabled = false;
                Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_Retardos));
                oThreadReport.Start();
            }
        }

        private void StartReport_Retardos()
        {
            if (this.lblGenerandoRet.InvokeRequired && this.btnInfRetardos.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                List<global::Reportes.VO.VORepRetardos> ListaInforme = global::Reportes.DA.DARepRetardos.Get_RetardoExcel(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal);

                StringBuilder csv = new StringBuilder();
                // Eleven columns, in the same order as the values appended below.
                csv.AppendLine("FECHA;TIPO;IDENTIFICACION;NOMBRE;HORARIO ENT;HORARIO SAL;MARCACION ENT;MARCACION SAL;RETARDO;CARGO;SUCURSAL");

                foreach (global::Reportes.VO.VORepRetardos item in ListaInforme)
                {
                    csv.AppendLine(item.FechaLiq + ";" + item.TipoIdentficacion + ";" + item.Identificacion + ";" + item.NombreEmpleado + ";" + item.HorarioEntrada +
                                   ";" + item.HorarioSalida + ";" + item.MarcacionEntrada + ";" + item.MarcacionSalida + ";" + item.TiempoRecargo + ";" + item.Cargo + ";" + item.Sucursal);
                }

                string Archivo = Application.StartupPath + @"\Informes\" + "Retardos" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReport_Retardos));
            }
            else
            {
                lblGenerandoRet.Visible = false;
                btnInfRetardos.Enabled = true;
            }
        }

        #endregion

        #region <MARCACIONES>

        /// <summary>
        /// Opens the markings report form with the filters.
        /// </summary>
        private void linkRepMarcaciones_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRepMarcaciones Forma = new frmRepMarcaciones(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            Forma.Show();
        }

        /// <summary>
        /// Markings CSV export, using the same threaded flow.
        /// </summary>
        private void btnInfMarcaciones_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                lblGenerandoMarcac.Visible = true;
                btnInfMarcaciones.Enabled = false;

                Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_Marcaciones));
                oThreadReport.Start();
            }
        }

        private void StartReport_Marcaciones()
        {
            if (this.lblGenerandoMarcac.InvokeRequired && this.btnInfMarcaciones.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                var ListaInforme = global::Reportes.DA.DARepMarcaciones.Get_MarcacionesExcel(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal);

                StringBuilder csv = new StringBuilder();
                // Ten columns, in the order of the values appended below.
                csv.AppendLine("IdDispositivo;NombreDispositivo;CODIGO;NOMBRE;FECHA MARC;TIPO;TIPO NUEVO;TIPO AUD.;ESTADO;MANUAL");

                foreach (var item in ListaInforme)
                {
                    csv.AppendLine(item.IdDispositivo + ";" + item.NombreDispositivo + ";" + item.EmpleadoId + ";" + item.Nombres + ";" + item.Fec_Marcacion + ";" + item.TipoStr + ";" + item.TipoNvoStr +
                                    ";" + item.TipoAudStr + ";" + item.EstadoStr + ";" + item.Manual);
                }

                string Archivo = Application.StartupPath + @"\Informes\" + "Marcaciones" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReport_Marcaciones));
            }
            else
            {
                lblGenerandoMarcac.Visible = false;
                btnInfMarcaciones.Enabled = true;
            }
        }

        #endregion

        #region <MARCACIONES INVALIDAS>

        /// <summary>
        /// Opens the invalid-markings report form with the filters.
        /// </summary>
        private void linkRepNoValidas_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRepMarNoValidas Forma = new frmRepMarNoValidas(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            Forma.Show();
        }

        /// <summary>
        /// Invalid-markings CSV export, using the same threaded flow.
        /// </summary>
        private void btnInfNoValidas_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                lblGenerandoNoValidas.Visible = true;
                btnInfNoValidas.Enabled = false;

                Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_MarcNoValidas));
                oThreadReport.Start();
            }
        }

        private void StartReport_MarcNoValidas()
        {
            if (this.lblGenerandoNoValidas.InvokeRequired && this.btnInfNoValidas.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                var ListaInforme = global::Reportes.DA.DARepMarcaciones.Get_MarcNoValidasExcel(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal);

                StringBuilder csv = new StringBuilder();
                // Nine columns; the last one holds each row's validation message.
                csv.AppendLine("CODIGO;NOMBRE;FECHA MARC;TIPO;TIPO NUEVO;TIPO AUD.;ESTADO;MANUAL;MENSAJE");

                foreach (var item in ListaInforme)
                {
                    csv.AppendLine(item.EmpleadoId + ";" + item.Nombres + ";" + item.Fec_Marcacion + ";" + item.TipoStr + ";" + item.TipoNvoStr +
                                    ";" + item.TipoAudStr + ";" + item.EstadoStr + ";" + item.Manual + ";" + item.MsgValidacion);
                }

                // Replace applies only to the timestamp text, so the space and dot in this prefix
                // stay in the file name.
                string Archivo = Application.StartupPath + @"\Informes\" + "Marc. No Validas" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReport_MarcNoValidas));
            }
            else
            {
                lblGenerandoNoValidas.Visible = false;
                btnInfNoValidas.Enabled = true;
            }
        }
        #endregion

        #region <LISTA DE EMPLEADOS>

        /// <summary>
        /// Opens the employee list report form with the filters.
        /// </summary>
        private void linkListaEmp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRepListaEmpleados Forma = new frmRepListaEmpleados(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            Forma.Show();
        }

        /// <summary>
        /// Employee list CSV export, using the same threaded flow.
        /// </summary>
        private void btnInfListaEmp_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                lblGenerandoListaEmp.Visible = true;
                btnInfListaEmp.Enabled = false;

                Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_ListaEmpleados));
                oThreadReport.Start();
            }
        }

        private void StartReport_ListaEmpleados()
        {
            if (this.lblGenerandoListaEmp.InvokeRequired && this.btnInfListaEmp.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                var ListaInforme = global::Reportes.DA.DARepListaEmpleados.Get_ListaEmpleadosExcel(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal);

                StringBuilder csv = new StringBuilder();
                // Eleven columns, matching the eleven values appended for each element.
                csv.AppendLine("CODIGO;TIPO;IDENTIFICACION;NOMBRE;FECHA ING;SUELDO;ESTADO;CARGO;SUCURSAL;CENTRO COSTO;CLASIFICADOR");

                foreach (var item in ListaInforme)
                {
                    csv.AppendLine(item.Codigo + ";" + item.TipoIdentficacion + ";" + item.Identificacion + ";" + item.NombreEmpleado + ";" +
                                   item.FechaIng + ";" + item.Sueldo + ";" + item.Estado + ";" + item.Cargo + ";" + 
                                   item.Sucursal + ";" + item.CenCosto + ";" + item.Clasificador);
                }

                string Archivo = Application.StartupPath + @"\Informes\" + "Empleados" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReport_ListaEmpleados));
            }
            else
            {
                lblGenerandoListaEmp.Visible = false;
                btnInfListaEmp.Enabled = true;
            }
        }
        #endregion

        #region <RETARDOS (MEDIA HORA)>

        /// <summary>
        /// Opens the meal-break late-arrivals report form with the filters.
        /// </summary>
        private void linkInfRetardos_A_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRepRetardos_A Forma = new frmRepRetardos_A(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            Forma.Show();
        }

        /// <summary>
        /// Meal-break late-arrivals CSV export, using the same threaded flow.
        /// </summary>
        private void btnInfRetardos_A_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                lblGenerandoRet_A.Visible = true;
                btnInfRetardos_A.Enabled = false;

                Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_Retardos_A));
                oThreadReport.Start();
            }
        }

        private void StartReport_Retardos_A()
        {
            if (this.lblGenerandoRet_A.InvokeRequired && this.btnInfRetardos_A.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                List<global::Reportes.VO.VORepRetardos_A> ListaInforme = global::Reportes.DA.DARepRetardos_A.Get_RetardoExcel_A(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal);

                StringBuilder csv = new StringBuilder();
                // Here the exit marking comes before the entry marking, which is the order of the
                // values below.
                csv.AppendLine("FECHA;TIPO;IDENTIFICACION;NOMBRE;HORARIO ENT;HORARIO SAL;MARCACION SAL;MARCACION ENT;RETARDO;CARGO;SUCURSAL");

                foreach (global::Reportes.VO.VORepRetardos_A item in ListaInforme)
                {
                    csv.AppendLine(item.FechaLiq + ";" + item.TipoIdentficacion + ";" + item.Identificacion + ";" + item.NombreEmpleado + ";" + item.HorarioEntrada_A +
                                   ";" + item.HorarioSalida_A + ";" + item.MarcacionSalida_A + ";" + item.MarcacionEntrada_A + ";" + item.TiempoRetardo_A + ";" + item.Cargo + ";" + item.Sucursal);
                }

                // The prefix contains a space; Replace filters only the timestamp.
                string Archivo = Application.StartupPath + @"\Informes\" + "Retardos Alimento" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReport_Retardos_A));
            }
            else
            {
                lblGenerandoRet_A.Visible = false;
                btnInfRetardos_A.Enabled = true;
            }
        }

        #endregion


        /// <summary>
        /// Opens the working-hours-and-value form with the filters. No cargo dialog is shown.
        /// </summary>
        private void linkInfHorVlrHabil_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmLiqHorasHabil Forma = new frmLiqHorasHabil(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            Forma.Show();
        }

        #endregion
        /// <summary>
        /// Opens the hours-per-shift report form with the filters and the pickers' text.
        /// </summary>
        private void lnkHorasTurno_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRepHoras2 Forma = new frmRepHoras2(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            Forma.Show();
        }

        #region <INFORME AUSENTISMOS>...

        /// <summary>
        /// Opens the absenteeism report form with the filters.
        /// </summary>
        private void linkInfAusent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmRepAusentismos Forma = new frmRepAusentismos(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtpFecDesde.Text, dtpFecHasta.Text);
            Forma.Show();
        }

        /// <summary>
        /// Absenteeism CSV export, using the same threaded flow.
        /// </summary>
        private void btnInfAusent_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                lblGenerandoAusent.Visible = true;
                btnInfAusent.Enabled = false;

                Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_Ausentismos_Excel));
                oThreadReport.Start();
            }
        }

        private void StartReport_Ausentismos_Excel()
        {
            if (this.lblGenerandoAusent.InvokeRequired && this.btnInfAusent.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                var ListaInforme = global::Reportes.DA.DARepAusentismos.Get_Ausentismos_aExcel(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal);

                StringBuilder csv = new StringBuilder();
                // Nine columns; the last one is the time as the item gives it, headed in minutes.
                csv.AppendLine("IDENTIFICACION;NOMBRE;SUCURSAL;CCOSTO;CLASIFICADOR;TIPO AUSENTISMO;FECHA INICIO;FECHA FIN;TIEMPO-MINUTOS");

                foreach (global::Reportes.VO.VORepAusentismos item in ListaInforme)
                {
                    csv.AppendLine(item.Identificacion + ";" + item.NombreEmpleado + ";" + item.NomSucursal + ";" + item.NomCCosto + ";" + item.NomClasificador + ";" + item.TipoAusentismo+
                                   ";" + item.FechaInicio + ";" + item.FechaFin + ";" + item.Tiempo);
                }

                string Archivo = Application.StartupPath + @"\Informes\" + "Ausentismos" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".csv";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReport_Ausentismos_Excel));
            }
            else
            {
                lblGenerandoAusent.Visible = false;
                btnInfAusent.Enabled = true;
            }
        }
        #endregion

        #region <INTERFASE OFIMATICA>
        /// <summary>
        /// Starts the plain-text interface export with no ValidateChildren check and no cargo
        /// dialog. The link itself stays disabled while the export runs.
        /// </summary>
        private void lnkOfimatica_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
                lbGenerandoOfimatica.Visible = true;
                lnkOfimatica.Enabled = false;

                Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReportOfimatica));
                oThreadReport.Start();
        }

        private void StartReportOfimatica()
        {
            if (this.lbGenerandoOfimatica.InvokeRequired && this.lnkOfimatica.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                var ListaInforme = global::Reportes.DA.DAInterfaces.Get_InterfazOfimatica(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal);

                StringBuilder csv = new StringBuilder();
                // Fifteen columns. Several of them are written as fixed values in every row
                // instead of being taken from the item.
                csv.AppendLine("IdDispositivo;CODCC;CODIGO;CONCEP;FECHA;FECING;FECLIQUIDA;FECMOD;GRUPO;NOMABIERTA;NROHORAS;PASSWORDIN;PASSWORDMO;VALOR;INTEGRADO");

                foreach (var item in ListaInforme)
                {
                    // Fecha fills four date columns. In a custom format string '/' stands for the
                    // current culture's date separator, so that separator is what gets written.
                    csv.AppendLine(item.IdDispositivo + ";0;" + item.Identificacion + ";" + item.Concepto + ";"
                                    + item.Fecha.ToString("dd/MM/yyyy") + ";" + item.Fecha.ToString("dd/MM/yyyy") + ";" + item.Fecha.ToString("dd/MM/yyyy") + ";" + item.Fecha.ToString("dd/MM/yyyy") + ";" + item.Grupo
                                    + ";1;" + item.Horas + ";KRONOSS;KRONOSS;0;0");
                }

                // The extension is .txt, though the content is semicolon-separated like the CSV
                // files.
                string Archivo = Application.StartupPath + @"\Informes\" + "InterfazOfimatica" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".txt";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReportOfimatica));
            }
            else
            {
                lbGenerandoOfimatica.Visible = false;
                lnkOfimatica.Enabled = true;
            }
        }
        #endregion

        #region <INTERFASE SIIGO>
        /// <summary>
        /// Fixed-width export. It asks for the cargo filter and then runs on a worker like the
        /// others, with no ValidateChildren check.
        /// </summary>
        private void linkPlanoSIIGO_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CodigoCargo = "0";
            var result = InputBox_FiltroCargo("Filtro Adicional", ref CodigoCargo);
            if (result == DialogResult.OK)
            {
                lblGenSiigo.Visible = true;
                linkPlanoSIIGO.Enabled = false;

                Thread oThreadReport = new Thread(() => Generar_Reporte(this.StartReport_SIIGO));
                oThreadReport.Start();
            }
        }

        /// <summary>
        /// Runs twice, as in the other report methods: first on the worker thread, where
        /// InvokeRequired is true, to query, write and open the file; then again through Invoke on
        /// the UI thread, where InvokeRequired is false, to hide the progress label and re-enable
        /// the link.
        /// </summary>
        private void StartReport_SIIGO()
        {
            if (this.lblGenSiigo.InvokeRequired && this.linkPlanoSIIGO.InvokeRequired)
            {
                DateTime dtFecInicia = Convert.ToDateTime(dtpFecDesde.Text);
                DateTime dtFecFinal = Convert.ToDateTime(dtpFecHasta.Text);

                // The query also takes the cargo filter held in CodigoCargo.
                List<VOSiigo> ListaInforme = DASiigo.Get_ReporteSiigo(ucbEmpleado.Codigo, ucbSucursal.Codigo, ucbCenCosto.Codigo, ucbClasificador1.Codigo, dtFecInicia, dtFecFinal, CodigoCargo);

                // No header line is written; every line is one record built by ArmaCadenaStr.
                StringBuilder csv = new StringBuilder();

                // Each item gives one line for each positive quantity, in this order and with that
                // quantity's code. An item whose five quantities are all zero or less gives no
                // lines. Only these five quantities are read.
                foreach (var item in ListaInforme)
                {
                    if (item.Liq_RN_CANT > 0) csv.AppendLine(ArmaCadenaStr(item, item.Liq_RN_CANT, "006"));
                    if (item.Liq_HE_D_CANT > 0) csv.AppendLine(ArmaCadenaStr(item, item.Liq_HE_D_CANT, "004"));
                    if (item.Liq_HE_N_CANT > 0) csv.AppendLine(ArmaCadenaStr(item, item.Liq_HE_N_CANT, "005"));
                    if (item.Liq_HE_F_D_CANT > 0) csv.AppendLine(ArmaCadenaStr(item, item.Liq_HE_F_D_CANT, "007"));
                    if (item.Liq_HE_F_N_CANT > 0) csv.AppendLine(ArmaCadenaStr(item, item.Liq_HE_F_N_CANT, "008"));
                }

                // The timestamp has '/', ':' and '.' removed so it can be part of a file name. For
                // example, a time of "14:05:09" becomes "14_05_09". The exact text depends on the
                // current culture's date format. Files are written under the Informes folder next
                // to the executable, and that folder must already exist or the writer throws,
                // and Generar_Reporte shows the error.
                string Archivo = Application.StartupPath + @"\Informes\" + "PlanoSIIGO" + DateTime.Now.ToString().Replace(@"/", "_").Replace(@":", "_").Replace(@".", "") + ".txt";
                StreamWriter objWriter = new StreamWriter(Archivo);
                objWriter.Write(csv.ToString()); objWriter.Close();

                Process proc = new Process();
                proc.StartInfo.FileName = Archivo;
                proc.Start();

                this.Invoke(new GenerarReporte_Delegado(this.StartReport_SIIGO));
            }
            else
            {
                lblGenSiigo.Visible = false;
                linkPlanoSIIGO.Enabled = true;
            }
        }

        /// <summary>
        /// Builds one fixed-width record from left-padded fields: 13 for identification, 3 zeros, 3
        /// for the code, 4 for the cost center, 3 for the sub cost center, 7 for the quantity, 31
        /// zeros and 2 final characters. That is 66 characters when no value is wider than its
        /// field. PadLeft never truncates, so a longer value widens the record and shifts every
        /// field after it.
        /// </summary>
        private String ArmaCadenaStr(VOSiigo ite, Decimal Cant_H, String Codigo_H)
        {
            // The quantity loses its decimal separator and is then padded: 2.5 gives "25" and then
            // "0000025", while a decimal stored as 2.50 gives "0000250", because decimal ToString
            // keeps trailing zeros. Dropping both '.' and ',' gives the same digits under either
            // culture separator. An identification of "12345" becomes "0000000012345".
            return
                   ite.Identificacion.PadLeft(13, '0') + //1. 13 Cedula del Empleado
                   "000" +                               //2. 3 Cons del Empleado
                   Codigo_H + //3. 3 Codigo del concepto
                   ite.CCosto.PadLeft(4,'0')+  //4. 4 CC del Empleado
                   ite.SubCCosto.PadLeft(3, '0') + //5. 3 SubCC del Empleado
                   Cant_H.ToString().Replace(".", "").Replace(",", "").PadLeft(7, '0') + //6. 7 Cantidad de Horas
                   new String('0', 31) + //Campos en ceros
                   "72"; //segundo campo de codigo concepto
        }

        #endregion
    }
}
