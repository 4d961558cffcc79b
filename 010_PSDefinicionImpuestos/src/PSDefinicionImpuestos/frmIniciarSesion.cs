/*
 * A login form that picks a company from a master database, checks the user against that company's
 * database and records the outcome in Globales. The constructor counts the usable companies from
 * the app-settings connection string into bEntrar. Load then either fills the company combo or
 * ends the application. Enter or the accept button runs ValidarIngreso, which builds the company
 * connection string into Globales.sCadenaDeConexionBD through DatosConexion before it checks the
 * user. Only a full pass sets Globales.bIngresar and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using PSRegistros;
using PS_PermisosNET;
using PS_Conexiones;
using ZenneTra;
using PS_VariablesGlobales;
using System.Data.Common;

namespace PSDefinicionImpuestos
{
    public class FrmIniciarSesion : System.Windows.Forms.Form
    {
        #region Inicializacion/Dispose

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Rows loaded in Load, ordered by NUM_EMP. ValidarIngreso reads them by the combo's
        /// SelectedIndex, so the combo items must keep this row order.
        /// </summary>
        public DataTable tablaDeDatos = new DataTable();
        public string idEmpresa = "";
        public string idEmpresa2 = "";
        public static OleDbConnection cnn;

        public FrmIniciarSesion()
        {

            InitializeComponent();

            // Sends keys typed in the text boxes to the form first, so Enter pressed in any field
            // reaches FrmIniciarSesion_KeyDown.
            this.KeyPreview = true;

            int nNumEmpresas = 0;

            String path = System.Configuration.ConfigurationManager.AppSettings["Delfin"];

            DbConnection cnBD = null;
            cnBD = Conexiones.Conexion(path);

            // A usable company has a non-empty CONEXION and a MOTORDEDATOS other than 2. The same
            // filter is repeated in Load, so the count and the combo list agree.
            nNumEmpresas = Convert.ToInt32(Conexiones.DevuelveValorConSentencia(cnBD, "SELECT COUNT(NOM_EMP)FROM tblEmpresas WHERE CONEXION<>'' AND MOTORDEDATOS<>2"));
            cnBD.Close();

            if (nNumEmpresas == 0)
            {
                bEntrar = false;
            }
            else
            {
                bEntrar = true;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Codigo generado por el Diseñador

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDefinicionImpuestos.FrmIniciarSesion));
            this.lblLansaNix = new System.Windows.Forms.Label();
            this.lblRecodificarClientes = new System.Windows.Forms.Label();
            this.lblEmpresa = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtContrasena = new System.Windows.Forms.TextBox();
            this.lblContrasena = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.cmbEmpresas = new System.Windows.Forms.ComboBox();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLansaNix
            // 
            this.lblLansaNix.AutoSize = true;
            this.lblLansaNix.BackColor = System.Drawing.Color.Transparent;
            this.lblLansaNix.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLansaNix.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblLansaNix.Location = new System.Drawing.Point(225, 148);
            this.lblLansaNix.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLansaNix.Name = "lblLansaNix";
            this.lblLansaNix.Size = new System.Drawing.Size(180, 15);
            this.lblLansaNix.TabIndex = 4;
            this.lblLansaNix.Text = "http://www.lansanix.example";
            // 
            // lblRecodificarClientes
            // 
            this.lblRecodificarClientes.AutoSize = true;
            this.lblRecodificarClientes.BackColor = System.Drawing.Color.Transparent;
            this.lblRecodificarClientes.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecodificarClientes.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblRecodificarClientes.Location = new System.Drawing.Point(188, 223);
            this.lblRecodificarClientes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRecodificarClientes.Name = "lblRecodificarClientes";
            this.lblRecodificarClientes.Size = new System.Drawing.Size(193, 19);
            this.lblRecodificarClientes.TabIndex = 3;
            this.lblRecodificarClientes.Text = "DEFINICIÓN DE IMPUESTOS";
            // 
            // lblEmpresa
            // 
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.BackColor = System.Drawing.Color.Transparent;
            this.lblEmpresa.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmpresa.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblEmpresa.Location = new System.Drawing.Point(65, 408);
            this.lblEmpresa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(61, 18);
            this.lblEmpresa.TabIndex = 13;
            this.lblEmpresa.Text = "Empresa";
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::PSDefinicionImpuestos.Properties.Resources.Salir32;
            this.btnCancel.Location = new System.Drawing.Point(354, 329);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 45);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtContrasena
            // 
            this.txtContrasena.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtContrasena.Location = new System.Drawing.Point(216, 341);
            this.txtContrasena.Margin = new System.Windows.Forms.Padding(4);
            this.txtContrasena.Name = "txtContrasena";
            this.txtContrasena.PasswordChar = '*';
            this.txtContrasena.Size = new System.Drawing.Size(130, 27);
            this.txtContrasena.TabIndex = 1;
            // 
            // lblContrasena
            // 
            this.lblContrasena.AutoSize = true;
            this.lblContrasena.BackColor = System.Drawing.Color.Transparent;
            this.lblContrasena.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContrasena.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblContrasena.Location = new System.Drawing.Point(112, 341);
            this.lblContrasena.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblContrasena.Name = "lblContrasena";
            this.lblContrasena.Size = new System.Drawing.Size(78, 18);
            this.lblContrasena.TabIndex = 11;
            this.lblContrasena.Text = "Contraseña";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Image = global::PSDefinicionImpuestos.Properties.Resources.Llave32x32;
            this.btnAceptar.Location = new System.Drawing.Point(354, 273);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(4);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(55, 49);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // txtUsuario
            // 
            this.txtUsuario.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsuario.Location = new System.Drawing.Point(216, 286);
            this.txtUsuario.Margin = new System.Windows.Forms.Padding(4);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(130, 27);
            this.txtUsuario.TabIndex = 0;
            // 
            // cmbEmpresas
            // 
            this.cmbEmpresas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmpresas.DropDownWidth = 342;
            this.cmbEmpresas.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEmpresas.FormattingEnabled = true;
            this.cmbEmpresas.Location = new System.Drawing.Point(134, 399);
            this.cmbEmpresas.Margin = new System.Windows.Forms.Padding(4);
            this.cmbEmpresas.Name = "cmbEmpresas";
            this.cmbEmpresas.Size = new System.Drawing.Size(275, 31);
            this.cmbEmpresas.TabIndex = 4;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.BackColor = System.Drawing.Color.Transparent;
            this.lblUsuario.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsuario.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblUsuario.Location = new System.Drawing.Point(113, 291);
            this.lblUsuario.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(55, 18);
            this.lblUsuario.TabIndex = 7;
            this.lblUsuario.Text = "Usuario";
            // 
            // FrmIniciarSesion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PSDefinicionImpuestos.Properties.Resources.DelfinBlanco;
            this.ClientSize = new System.Drawing.Size(418, 475);
            this.Controls.Add(this.lblEmpresa);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtContrasena);
            this.Controls.Add(this.lblContrasena);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.cmbEmpresas);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.lblLansaNix);
            this.Controls.Add(this.lblRecodificarClientes);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmIniciarSesion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.FrmIniciarSesion_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmIniciarSesion_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal System.Windows.Forms.Label lblLansaNix;
        private System.Windows.Forms.Label lblRecodificarClientes;
        internal System.Windows.Forms.Label lblEmpresa;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TextBox txtContrasena;
        internal System.Windows.Forms.Label lblContrasena;
        internal System.Windows.Forms.Button btnAceptar;
        internal System.Windows.Forms.TextBox txtUsuario;
        internal System.Windows.Forms.ComboBox cmbEmpresas;
        private System.Windows.Forms.Label lblUsuario;

        #endregion

        /// <summary>
        /// Set only by the constructor, before Load runs; false when the count query found no
        /// usable company.
        /// </summary>
        public bool bEntrar; 
        private void FrmIniciarSesion_Load(object sender, EventArgs e)
            {
                Globales.InicializarVariables();
                if (bEntrar)
                {
    
                    String path = System.Configuration.ConfigurationManager.AppSettings["Delfin"];

                    DbConnection cnBD = null;
                    cnBD = Conexiones.Conexion(path);

                  
                  
                    tablaDeDatos = Conexiones.DevuelveDataTable(cnBD, "SELECT NUM_EMP, NOM_EMP FROM tblEmpresas WHERE CONEXION<>'' AND MOTORDEDATOS<>2 ORDER BY NUM_EMP");
                    cnBD.Close();
                    ControlesNetGeneral.LlenaCombo(this.cmbEmpresas, tablaDeDatos, "NOM_EMP", "NUM_EMP");
                    // Setting Text on a DropDownList combo selects the item with that name, so the
                    // first company (lowest NUM_EMP) starts selected.
                    cmbEmpresas.Text = tablaDeDatos.Rows[0]["NOM_EMP"].ToString();
                }
                else
                {
                    MessageBox.Show("Es necesario que exista al menos una empresa creada", "Definición de Impuestos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // With no usable company the login cannot go on, so the application ends here.
                    Application.Exit();
                }
        }

        private void FrmIniciarSesion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                ValidarIngreso();
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        private void btnAceptar_Click(System.Object sender, System.EventArgs e)
        {
            ValidarIngreso();
        }

        /// <summary>
        /// Reads the selected company's CONEXION from the master database. Engine code 3 covers any
        /// string that does not start with the Jet OLE DB provider or "DSN=". Only then is the
        /// password in part 1 replaced by its decrypted form. The result goes to
        /// Globales.sCadenaDeConexionBD for the later queries.
        /// </summary>
        static void DatosConexion(string IdEmpresa, string sCampoFiltro)
        {

            string strCadenaConexion = "";
            Globales.InicializarVariables();


            String path = System.Configuration.ConfigurationManager.AppSettings["Delfin"];

            DbConnection cnBD = null;
            cnBD = Conexiones.Conexion(path);

            strCadenaConexion = Conexiones.DevuelveValorConSentencia(cnBD, "SELECT CONEXION FROM tblEmpresas WHERE NUM_EMP=" + IdEmpresa + ";");
            cnBD.Close();

            Globales.bytManejadorBD = Conexiones.DevuelveManejadorBaseDeDatos(strCadenaConexion);
            if (Globales.bytManejadorBD == 3)
            {
                string sCadena2;
                string sCadenaAux;
                string[] aArreglo;
                string sPassword;


                sCadena2 = strCadenaConexion;
                aArreglo = strCadenaConexion.Split(';');
                // With fewer than six ';'-separated parts, sCadena2 still holds the original
                // string and is stored unchanged.
                if (aArreglo.Length >= 6)
                {
                    // When part 1 is shorter than 10 characters, sCadenaAux is left empty.
                    sCadenaAux = aArreglo[1].Length >= 10 ? aArreglo[1].Substring(10) : "";
                    string[] parts = aArreglo[1].Split('=');
                    // The password is everything after the first '=' in part 1. For "Password=x"
                    // parts[0] is "Password", so the substring starts at 9 and gives "x".
                    sPassword = aArreglo[1].Substring(parts[0].Length + 1);
                    // An empty value ("Password=") leaves sPassword empty, so part 1 drops out of
                    // the rebuilt string entirely.
                    if (sPassword.Length > 0)
                    {
                        PSRegistros.clsRegistros clsDescompacta = new clsRegistros();
                        string sDescomprime = clsDescompacta.Desencriptar(sPassword);
                        sPassword = sDescomprime;
                        sPassword = "Password=" + sPassword + ";";
                    }
                    sCadena2 = "";

                    // Rebuilds the string with part 1 swapped. "A;Password=x;C;D;E;F" gives "A;" +
                    // "Password=" + decrypted + ";" + "C;D;E;F;", and the line after drops the
                    // trailing ';'.
                    for (int i = 0; i < aArreglo.Length; i++)
                    {
                        if (i == 1)
                        {
                            sCadena2 += sPassword;
                        }
                        else
                        {
                            sCadena2 = sCadena2 + aArreglo[i].Substring(0) + ";";

                        }
                    }
                    sCadena2 = sCadena2.Substring(0, sCadena2.Length - 1);                }
                strCadenaConexion = sCadena2;

            }

            Globales.sCadenaDeConexionBD = strCadenaConexion;
        }

        /// <summary>
        /// Two checks must both pass: Permisos.ValidarUsuarioContrasena on the company string, then
        /// a tblUsuarios row for the user with TIP_USU below 2. Failing the second check shows a
        /// message and returns false.
        /// </summary>
        public bool ValidarUsuarioYContrasena(string sUsuario, string sPassword, string sCadenaConexion)
        {
            Permisos clsPermisos = new Permisos();
            bool continuar = false;
            continuar = clsPermisos.ValidarUsuarioContrasena(sCadenaConexion, 1, sUsuario, sPassword, true);
                      
            if (continuar)
            {
              
                DbConnection dbConn;
                dbConn = Conexiones.Conexion(sCadenaConexion);
                String xSQL;
                // Doubling single quotes keeps a quote in the user name from ending the SQL
                // literal.
                xSQL = "SELECT COD_USU FROM tblUsuarios WHERE COD_USU='" + sUsuario.Replace("'", "''") + "' AND TIP_USU < 2";
                DbDataReader odrConsultaSQL = Conexiones.DevuelveDataReader(dbConn, xSQL);
                if (!(odrConsultaSQL.HasRows))
                {
                    MessageBox.Show("El usuario no tiene acceso a la aplicación");
                    continuar = false;
                }
                dbConn.Close();
            }

            return continuar;
        }

        /// <summary>
        /// Checks the user, password and company fields in that order. The first empty one gets a
        /// message and focus, and the method stops there.
        /// </summary>
        void ValidarIngreso()
        {
            Globales.InicializarVariables();
            if (txtUsuario.Text == "")
            {
                MessageBox.Show("Falta capturar el usuario.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtUsuario.Focus();
                return;
            }
            if (txtContrasena.Text == "")
            {
                MessageBox.Show("Falta capturar la contraseña.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtContrasena.Focus();
                return;
            }
            if (cmbEmpresas.Text == "")
            {
                MessageBox.Show("Falta seleccionar la empresa.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbEmpresas.Focus();
                return;
            }

            
            // DatosConexion must run before the credential check, because
            // ValidarUsuarioYContrasena receives the string it leaves in
            // Globales.sCadenaDeConexionBD.
            idEmpresa2 = tablaDeDatos.Rows[cmbEmpresas.SelectedIndex]["NUM_EMP"].ToString();
            DatosConexion(idEmpresa2, "CONEXION");

            DbConnection dbConn;


            
            if (ValidarUsuarioYContrasena(txtUsuario.Text, txtContrasena.Text, Globales.sCadenaDeConexionBD ))
            {
                string sCodUsuario, sStrSQLMenu;

                sCodUsuario = txtUsuario.Text;

                // A COUNT query always returns one row. Access therefore depends on that count
                // being non-zero for this user at ORDEN_MENU 143.
                sStrSQLMenu = "SELECT COUNT(NOMBRE_OPCION) FROM tblMenusPV WHERE COD_USUARIO = '" + sCodUsuario.Replace("'", "''") + "' AND ORDEN_MENU = 143";

                dbConn = null;
                DbDataReader drdReglaModificarPrecios; 
                dbConn = Conexiones.Conexion(Globales.sCadenaDeConexionBD);
                drdReglaModificarPrecios = Conexiones.DevuelveDataReader(dbConn, sStrSQLMenu);
                if ((drdReglaModificarPrecios.HasRows))
                {
                    int respPermisos = 0;
                    drdReglaModificarPrecios.Read();
             
                    if ((Convert.ToString(drdReglaModificarPrecios.GetValue(0))) != null)
                    {
                        if (drdReglaModificarPrecios.GetValue(0).ToString().Length > 0)
                        {
                            respPermisos = Convert.ToInt32(drdReglaModificarPrecios.GetValue(0).ToString());
                            // A count of zero leaves the form open with no message, and
                            // Globales.bIngresar is not set here.
                            if (respPermisos != 0)
                            {
                                dbConn.Close();               
                                Globales.bIngresar = true;
                                // Closing the form with Globales.bIngresar true is the only
                                // successful exit of the login.
                                Close();

                            }
                        }

                    }
                }
                dbConn.Close();
            }
        }
    }
}
