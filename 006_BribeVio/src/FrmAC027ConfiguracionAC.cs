/*
 * Windows Forms dialog for editing a configuration: the central database connection text and its
 * password, a package folder, a web service address and a set of 0/1 flags taken from checkboxes.
 * On load it fills the database combo from the DSN list and hands every control to
 * ConstruirForms.cargaFrmConfiguracion. Save reads the controls back, puts the encrypted password
 * into the connection text, and passes everything with AC_General.conexionGlobal to
 * AC_Guardar.GuardaConfiguracion before closing. The constructor flag decides whether the profile,
 * user and dependency screens can be opened from here.
 */
namespace BribeVio
{
    using EvsaNor;
    using ZenneTra;
    using BribeVio.Properties;
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmAC027ConfiguracionAC : Form
    {
        private IContainer components;
        private Button btnAyuda;
        private Button btnComprobarServicio;
        private Button btnDependencias;
        private Button btnExaminar;
        private Button btnGuardarConfiguracion;
        private Button btnPerfiles;
        private Button btnSalir;
        private Button btnUsuarios;
        private CheckBox chkActParam;
        private CheckBox chkAlmacenes;
        private CheckBox chkCatalogos;
        private CheckBox chkFolios;
        private CheckBox chkFormasDePago;
        private CheckBox chkFormatosDeDocumentos;
        private CheckBox chkImpuestos;
        private CheckBox chkMonedas;
        private CheckBox chkParametros;
        private CheckBox chkPerfilesDeUsuarios;
        private CheckBox chkPrecios;
        private CheckBox chkRecepcionDeTransacciones;
        private CheckBox chkUsuarios;
        private CheckBox chkVendedores;
        private ComboBox cmbBDCentral;
        private GroupBox gpbActualizar;
        private GroupBox gpbCentralizar;
        private Label label1;
        private Label lblBDCentral;
        private Label lblRutaDePaquetes;
        private Label lblWebService;
        private TextBox txtPassBD;
        private TextBox txtRutaDePaquetes;
        private TextBox txtWebService;

        /// <summary>
        /// Any nonzero existe enables the Dependencias, Usuarios and Perfiles buttons; zero
        /// disables all three.
        /// </summary>
        public FrmAC027ConfiguracionAC(int existe)
        {
            InitializeComponent();
            // With KeyPreview on, Frm_KeyDown sees Escape even while a child control has focus.
            KeyPreview = true;
            if (existe != 0) {
                btnDependencias.Enabled = true;
                btnUsuarios.Enabled = true;
                btnPerfiles.Enabled = true;
            } else {
                btnDependencias.Enabled = false;
                btnUsuarios.Enabled = false;
                btnPerfiles.Enabled = false;
            }
        }

        private void btnAyuda_Click(object sender, EventArgs e)
        {
            // The help file is looked up beside the executable and opened at the configuration
            // topic.
            string helpLocation = Application.StartupPath + @"\Ayuda\AC_ManualUsuario.chm";
            Help.ShowHelp(this, helpLocation, "1300_Configuracion.htm");
        }

        /// <summary>
        /// Builds a service proxy pointed at the typed address, calls DarClick and shows the text
        /// it returns. Any exception, such as a malformed or unreachable address, ends in the same
        /// error box.
        /// </summary>
        private void btnComprobarServicio_Click(object sender, EventArgs e)
        {
            try
            {
                Tranferencia.AC_Service service = new Tranferencia.AC_Service();
                string urlWebService = txtWebService.Text;
                service.Url = urlWebService;
                MessageBox.Show(service.DarClick());
            }
            catch (Exception)
            {
                MessageBox.Show("No está corriendo el servicio", "DP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnExaminar_Click(object sender, EventArgs e)
        {
            // txtRutaDePaquetes is disabled, so this folder picker is the only way the user can
            // change the path.
            ComponentesNetGeneral.BuscarCarpeta(txtRutaDePaquetes);
        }

        private void btnGuardarConfiguracion_Click_1(object sender, EventArgs e)
        {
            string bdCentral = "";
            string passBD = "";
            PSRegistros.clsRegistros objRegistros = new PSRegistros.clsRegistros();
            bdCentral = cmbBDCentral.Text;
            passBD = txtPassBD.Text;
            // The combo text may carry a {PASS} placeholder. A non-empty password is encrypted and
            // inserted there; otherwise the placeholder is removed, so "X{PASS}Y" becomes "XY".
            if (passBD.Length > 0)
            {
                passBD = objRegistros.Encriptar(passBD);
                bdCentral = bdCentral.Replace("{PASS}", passBD);
            }
            else
            {
                bdCentral = bdCentral.Replace("{PASS}", "");
            }
            // Backslashes in the path are swapped for forward slashes before saving, e.g. C:\Paq
            // becomes C:/Paq.
            string ruta = ComponentesNetGeneral.ReemplazarCadena(txtRutaDePaquetes.Text, "\\", "/");

            // Convert.ToInt32 turns each Checked value into 1 or 0. The arguments are positional,
            // so their order must match GuardaConfiguracion's parameters.
            AC_Guardar.GuardaConfiguracion(bdCentral, ruta, Convert.ToInt32(chkParametros.Checked), Convert.ToInt32(chkUsuarios.Checked), Convert.ToInt32(chkFolios.Checked), Convert.ToInt32(chkMonedas.Checked), Convert.ToInt32(chkImpuestos.Checked), Convert.ToInt32(chkFormasDePago.Checked), Convert.ToInt32(chkVendedores.Checked), Convert.ToInt32(chkAlmacenes.Checked), Convert.ToInt32(chkFormatosDeDocumentos.Checked), Convert.ToInt32(chkActParam.Checked), Convert.ToInt32(chkPrecios.Checked), Convert.ToInt32(chkCatalogos.Checked), Convert.ToInt32(chkPerfilesDeUsuarios.Checked), Convert.ToInt32(chkRecepcionDeTransacciones.Checked), txtWebService.Text, AC_General.conexionGlobal);
            Close();
        }

        private void btnPerfiles_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmPerfilDeUsuario();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmUsuarios();
        }

        private void btnDependencias_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmDependencia();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmConfiguracionAC_Load(object sender, EventArgs e)
        {
            // AC_General.dsnLista is shared static state. It is set here first, then read to fill
            // the combo.
            AC_General.dsnLista = ComponentesNetGeneral.ObtieneDSNs();
            ControlesNetGeneral.LlenaComboBDLocal(cmbBDCentral, AC_General.dsnLista);
            ConstruirForms.cargaFrmConfiguracion(cmbBDCentral, txtRutaDePaquetes, chkParametros, chkUsuarios, chkFolios, chkMonedas, chkImpuestos, chkFormasDePago, chkVendedores, chkAlmacenes, chkFormatosDeDocumentos, chkActParam, chkPrecios, chkCatalogos, chkPerfilesDeUsuarios, chkRecepcionDeTransacciones, txtWebService, txtPassBD);
        }

        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Designer layout. Every checkbox starts checked, and the password box masks input and
        /// accepts at most 25 characters.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC027ConfiguracionAC));
            this.btnExaminar = new System.Windows.Forms.Button();
            this.txtRutaDePaquetes = new System.Windows.Forms.TextBox();
            this.lblRutaDePaquetes = new System.Windows.Forms.Label();
            this.cmbBDCentral = new System.Windows.Forms.ComboBox();
            this.btnGuardarConfiguracion = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnUsuarios = new System.Windows.Forms.Button();
            this.btnDependencias = new System.Windows.Forms.Button();
            this.chkRecepcionDeTransacciones = new System.Windows.Forms.CheckBox();
            this.gpbActualizar = new System.Windows.Forms.GroupBox();
            this.chkPerfilesDeUsuarios = new System.Windows.Forms.CheckBox();
            this.chkCatalogos = new System.Windows.Forms.CheckBox();
            this.chkPrecios = new System.Windows.Forms.CheckBox();
            this.chkActParam = new System.Windows.Forms.CheckBox();
            this.chkFormatosDeDocumentos = new System.Windows.Forms.CheckBox();
            this.gpbCentralizar = new System.Windows.Forms.GroupBox();
            this.chkAlmacenes = new System.Windows.Forms.CheckBox();
            this.chkVendedores = new System.Windows.Forms.CheckBox();
            this.chkFormasDePago = new System.Windows.Forms.CheckBox();
            this.chkImpuestos = new System.Windows.Forms.CheckBox();
            this.chkMonedas = new System.Windows.Forms.CheckBox();
            this.chkFolios = new System.Windows.Forms.CheckBox();
            this.chkUsuarios = new System.Windows.Forms.CheckBox();
            this.chkParametros = new System.Windows.Forms.CheckBox();
            this.lblBDCentral = new System.Windows.Forms.Label();
            this.btnAyuda = new System.Windows.Forms.Button();
            this.btnPerfiles = new System.Windows.Forms.Button();
            this.lblWebService = new System.Windows.Forms.Label();
            this.txtWebService = new System.Windows.Forms.TextBox();
            this.btnComprobarServicio = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassBD = new System.Windows.Forms.TextBox();
            this.gpbActualizar.SuspendLayout();
            this.gpbCentralizar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExaminar
            // 
            this.btnExaminar.BackColor = System.Drawing.Color.Azure;
            this.btnExaminar.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnExaminar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExaminar.Location = new System.Drawing.Point(414, 89);
            this.btnExaminar.Name = "btnExaminar";
            this.btnExaminar.Size = new System.Drawing.Size(166, 43);
            this.btnExaminar.TabIndex = 4;
            this.btnExaminar.Text = "Examinar"; 
            this.btnExaminar.UseVisualStyleBackColor = false;
            this.btnExaminar.Click += new System.EventHandler(this.btnExaminar_Click);
            // 
            // txtRutaDePaquetes
            // 
            this.txtRutaDePaquetes.Enabled = false;
            this.txtRutaDePaquetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRutaDePaquetes.Location = new System.Drawing.Point(116, 97);
            this.txtRutaDePaquetes.Name = "txtRutaDePaquetes";
            this.txtRutaDePaquetes.Size = new System.Drawing.Size(292, 26);
            this.txtRutaDePaquetes.TabIndex = 3;
            // 
            // lblRutaDePaquetes
            // 
            this.lblRutaDePaquetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRutaDePaquetes.Location = new System.Drawing.Point(14, 75);
            this.lblRutaDePaquetes.Name = "lblRutaDePaquetes";
            this.lblRutaDePaquetes.Size = new System.Drawing.Size(80, 50);
            this.lblRutaDePaquetes.TabIndex = 2;
            this.lblRutaDePaquetes.Text = "Ruta de paquetes:";
            // 
            // cmbBDCentral
            // 
            this.cmbBDCentral.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBDCentral.FormattingEnabled = true;
            this.cmbBDCentral.Location = new System.Drawing.Point(116, 19);
            this.cmbBDCentral.Name = "cmbBDCentral";
            this.cmbBDCentral.Size = new System.Drawing.Size(450, 28);
            this.cmbBDCentral.Sorted = true;
            this.cmbBDCentral.TabIndex = 1;
            // 
            // btnGuardarConfiguracion
            // 
            this.btnGuardarConfiguracion.BackColor = System.Drawing.Color.Azure;
            this.btnGuardarConfiguracion.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnGuardarConfiguracion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardarConfiguracion.Location = new System.Drawing.Point(586, 245);
            this.btnGuardarConfiguracion.Name = "btnGuardarConfiguracion";
            this.btnGuardarConfiguracion.Size = new System.Drawing.Size(120, 60);
            this.btnGuardarConfiguracion.TabIndex = 12;
            this.btnGuardarConfiguracion.Text = "Guardar";
            this.btnGuardarConfiguracion.UseVisualStyleBackColor = false;
            this.btnGuardarConfiguracion.Click += new System.EventHandler(this.btnGuardarConfiguracion_Click_1);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.Location = new System.Drawing.Point(586, 394);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(120, 60);
            this.btnSalir.TabIndex = 14;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnUsuarios
            // 
            this.btnUsuarios.BackColor = System.Drawing.Color.Azure;
            this.btnUsuarios.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnUsuarios.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUsuarios.Location = new System.Drawing.Point(586, 94);
            this.btnUsuarios.Name = "btnUsuarios";
            this.btnUsuarios.Size = new System.Drawing.Size(120, 60);
            this.btnUsuarios.TabIndex = 10;
            this.btnUsuarios.Text = "Usuarios";
            this.btnUsuarios.UseVisualStyleBackColor = false;
            this.btnUsuarios.Click += new System.EventHandler(this.btnUsuarios_Click);
            // 
            // btnDependencias
            // 
            this.btnDependencias.BackColor = System.Drawing.Color.Azure;
            this.btnDependencias.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnDependencias.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDependencias.Location = new System.Drawing.Point(586, 169);
            this.btnDependencias.Name = "btnDependencias";
            this.btnDependencias.Size = new System.Drawing.Size(120, 60);
            this.btnDependencias.TabIndex = 11;
            this.btnDependencias.Text = "Dependencias";
            this.btnDependencias.UseVisualStyleBackColor = false;
            this.btnDependencias.Click += new System.EventHandler(this.btnDependencias_Click);
            // 
            // chkRecepcionDeTransacciones
            // 
            this.chkRecepcionDeTransacciones.AutoSize = true;
            this.chkRecepcionDeTransacciones.Checked = true;
            this.chkRecepcionDeTransacciones.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRecepcionDeTransacciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRecepcionDeTransacciones.Location = new System.Drawing.Point(308, 460);
            this.chkRecepcionDeTransacciones.Name = "chkRecepcionDeTransacciones";
            this.chkRecepcionDeTransacciones.Size = new System.Drawing.Size(229, 24);
            this.chkRecepcionDeTransacciones.TabIndex = 8;
            this.chkRecepcionDeTransacciones.Text = "Recepción de transacciones";
            this.chkRecepcionDeTransacciones.UseVisualStyleBackColor = true;
            // 
            // gpbActualizar
            // 
            this.gpbActualizar.Controls.Add(this.chkPerfilesDeUsuarios);
            this.gpbActualizar.Controls.Add(this.chkCatalogos);
            this.gpbActualizar.Controls.Add(this.chkPrecios);
            this.gpbActualizar.Controls.Add(this.chkActParam);
            this.gpbActualizar.Controls.Add(this.chkFormatosDeDocumentos);
            this.gpbActualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbActualizar.Location = new System.Drawing.Point(289, 179);
            this.gpbActualizar.Name = "gpbActualizar";
            this.gpbActualizar.Size = new System.Drawing.Size(277, 264);
            this.gpbActualizar.TabIndex = 7;
            this.gpbActualizar.TabStop = false;
            this.gpbActualizar.Text = "Actualizar";
            // 
            // chkPerfilesDeUsuarios
            // 
            this.chkPerfilesDeUsuarios.AutoSize = true;
            this.chkPerfilesDeUsuarios.Checked = true;
            this.chkPerfilesDeUsuarios.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPerfilesDeUsuarios.Location = new System.Drawing.Point(19, 199);
            this.chkPerfilesDeUsuarios.Name = "chkPerfilesDeUsuarios";
            this.chkPerfilesDeUsuarios.Size = new System.Drawing.Size(166, 24);
            this.chkPerfilesDeUsuarios.TabIndex = 4;
            this.chkPerfilesDeUsuarios.Text = "Perfiles de usuarios";
            this.chkPerfilesDeUsuarios.UseVisualStyleBackColor = true;
            // 
            // chkCatalogos
            // 
            this.chkCatalogos.AutoSize = true;
            this.chkCatalogos.Checked = true;
            this.chkCatalogos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCatalogos.Location = new System.Drawing.Point(19, 158);
            this.chkCatalogos.Name = "chkCatalogos";
            this.chkCatalogos.Size = new System.Drawing.Size(100, 24);
            this.chkCatalogos.TabIndex = 3;
            this.chkCatalogos.Text = "Catálogos";
            this.chkCatalogos.UseVisualStyleBackColor = true;
            // 
            // chkPrecios
            // 
            this.chkPrecios.AutoSize = true;
            this.chkPrecios.Checked = true;
            this.chkPrecios.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrecios.Location = new System.Drawing.Point(19, 117);
            this.chkPrecios.Name = "chkPrecios";
            this.chkPrecios.Size = new System.Drawing.Size(80, 24);
            this.chkPrecios.TabIndex = 2;
            this.chkPrecios.Text = "Precios";
            this.chkPrecios.UseVisualStyleBackColor = true;
            // 
            // chkActParam
            // 
            this.chkActParam.AutoSize = true;
            this.chkActParam.Checked = true;
            this.chkActParam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActParam.Location = new System.Drawing.Point(19, 76);
            this.chkActParam.Name = "chkActParam";
            this.chkActParam.Size = new System.Drawing.Size(86, 24);
            this.chkActParam.TabIndex = 1;
            this.chkActParam.Text = "Políticas";
            this.chkActParam.UseVisualStyleBackColor = true;
            // 
            // chkFormatosDeDocumentos
            // 
            this.chkFormatosDeDocumentos.AutoSize = true;
            this.chkFormatosDeDocumentos.Checked = true;
            this.chkFormatosDeDocumentos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFormatosDeDocumentos.Location = new System.Drawing.Point(19, 35);
            this.chkFormatosDeDocumentos.Name = "chkFormatosDeDocumentos";
            this.chkFormatosDeDocumentos.Size = new System.Drawing.Size(210, 24);
            this.chkFormatosDeDocumentos.TabIndex = 0;
            this.chkFormatosDeDocumentos.Text = "Formatos de documentos";
            this.chkFormatosDeDocumentos.UseVisualStyleBackColor = true;
            // 
            // gpbCentralizar
            // 
            this.gpbCentralizar.Controls.Add(this.chkAlmacenes);
            this.gpbCentralizar.Controls.Add(this.chkVendedores);
            this.gpbCentralizar.Controls.Add(this.chkFormasDePago);
            this.gpbCentralizar.Controls.Add(this.chkImpuestos);
            this.gpbCentralizar.Controls.Add(this.chkMonedas);
            this.gpbCentralizar.Controls.Add(this.chkFolios);
            this.gpbCentralizar.Controls.Add(this.chkUsuarios);
            this.gpbCentralizar.Controls.Add(this.chkParametros);
            this.gpbCentralizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbCentralizar.Location = new System.Drawing.Point(18, 179);
            this.gpbCentralizar.Name = "gpbCentralizar";
            this.gpbCentralizar.Size = new System.Drawing.Size(255, 371);
            this.gpbCentralizar.TabIndex = 6;
            this.gpbCentralizar.TabStop = false;
            this.gpbCentralizar.Text = "Centralizar";
            // 
            // chkAlmacenes
            // 
            this.chkAlmacenes.AutoSize = true;
            this.chkAlmacenes.Checked = true;
            this.chkAlmacenes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlmacenes.Location = new System.Drawing.Point(16, 322);
            this.chkAlmacenes.Name = "chkAlmacenes";
            this.chkAlmacenes.Size = new System.Drawing.Size(107, 24);
            this.chkAlmacenes.TabIndex = 7;
            this.chkAlmacenes.Text = "Almacenes";
            this.chkAlmacenes.UseVisualStyleBackColor = true;
            // 
            // chkVendedores
            // 
            this.chkVendedores.AutoSize = true;
            this.chkVendedores.Checked = true;
            this.chkVendedores.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVendedores.Location = new System.Drawing.Point(16, 281);
            this.chkVendedores.Name = "chkVendedores";
            this.chkVendedores.Size = new System.Drawing.Size(115, 24);
            this.chkVendedores.TabIndex = 6;
            this.chkVendedores.Text = "Vendedores";
            this.chkVendedores.UseVisualStyleBackColor = true;
            // 
            // chkFormasDePago
            // 
            this.chkFormasDePago.AutoSize = true;
            this.chkFormasDePago.Checked = true;
            this.chkFormasDePago.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFormasDePago.Location = new System.Drawing.Point(16, 240);
            this.chkFormasDePago.Name = "chkFormasDePago";
            this.chkFormasDePago.Size = new System.Drawing.Size(144, 24);
            this.chkFormasDePago.TabIndex = 5;
            this.chkFormasDePago.Text = "Formas de pago";
            this.chkFormasDePago.UseVisualStyleBackColor = true;
            // 
            // chkImpuestos
            // 
            this.chkImpuestos.AutoSize = true;
            this.chkImpuestos.Checked = true;
            this.chkImpuestos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImpuestos.Location = new System.Drawing.Point(16, 199);
            this.chkImpuestos.Name = "chkImpuestos";
            this.chkImpuestos.Size = new System.Drawing.Size(103, 24);
            this.chkImpuestos.TabIndex = 4;
            this.chkImpuestos.Text = "Impuestos";
            this.chkImpuestos.UseVisualStyleBackColor = true;
            // 
            // chkMonedas
            // 
            this.chkMonedas.AutoSize = true;
            this.chkMonedas.Checked = true;
            this.chkMonedas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMonedas.Location = new System.Drawing.Point(16, 158);
            this.chkMonedas.Name = "chkMonedas";
            this.chkMonedas.Size = new System.Drawing.Size(94, 24);
            this.chkMonedas.TabIndex = 3;
            this.chkMonedas.Text = "Monedas";
            this.chkMonedas.UseVisualStyleBackColor = true;
            // 
            // chkFolios
            // 
            this.chkFolios.AutoSize = true;
            this.chkFolios.Checked = true;
            this.chkFolios.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFolios.Location = new System.Drawing.Point(16, 117);
            this.chkFolios.Name = "chkFolios";
            this.chkFolios.Size = new System.Drawing.Size(70, 24);
            this.chkFolios.TabIndex = 2;
            this.chkFolios.Text = "Folios";
            this.chkFolios.UseVisualStyleBackColor = true;
            // 
            // chkUsuarios
            // 
            this.chkUsuarios.AutoSize = true;
            this.chkUsuarios.Checked = true;
            this.chkUsuarios.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUsuarios.Location = new System.Drawing.Point(16, 76);
            this.chkUsuarios.Name = "chkUsuarios";
            this.chkUsuarios.Size = new System.Drawing.Size(91, 24);
            this.chkUsuarios.TabIndex = 1;
            this.chkUsuarios.Text = "Usuarios";
            this.chkUsuarios.UseVisualStyleBackColor = true;
            // 
            // chkParametros
            // 
            this.chkParametros.AutoSize = true;
            this.chkParametros.Checked = true;
            this.chkParametros.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkParametros.Location = new System.Drawing.Point(16, 35);
            this.chkParametros.Name = "chkParametros";
            this.chkParametros.Size = new System.Drawing.Size(110, 24);
            this.chkParametros.TabIndex = 0;
            this.chkParametros.Text = "Parámetros";
            this.chkParametros.UseVisualStyleBackColor = true;
            // 
            // lblBDCentral
            // 
            this.lblBDCentral.AutoSize = true;
            this.lblBDCentral.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBDCentral.Location = new System.Drawing.Point(14, 22);
            this.lblBDCentral.Name = "lblBDCentral";
            this.lblBDCentral.Size = new System.Drawing.Size(91, 20);
            this.lblBDCentral.TabIndex = 0;
            this.lblBDCentral.Text = "BD Central:";
            // 
            // btnAyuda
            // 
            this.btnAyuda.BackColor = System.Drawing.Color.Azure;
            this.btnAyuda.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnAyuda.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAyuda.Location = new System.Drawing.Point(586, 319);
            this.btnAyuda.Name = "btnAyuda";
            this.btnAyuda.Size = new System.Drawing.Size(120, 60);
            this.btnAyuda.TabIndex = 13;
            this.btnAyuda.Text = "Ayuda";
            this.btnAyuda.UseVisualStyleBackColor = false;
            this.btnAyuda.Click += new System.EventHandler(this.btnAyuda_Click);
            // 
            // btnPerfiles
            // 
            this.btnPerfiles.BackColor = System.Drawing.Color.Azure;
            this.btnPerfiles.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnPerfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPerfiles.Location = new System.Drawing.Point(586, 19);
            this.btnPerfiles.Name = "btnPerfiles";
            this.btnPerfiles.Size = new System.Drawing.Size(120, 60);
            this.btnPerfiles.TabIndex = 9;
            this.btnPerfiles.Text = "Perfiles";
            this.btnPerfiles.UseVisualStyleBackColor = false;
            this.btnPerfiles.Click += new System.EventHandler(this.btnPerfiles_Click);
            // 
            // lblWebService
            // 
            this.lblWebService.Location = new System.Drawing.Point(14, 125);
            this.lblWebService.Name = "lblWebService";
            this.lblWebService.Size = new System.Drawing.Size(103, 43);
            this.lblWebService.TabIndex = 4;
            this.lblWebService.Text = "Dirección del Web Service:";
            // 
            // txtWebService
            // 
            this.txtWebService.Location = new System.Drawing.Point(116, 138);
            this.txtWebService.Name = "txtWebService";
            this.txtWebService.Size = new System.Drawing.Size(292, 26);
            this.txtWebService.TabIndex = 5;
            this.txtWebService.DoubleClick += new System.EventHandler(this.txtWebService_DoubleClick);
            // 
            // btnComprobarServicio
            // 
            this.btnComprobarServicio.BackColor = System.Drawing.Color.Azure;
            this.btnComprobarServicio.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnComprobarServicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComprobarServicio.Location = new System.Drawing.Point(414, 138);
            this.btnComprobarServicio.Name = "btnComprobarServicio";
            this.btnComprobarServicio.Size = new System.Drawing.Size(166, 43);
            this.btnComprobarServicio.TabIndex = 15;
            this.btnComprobarServicio.Text = "Comprobar Servicio";
            this.btnComprobarServicio.UseVisualStyleBackColor = false;
            this.btnComprobarServicio.Click += new System.EventHandler(this.btnComprobarServicio_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 20);
            this.label1.TabIndex = 16;
            this.label1.Text = "Password BD Central (SQL Server)";
            // 
            // txtPassBD
            // 
            this.txtPassBD.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassBD.Location = new System.Drawing.Point(274, 53);
            this.txtPassBD.MaxLength = 25;
            this.txtPassBD.Name = "txtPassBD";
            this.txtPassBD.PasswordChar = '*';
            this.txtPassBD.Size = new System.Drawing.Size(292, 26);
            this.txtPassBD.TabIndex = 2;
            // 
            // FrmAC027ConfiguracionAC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(725, 560);
            this.Controls.Add(this.txtPassBD);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnComprobarServicio);
            this.Controls.Add(this.txtWebService); 
            this.Controls.Add(this.btnPerfiles);
            this.Controls.Add(this.btnAyuda);
            this.Controls.Add(this.btnExaminar);
            this.Controls.Add(this.txtRutaDePaquetes);
            this.Controls.Add(this.lblRutaDePaquetes);
            this.Controls.Add(this.cmbBDCentral);
            this.Controls.Add(this.btnGuardarConfiguracion);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnUsuarios);
            this.Controls.Add(this.btnDependencias);
            this.Controls.Add(this.chkRecepcionDeTransacciones);
            this.Controls.Add(this.gpbActualizar);
            this.Controls.Add(this.gpbCentralizar);
            this.Controls.Add(this.lblBDCentral);
            this.Controls.Add(this.lblWebService);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC027ConfiguracionAC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración AC";
            this.Load += new System.EventHandler(this.FrmConfiguracionAC_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            this.gpbActualizar.ResumeLayout(false);
            this.gpbActualizar.PerformLayout();
            this.gpbCentralizar.ResumeLayout(false);
            this.gpbCentralizar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Replaces whatever is in the address box with the text returned by Teclados.LlamaTeclado.
        /// </summary>
        private void txtWebService_DoubleClick(object sender, EventArgs e)
        {
            txtWebService.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, 32767, 0, 0);
        }
    }
}
