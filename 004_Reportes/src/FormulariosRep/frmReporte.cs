/*
 * Opens each report in its own window. Each subclass hands the base a fixed title and the DataSet
 * that a data-access method returns for its filter strings, and the base binds that DataSet's
 * first table to a read-only grid that fills the window. The query runs inside the constructor,
 * before the window is shown, so a failing query throws from the constructor call. Only
 * frmRepLiqTurnos and frmLiqHrasVrlExtras also take cargo.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogNegocio.DA.Nomina;
using Reportes.DA;

namespace Reportes.FormulariosRep
{
    /// <summary>
    /// A report window: a grid with the rows of the report's DataSet for the window's filters.
    /// </summary>
    public class frmReporte : Form
    {
        public frmReporte(string titulo, DataSet datos)
        {
            // Only Tables[0] is bound, so any further table in the DataSet is never shown, and a
            // DataSet that is null or has no tables throws here. ReadOnly and AllowUserToAddRows =
            // false make the grid a view only: no cell edit reaches the bound table, and no blank
            // new-row line appears at the bottom.
            DataGridView dgvReporte = new DataGridView
            {
                Name = "dgvReporte", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                DataSource = datos.Tables[0]
            };
            Text = titulo;
            Size = new Size(1000, 500);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(dgvReporte);
        }
    }

    public class frmRepLiqTurnos : frmReporte
    {
        /// <summary>
        /// The seven filters go to the data method in the order received; swapping two of these
        /// same-typed strings still compiles and sends each one as the other filter.
        /// </summary>
        public frmRepLiqTurnos(string emp, string suc, string cco, string cla, string desde, string hasta, string cargo)
            : base("Horas Extras", DALiqTurnos.get_Rep_LiqTurnos(emp, suc, cco, cla, desde, hasta, cargo)) { }
    }

    public class frmLiqHrasVrlExtras : frmReporte
    {
        public frmLiqHrasVrlExtras(string emp, string suc, string cco, string cla, string desde, string hasta, string cargo)
            : base("Horas y Valor Extras", DALiqTurnos.get_Rep_Liq_TiempoVlr(emp, suc, cco, cla, desde, hasta, cargo)) { }
    }

    public class frmLiqHorasHabil : frmReporte
    {
        public frmLiqHorasHabil(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Horas y Valor Hábiles", DALiqTurnos.get_Rep_Liq_TiempoHabil(emp, suc, cco, cla, desde, hasta)) { }
    }

    public class frmRepHoras2 : frmReporte
    {
        public frmRepHoras2(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Horas x Turno (8h.)", DALiqTurnos.get_Rep_HorasTurno8Horas(emp, suc, cco, cla, desde, hasta)) { }
    }

    public class frmRepInasistencia : frmReporte
    {
        public frmRepInasistencia(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Inasistencias", DALiqTurnos.get_Rep_Inasistencia(emp, suc, cco, cla, desde, hasta)) { }
    }

    public class frmRepRetardos : frmReporte
    {
        /// <summary>
        /// Retardos, Retardos Almuerzo, Marcaciones, Lista Empleados and Ausentismos read through
        /// their own data-access classes rather than DALiqTurnos, which serves the first five
        /// windows.
        /// </summary>
        public frmRepRetardos(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Retardos", DARepRetardos.get_Rep_Retardos(emp, suc, cco, cla, desde, hasta)) { }
    }

    public class frmRepRetardos_A : frmReporte
    {
        public frmRepRetardos_A(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Retardos Almuerzo", DARepRetardos_A.get_Rep_Retardos_A(emp, suc, cco, cla, desde, hasta)) { }
    }

    public class frmRepMarcaciones : frmReporte
    {
        public frmRepMarcaciones(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Marcaciones", DARepMarcaciones.get_Rep_Marcaciones(emp, suc, cco, cla, desde, hasta)) { }
    }

    public class frmRepMarNoValidas : frmReporte
    {
        /// <summary>
        /// Shares DARepMarcaciones with frmRepMarcaciones; only the method called, and so the rows
        /// returned, differ.
        /// </summary>
        public frmRepMarNoValidas(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Marcaciones no Válidas", DARepMarcaciones.get_Rep_MarcNoValidas(emp, suc, cco, cla, desde, hasta)) { }
    }

    public class frmRepListaEmpleados : frmReporte
    {
        public frmRepListaEmpleados(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Lista Empleados", DARepListaEmpleados.get_Rep_ListaEmpleados(emp, suc, cco, cla, desde, hasta)) { }
    }

    public class frmRepAusentismos : frmReporte
    {
        public frmRepAusentismos(string emp, string suc, string cco, string cla, string desde, string hasta)
            : base("Ausentismos", DARepAusentismos.get_Rep_Ausentismos(emp, suc, cco, cla, desde, hasta)) { }
    }
}
