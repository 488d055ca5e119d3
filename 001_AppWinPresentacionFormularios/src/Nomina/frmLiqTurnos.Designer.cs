using AppWinPresentacion.CtrlUsuario;
using System;
using System.Collections.Generic;

namespace AppWinPresentacion.Formularios.Nomina
{
    partial class frmLiqTurnos
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLiqTurnos));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvMarcaciones = new System.Windows.Forms.DataGridView();
            this.nIdDispo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nEmpleadoId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nNombres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nFec_Marcacion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nNvoTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nTipoAud = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nEstado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nManual = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.lnkCrearMarcacion = new System.Windows.Forms.LinkLabel();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.lnkCambiarTipo = new System.Windows.Forms.LinkLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.linkListaEmp = new System.Windows.Forms.LinkLabel();
            this.btnInfListaEmp = new System.Windows.Forms.Button();
            this.lblGenerandoListaEmp = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.linkRepNoValidas = new System.Windows.Forms.LinkLabel();
            this.btnInfNoValidas = new System.Windows.Forms.Button();
            this.lblGenerandoNoValidas = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.linkRepMarcaciones = new System.Windows.Forms.LinkLabel();
            this.btnInfMarcaciones = new System.Windows.Forms.Button();
            this.lblGenerandoMarcac = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvLiquidacion = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nFec_Dia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TurnoStr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HorarioId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hor_Entrada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hor_Salida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_Entrada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nMarSalida_TA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nMarEnt_TA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_Salida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tiempo_total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nHorasHabTra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nVlr_HorasHabiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nTiempo_total_TA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Retardos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalTemprano = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_RN_CANT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_RN_VLR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nLiq_HE_D_CANT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_HE_D_VLR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_HE_N_CANT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_HE_N_VLR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nLiq_DF_D_CANT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_DF_D_VLR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_DF_N_CANT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_DF_N_VLR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_HE_F_D_CANT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_HE_F_D_VLR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_HE_F_N_CANT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Liq_HE_F_N_VLR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pbaseliq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lnkLiqTurnos = new System.Windows.Forms.LinkLabel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lbGenerandoOfimatica = new System.Windows.Forms.Label();
            this.lnkOfimatica = new System.Windows.Forms.LinkLabel();
            this.lblGenSiigo = new System.Windows.Forms.Label();
            this.linkPlanoSIIGO = new System.Windows.Forms.LinkLabel();
            this.btnInfHorasTurno = new System.Windows.Forms.Button();
            this.lblGenerandoHT = new System.Windows.Forms.Label();
            this.lnkHorasTurno = new System.Windows.Forms.LinkLabel();
            this.linkInfHorVlrHabil = new System.Windows.Forms.LinkLabel();
            this.btnInfInasist = new System.Windows.Forms.Button();
            this.btnInfRetardos_A = new System.Windows.Forms.Button();
            this.btnInfRetardos = new System.Windows.Forms.Button();
            this.btnInfAusent = new System.Windows.Forms.Button();
            this.BtnInfHorVlrExt = new System.Windows.Forms.Button();
            this.BtnInfNomHE_Excel = new System.Windows.Forms.Button();
            this.lblGenerandoRet_A = new System.Windows.Forms.Label();
            this.lblGenerandoRet = new System.Windows.Forms.Label();
            this.linkInfRetardos_A = new System.Windows.Forms.LinkLabel();
            this.lblGenerandoAusent = new System.Windows.Forms.Label();
            this.linkInfRetardos = new System.Windows.Forms.LinkLabel();
            this.lblGenerandoInast = new System.Windows.Forms.Label();
            this.linkInfHorVlrExt = new System.Windows.Forms.LinkLabel();
            this.linkInfAusent = new System.Windows.Forms.LinkLabel();
            this.linkInfInansist = new System.Windows.Forms.LinkLabel();
            this.linkInfNomHorExt = new System.Windows.Forms.LinkLabel();
            this.lblGenerandoVlr = new System.Windows.Forms.Label();
            this.lblGenerando = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpFecHasta = new System.Windows.Forms.DateTimePicker();
            this.dtpFecDesde = new System.Windows.Forms.DateTimePicker();
            this.btnActualizar = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ucbEmpleado = new AppWinPresentacion.CtrlUsuario.UCBusqueda();
            this.ucbClasificador1 = new AppWinPresentacion.CtrlUsuario.UCBusqueda();
            this.ucbCenCosto = new AppWinPresentacion.CtrlUsuario.UCBusqueda();
            this.ucbSucursal = new AppWinPresentacion.CtrlUsuario.UCBusqueda();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarcaciones)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLiquidacion)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(9, 134);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1012, 409);
            this.tabControl1.TabIndex = 110;
            this.tabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvMarcaciones);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1004, 383);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Marcaciones";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvMarcaciones
            // 
            this.dgvMarcaciones.AllowUserToAddRows = false;
            this.dgvMarcaciones.AllowUserToDeleteRows = false;
            this.dgvMarcaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMarcaciones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nIdDispo,
            this.nEmpleadoId,
            this.nNombres,
            this.nFec_Marcacion,
            this.nTipo,
            this.nNvoTipo,
            this.nTipoAud,
            this.nEstado,
            this.nManual});
            this.dgvMarcaciones.Location = new System.Drawing.Point(158, 10);
            this.dgvMarcaciones.Name = "dgvMarcaciones";
            this.dgvMarcaciones.ReadOnly = true;
            this.dgvMarcaciones.RowHeadersWidth = 20;
            this.dgvMarcaciones.Size = new System.Drawing.Size(829, 346);
            this.dgvMarcaciones.TabIndex = 120;
            this.dgvMarcaciones.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMarcaciones_CellClick);
            // 
            // nIdDispo
            // 
            this.nIdDispo.DataPropertyName = "IdDispositivo";
            this.nIdDispo.HeaderText = "IdDispo";
            this.nIdDispo.Name = "nIdDispo";
            this.nIdDispo.ReadOnly = true;
            this.nIdDispo.Width = 50;
            // 
            // nEmpleadoId
            // 
            this.nEmpleadoId.DataPropertyName = "EmpleadoId";
            this.nEmpleadoId.HeaderText = "Código";
            this.nEmpleadoId.Name = "nEmpleadoId";
            this.nEmpleadoId.ReadOnly = true;
            this.nEmpleadoId.Width = 90;
            // 
            // nNombres
            // 
            this.nNombres.DataPropertyName = "Nombres";
            this.nNombres.HeaderText = "Nombres";
            this.nNombres.Name = "nNombres";
            this.nNombres.ReadOnly = true;
            this.nNombres.Width = 200;
            // 
            // nFec_Marcacion
            // 
            this.nFec_Marcacion.DataPropertyName = "Fec_Marcacion";
            this.nFec_Marcacion.HeaderText = "Marcación";
            this.nFec_Marcacion.Name = "nFec_Marcacion";
            this.nFec_Marcacion.ReadOnly = true;
            this.nFec_Marcacion.Width = 125;
            // 
            // nTipo
            // 
            this.nTipo.DataPropertyName = "TipoStr";
            this.nTipo.HeaderText = "Tipo";
            this.nTipo.Name = "nTipo";
            this.nTipo.ReadOnly = true;
            this.nTipo.Width = 70;
            // 
            // nNvoTipo
            // 
            this.nNvoTipo.DataPropertyName = "TipoNvoStr";
            this.nNvoTipo.HeaderText = "Tipo Nuevo";
            this.nNvoTipo.Name = "nNvoTipo";
            this.nNvoTipo.ReadOnly = true;
            this.nNvoTipo.Width = 70;
            // 
            // nTipoAud
            // 
            this.nTipoAud.DataPropertyName = "TipoAudStr";
            this.nTipoAud.HeaderText = "Tipo Auditada";
            this.nTipoAud.Name = "nTipoAud";
            this.nTipoAud.ReadOnly = true;
            this.nTipoAud.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nTipoAud.Width = 70;
            // 
            // nEstado
            // 
            this.nEstado.DataPropertyName = "EstadoStr";
            this.nEstado.HeaderText = "Estado";
            this.nEstado.Name = "nEstado";
            this.nEstado.ReadOnly = true;
            this.nEstado.Width = 75;
            // 
            // nManual
            // 
            this.nManual.DataPropertyName = "Manual";
            this.nManual.HeaderText = "Manual";
            this.nManual.Name = "nManual";
            this.nManual.ReadOnly = true;
            this.nManual.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nManual.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.nManual.Width = 60;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox15);
            this.groupBox2.Controls.Add(this.groupBox14);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(2, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(149, 124);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Opciones";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.lnkCrearMarcacion);
            this.groupBox15.Location = new System.Drawing.Point(5, 58);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(140, 36);
            this.groupBox15.TabIndex = 11;
            this.groupBox15.TabStop = false;
            // 
            // lnkCrearMarcacion
            // 
            this.lnkCrearMarcacion.AutoSize = true;
            this.lnkCrearMarcacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkCrearMarcacion.Location = new System.Drawing.Point(-1, 11);
            this.lnkCrearMarcacion.Name = "lnkCrearMarcacion";
            this.lnkCrearMarcacion.Size = new System.Drawing.Size(143, 15);
            this.lnkCrearMarcacion.TabIndex = 9;
            this.lnkCrearMarcacion.TabStop = true;
            this.lnkCrearMarcacion.Text = "Crear Marcación Manual";
            this.lnkCrearMarcacion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCrearMarcacion_LinkClicked);
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.lnkCambiarTipo);
            this.groupBox14.Location = new System.Drawing.Point(4, 16);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(140, 35);
            this.groupBox14.TabIndex = 10;
            this.groupBox14.TabStop = false;
            // 
            // lnkCambiarTipo
            // 
            this.lnkCambiarTipo.AutoSize = true;
            this.lnkCambiarTipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkCambiarTipo.Location = new System.Drawing.Point(1, 11);
            this.lnkCambiarTipo.Name = "lnkCambiarTipo";
            this.lnkCambiarTipo.Size = new System.Drawing.Size(81, 15);
            this.lnkCambiarTipo.TabIndex = 8;
            this.lnkCambiarTipo.TabStop = true;
            this.lnkCambiarTipo.Text = "Cambiar Tipo";
            this.lnkCambiarTipo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCambiarTipo_LinkClicked);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox13);
            this.groupBox3.Controls.Add(this.groupBox12);
            this.groupBox3.Controls.Add(this.groupBox11);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(3, 132);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(149, 224);
            this.groupBox3.TabIndex = 113;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Informes";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.linkListaEmp);
            this.groupBox13.Controls.Add(this.btnInfListaEmp);
            this.groupBox13.Controls.Add(this.lblGenerandoListaEmp);
            this.groupBox13.Location = new System.Drawing.Point(5, 130);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(138, 50);
            this.groupBox13.TabIndex = 127;
            this.groupBox13.TabStop = false;
            // 
            // linkListaEmp
            // 
            this.linkListaEmp.AutoSize = true;
            this.linkListaEmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkListaEmp.Location = new System.Drawing.Point(0, 15);
            this.linkListaEmp.Name = "linkListaEmp";
            this.linkListaEmp.Size = new System.Drawing.Size(84, 13);
            this.linkListaEmp.TabIndex = 111;
            this.linkListaEmp.TabStop = true;
            this.linkListaEmp.Text = "Lista Empleados";
            this.linkListaEmp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkListaEmp_LinkClicked);
            // 
            // btnInfListaEmp
            // 
            this.btnInfListaEmp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfListaEmp.BackgroundImage")));
            this.btnInfListaEmp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfListaEmp.Location = new System.Drawing.Point(109, 10);
            this.btnInfListaEmp.Name = "btnInfListaEmp";
            this.btnInfListaEmp.Size = new System.Drawing.Size(25, 24);
            this.btnInfListaEmp.TabIndex = 116;
            this.btnInfListaEmp.Text = " ";
            this.btnInfListaEmp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInfListaEmp.UseVisualStyleBackColor = true;
            this.btnInfListaEmp.Click += new System.EventHandler(this.btnInfListaEmp_Click);
            // 
            // lblGenerandoListaEmp
            // 
            this.lblGenerandoListaEmp.AutoSize = true;
            this.lblGenerandoListaEmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoListaEmp.Location = new System.Drawing.Point(4, 32);
            this.lblGenerandoListaEmp.Name = "lblGenerandoListaEmp";
            this.lblGenerandoListaEmp.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoListaEmp.TabIndex = 117;
            this.lblGenerandoListaEmp.Text = "Generando reporte....";
            this.lblGenerandoListaEmp.Visible = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.linkRepNoValidas);
            this.groupBox12.Controls.Add(this.btnInfNoValidas);
            this.groupBox12.Controls.Add(this.lblGenerandoNoValidas);
            this.groupBox12.Location = new System.Drawing.Point(5, 62);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(138, 67);
            this.groupBox12.TabIndex = 126;
            this.groupBox12.TabStop = false;
            // 
            // linkRepNoValidas
            // 
            this.linkRepNoValidas.AutoSize = true;
            this.linkRepNoValidas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkRepNoValidas.Location = new System.Drawing.Point(0, 13);
            this.linkRepNoValidas.Name = "linkRepNoValidas";
            this.linkRepNoValidas.Size = new System.Drawing.Size(120, 13);
            this.linkRepNoValidas.TabIndex = 111;
            this.linkRepNoValidas.TabStop = true;
            this.linkRepNoValidas.Text = "Marcaciones no Válidas";
            this.linkRepNoValidas.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRepNoValidas_LinkClicked);
            // 
            // btnInfNoValidas
            // 
            this.btnInfNoValidas.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfNoValidas.BackgroundImage")));
            this.btnInfNoValidas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfNoValidas.Location = new System.Drawing.Point(109, 28);
            this.btnInfNoValidas.Name = "btnInfNoValidas";
            this.btnInfNoValidas.Size = new System.Drawing.Size(25, 24);
            this.btnInfNoValidas.TabIndex = 116;
            this.btnInfNoValidas.Text = " ";
            this.btnInfNoValidas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInfNoValidas.UseVisualStyleBackColor = true;
            this.btnInfNoValidas.Click += new System.EventHandler(this.btnInfNoValidas_Click);
            // 
            // lblGenerandoNoValidas
            // 
            this.lblGenerandoNoValidas.AutoSize = true;
            this.lblGenerandoNoValidas.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoNoValidas.Location = new System.Drawing.Point(4, 48);
            this.lblGenerandoNoValidas.Name = "lblGenerandoNoValidas";
            this.lblGenerandoNoValidas.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoNoValidas.TabIndex = 117;
            this.lblGenerandoNoValidas.Text = "Generando reporte....";
            this.lblGenerandoNoValidas.Visible = false;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.linkRepMarcaciones);
            this.groupBox11.Controls.Add(this.btnInfMarcaciones);
            this.groupBox11.Controls.Add(this.lblGenerandoMarcac);
            this.groupBox11.Location = new System.Drawing.Point(5, 11);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(138, 50);
            this.groupBox11.TabIndex = 125;
            this.groupBox11.TabStop = false;
            // 
            // linkRepMarcaciones
            // 
            this.linkRepMarcaciones.AutoSize = true;
            this.linkRepMarcaciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkRepMarcaciones.Location = new System.Drawing.Point(0, 15);
            this.linkRepMarcaciones.Name = "linkRepMarcaciones";
            this.linkRepMarcaciones.Size = new System.Drawing.Size(68, 13);
            this.linkRepMarcaciones.TabIndex = 111;
            this.linkRepMarcaciones.TabStop = true;
            this.linkRepMarcaciones.Text = "Marcaciones";
            this.linkRepMarcaciones.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRepMarcaciones_LinkClicked);
            // 
            // btnInfMarcaciones
            // 
            this.btnInfMarcaciones.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfMarcaciones.BackgroundImage")));
            this.btnInfMarcaciones.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfMarcaciones.Location = new System.Drawing.Point(109, 10);
            this.btnInfMarcaciones.Name = "btnInfMarcaciones";
            this.btnInfMarcaciones.Size = new System.Drawing.Size(25, 24);
            this.btnInfMarcaciones.TabIndex = 116;
            this.btnInfMarcaciones.Text = " ";
            this.btnInfMarcaciones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInfMarcaciones.UseVisualStyleBackColor = true;
            this.btnInfMarcaciones.Click += new System.EventHandler(this.btnInfMarcaciones_Click);
            // 
            // lblGenerandoMarcac
            // 
            this.lblGenerandoMarcac.AutoSize = true;
            this.lblGenerandoMarcac.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoMarcac.Location = new System.Drawing.Point(4, 32);
            this.lblGenerandoMarcac.Name = "lblGenerandoMarcac";
            this.lblGenerandoMarcac.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoMarcac.TabIndex = 117;
            this.lblGenerandoMarcac.Text = "Generando reporte....";
            this.lblGenerandoMarcac.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvLiquidacion);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1004, 383);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Liquidación de Turnos";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvLiquidacion
            // 
            this.dgvLiquidacion.AllowUserToAddRows = false;
            this.dgvLiquidacion.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = "0";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLiquidacion.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLiquidacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLiquidacion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.nFec_Dia,
            this.TurnoStr,
            this.HorarioId,
            this.Hor_Entrada,
            this.Hor_Salida,
            this.Liq_Entrada,
            this.nMarSalida_TA,
            this.nMarEnt_TA,
            this.Liq_Salida,
            this.Tiempo_total,
            this.nHorasHabTra,
            this.nVlr_HorasHabiles,
            this.nTiempo_total_TA,
            this.Retardos,
            this.SalTemprano,
            this.Liq_RN_CANT,
            this.Liq_RN_VLR,
            this.nLiq_HE_D_CANT,
            this.Liq_HE_D_VLR,
            this.Liq_HE_N_CANT,
            this.Liq_HE_N_VLR,
            this.nLiq_DF_D_CANT,
            this.Liq_DF_D_VLR,
            this.Liq_DF_N_CANT,
            this.Liq_DF_N_VLR,
            this.Liq_HE_F_D_CANT,
            this.Liq_HE_F_D_VLR,
            this.Liq_HE_F_N_CANT,
            this.Liq_HE_F_N_VLR,
            this.pbaseliq});
            this.dgvLiquidacion.Location = new System.Drawing.Point(158, 10);
            this.dgvLiquidacion.Name = "dgvLiquidacion";
            this.dgvLiquidacion.ReadOnly = true;
            this.dgvLiquidacion.RowHeadersWidth = 20;
            this.dgvLiquidacion.Size = new System.Drawing.Size(841, 368);
            this.dgvLiquidacion.TabIndex = 122;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "EmpleadoId";
            this.dataGridViewTextBoxColumn1.HeaderText = "Código";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Nombres";
            this.dataGridViewTextBoxColumn2.HeaderText = "Nombres";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 190;
            // 
            // nFec_Dia
            // 
            this.nFec_Dia.DataPropertyName = "Fec_Dia";
            this.nFec_Dia.HeaderText = "Día";
            this.nFec_Dia.Name = "nFec_Dia";
            this.nFec_Dia.ReadOnly = true;
            this.nFec_Dia.Width = 70;
            // 
            // TurnoStr
            // 
            this.TurnoStr.DataPropertyName = "TurnoStr";
            this.TurnoStr.HeaderText = "Turno";
            this.TurnoStr.Name = "TurnoStr";
            this.TurnoStr.ReadOnly = true;
            this.TurnoStr.Width = 120;
            // 
            // HorarioId
            // 
            this.HorarioId.DataPropertyName = "HorarioId";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = "0";
            this.HorarioId.DefaultCellStyle = dataGridViewCellStyle2;
            this.HorarioId.HeaderText = "Código Horario";
            this.HorarioId.Name = "HorarioId";
            this.HorarioId.ReadOnly = true;
            this.HorarioId.Width = 45;
            // 
            // Hor_Entrada
            // 
            this.Hor_Entrada.DataPropertyName = "Horario_Entrada";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = "0";
            this.Hor_Entrada.DefaultCellStyle = dataGridViewCellStyle3;
            this.Hor_Entrada.HeaderText = "Horario Entrada";
            this.Hor_Entrada.Name = "Hor_Entrada";
            this.Hor_Entrada.ReadOnly = true;
            this.Hor_Entrada.Width = 50;
            // 
            // Hor_Salida
            // 
            this.Hor_Salida.DataPropertyName = "Horario_Salida";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "0";
            this.Hor_Salida.DefaultCellStyle = dataGridViewCellStyle4;
            this.Hor_Salida.HeaderText = "Horario Salida";
            this.Hor_Salida.Name = "Hor_Salida";
            this.Hor_Salida.ReadOnly = true;
            this.Hor_Salida.Width = 50;
            // 
            // Liq_Entrada
            // 
            this.Liq_Entrada.DataPropertyName = "Liq_Entrada_Hora";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Liq_Entrada.DefaultCellStyle = dataGridViewCellStyle5;
            this.Liq_Entrada.HeaderText = "Marcación Entrada";
            this.Liq_Entrada.Name = "Liq_Entrada";
            this.Liq_Entrada.ReadOnly = true;
            this.Liq_Entrada.Width = 60;
            // 
            // nMarSalida_TA
            // 
            this.nMarSalida_TA.DataPropertyName = "Liq_Salida_TA_Hora";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.nMarSalida_TA.DefaultCellStyle = dataGridViewCellStyle6;
            this.nMarSalida_TA.HeaderText = "Marcación Salida TA";
            this.nMarSalida_TA.Name = "nMarSalida_TA";
            this.nMarSalida_TA.ReadOnly = true;
            this.nMarSalida_TA.Width = 60;
            // 
            // nMarEnt_TA
            // 
            this.nMarEnt_TA.DataPropertyName = "Liq_Entrada_TA_Hora";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.nMarEnt_TA.DefaultCellStyle = dataGridViewCellStyle7;
            this.nMarEnt_TA.HeaderText = "Marcación Entrada TA";
            this.nMarEnt_TA.Name = "nMarEnt_TA";
            this.nMarEnt_TA.ReadOnly = true;
            this.nMarEnt_TA.Width = 60;
            // 
            // Liq_Salida
            // 
            this.Liq_Salida.DataPropertyName = "Liq_Salida_Hora";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Liq_Salida.DefaultCellStyle = dataGridViewCellStyle8;
            this.Liq_Salida.HeaderText = "Marcación Salida";
            this.Liq_Salida.Name = "Liq_Salida";
            this.Liq_Salida.ReadOnly = true;
            this.Liq_Salida.Width = 65;
            // 
            // Tiempo_total
            // 
            this.Tiempo_total.DataPropertyName = "getTiempo_tot";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle9.NullValue = null;
            this.Tiempo_total.DefaultCellStyle = dataGridViewCellStyle9;
            this.Tiempo_total.HeaderText = "Tiempo Total";
            this.Tiempo_total.Name = "Tiempo_total";
            this.Tiempo_total.ReadOnly = true;
            this.Tiempo_total.Width = 52;
            // 
            // nHorasHabTra
            // 
            this.nHorasHabTra.DataPropertyName = "getHorasHabTra";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.nHorasHabTra.DefaultCellStyle = dataGridViewCellStyle10;
            this.nHorasHabTra.HeaderText = "Horas habiles Trabajadas";
            this.nHorasHabTra.Name = "nHorasHabTra";
            this.nHorasHabTra.ReadOnly = true;
            this.nHorasHabTra.Width = 60;
            // 
            // nVlr_HorasHabiles
            // 
            this.nVlr_HorasHabiles.DataPropertyName = "Vlr_HorasHabiles";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle11.Format = "N0";
            dataGridViewCellStyle11.NullValue = null;
            this.nVlr_HorasHabiles.DefaultCellStyle = dataGridViewCellStyle11;
            this.nVlr_HorasHabiles.HeaderText = "Vlr. horas habiles";
            this.nVlr_HorasHabiles.Name = "nVlr_HorasHabiles";
            this.nVlr_HorasHabiles.ReadOnly = true;
            this.nVlr_HorasHabiles.Width = 70;
            // 
            // nTiempo_total_TA
            // 
            this.nTiempo_total_TA.DataPropertyName = "getTiempo_tot_TA";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.nTiempo_total_TA.DefaultCellStyle = dataGridViewCellStyle12;
            this.nTiempo_total_TA.HeaderText = "Tiempo Alimen -tación";
            this.nTiempo_total_TA.Name = "nTiempo_total_TA";
            this.nTiempo_total_TA.ReadOnly = true;
            this.nTiempo_total_TA.Width = 52;
            // 
            // Retardos
            // 
            this.Retardos.DataPropertyName = "getRetardos";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Retardos.DefaultCellStyle = dataGridViewCellStyle13;
            this.Retardos.HeaderText = "Retardos";
            this.Retardos.Name = "Retardos";
            this.Retardos.ReadOnly = true;
            this.Retardos.Width = 53;
            // 
            // SalTemprano
            // 
            this.SalTemprano.DataPropertyName = "getSalTemprano";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.NullValue = null;
            this.SalTemprano.DefaultCellStyle = dataGridViewCellStyle14;
            this.SalTemprano.HeaderText = "Salidas Temprano";
            this.SalTemprano.Name = "SalTemprano";
            this.SalTemprano.ReadOnly = true;
            this.SalTemprano.Width = 60;
            // 
            // Liq_RN_CANT
            // 
            this.Liq_RN_CANT.DataPropertyName = "getRN_CANT";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewCellStyle15.NullValue = "0";
            this.Liq_RN_CANT.DefaultCellStyle = dataGridViewCellStyle15;
            this.Liq_RN_CANT.HeaderText = "Cant Recargo (Nocturno)";
            this.Liq_RN_CANT.Name = "Liq_RN_CANT";
            this.Liq_RN_CANT.ReadOnly = true;
            this.Liq_RN_CANT.Width = 60;
            // 
            // Liq_RN_VLR
            // 
            this.Liq_RN_VLR.DataPropertyName = "Liq_RN_VLR";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N0";
            dataGridViewCellStyle16.NullValue = "0";
            this.Liq_RN_VLR.DefaultCellStyle = dataGridViewCellStyle16;
            this.Liq_RN_VLR.HeaderText = "Vlr Recargo (Nocturno)";
            this.Liq_RN_VLR.Name = "Liq_RN_VLR";
            this.Liq_RN_VLR.ReadOnly = true;
            this.Liq_RN_VLR.Width = 75;
            // 
            // nLiq_HE_D_CANT
            // 
            this.nLiq_HE_D_CANT.DataPropertyName = "getHE_D_CANT";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nLiq_HE_D_CANT.DefaultCellStyle = dataGridViewCellStyle17;
            this.nLiq_HE_D_CANT.HeaderText = "Cant Hora Extra Diurna";
            this.nLiq_HE_D_CANT.Name = "nLiq_HE_D_CANT";
            this.nLiq_HE_D_CANT.ReadOnly = true;
            this.nLiq_HE_D_CANT.Width = 62;
            // 
            // Liq_HE_D_VLR
            // 
            this.Liq_HE_D_VLR.DataPropertyName = "Liq_HE_D_VLR";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "N0";
            dataGridViewCellStyle18.NullValue = "0";
            this.Liq_HE_D_VLR.DefaultCellStyle = dataGridViewCellStyle18;
            this.Liq_HE_D_VLR.HeaderText = "Vlr Hora Extra Diurna";
            this.Liq_HE_D_VLR.Name = "Liq_HE_D_VLR";
            this.Liq_HE_D_VLR.ReadOnly = true;
            this.Liq_HE_D_VLR.Width = 75;
            // 
            // Liq_HE_N_CANT
            // 
            this.Liq_HE_N_CANT.DataPropertyName = "getHE_N_CANT";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Liq_HE_N_CANT.DefaultCellStyle = dataGridViewCellStyle19;
            this.Liq_HE_N_CANT.HeaderText = "Cant Hora Extra (Nocturna)";
            this.Liq_HE_N_CANT.Name = "Liq_HE_N_CANT";
            this.Liq_HE_N_CANT.ReadOnly = true;
            this.Liq_HE_N_CANT.Width = 61;
            // 
            // Liq_HE_N_VLR
            // 
            this.Liq_HE_N_VLR.DataPropertyName = "Liq_HE_N_VLR";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "N0";
            dataGridViewCellStyle20.NullValue = "0";
            this.Liq_HE_N_VLR.DefaultCellStyle = dataGridViewCellStyle20;
            this.Liq_HE_N_VLR.HeaderText = "Vlr Hora Extra (Nocturna)";
            this.Liq_HE_N_VLR.Name = "Liq_HE_N_VLR";
            this.Liq_HE_N_VLR.ReadOnly = true;
            this.Liq_HE_N_VLR.Width = 75;
            // 
            // nLiq_DF_D_CANT
            // 
            this.nLiq_DF_D_CANT.DataPropertyName = "getDF_D_CANT";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nLiq_DF_D_CANT.DefaultCellStyle = dataGridViewCellStyle21;
            this.nLiq_DF_D_CANT.HeaderText = "Cant Rec. Festivo Diurno";
            this.nLiq_DF_D_CANT.Name = "nLiq_DF_D_CANT";
            this.nLiq_DF_D_CANT.ReadOnly = true;
            this.nLiq_DF_D_CANT.Width = 61;
            // 
            // Liq_DF_D_VLR
            // 
            this.Liq_DF_D_VLR.DataPropertyName = "Liq_DF_D_VLR";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "N0";
            dataGridViewCellStyle22.NullValue = "0";
            this.Liq_DF_D_VLR.DefaultCellStyle = dataGridViewCellStyle22;
            this.Liq_DF_D_VLR.HeaderText = "Vlr Rec. Festivo Diurno";
            this.Liq_DF_D_VLR.Name = "Liq_DF_D_VLR";
            this.Liq_DF_D_VLR.ReadOnly = true;
            this.Liq_DF_D_VLR.Width = 75;
            // 
            // Liq_DF_N_CANT
            // 
            this.Liq_DF_N_CANT.DataPropertyName = "getDF_N_CANT";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Liq_DF_N_CANT.DefaultCellStyle = dataGridViewCellStyle23;
            this.Liq_DF_N_CANT.HeaderText = "Cant Rec. Festivo (Nocturno)";
            this.Liq_DF_N_CANT.Name = "Liq_DF_N_CANT";
            this.Liq_DF_N_CANT.ReadOnly = true;
            this.Liq_DF_N_CANT.Width = 62;
            // 
            // Liq_DF_N_VLR
            // 
            this.Liq_DF_N_VLR.DataPropertyName = "Liq_DF_N_VLR";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "N0";
            dataGridViewCellStyle24.NullValue = "0";
            this.Liq_DF_N_VLR.DefaultCellStyle = dataGridViewCellStyle24;
            this.Liq_DF_N_VLR.HeaderText = "Vlr Rec. Festivo (Nocturno)";
            this.Liq_DF_N_VLR.Name = "Liq_DF_N_VLR";
            this.Liq_DF_N_VLR.ReadOnly = true;
            this.Liq_DF_N_VLR.Width = 75;
            // 
            // Liq_HE_F_D_CANT
            // 
            this.Liq_HE_F_D_CANT.DataPropertyName = "getHE_F_D_CANT";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Liq_HE_F_D_CANT.DefaultCellStyle = dataGridViewCellStyle25;
            this.Liq_HE_F_D_CANT.HeaderText = "Cant Extra Festivo Diurno";
            this.Liq_HE_F_D_CANT.Name = "Liq_HE_F_D_CANT";
            this.Liq_HE_F_D_CANT.ReadOnly = true;
            this.Liq_HE_F_D_CANT.Width = 62;
            // 
            // Liq_HE_F_D_VLR
            // 
            this.Liq_HE_F_D_VLR.DataPropertyName = "Liq_HE_F_D_VLR";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "N0";
            dataGridViewCellStyle26.NullValue = "0";
            this.Liq_HE_F_D_VLR.DefaultCellStyle = dataGridViewCellStyle26;
            this.Liq_HE_F_D_VLR.HeaderText = "Vlr Extra Festivo Diurno";
            this.Liq_HE_F_D_VLR.Name = "Liq_HE_F_D_VLR";
            this.Liq_HE_F_D_VLR.ReadOnly = true;
            this.Liq_HE_F_D_VLR.Width = 75;
            // 
            // Liq_HE_F_N_CANT
            // 
            this.Liq_HE_F_N_CANT.DataPropertyName = "getHE_F_N_CANT";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Liq_HE_F_N_CANT.DefaultCellStyle = dataGridViewCellStyle27;
            this.Liq_HE_F_N_CANT.HeaderText = "Cant Extra Festivo (Nocturno)";
            this.Liq_HE_F_N_CANT.Name = "Liq_HE_F_N_CANT";
            this.Liq_HE_F_N_CANT.ReadOnly = true;
            this.Liq_HE_F_N_CANT.Width = 62;
            // 
            // Liq_HE_F_N_VLR
            // 
            this.Liq_HE_F_N_VLR.DataPropertyName = "Liq_HE_F_N_VLR";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Format = "N0";
            dataGridViewCellStyle28.NullValue = "0";
            this.Liq_HE_F_N_VLR.DefaultCellStyle = dataGridViewCellStyle28;
            this.Liq_HE_F_N_VLR.HeaderText = "Vlr Extra Festivo (Nocturno)";
            this.Liq_HE_F_N_VLR.Name = "Liq_HE_F_N_VLR";
            this.Liq_HE_F_N_VLR.ReadOnly = true;
            this.Liq_HE_F_N_VLR.Width = 75;
            // 
            // pbaseliq
            // 
            this.pbaseliq.DataPropertyName = "Base_Liq";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Format = "N0";
            dataGridViewCellStyle29.NullValue = "0";
            this.pbaseliq.DefaultCellStyle = dataGridViewCellStyle29;
            this.pbaseliq.HeaderText = "Base Liquidación";
            this.pbaseliq.Name = "pbaseliq";
            this.pbaseliq.ReadOnly = true;
            this.pbaseliq.Width = 80;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lnkLiqTurnos);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(3, 2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(149, 51);
            this.groupBox4.TabIndex = 120;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Opciones";
            // 
            // lnkLiqTurnos
            // 
            this.lnkLiqTurnos.AutoSize = true;
            this.lnkLiqTurnos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkLiqTurnos.Location = new System.Drawing.Point(10, 23);
            this.lnkLiqTurnos.Name = "lnkLiqTurnos";
            this.lnkLiqTurnos.Size = new System.Drawing.Size(93, 15);
            this.lnkLiqTurnos.TabIndex = 111;
            this.lnkLiqTurnos.TabStop = true;
            this.lnkLiqTurnos.Text = "Liquidar Turnos";
            this.lnkLiqTurnos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLiqTurnos_LinkClicked);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lnkOfimatica);
            this.groupBox5.Controls.Add(this.linkPlanoSIIGO);
            this.groupBox5.Controls.Add(this.btnInfHorasTurno);
            this.groupBox5.Controls.Add(this.lblGenerandoHT);
            this.groupBox5.Controls.Add(this.lnkHorasTurno);
            this.groupBox5.Controls.Add(this.linkInfHorVlrHabil);
            this.groupBox5.Controls.Add(this.btnInfInasist);
            this.groupBox5.Controls.Add(this.btnInfRetardos_A);
            this.groupBox5.Controls.Add(this.btnInfRetardos);
            this.groupBox5.Controls.Add(this.btnInfAusent);
            this.groupBox5.Controls.Add(this.BtnInfHorVlrExt);
            this.groupBox5.Controls.Add(this.BtnInfNomHE_Excel);
            this.groupBox5.Controls.Add(this.lblGenerandoRet_A);
            this.groupBox5.Controls.Add(this.lblGenerandoRet);
            this.groupBox5.Controls.Add(this.linkInfRetardos_A);
            this.groupBox5.Controls.Add(this.lblGenerandoAusent);
            this.groupBox5.Controls.Add(this.linkInfRetardos);
            this.groupBox5.Controls.Add(this.lblGenerandoInast);
            this.groupBox5.Controls.Add(this.linkInfHorVlrExt);
            this.groupBox5.Controls.Add(this.linkInfAusent);
            this.groupBox5.Controls.Add(this.linkInfInansist);
            this.groupBox5.Controls.Add(this.linkInfNomHorExt);
            this.groupBox5.Controls.Add(this.lblGenerandoVlr);
            this.groupBox5.Controls.Add(this.lblGenerando);
            this.groupBox5.Controls.Add(this.lblGenSiigo);
            this.groupBox5.Controls.Add(this.lbGenerandoOfimatica);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(1, 52);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(149, 326);
            this.groupBox5.TabIndex = 121;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Informes";
            // 
            // lbGenerandoOfimatica
            // 
            this.lbGenerandoOfimatica.AutoSize = true;
            this.lbGenerandoOfimatica.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGenerandoOfimatica.Location = new System.Drawing.Point(5, 304);
            this.lbGenerandoOfimatica.Name = "lbGenerandoOfimatica";
            this.lbGenerandoOfimatica.Size = new System.Drawing.Size(129, 13);
            this.lbGenerandoOfimatica.TabIndex = 125;
            this.lbGenerandoOfimatica.Text = "Generando reporte....";
            this.lbGenerandoOfimatica.Visible = false;
            // 
            // lnkOfimatica
            // 
            this.lnkOfimatica.AutoSize = true;
            this.lnkOfimatica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkOfimatica.Location = new System.Drawing.Point(7, 299);
            this.lnkOfimatica.Name = "lnkOfimatica";
            this.lnkOfimatica.Size = new System.Drawing.Size(89, 13);
            this.lnkOfimatica.TabIndex = 124;
            this.lnkOfimatica.TabStop = true;
            this.lnkOfimatica.Text = "Interfaz Ofimatica";
            this.lnkOfimatica.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOfimatica_LinkClicked);
            // 
            // lblGenSiigo
            // 
            this.lblGenSiigo.AutoSize = true;
            this.lblGenSiigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenSiigo.Location = new System.Drawing.Point(2, 282);
            this.lblGenSiigo.Name = "lblGenSiigo";
            this.lblGenSiigo.Size = new System.Drawing.Size(129, 13);
            this.lblGenSiigo.TabIndex = 125;
            this.lblGenSiigo.Text = "Generando reporte....";
            this.lblGenSiigo.Visible = false;
            // 
            // linkPlanoSIIGO
            // 
            this.linkPlanoSIIGO.AutoSize = true;
            this.linkPlanoSIIGO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkPlanoSIIGO.Location = new System.Drawing.Point(6, 279);
            this.linkPlanoSIIGO.Name = "linkPlanoSIIGO";
            this.linkPlanoSIIGO.Size = new System.Drawing.Size(66, 13);
            this.linkPlanoSIIGO.TabIndex = 124;
            this.linkPlanoSIIGO.TabStop = true;
            this.linkPlanoSIIGO.Text = "Plano SIIGO";
            this.linkPlanoSIIGO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPlanoSIIGO_LinkClicked);
            // 
            // btnInfHorasTurno
            // 
            this.btnInfHorasTurno.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfHorasTurno.BackgroundImage")));
            this.btnInfHorasTurno.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfHorasTurno.Location = new System.Drawing.Point(114, 238);
            this.btnInfHorasTurno.Name = "btnInfHorasTurno";
            this.btnInfHorasTurno.Size = new System.Drawing.Size(25, 24);
            this.btnInfHorasTurno.TabIndex = 122;
            this.btnInfHorasTurno.Text = " ";
            this.btnInfHorasTurno.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInfHorasTurno.UseVisualStyleBackColor = true;
            this.btnInfHorasTurno.Visible = false;
            // 
            // lblGenerandoHT
            // 
            this.lblGenerandoHT.AutoSize = true;
            this.lblGenerandoHT.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoHT.Location = new System.Drawing.Point(5, 256);
            this.lblGenerandoHT.Name = "lblGenerandoHT";
            this.lblGenerandoHT.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoHT.TabIndex = 123;
            this.lblGenerandoHT.Text = "Generando reporte....";
            this.lblGenerandoHT.Visible = false;
            // 
            // lnkHorasTurno
            // 
            this.lnkHorasTurno.AutoSize = true;
            this.lnkHorasTurno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkHorasTurno.Location = new System.Drawing.Point(7, 243);
            this.lnkHorasTurno.Name = "lnkHorasTurno";
            this.lnkHorasTurno.Size = new System.Drawing.Size(98, 13);
            this.lnkHorasTurno.TabIndex = 121;
            this.lnkHorasTurno.TabStop = true;
            this.lnkHorasTurno.Text = "Horas x Turno (8h.)";
            this.lnkHorasTurno.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHorasTurno_LinkClicked);
            // 
            // linkInfHorVlrHabil
            // 
            this.linkInfHorVlrHabil.AutoSize = true;
            this.linkInfHorVlrHabil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInfHorVlrHabil.Location = new System.Drawing.Point(7, 261);
            this.linkInfHorVlrHabil.Name = "linkInfHorVlrHabil";
            this.linkInfHorVlrHabil.Size = new System.Drawing.Size(109, 13);
            this.linkInfHorVlrHabil.TabIndex = 122;
            this.linkInfHorVlrHabil.TabStop = true;
            this.linkInfHorVlrHabil.Text = "Horas y Valor Hábiles";
            this.linkInfHorVlrHabil.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInfHorVlrHabil_LinkClicked);
            // 
            // btnInfInasist
            // 
            this.btnInfInasist.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfInasist.BackgroundImage")));
            this.btnInfInasist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfInasist.Location = new System.Drawing.Point(114, 91);
            this.btnInfInasist.Name = "btnInfInasist";
            this.btnInfInasist.Size = new System.Drawing.Size(25, 24);
            this.btnInfInasist.TabIndex = 118;
            this.btnInfInasist.Text = " ";
            this.btnInfInasist.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInfInasist.UseVisualStyleBackColor = true;
            this.btnInfInasist.Click += new System.EventHandler(this.btnInfInasist_Click);
            // 
            // btnInfRetardos_A
            // 
            this.btnInfRetardos_A.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfRetardos_A.BackgroundImage")));
            this.btnInfRetardos_A.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfRetardos_A.Location = new System.Drawing.Point(114, 201);
            this.btnInfRetardos_A.Name = "btnInfRetardos_A";
            this.btnInfRetardos_A.Size = new System.Drawing.Size(25, 24);
            this.btnInfRetardos_A.TabIndex = 120;
            this.btnInfRetardos_A.Text = " ";
            this.btnInfRetardos_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInfRetardos_A.UseVisualStyleBackColor = true;
            this.btnInfRetardos_A.Click += new System.EventHandler(this.btnInfRetardos_A_Click);
            // 
            // btnInfRetardos
            // 
            this.btnInfRetardos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfRetardos.BackgroundImage")));
            this.btnInfRetardos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfRetardos.Location = new System.Drawing.Point(114, 164);
            this.btnInfRetardos.Name = "btnInfRetardos";
            this.btnInfRetardos.Size = new System.Drawing.Size(25, 24);
            this.btnInfRetardos.TabIndex = 120;
            this.btnInfRetardos.Text = " ";
            this.btnInfRetardos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInfRetardos.UseVisualStyleBackColor = true;
            this.btnInfRetardos.Click += new System.EventHandler(this.btnInfRetardos_Click);
            // 
            // btnInfAusent
            // 
            this.btnInfAusent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInfAusent.BackgroundImage")));
            this.btnInfAusent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfAusent.Location = new System.Drawing.Point(114, 127);
            this.btnInfAusent.Name = "btnInfAusent";
            this.btnInfAusent.Size = new System.Drawing.Size(25, 24);
            this.btnInfAusent.TabIndex = 119;
            this.btnInfAusent.Text = " ";
            this.btnInfAusent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInfAusent.UseVisualStyleBackColor = true;
            this.btnInfAusent.Click += new System.EventHandler(this.btnInfAusent_Click);
            // 
            // BtnInfHorVlrExt
            // 
            this.BtnInfHorVlrExt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnInfHorVlrExt.BackgroundImage")));
            this.BtnInfHorVlrExt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BtnInfHorVlrExt.Location = new System.Drawing.Point(114, 53);
            this.BtnInfHorVlrExt.Name = "BtnInfHorVlrExt";
            this.BtnInfHorVlrExt.Size = new System.Drawing.Size(25, 24);
            this.BtnInfHorVlrExt.TabIndex = 116;
            this.BtnInfHorVlrExt.Text = " ";
            this.BtnInfHorVlrExt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnInfHorVlrExt.UseVisualStyleBackColor = true;
            this.BtnInfHorVlrExt.Click += new System.EventHandler(this.BtnInfHorVlrExt_Click);
            // 
            // BtnInfNomHE_Excel
            // 
            this.BtnInfNomHE_Excel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnInfNomHE_Excel.BackgroundImage")));
            this.BtnInfNomHE_Excel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BtnInfNomHE_Excel.Location = new System.Drawing.Point(114, 15);
            this.BtnInfNomHE_Excel.Name = "BtnInfNomHE_Excel";
            this.BtnInfNomHE_Excel.Size = new System.Drawing.Size(25, 24);
            this.BtnInfNomHE_Excel.TabIndex = 116;
            this.BtnInfNomHE_Excel.Text = " ";
            this.BtnInfNomHE_Excel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnInfNomHE_Excel.UseVisualStyleBackColor = true;
            this.BtnInfNomHE_Excel.Click += new System.EventHandler(this.BtnInfNomHE_Excel_Click);
            // 
            // lblGenerandoRet_A
            // 
            this.lblGenerandoRet_A.AutoSize = true;
            this.lblGenerandoRet_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoRet_A.Location = new System.Drawing.Point(5, 219);
            this.lblGenerandoRet_A.Name = "lblGenerandoRet_A";
            this.lblGenerandoRet_A.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoRet_A.TabIndex = 120;
            this.lblGenerandoRet_A.Text = "Generando reporte....";
            this.lblGenerandoRet_A.Visible = false;
            // 
            // lblGenerandoRet
            // 
            this.lblGenerandoRet.AutoSize = true;
            this.lblGenerandoRet.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoRet.Location = new System.Drawing.Point(5, 182);
            this.lblGenerandoRet.Name = "lblGenerandoRet";
            this.lblGenerandoRet.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoRet.TabIndex = 120;
            this.lblGenerandoRet.Text = "Generando reporte....";
            this.lblGenerandoRet.Visible = false;
            // 
            // linkInfRetardos_A
            // 
            this.linkInfRetardos_A.AutoSize = true;
            this.linkInfRetardos_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInfRetardos_A.Location = new System.Drawing.Point(7, 206);
            this.linkInfRetardos_A.Name = "linkInfRetardos_A";
            this.linkInfRetardos_A.Size = new System.Drawing.Size(96, 13);
            this.linkInfRetardos_A.TabIndex = 112;
            this.linkInfRetardos_A.TabStop = true;
            this.linkInfRetardos_A.Text = "Retardos Almuerzo";
            this.linkInfRetardos_A.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInfRetardos_A_LinkClicked);
            // 
            // lblGenerandoAusent
            // 
            this.lblGenerandoAusent.AutoSize = true;
            this.lblGenerandoAusent.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoAusent.Location = new System.Drawing.Point(5, 145);
            this.lblGenerandoAusent.Name = "lblGenerandoAusent";
            this.lblGenerandoAusent.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoAusent.TabIndex = 118;
            this.lblGenerandoAusent.Text = "Generando reporte....";
            this.lblGenerandoAusent.Visible = false;
            // 
            // linkInfRetardos
            // 
            this.linkInfRetardos.AutoSize = true;
            this.linkInfRetardos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInfRetardos.Location = new System.Drawing.Point(7, 169);
            this.linkInfRetardos.Name = "linkInfRetardos";
            this.linkInfRetardos.Size = new System.Drawing.Size(50, 13);
            this.linkInfRetardos.TabIndex = 112;
            this.linkInfRetardos.TabStop = true;
            this.linkInfRetardos.Text = "Retardos";
            this.linkInfRetardos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInfRetardos_LinkClicked);
            // 
            // lblGenerandoInast
            // 
            this.lblGenerandoInast.AutoSize = true;
            this.lblGenerandoInast.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoInast.Location = new System.Drawing.Point(5, 108);
            this.lblGenerandoInast.Name = "lblGenerandoInast";
            this.lblGenerandoInast.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoInast.TabIndex = 118;
            this.lblGenerandoInast.Text = "Generando reporte....";
            this.lblGenerandoInast.Visible = false;
            // 
            // linkInfHorVlrExt
            // 
            this.linkInfHorVlrExt.AutoSize = true;
            this.linkInfHorVlrExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInfHorVlrExt.Location = new System.Drawing.Point(7, 58);
            this.linkInfHorVlrExt.Name = "linkInfHorVlrExt";
            this.linkInfHorVlrExt.Size = new System.Drawing.Size(102, 13);
            this.linkInfHorVlrExt.TabIndex = 111;
            this.linkInfHorVlrExt.TabStop = true;
            this.linkInfHorVlrExt.Text = "Horas y Valor Extras";
            this.linkInfHorVlrExt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInfHorVlrExt_LinkClicked);
            // 
            // linkInfAusent
            // 
            this.linkInfAusent.AutoSize = true;
            this.linkInfAusent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInfAusent.Location = new System.Drawing.Point(7, 132);
            this.linkInfAusent.Name = "linkInfAusent";
            this.linkInfAusent.Size = new System.Drawing.Size(66, 13);
            this.linkInfAusent.TabIndex = 113;
            this.linkInfAusent.TabStop = true;
            this.linkInfAusent.Text = "Ausentismos";
            this.linkInfAusent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInfAusent_LinkClicked);
            // 
            // linkInfInansist
            // 
            this.linkInfInansist.AutoSize = true;
            this.linkInfInansist.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInfInansist.Location = new System.Drawing.Point(7, 95);
            this.linkInfInansist.Name = "linkInfInansist";
            this.linkInfInansist.Size = new System.Drawing.Size(68, 13);
            this.linkInfInansist.TabIndex = 115;
            this.linkInfInansist.TabStop = true;
            this.linkInfInansist.Text = "Inasistencias";
            this.linkInfInansist.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInfInansist_LinkClicked);
            // 
            // linkInfNomHorExt
            // 
            this.linkInfNomHorExt.AutoSize = true;
            this.linkInfNomHorExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInfNomHorExt.Location = new System.Drawing.Point(7, 21);
            this.linkInfNomHorExt.Name = "linkInfNomHorExt";
            this.linkInfNomHorExt.Size = new System.Drawing.Size(67, 13);
            this.linkInfNomHorExt.TabIndex = 111;
            this.linkInfNomHorExt.TabStop = true;
            this.linkInfNomHorExt.Text = "Horas Extras";
            this.linkInfNomHorExt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInfNomHorExt_LinkClicked);
            // 
            // lblGenerandoVlr
            // 
            this.lblGenerandoVlr.AutoSize = true;
            this.lblGenerandoVlr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerandoVlr.Location = new System.Drawing.Point(5, 70);
            this.lblGenerandoVlr.Name = "lblGenerandoVlr";
            this.lblGenerandoVlr.Size = new System.Drawing.Size(129, 13);
            this.lblGenerandoVlr.TabIndex = 117;
            this.lblGenerandoVlr.Text = "Generando reporte....";
            this.lblGenerandoVlr.Visible = false;
            // 
            // lblGenerando
            // 
            this.lblGenerando.AutoSize = true;
            this.lblGenerando.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerando.Location = new System.Drawing.Point(5, 33);
            this.lblGenerando.Name = "lblGenerando";
            this.lblGenerando.Size = new System.Drawing.Size(129, 13);
            this.lblGenerando.TabIndex = 117;
            this.lblGenerando.Text = "Generando reporte....";
            this.lblGenerando.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(6, 78);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 15);
            this.label9.TabIndex = 125;
            this.label9.Text = "Centro de Costo";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 15);
            this.label7.TabIndex = 121;
            this.label7.Text = "Sucursal";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpFecHasta);
            this.groupBox1.Controls.Add(this.dtpFecDesde);
            this.groupBox1.Controls.Add(this.btnActualizar);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ucbEmpleado);
            this.groupBox1.Controls.Add(this.ucbClasificador1);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.ucbCenCosto);
            this.groupBox1.Controls.Add(this.ucbSucursal);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(9, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1009, 124);
            this.groupBox1.TabIndex = 143;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros del Proceso";
            // 
            // dtpFecHasta
            // 
            this.dtpFecHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFecHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecHasta.Location = new System.Drawing.Point(573, 52);
            this.dtpFecHasta.Name = "dtpFecHasta";
            this.dtpFecHasta.Size = new System.Drawing.Size(107, 21);
            this.dtpFecHasta.TabIndex = 163;
            // 
            // dtpFecDesde
            // 
            this.dtpFecDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFecDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecDesde.Location = new System.Drawing.Point(449, 52);
            this.dtpFecDesde.Name = "dtpFecDesde";
            this.dtpFecDesde.Size = new System.Drawing.Size(107, 21);
            this.dtpFecDesde.TabIndex = 162;
            // 
            // btnActualizar
            // 
            this.btnActualizar.Location = new System.Drawing.Point(778, 48);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(100, 27);
            this.btnActualizar.TabIndex = 6;
            this.btnActualizar.Text = "Actualizar";
            this.btnActualizar.UseVisualStyleBackColor = true;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(513, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 15);
            this.label3.TabIndex = 144;
            this.label3.Text = "Rango de Fechas";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 15);
            this.label2.TabIndex = 143;
            this.label2.Text = "Empleado";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 15);
            this.label1.TabIndex = 142;
            this.label1.Text = "Clasificador";
            // 
            // ucbEmpleado
            // 
            this.ucbEmpleado.Codigo = "";
            this.ucbEmpleado.Descripcion = "";
            this.ucbEmpleado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucbEmpleado.Id = 0;
            this.ucbEmpleado.Is_stringId = false;
            this.ucbEmpleado.Location = new System.Drawing.Point(102, 18);
            this.ucbEmpleado.Name = "ucbEmpleado";
            this.ucbEmpleado.opcParametro1 = 0;
            this.ucbEmpleado.Size = new System.Drawing.Size(334, 23);
            this.ucbEmpleado.TabIndex = 0;
            // 
            // ucbClasificador1
            // 
            this.ucbClasificador1.Codigo = null;
            this.ucbClasificador1.Descripcion = null;
            this.ucbClasificador1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucbClasificador1.Id = 0;
            this.ucbClasificador1.Is_stringId = false;
            this.ucbClasificador1.Location = new System.Drawing.Point(102, 96);
            this.ucbClasificador1.Name = "ucbClasificador1";
            this.ucbClasificador1.opcParametro1 = 0;
            this.ucbClasificador1.Size = new System.Drawing.Size(334, 23);
            this.ucbClasificador1.TabIndex = 3;
            // 
            // ucbCenCosto
            // 
            this.ucbCenCosto.Codigo = null;
            this.ucbCenCosto.Descripcion = null;
            this.ucbCenCosto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucbCenCosto.Id = 0;
            this.ucbCenCosto.Is_stringId = false;
            this.ucbCenCosto.Location = new System.Drawing.Point(102, 73);
            this.ucbCenCosto.Name = "ucbCenCosto";
            this.ucbCenCosto.opcParametro1 = 0;
            this.ucbCenCosto.Size = new System.Drawing.Size(334, 23);
            this.ucbCenCosto.TabIndex = 2;
            // 
            // ucbSucursal
            // 
            this.ucbSucursal.Codigo = null;
            this.ucbSucursal.Descripcion = null;
            this.ucbSucursal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucbSucursal.Id = 0;
            this.ucbSucursal.Is_stringId = false;
            this.ucbSucursal.Location = new System.Drawing.Point(102, 50);
            this.ucbSucursal.Name = "ucbSucursal";
            this.ucbSucursal.opcParametro1 = 0;
            this.ucbSucursal.Size = new System.Drawing.Size(334, 23);
            this.ucbSucursal.TabIndex = 1;
            // 
            // frmLiqTurnos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1032, 548);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmLiqTurnos";
            this.Text = "LIQUIDACIÓN DE TURNOS";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLiqTurnos_FormClosed);
            this.Load += new System.EventHandler(this.frmLiqTurnos_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarcaciones)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLiquidacion)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private AppWinPresentacion.CtrlUsuario.UCBusqueda ucbEmpleado;
        private System.Windows.Forms.Label label9;
        private AppWinPresentacion.CtrlUsuario.UCBusqueda ucbCenCosto;
        private AppWinPresentacion.CtrlUsuario.UCBusqueda ucbClasificador1;
        private System.Windows.Forms.Label label7;
        private AppWinPresentacion.CtrlUsuario.UCBusqueda ucbSucursal;
        private System.Windows.Forms.LinkLabel lnkCambiarTipo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.LinkLabel lnkCrearMarcacion;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dgvMarcaciones;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.LinkLabel lnkLiqTurnos;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.LinkLabel linkInfInansist;
        private System.Windows.Forms.LinkLabel linkInfAusent;
        private System.Windows.Forms.LinkLabel linkInfRetardos;
        private System.Windows.Forms.LinkLabel linkInfNomHorExt;
        private System.Windows.Forms.Button btnActualizar;
        private System.Windows.Forms.DataGridView dgvLiquidacion;
        private System.Windows.Forms.DataGridViewTextBoxColumn nIdDispo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nEmpleadoId;
        private System.Windows.Forms.DataGridViewTextBoxColumn nNombres;
        private System.Windows.Forms.DataGridViewTextBoxColumn nFec_Marcacion;
        private System.Windows.Forms.DataGridViewTextBoxColumn nTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nNvoTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nTipoAud;
        private System.Windows.Forms.DataGridViewTextBoxColumn nEstado;
        private System.Windows.Forms.DataGridViewCheckBoxColumn nManual;
        private System.Windows.Forms.Button BtnInfNomHE_Excel;
        private System.Windows.Forms.Label lblGenerando;
        private System.Windows.Forms.LinkLabel linkInfHorVlrExt;
        private System.Windows.Forms.Button BtnInfHorVlrExt;
        private System.Windows.Forms.Label lblGenerandoVlr;
        private System.Windows.Forms.Label lblGenerandoRet;
        private System.Windows.Forms.Button btnInfRetardos;
        private System.Windows.Forms.Label lblGenerandoAusent;
        private System.Windows.Forms.Button btnInfAusent;
        private System.Windows.Forms.Label lblGenerandoInast;
        private System.Windows.Forms.Button btnInfInasist;
        private System.Windows.Forms.DateTimePicker dtpFecDesde;
        private System.Windows.Forms.DateTimePicker dtpFecHasta;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.LinkLabel linkRepNoValidas;
        private System.Windows.Forms.Button btnInfNoValidas;
        private System.Windows.Forms.Label lblGenerandoNoValidas;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.LinkLabel linkRepMarcaciones;
        private System.Windows.Forms.Button btnInfMarcaciones;
        private System.Windows.Forms.Label lblGenerandoMarcac;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.LinkLabel linkListaEmp;
        private System.Windows.Forms.Button btnInfListaEmp;
        private System.Windows.Forms.Label lblGenerandoListaEmp;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn nFec_Dia;
        private System.Windows.Forms.DataGridViewTextBoxColumn TurnoStr;
        private System.Windows.Forms.DataGridViewTextBoxColumn HorarioId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hor_Entrada;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hor_Salida;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_Entrada;
        private System.Windows.Forms.DataGridViewTextBoxColumn nMarSalida_TA;
        private System.Windows.Forms.DataGridViewTextBoxColumn nMarEnt_TA;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_Salida;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tiempo_total;
        private System.Windows.Forms.DataGridViewTextBoxColumn nHorasHabTra;
        private System.Windows.Forms.DataGridViewTextBoxColumn nVlr_HorasHabiles;
        private System.Windows.Forms.DataGridViewTextBoxColumn nTiempo_total_TA;
        private System.Windows.Forms.DataGridViewTextBoxColumn Retardos;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalTemprano;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_RN_CANT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_RN_VLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn nLiq_HE_D_CANT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_HE_D_VLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_HE_N_CANT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_HE_N_VLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn nLiq_DF_D_CANT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_DF_D_VLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_DF_N_CANT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_DF_N_VLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_HE_F_D_CANT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_HE_F_D_VLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_HE_F_N_CANT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Liq_HE_F_N_VLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn pbaseliq;
        private System.Windows.Forms.Button btnInfHorasTurno;
        private System.Windows.Forms.Label lblGenerandoHT;
        private System.Windows.Forms.LinkLabel lnkHorasTurno;
        private System.Windows.Forms.LinkLabel linkInfHorVlrHabil;
        private System.Windows.Forms.Button btnInfRetardos_A;
        private System.Windows.Forms.Label lblGenerandoRet_A;
        private System.Windows.Forms.LinkLabel linkInfRetardos_A;
        private System.Windows.Forms.Label lbGenerandoOfimatica;
        private System.Windows.Forms.LinkLabel lnkOfimatica;
        private System.Windows.Forms.Label lblGenSiigo;
        private System.Windows.Forms.LinkLabel linkPlanoSIIGO;
    }
}
