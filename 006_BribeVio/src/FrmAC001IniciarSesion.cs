/*
 * Login dialog. On load, ConstruirForms fills the company combo. Aceptar maps the selected index
 * back to NUM_EMP, switches the connection when the company changed, then checks the user in
 * tblac_usuarios. Only a successful check fills Usuario and closes the form, so Usuario stays null
 * when the dialog is left through Salir.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Inicio de sesión de la AC (según su cargador
    /// ConstruirForms.CargaIniciarSesion): empresa de DELFIN.INI, usuario y contraseña de tblac_usuarios.
    /// Al aceptar deja el usuario en Usuario y se cierra; Program abre entonces la pantalla principal.
    /// </summary>
    public class FrmAC001IniciarSesion : Form
    {
        /// <summary>
        /// Usuario remains null unless validation succeeded.
        /// </summary>
        public string Usuario;

        private Label lblEmpresa;
        private Label lblUsuario;
        private Label lblContrasena;
        private ComboBox cmbEmpresa;
        private TextBox txtUsuario;
        private TextBox txtContrasena;
        private Button btnAceptar;
        private Button btnSalir;

        public FrmAC001IniciarSesion()
        {
            InitializeComponent();
        }

        private void FrmAC001IniciarSesion_Load(object sender, EventArgs e)
        {
            ConstruirForms.CargaIniciarSesion(cmbEmpresa);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (cmbEmpresa.SelectedIndex < 0 || txtUsuario.Text.Trim() == "")
            {
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // tablaDeDatos todavía tiene las empresas que llenaron el combo, en el mismo orden.
            string empresa = ConstruirForms.tablaDeDatos.Rows[cmbEmpresa.SelectedIndex]["NUM_EMP"].ToString();
            if (empresa != AC_General.idEmpresa)
            {
                AC_General.idEmpresa = empresa;
                // The connection switch happens before ValidaUsuario, so the user lookup runs
                // after it.
                AC_General.ConectaBD(empresa);
            }
            // The user name is trimmed but the password is compared exactly as typed.
            if (ValidaUsuario(txtUsuario.Text.Trim(), txtContrasena.Text))
            {
                Usuario = txtUsuario.Text.Trim();
                Close();
            }
        }

        /// <summary>
        /// El usuario debe existir en tblac_usuarios, con esa contraseña y activo (Estatus_Usuario = 1).
        /// </summary>
        public static bool ValidaUsuario(string usuario, string contrasena)
        {
            // The checks run in order: existence, password, then status. Each failure shows its
            // own message and returns false, and only the first row is read.
            DataTable tabla = AC_General.Consulta(AC_General.conexionGlobal, "SELECT Passw_Usuario, Estatus_Usuario FROM tblac_usuarios WHERE Id_Usuario = ?", usuario);
            if (tabla.Rows.Count == 0)
            {
                MessageBox.Show("El usuario no existe", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (tabla.Rows[0]["Passw_Usuario"].ToString() != contrasena)
            {
                MessageBox.Show("Contraseña incorrecta", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // Status is compared as text, so only a value that prints as "1" passes.
            if (tabla.Rows[0]["Estatus_Usuario"].ToString() != "1")
            {
                MessageBox.Show("El usuario no tiene acceso a la aplicación", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, so the dialog closes as cancelled.
            Close();
        }

        private void InitializeComponent()
        {
            this.lblEmpresa = new Label();
            this.lblUsuario = new Label();
            this.lblContrasena = new Label();
            this.cmbEmpresa = new ComboBox();
            this.txtUsuario = new TextBox();
            this.txtContrasena = new TextBox();
            this.btnAceptar = new Button();
            this.btnSalir = new Button();
            this.SuspendLayout();
            this.lblEmpresa.Location = new Point(20, 23);
            this.lblEmpresa.Size = new Size(90, 20);
            this.lblEmpresa.Text = "Empresa:";
            this.cmbEmpresa.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEmpresa.Location = new Point(115, 20);
            this.cmbEmpresa.Name = "cmbEmpresa";
            this.cmbEmpresa.Size = new Size(240, 21);
            this.lblUsuario.Location = new Point(20, 58);
            this.lblUsuario.Size = new Size(90, 20);
            this.lblUsuario.Text = "Usuario:";
            this.txtUsuario.Location = new Point(115, 55);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new Size(240, 20);
            this.lblContrasena.Location = new Point(20, 93);
            this.lblContrasena.Size = new Size(90, 20);
            this.lblContrasena.Text = "Contraseña:";
            this.txtContrasena.Location = new Point(115, 90);
            this.txtContrasena.Name = "txtContrasena";
            this.txtContrasena.PasswordChar = '*';
            this.txtContrasena.Size = new Size(240, 20);
            this.btnAceptar.Location = new Point(115, 130);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(110, 30);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.btnSalir.DialogResult = DialogResult.Cancel;
            this.btnSalir.Location = new Point(245, 130);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(110, 30);
            this.btnSalir.Text = "Salir";
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(380, 180);
            this.Controls.Add(this.lblEmpresa);
            this.Controls.Add(this.cmbEmpresa);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.lblContrasena);
            this.Controls.Add(this.txtContrasena);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnSalir);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmAC001IniciarSesion";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Administración Central - Iniciar sesión";
            this.Load += new EventHandler(this.FrmAC001IniciarSesion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
