/*
 * A Windows Forms dialog that gathers a SQL Server name, a database name and either a SQL login or
 * Windows authentication, and turns them into a connection string. Both the test and OK buttons
 * first run Validar_CadCnx and then Build_CadCnx. Test passes the string to ConexionOK, which
 * opens and closes a connection and reports the outcome. OK writes the string into the
 * executable's configuration file and restarts the application. The radio-button handlers enable
 * or disable the credential boxes, and Instance() hands out one lazily created shared form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Data.SqlClient;

namespace AppWinPresentacion.Formularios.Seguridad
{
    public class ConnectionForm : System.Windows.Forms.Form
    {
        private Button btnOk;
        private Button btnCancelar;
        private Label label1;
        private GroupBox groupBox1;
        private Label label4;
        private Label label3;
        private TextBox txtPass;
        private TextBox txtUserId;
        private RadioButton rdSql;
        private RadioButton rdWin;
        private Button btnTest;
        private Label label2;
        private TextBox txtServerName;
        private GroupBox groupBox2;
        private PictureBox pictureBox1;
        private TextBox txtDBname;
        private Label label5;

        private IContainer components = null;

        /// <summary>
        /// Holds the form returned by Instance(); it is public, so other code can also read or
        /// overwrite it.
        /// </summary>
        public static ConnectionForm SharedInstance = null;

        public static ConnectionForm Instance()
        {
            // The first call creates the form and stores it, and later calls return that same
            // object.
            return (SharedInstance == null) ? SharedInstance = new ConnectionForm() : SharedInstance;
        }



        public ConnectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validation runs first, so a form with missing fields never reaches the configuration
        /// file.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            //Validar información antes de proceder
            if (Validar_CadCnx() == false) return; //si no es correcta salir

            string CadCnx = Build_CadCnx();

            if (CadCnx != null) //Guardar Cadena de Conexión
            {

                // Only the value of the existing "BDConexion" entry is replaced; that entry must
                // already be present in the executable's config, because nothing here adds it.
                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConnectionStringsSection conns = (ConnectionStringsSection)config.GetSection("connectionStrings");
                conns.ConnectionStrings["BDConexion"].ConnectionString = CadCnx;
                config.Save();
                // Restarting makes the application start again and read the newly saved string.
                Application.Restart();
                
            }


            //Generar Archivo de Conexión
            StreamWriter sw = new StreamWriter("C:\\ProgramData\\Kronoss\\cnx.txt");
            sw.WriteLine("1");
            sw.Close();

        }


        /// <summary>
        /// SqlConnectionStringBuilder handles quoting. For example, server SRV01, database Ventas
        /// and Windows authentication yield "Data Source=SRV01;Initial Catalog=Ventas;Integrated
        /// Security=True".
        /// </summary>
        private string Build_CadCnx()
        {
            SqlConnectionStringBuilder CadCnx = new SqlConnectionStringBuilder();
            CadCnx.DataSource = txtServerName.Text;
            CadCnx.InitialCatalog = txtDBname.Text;

            if (rdSql.Checked == true)
            {
                CadCnx.UserID = txtUserId.Text;
                CadCnx.Password = txtPass.Text;
            }
            else
            {
                CadCnx.IntegratedSecurity = true;
            }

            return CadCnx.ConnectionString;
        }


        /// <summary>
        /// Checks run in order, and only the first missing field gets a message. IsNullOrEmpty lets
        /// whitespace-only text pass. User and password are required only for SQL authentication.
        /// </summary>
        private bool Validar_CadCnx()
        {
            // Validar nombre del Servidor
            if (string.IsNullOrEmpty(this.txtServerName.Text))
            {
                MessageBox.Show("Digite Nombre del Servidor...", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Validar nombre de DB
            if (string.IsNullOrEmpty(this.txtDBname.Text))
            {
                MessageBox.Show("Digite Nombre del Base de datos...", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }


            //Si usa autenticación SQL validar usario y contraseña
            if (rdSql.Checked == true)
            {
                if (string.IsNullOrEmpty(this.txtUserId.Text) ||
                    string.IsNullOrEmpty(this.txtPass.Text))
                {
                    MessageBox.Show("Digite Nombre del Usuario y Contraseña...", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

            }

            return true;
        }

        private void btnTest_Click(object sender, System.EventArgs e)
        {
            // Test de Conexión


            //Validar Información
            if (Validar_CadCnx() == false) return;

            //Construir Cadena de Conexión
            string CadCnx = Build_CadCnx();
            string Msg = string.Empty;

            //Probar Conexión
            if (ConexionOK(CadCnx , ref Msg))
            {
                MessageBox.Show("Conexión ...OK", "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("No se puede conectar, Error:" + Msg, "Mensaje de Aplicación", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }





        private bool ConexionOK(string pCadCnx , ref string pMsg )
        {
            SqlConnection Cnx = new SqlConnection(pCadCnx);
            try
            {
                if (Cnx.State != ConnectionState.Open) Cnx.Open();
                pMsg = "Todo OK";
                return true;
            }
            catch (Exception ex)
            {
                pMsg = ex.Message;
                return false;
            }
            finally
            {
                if (Cnx.State != ConnectionState.Closed) Cnx.Close();
                Cnx.Dispose();
            }
        }

        /// <summary>
        /// It acts only when rdWin becomes checked; rdSql_CheckedChanged handles the opposite
        /// switch. rdSql starts checked, so the credential boxes begin enabled.
        /// </summary>
        private void rdWin_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdWin.Checked == true)
            {
                txtUserId.Enabled = false;
                txtPass.Enabled = false;
            }
        }

        private void rdSql_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdSql.Checked == true)
            {
                txtUserId.Enabled = true;
                txtPass.Enabled = true;
            }
        }

        /// <summary>
        /// Exits the whole application, not just this form.
        /// </summary>
        private void btnCancelar_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The credential controls live inside groupBox1. Layout stays suspended until every
        /// control is configured and added.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new Button();
            this.btnCancelar = new Button();
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.txtPass = new TextBox();
            this.txtUserId = new TextBox();
            this.rdSql = new RadioButton();
            this.rdWin = new RadioButton();
            this.btnTest = new Button();
            this.label2 = new Label();
            this.txtServerName = new TextBox();
            this.groupBox2 = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.txtDBname = new TextBox();
            this.label5 = new Label();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new Point(180, 371);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(78, 25);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Location = new Point(265, 371);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(78, 25);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(271, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "Digite la Información necesaria para la conexión";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtPass);
            this.groupBox1.Controls.Add(this.txtUserId);
            this.groupBox1.Controls.Add(this.rdSql);
            this.groupBox1.Controls.Add(this.rdWin);
            this.groupBox1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new Point(12, 185);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(330, 155);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Inicio de sesión en Servidor";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(33, 112);
            this.label4.Name = "label4";
            this.label4.Size = new Size(72, 15);
            this.label4.TabIndex = 14;
            this.label4.Text = "Contraseña";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(33, 85);
            this.label3.Name = "label3";
            this.label3.Size = new Size(114, 15);
            this.label3.TabIndex = 12;
            this.label3.Text = "Nombre de usuario";
            // 
            // txtPass
            // 
            this.txtPass.Location = new Point(148, 109);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new Size(174, 21);
            this.txtPass.TabIndex = 13;
            this.txtPass.UseSystemPasswordChar = true;
            // 
            // txtUserId
            // 
            this.txtUserId.Location = new Point(148, 82);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new Size(174, 21);
            this.txtUserId.TabIndex = 12;
            // 
            // rdSql
            // 
            this.rdSql.AutoSize = true;
            this.rdSql.Checked = true;
            this.rdSql.Location = new Point(13, 54);
            this.rdSql.Name = "rdSql";
            this.rdSql.Size = new Size(209, 19);
            this.rdSql.TabIndex = 1;
            this.rdSql.TabStop = true;
            this.rdSql.Text = "Usar Autenticación de SQL Server";
            this.rdSql.UseVisualStyleBackColor = true;
            this.rdSql.CheckedChanged += new EventHandler(this.rdSql_CheckedChanged);
            // 
            // rdWin
            // 
            this.rdWin.AutoSize = true;
            this.rdWin.Location = new Point(13, 29);
            this.rdWin.Name = "rdWin";
            this.rdWin.Size = new Size(198, 19);
            this.rdWin.TabIndex = 0;
            this.rdWin.Text = "Usar Autenticación de Windows";
            this.rdWin.UseVisualStyleBackColor = true;
            this.rdWin.CheckedChanged += new EventHandler(this.rdWin_CheckedChanged);
            // 
            // btnTest
            // 
            this.btnTest.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnTest.Location = new Point(12, 371);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(117, 25);
            this.btnTest.TabIndex = 9;
            this.btnTest.Text = "Test de Conexión";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(12, 89);
            this.label2.Name = "label2";
            this.label2.Size = new Size(120, 15);
            this.label2.TabIndex = 10;
            this.label2.Text = "Nombre de Servidor:";
            // 
            // txtServerName
            // 
            this.txtServerName.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtServerName.Location = new Point(12, 105);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new Size(331, 21);
            this.txtServerName.TabIndex = 11;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new Point(12, 359);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(330, 7);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = AppWinPresentacion.Properties.Resources.conexionsql;
            this.pictureBox1.Location = new Point(265, 41);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(57, 59);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // txtDBname
            // 
            this.txtDBname.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtDBname.Location = new Point(12, 149);
            this.txtDBname.Name = "txtDBname";
            this.txtDBname.Size = new Size(331, 21);
            this.txtDBname.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(12, 134);
            this.label5.Name = "label5";
            this.label5.Size = new Size(92, 15);
            this.label5.TabIndex = 14;
            this.label5.Text = "Base de Datos:";
            // 
            // ConnectionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(353, 409);
            this.Controls.Add(this.txtDBname);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "frmCnx";
            this.ShowIcon = false;
            this.Text = "Crear conexión a SQL";
            this.TransparencyKey = Color.FromArgb(255, 255, 192);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
