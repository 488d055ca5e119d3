/*
 * Shows a borderless progress popup while shift settlements are recomputed for the employees
 * matching the date range and filters given to the constructor. On load it deletes earlier
 * settlements for those filters, reads the general parameters, schedules, shifts, punches and
 * employees, and builds a queue of configured employee objects. A background task then empties
 * that queue, calling Liquidar_Turnos on each employee and collecting per-employee errors in a
 * static string. When the queue is empty, it posts back to the UI thread to hide the animation,
 * show any errors and reveal the Volver button. The timer and Proceso_Hilo1 form a second,
 * flag-based completion path built on the same fields.
 */
using LogNegocio.DA;
using LogNegocio.DA.Generales;
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Generales;
using LogNegocio.VO.Nomina;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace AppWinPresentacion.Formularios.Nomina
{
    public partial class frmPoppupProcesando : Form
    {
        DateTime FecInicial; 
        DateTime FecFinal;
        string EmpleadoId; 
        string SucId; 
        string CcoId; 
        string ClaId; 
        Thread t;
        bool TerminoHilo1 = false;

        static object locker = new object();
        /// <summary>
        /// Filled on the UI thread during Load and then emptied by the background task only.
        /// </summary>
        Queue<VOEmpleado> ColaEmp = new Queue<VOEmpleado>();
        /// <summary>
        /// Static, so it is shared by every instance of the popup and outlives the form; Load
        /// resets it before each run.
        /// </summary>
        static string msgErrorProceso = string.Empty;


        /// <summary>
        /// With this constructor the filter fields keep their defaults (DateTime.MinValue and null
        /// strings), and Load still uses them.
        /// </summary>
        public frmPoppupProcesando()
        {
            InitializeComponent();
        }

        public frmPoppupProcesando(DateTime pFecInicial, DateTime pFecFinal,
                                    string pEmpleadoId,
                                    string pSucId,
                                    string pCcoId,
                                    string pClaId)
        {
            FecInicial = pFecInicial; 
            FecFinal = pFecFinal;
            EmpleadoId = pEmpleadoId;
            SucId = pSucId;
            CcoId = pCcoId;
            ClaId = pClaId;

            InitializeComponent();
        }

        private void frmPoppupProcesando_Load(object sender, EventArgs e)
        {
            // Cleared here because the static message would otherwise still hold the errors of a
            // previous run.
            msgErrorProceso = string.Empty;
            ColaEmp.Clear();

            // Runs synchronously inside Load, so all database reads and the deletion finish before
            // the task starts and before the form is first shown.
            ColaEmp = Prepara_Cola_de_Empleados();

            Task.Factory.StartNew(() =>
            {
                // An empty queue skips the loop and goes straight to the completion update.
                while (ColaEmp.Count > 0)
                {
                    VOEmpleado iteEmp = ColaEmp.Dequeue();
                    if (iteEmp != null)
                    { 
                        // An employee that fails is reported and the rest are still settled.
                        try { iteEmp.Liquidar_Turnos(FecInicial, FecFinal); }
                        catch (Exception ex) { msgErrorProceso += iteEmp.Codigo + ": " + ex.Message + Environment.NewLine; }
                    }
                }

                // The form's BeginInvoke marshals the control updates back to the UI thread
                // (a WPF dispatcher is never pumped by the WinForms loop under Mono); touching the
                // controls directly from the task would cross threads.
                this.BeginInvoke(new Action(() => 
                {
                    // Each failure appears on its own line as the employee code, a colon and the
                    // exception message.
                    if (!string.IsNullOrEmpty(msgErrorProceso))
                    {
                        txbError.Visible = true;
                        txbError.Text = "Error: " + msgErrorProceso;
                    }
                    lblMsg1.Text = "PROCESO TERMINADO ...";
                    picGif.Image = null;
                    picGif.Visible = false;
                    btnOk.Visible = true;
                }));
            });
        }


        /// <summary>
        /// Stops at the first exception and replaces the message instead of appending; the finally
        /// block sets the flag even on failure, so timer1_Tick can finish the screen.
        /// </summary>
        void Proceso_Hilo1()
        { 
            try
            { 
                while (ColaEmp.Count > 0)
                {
                    VOEmpleado iteEmp = ColaEmp.Dequeue();
                    if (iteEmp != null)
                    { iteEmp.Liquidar_Turnos(FecInicial, FecFinal); }
                }
            }
            catch (Exception ex)
            {
                msgErrorProceso = "Error: "+ex.ToString();
            }
            finally
            {
                TerminoHilo1 = true;
            }
        }

        Queue<VOEmpleado> Prepara_Cola_de_Empleados()
        {
            Queue<VOEmpleado> result = new Queue<VOEmpleado>();

            // Earlier settlements for the same filters and dates are deleted first, so running the
            // process again rebuilds them instead of adding to them.
            VOLiqTurnos.Borrar_LiqTurnos(EmpleadoId, SucId, CcoId, ClaId, FecInicial, FecFinal);
             
            var Gen = new DAGenerales();

            //---- PARAMETROS GENERALES DE RECARGOS ----------
            decimal VG_porRN = Convert.ToDecimal((Gen.Buscar("B010") as VOGenerales).Valor);
            // Each lookup uses as to cast; if Buscar returns no VOGenerales, reading Valor throws,
            // and Load fails before any employee is processed.
            decimal VG_porExt_D = Convert.ToDecimal((Gen.Buscar("B011") as VOGenerales).Valor);
            decimal VG_porExt_N = Convert.ToDecimal((Gen.Buscar("B012") as VOGenerales).Valor);
            decimal VG_porDF_D = Convert.ToDecimal((Gen.Buscar("B013") as VOGenerales).Valor);
            decimal VG_porDF_N = Convert.ToDecimal((Gen.Buscar("B014") as VOGenerales).Valor);
            decimal VG_porExt_DF_D = Convert.ToDecimal((Gen.Buscar("B015") as VOGenerales).Valor);
            decimal VG_porExt_DF_N = Convert.ToDecimal((Gen.Buscar("B016") as VOGenerales).Valor);


            //---- PARAMETROS GENERALES TURNOS ---------
            int Sal_En_Sig_Dia = 0;
            int.TryParse((Gen.Buscar("B101") as VOGenerales).Valor, out Sal_En_Sig_Dia); 

            // A nonzero value gives true; if TryParse fails, Sal_En_Sig_Dia stays 0 and the flag
            // is false, for example "1" gives true and "x" gives false.
            bool VG_PagaHE_sinTurno_Programado = Convert.ToBoolean(Sal_En_Sig_Dia);
            int VG_PagaHE_DespuesDeXmin = Convert.ToInt32((Gen.Buscar("B102") as VOGenerales).Valor);
            int VG_Redondeo = Convert.ToInt32((Gen.Buscar("B103") as VOGenerales).Valor); 

            HybridDictionary DDHorarios = DAHorario.Get_Horarios();
            // Each shift fills its per-day array once here, so employees receive shifts that are
            // ready to use.
            List<VOTurno> LstTurnos = DATurno.GetAll_Turnos();
            foreach (var iteTurno in LstTurnos)
            {
                iteTurno.Llenar_arrTurnosDia();
            }

            //preparacion de los parametros de la consulta
            DateTime FecInicialConHora = Convert.ToDateTime(FecInicial.ToShortDateString() + " " + "00:01");
            // The dates are turned back into text with the time appended, so 5 March becomes 5
            // March 00:01 through 23:59 on the final date. The round trip relies on the current
            // culture reading its own short-date format.
            DateTime FecFinalConHora = Convert.ToDateTime(FecFinal.ToShortDateString() + " " + "23:59");

            List<VOMarcacion> LstMarcaciones =  DAMarcaciones.Get_Marcaciones_Top(0, EmpleadoId, SucId, CcoId, ClaId, FecInicialConHora, FecFinalConHora);
            List<VOEmpleado> LstEmpleados = DAEmpleado.TraeLista_Empleados(EmpleadoId, SucId, CcoId, ClaId, FecInicial, FecFinal);
            foreach (VOEmpleado iteEmp in LstEmpleados)
            {
                // Each employee gets only its own punches by matching EmpleadoId with Codigo; an
                // employee with no punches gets an empty list.
                iteEmp.ListaMarcaciones = LstMarcaciones.Where(c => c.EmpleadoId == iteEmp.Codigo).ToList();

                iteEmp.porRN = VG_porRN;
                iteEmp.porExt_D = VG_porExt_D;
                iteEmp.porExt_N = VG_porExt_N;
                iteEmp.porDF_D = VG_porDF_D;
                iteEmp.porDF_N = VG_porDF_N;
                iteEmp.porExt_DF_D = VG_porExt_DF_D;
                iteEmp.porExt_DF_N = VG_porExt_DF_N;
                iteEmp.VG_PagaHE_sinTurno_Programado = VG_PagaHE_sinTurno_Programado;
                iteEmp.VG_PagaHE_DespuesDeXmin = VG_PagaHE_DespuesDeXmin;
                iteEmp.VG_Redondeo = VG_Redondeo;
                // All employees share the same dictionary and shift list instances, not copies.
                iteEmp.arrDicc_Horarios = DDHorarios;
                iteEmp.ListaAllTurnos = LstTurnos;
                result.Enqueue(iteEmp);
            }

            return result;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // TerminoHilo1 is set only by Proceso_Hilo1, and the timer's Tick is only wired here,
            // so this handler acts only if something enables the timer and sets the flag.
            if (TerminoHilo1)
            { 
                if(!string.IsNullOrEmpty(msgErrorProceso))
                {
                    txbError.Visible = true;
                    txbError.Text = "Error: "+msgErrorProceso;
                }
                lblMsg1.Text = "PROCESO TERMINADO ...";
                picGif.Image = null;
                picGif.Visible = false;
                btnOk.Visible = true;
                timer1.Enabled = false; 
            }
        }

        /// <summary>
        /// Needs no code: btnOk has DialogResult Cancel, so a click closes the form when it is
        /// shown with ShowDialog.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {

        }

        private void frmPoppupProcesando_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (t != null)
            {
                if (t.IsAlive)
                {
                    // Only the thread held in t is aborted; the task started in Load is not
                    // stopped here.
                    t.Abort();
                }
            }
        }
 
    }
}
