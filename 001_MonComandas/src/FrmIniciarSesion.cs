/*
 * Runs the login that must succeed before the monitor opens. On load, companies are read through
 * the connection named by the Delfin app setting and bound to the combo, which shows NOM_EMP and
 * carries each company's CONEXION string as its value. Aceptar opens a connection with that string
 * and checks the user and password through PS_PermisosNET. Only when the check succeeds does it
 * set bIngresar and close. Program.Main reads bIngresar after this dialog ends to decide whether
 * FrmMonitorComandas runs.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace MonComandas
{
    /// <summary>
    /// Inicio de sesión: la empresa sale de tblEmpresas de Delfin (su CONEXION), el usuario y la
    /// contraseña se revisan contra tblUsuarios de esa empresa, y conexionDB queda creada (cerrada)
    /// por ConectarBD para el resto del programa.
    /// </summary>
    public class FrmIniciarSesion : Form
    {
        /// <summary>
        /// FrmMonitorComandas queries tblComandas through this connection. It is assigned before
        /// the password is checked, so it stays set after a failed attempt; only bIngresar decides
        /// whether the monitor runs.
        /// </summary>
        public static DbConnection conexionDB;
        /// <summary>
        /// Stays false on Cancelar, Esc or closing the window, so Main then ends without opening
        /// the monitor.
        /// </summary>
        public static bool bIngresar;

        private DataTable tblEmpresas;

        public FrmIniciarSesion()
        {
            InitializeComponent();
        }

        private void FrmIniciarSesion_Load(object sender, EventArgs e)
        {
            DbConnection cnxDelfin = ConectarBD.Conexion(ConfigurationManager.AppSettings["Delfin"].ToString());
            tblEmpresas = ConectarBD.DevuelveDataTable(cnxDelfin, "SELECT NUM_EMP, NOM_EMP, CONEXION FROM tblEmpresas ORDER BY NUM_EMP");
            cmbEmpresa.DisplayMember = "NOM_EMP";
            cmbEmpresa.ValueMember = "CONEXION";
            // The display and value members are set before the data source, so SelectedValue is
            // the company's CONEXION text.
            cmbEmpresa.DataSource = tblEmpresas;
        }

        private void bttnAceptar_Click(object sender, EventArgs e)
        {
            if (cmbEmpresa.SelectedIndex < 0)
                return;
            conexionDB = ConectarBD.Conexion(cmbEmpresa.SelectedValue.ToString());
            // A null connection shows ConectarBD.sMensajeDeError and leaves the dialog open for
            // another try.
            if (conexionDB == null)
            {
                MessageBox.Show(ConectarBD.sMensajeDeError, "Monitor de Comandas", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            PS_PermisosNET.Permisos objPermisos = new PS_PermisosNET.Permisos();
            if (!objPermisos.ValidarUsuarioContrasena(ConectarBD.sCadenaDeConexionGlobal, 1, txtUsuario.Text, txtPassword.Text, true))
            {
                // Selecting the whole password lets the user retype it without clearing the box
                // first.
                txtPassword.Focus();
                txtPassword.SelectAll();
                return;
            }
            bIngresar = true;
            Close();
        }

        private void bttnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblEmpresa = new System.Windows.Forms.Label();
            this.cmbEmpresa = new System.Windows.Forms.ComboBox();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.bttnAceptar = new System.Windows.Forms.Button();
            this.bttnCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblEmpresa.Location = new System.Drawing.Point(12, 15);
            this.lblEmpresa.Size = new System.Drawing.Size(80, 20);
            this.lblEmpresa.Text = "Empresa";
            this.cmbEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmpresa.Location = new System.Drawing.Point(100, 12);
            this.cmbEmpresa.Name = "cmbEmpresa";
            this.cmbEmpresa.Size = new System.Drawing.Size(220, 21);
            this.cmbEmpresa.TabIndex = 0;
            this.lblUsuario.Location = new System.Drawing.Point(12, 48);
            this.lblUsuario.Size = new System.Drawing.Size(80, 20);
            this.lblUsuario.Text = "Usuario";
            this.txtUsuario.Location = new System.Drawing.Point(100, 45);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(220, 20);
            this.txtUsuario.TabIndex = 1;
            this.lblPassword.Location = new System.Drawing.Point(12, 81);
            this.lblPassword.Size = new System.Drawing.Size(80, 20);
            this.lblPassword.Text = "Contraseña";
            this.txtPassword.Location = new System.Drawing.Point(100, 78);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(220, 20);
            this.txtPassword.TabIndex = 2;
            this.bttnAceptar.Location = new System.Drawing.Point(100, 115);
            this.bttnAceptar.Name = "bttnAceptar";
            this.bttnAceptar.Size = new System.Drawing.Size(105, 30);
            this.bttnAceptar.TabIndex = 3;
            this.bttnAceptar.Text = "Aceptar";
            this.bttnAceptar.Click += new System.EventHandler(this.bttnAceptar_Click);
            this.bttnCancelar.Location = new System.Drawing.Point(215, 115);
            this.bttnCancelar.Name = "bttnCancelar";
            this.bttnCancelar.Size = new System.Drawing.Size(105, 30);
            this.bttnCancelar.TabIndex = 4;
            this.bttnCancelar.Text = "Cancelar";
            this.bttnCancelar.Click += new System.EventHandler(this.bttnCancelar_Click);
            this.AcceptButton = this.bttnAceptar;
            this.CancelButton = this.bttnCancelar;
            this.ClientSize = new System.Drawing.Size(334, 160);
            this.Controls.Add(this.lblEmpresa);
            this.Controls.Add(this.cmbEmpresa);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.bttnAceptar);
            this.Controls.Add(this.bttnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIniciarSesion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitor de Comandas - Iniciar Sesión";
            this.Load += new System.EventHandler(this.FrmIniciarSesion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblEmpresa;
        private System.Windows.Forms.ComboBox cmbEmpresa;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button bttnAceptar;
        private System.Windows.Forms.Button bttnCancelar;
    }
}
