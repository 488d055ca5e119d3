namespace AppWinPresentacion.Formularios.Nomina
{
    partial class frmPoppupProcesando
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPoppupProcesando));
            this.panel1 = new System.Windows.Forms.Panel();
            this.txbError = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.picGif = new System.Windows.Forms.PictureBox();
            this.lblMsg1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGif)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.txbError);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.picGif);
            this.panel1.Controls.Add(this.lblMsg1);
            this.panel1.Location = new System.Drawing.Point(1, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(343, 93);
            this.panel1.TabIndex = 12;
            // 
            // txbError
            // 
            this.txbError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txbError.Location = new System.Drawing.Point(-2, 55);
            this.txbError.Multiline = true;
            this.txbError.Name = "txbError";
            this.txbError.ReadOnly = true;
            this.txbError.Size = new System.Drawing.Size(340, 33);
            this.txbError.TabIndex = 15;
            this.txbError.Text = "Error : ";
            this.txbError.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Image = global::AppWinPresentacion.Properties.Resources.ok_16x16;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.Location = new System.Drawing.Point(226, 23);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(89, 33);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "Volver";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // picGif
            // 
            this.picGif.Image = global::AppWinPresentacion.Properties.Resources.wait;
            this.picGif.Location = new System.Drawing.Point(213, 23);
            this.picGif.Name = "picGif";
            this.picGif.Size = new System.Drawing.Size(33, 33);
            this.picGif.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picGif.TabIndex = 13;
            this.picGif.TabStop = false;
            // 
            // lblMsg1
            // 
            this.lblMsg1.AutoSize = true;
            this.lblMsg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg1.Location = new System.Drawing.Point(58, 34);
            this.lblMsg1.Name = "lblMsg1";
            this.lblMsg1.Size = new System.Drawing.Size(117, 15);
            this.lblMsg1.TabIndex = 11;
            this.lblMsg1.Text = "PROCESANDO ...";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmPoppupProcesando
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MidnightBlue;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(348, 100);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPoppupProcesando";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPoppupProcesando_FormClosed);
            this.Load += new System.EventHandler(this.frmPoppupProcesando_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGif)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picGif;
        private System.Windows.Forms.Label lblMsg1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox txbError;
    }
}
