/*
 * Shows a login form that selects a company and checks a user before the article recoding tool can
 * run. The constructor counts the usable companies in the database named by the "Delfin" app
 * setting, and the Load handler either fills the company combo or shuts the application down. The
 * Accept button and the Enter key both run ValidarIngreso, which checks that the three fields are
 * filled in and calls DatosConexion to store the selected company's connection strings in
 * Globales. It then validates the user against that connection and requires a menu entry with
 * order 143. Only after all of that does it set Globales.bIngresar and close the form.
 */
#region Librerias a utilizar

using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using PS_Conexiones;
using PS_VariablesGlobales;
using ZenneTra;


#endregion

namespace PS_Recodificar
{	
	/// Descripción breve de FrmInicio.
	
   public class frmInicio : System.Windows.Forms.Form
   {
	    #region Varables utilizadas

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Label lblLansaNix;
		private System.Windows.Forms.Label lblRecodificarClientes;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TextBox txtContrasena;
		internal System.Windows.Forms.Label lblContrasena;
		internal System.Windows.Forms.Button btnAceptar;
		internal System.Windows.Forms.TextBox txtUsuario;
		private System.Windows.Forms.Label lblUsuario;
		internal System.Windows.Forms.ComboBox cmbEmpresas;
		internal System.Windows.Forms.Label lblEmpresa;
		/// <summary>
		/// Set by the constructor and read in frmInicio_Load; true only when at least one company
		/// passes the CONEXION/MOTORDEDATOS filter.
		/// </summary>
		public bool bEntrar;
		// Este objeto es el que se utilizara para dar la conexion a la BD, se declara como
		// public para que pueda ser accesada desde cualquier otro form que se cree en cualquier
		// parte de nuestra aplicacion
		public static OleDbConnection cnn; // Mono no tiene OleDb: crearla aquí detenía el programa.

		/// <summary>
		/// ValidarIngreso indexes these rows with cmbEmpresas.SelectedIndex, so it relies on the
		/// combo listing the rows in table order.
		/// </summary>
		public System.Data.DataTable tablaDeDatos = new System.Data.DataTable();
		public string idEmpresa = "";
		/// <summary>
		/// Holds the selected company's NUM_EMP as text, set in ValidarIngreso and passed to
		/// DatosConexion.
		/// </summary>
		public string idEmpresa2 = "";
		#endregion

	    #region Métodos de esta forma y eventos del Control Form
		public frmInicio()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// With KeyPreview on, the form's KeyDown runs before the focused control's, so Enter
			// pressed in either text box still reaches frmInicio_KeyDown.
			this.KeyPreview = true; 
			int iExisteEmpresa = 0;
	        string AppPath =Application.StartupPath + @"\" + "Delfin.mdb";
            string sEnlace = System.Configuration.ConfigurationManager.AppSettings["Delfin"];
            //prueba local
            System.Data.Common.DbConnection oConn = null;
            oConn = PS_Conexiones.Conexiones.Conexion(sEnlace);
            // Uses the same filter as the combo query in frmInicio_Load, so a count of zero means
            // the combo would have no rows.
            iExisteEmpresa= Convert.ToInt32(PS_Conexiones.Conexiones.DevuelveValorConSentencia(oConn, "SELECT COUNT(NOM_EMP)FROM tblEmpresas WHERE CONEXION<>'' AND MOTORDEDATOS<>2"));
            oConn.Close(); 

			// Returning leaves the form built; frmInicio_Load sees bEntrar false, shows the
			// message and exits the application.
			if (iExisteEmpresa == 0)
			{
				bEntrar = false;
				return;
			}

			bEntrar = true;

		}
		private void frmInicio_Load(object sender, System.EventArgs e)
		{
		    PS_VariablesGlobales.Globales.InicializarVariables();

			if (bEntrar == true)
			{
			    var strAppPath = Application.StartupPath + @"\" + "Delfin.mdb";
                var strConn = System.Configuration.ConfigurationManager.AppSettings["Delfin"];
                //prueba local
	            System.Data.Common.DbConnection oConn = null;
                oConn = PS_Conexiones.Conexiones.Conexion(strConn);
                // Rows come back ordered by NUM_EMP, and that order becomes the combo's item
                // order.
                tablaDeDatos = PS_Conexiones.Conexiones.DevuelveDataTable(oConn, "SELECT NUM_EMP, NOM_EMP FROM tblEmpresas WHERE CONEXION<>'' AND MOTORDEDATOS<>2 ORDER BY NUM_EMP");
				oConn.Close();
				ZenneTra.ControlesNetGeneral.LlenaCombo(cmbEmpresas, tablaDeDatos, "NOM_EMP", "NUM_EMP");
				//     Toma el primer indice como valor por default.
				cmbEmpresas.Text = tablaDeDatos.Rows[0]["NOM_EMP"].ToString();
			}
			else
			{
				MessageBox.Show("Es necesario que exista al menos una empresa creada", "Recodificar Artículo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Application.Exit();
			}
		}
		private void frmInicio_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter does the same as the Accept button.
			if (e.KeyCode == Keys.Return)
			{
				ValidarIngreso();
			}
		}
		#endregion

	    #region Región para código generado por el Diseñador de Windows Forms
		/// Limpiar los recursos que se estén utilizando.
	    protected override void Dispose(bool disposing)
        {
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// Necesario para admitir el Diseñador de Windows Forms
		/// El contenido del método InitializeComponent se puede modificar con el editor de código

      private void InitializeComponent(){
         var resources = new ComponentResourceManager(typeof (frmInicio));
         this.lblLansaNix = new Label();
         this.lblRecodificarClientes = new Label();
         this.btnCancel = new Button();
         this.txtContrasena = new TextBox();
         this.lblContrasena = new Label();
         this.btnAceptar = new Button();
         this.txtUsuario = new TextBox();
         this.lblUsuario = new Label();
         this.cmbEmpresas = new ComboBox();
         this.lblEmpresa = new Label();
         this.SuspendLayout();
                 
         this.lblLansaNix.AutoSize = true;
         this.lblLansaNix.BackColor = Color.Transparent;
         this.lblLansaNix.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
         this.lblLansaNix.ForeColor = Color.MidnightBlue;
         this.lblLansaNix.Location = new Point(468, 112);
         this.lblLansaNix.Margin = new Padding(4, 0, 4, 0);
         this.lblLansaNix.Name = "lblLansaNix";
         this.lblLansaNix.Size = new Size(177, 15);
         this.lblLansaNix.TabIndex = 10;
         this.lblLansaNix.Text = "http://www.lansanix.com.mx";
         this.lblRecodificarClientes.AutoSize = true;
         this.lblRecodificarClientes.BackColor = Color.Transparent;
         this.lblRecodificarClientes.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
         this.lblRecodificarClientes.ForeColor = Color.MidnightBlue;
         this.lblRecodificarClientes.Location = new Point(397, 208);
         this.lblRecodificarClientes.Margin = new Padding(4, 0, 4, 0);
         this.lblRecodificarClientes.Name = "lblRecodificarClientes";
         this.lblRecodificarClientes.Size = new Size(260, 23);
         this.lblRecodificarClientes.TabIndex = 9;
         this.lblRecodificarClientes.Text = "RECODIFICADOR DE ARTÍCULOS";
         this.btnCancel.Image = PS_Recodificar.Properties.Resources.Salir322;
         this.btnCancel.Location = new Point(589, 325);
         this.btnCancel.Margin = new Padding(4);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new Size(56, 44);
         this.btnCancel.TabIndex = 3;
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
         this.txtContrasena.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
         this.txtContrasena.Location = new Point(454, 329);
         this.txtContrasena.Margin = new Padding(4);
         this.txtContrasena.Name = "txtContrasena";
         this.txtContrasena.PasswordChar = '*';
         this.txtContrasena.Size = new Size(125, 27);
         this.txtContrasena.TabIndex = 1;
         this.lblContrasena.AutoSize = true;
         this.lblContrasena.BackColor = Color.Transparent;
         this.lblContrasena.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
         this.lblContrasena.ForeColor = Color.MidnightBlue;
         this.lblContrasena.Location = new Point(352, 332);
         this.lblContrasena.Margin = new Padding(4, 0, 4, 0);
         this.lblContrasena.Name = "lblContrasena";
         this.lblContrasena.Size = new Size(83, 19);
         this.lblContrasena.TabIndex = 19;
         this.lblContrasena.Text = "Contraseña";
         this.btnAceptar.Image = PS_Recodificar.Properties.Resources.Llave32x321;
         this.btnAceptar.Location = new Point(589, 267);
         this.btnAceptar.Margin = new Padding(4);
         this.btnAceptar.Name = "btnAceptar";
         this.btnAceptar.Size = new Size(56, 44);
         this.btnAceptar.TabIndex = 2;
         this.btnAceptar.UseVisualStyleBackColor = true;
         this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
         this.txtUsuario.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
         this.txtUsuario.Location = new Point(454, 280);
         this.txtUsuario.Margin = new Padding(4);
         this.txtUsuario.Name = "txtUsuario";
         this.txtUsuario.Size = new Size(125, 27);
         this.txtUsuario.TabIndex = 0;
         this.lblUsuario.AutoSize = true;
         this.lblUsuario.BackColor = Color.Transparent;
         this.lblUsuario.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
         this.lblUsuario.ForeColor = Color.MidnightBlue;
         this.lblUsuario.Location = new Point(352, 286);
         this.lblUsuario.Margin = new Padding(4, 0, 4, 0);
         this.lblUsuario.Name = "lblUsuario";
         this.lblUsuario.Size = new Size(59, 19);
         this.lblUsuario.TabIndex = 18;
         this.lblUsuario.Text = "Usuario";
         this.cmbEmpresas.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cmbEmpresas.DropDownWidth = 342;
         this.cmbEmpresas.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
         this.cmbEmpresas.FormattingEnabled = true;
         this.cmbEmpresas.Location = new Point(331, 389);
         this.cmbEmpresas.Margin = new Padding(4);
         this.cmbEmpresas.Name = "cmbEmpresas";
         this.cmbEmpresas.Size = new Size(317, 31);
         this.cmbEmpresas.TabIndex = 4;
         this.lblEmpresa.AutoSize = true;
         this.lblEmpresa.BackColor = Color.Transparent;
         this.lblEmpresa.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
         this.lblEmpresa.ForeColor = Color.MidnightBlue;
         this.lblEmpresa.Location = new Point(252, 396);
         this.lblEmpresa.Margin = new Padding(4, 0, 4, 0);
         this.lblEmpresa.Name = "lblEmpresa";
         this.lblEmpresa.Size = new Size(65, 19);
         this.lblEmpresa.TabIndex = 17;
         this.lblEmpresa.Text = "Empresa";

         this.AutoScaleDimensions = new SizeF(8F, 19F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.BackgroundImage = PS_Recodificar.Properties.Resources.DelfinBlanco1;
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
         this.Controls.Add(this.lblLansaNix);
         this.Controls.Add(this.lblRecodificarClientes);
         this.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
         this.FormBorderStyle = FormBorderStyle.None;
         this.Icon = (Icon) (resources.GetObject("$this.Icon"));
         this.Margin = new Padding(4);
         this.Name = "frmInicio";
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "Form1";
         this.Load += new EventHandler(this.frmInicio_Load);
         this.KeyDown += new KeyEventHandler(this.frmInicio_KeyDown);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
		#endregion

	    /// <summary>
	    /// Resets the globals and exits without setting Globales.bIngresar.
	    /// </summary>
	    private void btnCancel_Click(object sender, System.EventArgs e)
		{
            PS_VariablesGlobales.Globales.InicializarVariables();
			Application.Exit();
		}

		private void btnAceptar_Click(object sender, System.EventArgs e)
		{
			ValidarIngreso();
		}

		/// <summary>
		/// Reads the company's CONEXION and CONX_CONSULTORIO values, decrypts the password segment
		/// of each one whose engine code is 3, and stores the results in Globales.
		/// </summary>
		private static void DatosConexion(string IdEmpresa, string sCampoFiltro)
		{
            //prueba local
			string AppPath =Application.StartupPath + @"\" + "Delfin.mdb";
			string strConn;
			string sCadenaConexion;
			byte iManejadorBDConsultorio;

			string sCadenaConexionConsultorio="";

            // Clearing the globals first means any value not assigned below keeps its reset value
            // rather than one left by an earlier attempt.
            PS_VariablesGlobales.Globales.InicializarVariables();

			strConn = System.Configuration.ConfigurationManager.AppSettings["Delfin"];
            System.Data.Common.DbConnection oConn = null;
            oConn = PS_Conexiones.Conexiones.Conexion(strConn);
			sCadenaConexion = PS_Conexiones.Conexiones.DevuelveValorConSentencia(oConn, "SELECT CONEXION FROM tblEmpresas WHERE NUM_EMP=" + IdEmpresa + ";");
			sCadenaConexionConsultorio = PS_Conexiones.Conexiones.DevuelveValorConSentencia(oConn, "SELECT CONX_CONSULTORIO FROM tblEmpresas WHERE NUM_EMP=" + IdEmpresa + ";");
			oConn.Close();

			// The engine code decides whether the string is rewritten; only code 3 has its
			// password segment decrypted.
			PS_VariablesGlobales.Globales.bytManejadorBD = PS_Conexiones.Conexiones.DevuelveManejadorBaseDeDatos(sCadenaConexion);

			if (PS_VariablesGlobales.Globales.bytManejadorBD == 3)
			{
				string[] sParrafos;
				string sNuevaCadena = sCadenaConexion;
				sParrafos = sCadenaConexion.Split(';');
				// Strings with fewer than six ';' segments are stored unchanged. Segment 1 is
				// treated as a "key=value" password entry.
				if (sParrafos.Length >= 6)
				{
					string[] sPassword_Parrafos;
					string sPasswordEncriptado="";
					int iLength_Password_Parrafos;
					string sPasswordDesencriptado;
					int iLength_sParrafos;

					string Parrafoterminacion_PASSWORD = sParrafos[1].Length >= 10 ? sParrafos[1].Substring(10,sParrafos[1].Length-10) : "";
					sPassword_Parrafos = sParrafos[1].Split('=');
					iLength_Password_Parrafos = sPassword_Parrafos[0].Length;
					// The key is the text before the first '=' and the encrypted value is
					// everything after it, so segment "Password=ab=c" gives key length 8 and value
					// "ab=c".
					sPasswordEncriptado = sParrafos[1].Substring(iLength_Password_Parrafos + 1, sParrafos[1].Length-(iLength_Password_Parrafos+1));
	
					// When the value is empty, sPasswordEncriptado stays "" and segment 1 is left
					// out of the rebuilt string entirely.
					if (sPasswordEncriptado.Length > 0)
					{		
						PSRegistros.clsRegistros Ocs = new PSRegistros.clsRegistros();
						sPasswordDesencriptado = Ocs.Desencriptar(sPasswordEncriptado);
						sPasswordEncriptado = sPasswordDesencriptado;
						sPasswordEncriptado = "Password=" + sPasswordEncriptado + ";";
					}
			
					// Reconstruccion del paramtero Conexion desencriptado.
					sNuevaCadena = "";

					// Every segment except index 1 is appended with a trailing ';', and index 1
					// becomes "Password=<plain>;". For example, "A=1;Password=x;C;D;E;F" becomes
					// "A=1;Password=p;C;D;E;F;" before the final character is removed.
					for (iLength_sParrafos = 0 ; iLength_sParrafos < sParrafos.Length ; iLength_sParrafos++)
					{			
						if (iLength_sParrafos == 1)
						{
							sNuevaCadena = sNuevaCadena + sPasswordEncriptado;
            
						}
						else
						{
							sNuevaCadena = sNuevaCadena + sParrafos[iLength_sParrafos].Substring(0) + ";";
						}
					}

					// Se le quita el punto y coma
					sNuevaCadena = sNuevaCadena.Substring(0,sNuevaCadena.Length - 1);
				}
				sCadenaConexion = sNuevaCadena;
			}
			// Stored for every engine code; ValidarIngreso and ValidarUsuarioYContrasena open
			// connections with this value.
			PS_VariablesGlobales.Globales.sCadenaDeConexionBD = sCadenaConexion;
	    
			// An empty CONX_CONSULTORIO leaves Globales.sConexionConsultorio at the value set by
			// InicializarVariables.
			if (sCadenaConexionConsultorio.Length > 0)
			{
				iManejadorBDConsultorio = PS_Conexiones.Conexiones.DevuelveManejadorBaseDeDatos(sCadenaConexionConsultorio);
				// Same decryption and rebuild as for the main connection string.
				if (iManejadorBDConsultorio == 3)
				{
					string[] sParrafos;
					string sNuevaCadena = sCadenaConexionConsultorio;
					sParrafos = sCadenaConexionConsultorio.Split(';');
					if (sParrafos.Length >= 6)
					{
						string[] sPassword_Parrafos;
						string sPasswordEncriptado="";
						int iLength_Password_Parrafos;
						string sPasswordDesencriptado;
						int iLength_sParrafos;

						string Parrafoterminacion_PASSWORD = sParrafos[1].Length >= 10 ? sParrafos[1].Substring(10,sParrafos[1].Length-10) : "";
						sPassword_Parrafos = sParrafos[1].Split('=');
						iLength_Password_Parrafos = sPassword_Parrafos[0].Length;
						sPasswordEncriptado = sParrafos[1].Substring(iLength_Password_Parrafos + 1, sParrafos[1].Length-(iLength_Password_Parrafos+1));
	
						if (sPasswordEncriptado.Length > 0)
						{		
							PSRegistros.clsRegistros Ocs = new PSRegistros.clsRegistros();
							sPasswordDesencriptado = Ocs.Desencriptar(sPasswordEncriptado);
							sPasswordEncriptado = sPasswordDesencriptado;
							sPasswordEncriptado = "Password=" + sPasswordEncriptado + ";";
						}
				
						// Reconstruccion del paramtero Conexion desencriptado.
						sNuevaCadena = "";

						for (iLength_sParrafos = 0 ; iLength_sParrafos < sParrafos.Length ; iLength_sParrafos++)
						{			
							if (iLength_sParrafos == 1)
							{
								sNuevaCadena = sNuevaCadena + sPasswordEncriptado;
            
							}
							else
							{
								sNuevaCadena = sNuevaCadena + sParrafos[iLength_sParrafos].Substring(0) + ";";
							}
						}

						// Se le quita el punto y coma
						sNuevaCadena = sNuevaCadena.Substring(0,sNuevaCadena.Length - 1);
					}
					sCadenaConexionConsultorio = sNuevaCadena;
				}
				PS_VariablesGlobales.Globales.sConexionConsultorio = sCadenaConexionConsultorio;
			}
		}
    
		/// <summary>
		/// Returns true only when PS_PermisosNET accepts the credentials and tblUsuarios has this
		/// code with TIP_USU below 2. The second check shows its own message when it fails.
		/// </summary>
		public bool ValidarUsuarioYContrasena(string sUsuario, string sPassword, string sCadenaConexion)
		{
			PS_PermisosNET.Permisos ObjPermisos = new PS_PermisosNET.Permisos();
			bool resultado;
			resultado = false;

			resultado = ObjPermisos.ValidarUsuarioContrasena(sCadenaConexion, 1, sUsuario, sPassword, true);
	    
			if (resultado)
			{
				System.Data.Common.DbConnection miConexion = PS_Conexiones.Conexiones.Conexion(sCadenaConexion);
				// Se realiza una consulta con el codigo y nombre del usuario que
				// se desea validar
				//         '   Agregado 69 - Tipo Usuario
				string sSqlConsulta = "SELECT COD_USU FROM tblUsuarios WHERE COD_USU='" + (sUsuario ?? "").Replace("'", "''") + "' AND TIP_USU < 2";
				System.Data.Common.DbDataReader dr = Conexiones.DevuelveDataReader(miConexion, sSqlConsulta);
				// HasRows is enough here; the row's contents are never read.
				if (dr.HasRows == false)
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
            // Runs on every attempt, so a failed attempt never leaves connection strings behind
            // for the next one.
            PS_VariablesGlobales.Globales.InicializarVariables();

			// The fields are checked in the order user, password, company; the first empty one
			// gets the focus and stops the attempt.
			if (this.txtUsuario.Text == "")
			{
				MessageBox.Show ("Falta capturar el usuario.", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.txtUsuario.Focus();
				return;
			}
	    
			if (this.txtContrasena.Text == "")
			{
				MessageBox.Show ("Falta capturar la contraseña.", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.txtContrasena.Focus();
				return;
			}
	    
			if (this.cmbEmpresas.Text == "")
			{
				MessageBox.Show ("Falta seleccionar la empresa.", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.cmbEmpresas.Focus();
				return;
			}

            // SelectedIndex picks the matching row in tablaDeDatos to get its NUM_EMP.
            idEmpresa2 = tablaDeDatos.Rows[cmbEmpresas.SelectedIndex]["NUM_EMP"].ToString(); //se agrego .ToString() al valor de retorno.
			// Must run before the user check, because it fills Globales.sCadenaDeConexionBD, which
			// that check connects with.
			DatosConexion(idEmpresa2 , "CONEXION");

			if (ValidarUsuarioYContrasena(txtUsuario.Text, txtContrasena.Text, PS_VariablesGlobales.Globales.sCadenaDeConexionBD))
			{
				string sUsuario = txtUsuario.Text;
				//prueba local
				string strSQLMenuPermiso = "SELECT COUNT(NOMBRE_OPCION) FROM tblMenusPV WHERE COD_USUARIO = '"  
					+ sUsuario.Replace("'", "''") + "' AND ORDEN_MENU = 143" ;


                System.Data.Common.DbConnection oConn = null;
                oConn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD);
				System.Data.Common.DbDataReader dr = PS_Conexiones.Conexiones.DevuelveDataReader(oConn, strSQLMenuPermiso);
				// A COUNT query returns one row, so the first value read is the count. An empty
				// value is treated as 0.
				if (dr.HasRows == true)
				{					
					int iRegresaPermisoMenu = 0;
					dr.Read();
					if (Convert.ToString(dr.GetValue(0)) != null && dr.GetValue(0).ToString().Length > 0)
					{
						iRegresaPermisoMenu = Convert.ToInt32(dr.GetValue(0).ToString());
					}

					// With a count of zero, the form stays open with no message and
					// Globales.bIngresar stays false.
					if (iRegresaPermisoMenu != 0)
					{
						oConn.Close();
						// The flag is set before Close so the code that shows this form can read
						// it once the form has closed.
						Globales.bIngresar = true;
						Close();
					}
				}
				oConn.Close();
			}
		}

   }
}
