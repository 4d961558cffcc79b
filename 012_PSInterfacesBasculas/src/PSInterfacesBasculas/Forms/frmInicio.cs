/*
 * Logs a user into one of the companies listed in the Delfin database. The constructor counts
 * usable companies (nonempty CONEXION, MOTORDEDATOS other than 2), and Load either fills the combo
 * with that same list or exits the application. Enter or btnAceptar runs ValidarIngreso. It
 * resolves the chosen company's connection string into Globales through DatosConexion, then checks
 * the credentials against that company's database. Only a full pass sets Globales.bIngresar and
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PS_Conexiones;
using PS_VariablesGlobales;
using ZenneTra;

namespace PSInterfacesBasculas.Forms
{
    /// <summary>
    /// Inicio de sesión, del mismo corte que el de PS_Recodificar: empresa de Delfin (tblEmpresas), usuario y
    /// contraseña revisados con PS_PermisosNET; al entrar deja Globales.bIngresar y la conexión de la empresa.
    /// </summary>
    public class frmInicio : System.Windows.Forms.Form
    {
        #region Variables utilizadas
        internal System.Windows.Forms.Label lblTitulo;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TextBox txtContrasena;
        internal System.Windows.Forms.Label lblContrasena;
        internal System.Windows.Forms.Button btnAceptar;
        internal System.Windows.Forms.TextBox txtUsuario;
        internal System.Windows.Forms.Label lblUsuario;
        internal System.Windows.Forms.ComboBox cmbEmpresas;
        internal System.Windows.Forms.Label lblEmpresa;
        /// <summary>
        /// Set in the constructor when at least one usable company exists; Load acts on it.
        /// </summary>
        public bool bEntrar;
        /// <summary>
        /// Company rows, whose positions ValidarIngreso maps from the combo's SelectedIndex back to
        /// NUM_EMP.
        /// </summary>
        public System.Data.DataTable tablaDeDatos = new System.Data.DataTable();
        #endregion

        public frmInicio()
        {
            InitializeComponent();
            // Lets the form's KeyDown see Enter even while focus is in a text box, so Enter
            // submits.
            this.KeyPreview = true;
            System.Data.Common.DbConnection oConn = Conexiones.Conexion(System.Configuration.ConfigurationManager.AppSettings["Delfin"]);
            // Uses the same filter as the query in Load, so a nonzero count means Rows[0] exists
            // there.
            int iExisteEmpresa = Convert.ToInt32(Conexiones.DevuelveValorConSentencia(oConn, "SELECT COUNT(NOM_EMP) FROM tblEmpresas WHERE CONEXION<>'' AND MOTORDEDATOS<>2"));
            oConn.Close();
            bEntrar = iExisteEmpresa != 0;
        }

        private void frmInicio_Load(object sender, System.EventArgs e)
        {
            Globales.InicializarVariables();
            if (bEntrar == true)
            {
                System.Data.Common.DbConnection oConn = Conexiones.Conexion(System.Configuration.ConfigurationManager.AppSettings["Delfin"]);
                tablaDeDatos = Conexiones.DevuelveDataTable(oConn, "SELECT NUM_EMP, NOM_EMP FROM tblEmpresas WHERE CONEXION<>'' AND MOTORDEDATOS<>2 ORDER BY NUM_EMP");
                oConn.Close();
                ControlesNetGeneral.LlenaCombo(cmbEmpresas, tablaDeDatos, "NOM_EMP", "NUM_EMP");
                // Toma el primer indice como valor por default.
                cmbEmpresas.Text = tablaDeDatos.Rows[0]["NOM_EMP"].ToString();
            }
            else
            {
                MessageBox.Show("Es necesario que exista al menos una empresa creada", "Interfaz de Básculas", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // With no company, the application exits before the login can be used.
                Application.Exit();
            }
        }

        private void frmInicio_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ValidarIngreso();
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmInicio));
            this.lblTitulo = new Label();
            this.btnCancel = new Button();
            this.txtContrasena = new TextBox();
            this.lblContrasena = new Label();
            this.btnAceptar = new Button();
            this.txtUsuario = new TextBox();
            this.lblUsuario = new Label();
            this.cmbEmpresas = new ComboBox();
            this.lblEmpresa = new Label();
            this.SuspendLayout();
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.BackColor = Color.Transparent;
            this.lblTitulo.Font = new Font("Calibri", 14.25F, FontStyle.Bold);
            this.lblTitulo.ForeColor = Color.MidnightBlue;
            this.lblTitulo.Location = new Point(397, 208);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "INTERFAZ DE BÁSCULAS";
            this.btnCancel.Image = PSInterfacesBasculas.Properties.Resources.Salir32;
            this.btnCancel.Location = new Point(589, 325);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(56, 44);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.txtContrasena.Location = new Point(454, 329);
            this.txtContrasena.Name = "txtContrasena";
            this.txtContrasena.PasswordChar = '*';
            this.txtContrasena.Size = new Size(125, 27);
            this.txtContrasena.TabIndex = 1;
            this.lblContrasena.AutoSize = true;
            this.lblContrasena.BackColor = Color.Transparent;
            this.lblContrasena.ForeColor = Color.MidnightBlue;
            this.lblContrasena.Location = new Point(352, 332);
            this.lblContrasena.Name = "lblContrasena";
            this.lblContrasena.Text = "Contraseña";
            this.btnAceptar.Image = PSInterfacesBasculas.Properties.Resources.Llave32x32;
            this.btnAceptar.Location = new Point(589, 267);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(56, 44);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.txtUsuario.Location = new Point(454, 280);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new Size(125, 27);
            this.txtUsuario.TabIndex = 0;
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.BackColor = Color.Transparent;
            this.lblUsuario.ForeColor = Color.MidnightBlue;
            this.lblUsuario.Location = new Point(352, 286);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Text = "Usuario";
            this.cmbEmpresas.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEmpresas.Font = new Font("Calibri", 14.25F);
            this.cmbEmpresas.Location = new Point(331, 389);
            this.cmbEmpresas.Name = "cmbEmpresas";
            this.cmbEmpresas.Size = new Size(317, 31);
            this.cmbEmpresas.TabIndex = 4;
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.BackColor = Color.Transparent;
            this.lblEmpresa.ForeColor = Color.MidnightBlue;
            this.lblEmpresa.Location = new Point(252, 396);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Text = "Empresa";
            this.BackgroundImage = PSInterfacesBasculas.Properties.Resources.DelfinBlanco;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(673, 469);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtContrasena);
            this.Controls.Add(this.lblContrasena);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.cmbEmpresas);
            this.Controls.Add(this.lblEmpresa);
            this.Controls.Add(this.lblTitulo);
            this.Font = new Font("Calibri", 12F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)(resources.GetObject("$this.Icon"));
            this.Name = "frmInicio";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Interfaz de Básculas";
            this.Load += new EventHandler(this.frmInicio_Load);
            this.KeyDown += new KeyEventHandler(this.frmInicio_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Globales.InicializarVariables();
            Application.Exit();
        }

        private void btnAceptar_Click(object sender, System.EventArgs e)
        {
            ValidarIngreso();
        }

        /// <summary>
        /// Deja en Globales la conexión de la empresa elegida; la contraseña de una cadena de SQL Server
        /// (manejador 3, segmento 1 "Password=...") viene encriptada y se desencripta con PSRegistros.
        /// </summary>
        private static void DatosConexion(string IdEmpresa)
        {
            Globales.InicializarVariables();
            System.Data.Common.DbConnection oConn = Conexiones.Conexion(System.Configuration.ConfigurationManager.AppSettings["Delfin"]);
            // The company row is found by NUM_EMP converted to int.
            string sCadenaConexion = Convert.ToString(PS_Folios.Conexion.Valor(oConn, "SELECT CONEXION FROM tblEmpresas WHERE NUM_EMP = ?", Convert.ToInt32(IdEmpresa)));
            oConn.Close();

            Globales.bytManejadorBD = Conexiones.DevuelveManejadorBaseDeDatos(sCadenaConexion);
            if (Globales.bytManejadorBD == 3)
            {
                // Only handler 3 is rewritten. With six or more segments, segment 1 holds the
                // password: the text after its first '=' is decrypted and the segment rebuilt as
                // Password=…. With no '=', IndexOf gives -1 and the whole segment is taken. An
                // empty value or fewer than six segments leaves the string as stored.
                string[] sParrafos = sCadenaConexion.Split(';');
                if (sParrafos.Length >= 6)
                {
                    string sPasswordEncriptado = sParrafos[1].Substring(sParrafos[1].IndexOf('=') + 1);
                    if (sPasswordEncriptado.Length > 0)
                        sParrafos[1] = "Password=" + new PSRegistros.clsRegistros().Desencriptar(sPasswordEncriptado);
                    sCadenaConexion = String.Join(";", sParrafos);
                }
            }
            Globales.sCadenaDeConexionBD = sCadenaConexion;
        }

        public bool ValidarUsuarioYContrasena(string sUsuario, string sPassword, string sCadenaConexion)
        {
            PS_PermisosNET.Permisos ObjPermisos = new PS_PermisosNET.Permisos();
            bool resultado = ObjPermisos.ValidarUsuarioContrasena(sCadenaConexion, 1, sUsuario, sPassword, true);
            if (resultado)
            {
                System.Data.Common.DbConnection miConexion = Conexiones.Conexion(sCadenaConexion);
                // A valid password is not enough: the user must also appear in tblUsuarios with
                // TIP_USU below 2. Otherwise a message is shown and the result turns false.
                if (PS_Folios.Conexion.Tabla(miConexion, "SELECT COD_USU FROM tblUsuarios WHERE COD_USU = ? AND TIP_USU < 2", sUsuario).Rows.Count == 0)
                {
                    MessageBox.Show("El usuario no tiene acceso a la aplicación");
                    resultado = false;
                }
                miConexion.Close();
            }
            return resultado;
        }

        private void ValidarIngreso()
        {
            // Each attempt starts from initialized globals, and DatosConexion initializes them
            // again, so bIngresar is set only by the successful branch below.
            Globales.InicializarVariables();
            if (this.txtUsuario.Text == "")
            {
                MessageBox.Show("Falta capturar el usuario.", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.txtUsuario.Focus();
                return;
            }
            if (this.txtContrasena.Text == "")
            {
                MessageBox.Show("Falta capturar la contraseña.", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.txtContrasena.Focus();
                return;
            }
            if (this.cmbEmpresas.Text == "")
            {
                MessageBox.Show("Falta seleccionar la empresa.", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.cmbEmpresas.Focus();
                return;
            }

            // Indexes tablaDeDatos directly, which relies on the combo items following that
            // table's row order as passed to LlenaCombo. With a DropDownList, a nonempty Text
            // means an item is selected.
            DatosConexion(tablaDeDatos.Rows[cmbEmpresas.SelectedIndex]["NUM_EMP"].ToString());
            if (ValidarUsuarioYContrasena(txtUsuario.Text, txtContrasena.Text, Globales.sCadenaDeConexionBD))
            {
                Globales.bIngresar = true;
                Close();
            }
        }
    }
}
