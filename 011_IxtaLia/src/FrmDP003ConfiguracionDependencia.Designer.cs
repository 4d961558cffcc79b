namespace IxtaLia
{
    partial class FrmDP003ConfiguracionDependencia
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnExaminarRutaPaquete;
        private System.Windows.Forms.TextBox txtRutaDePaquete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.GroupBox gpbCentralizar;
        private System.Windows.Forms.CheckBox chkAlmacen;
        private System.Windows.Forms.CheckBox chkCartera;
        private System.Windows.Forms.CheckBox chkAuxiliarDeCaja;
        private System.Windows.Forms.CheckBox chkPedidos;
        private System.Windows.Forms.CheckBox chkFacturas;
        private System.Windows.Forms.CheckBox chkNotasDeVenta;
        private System.Windows.Forms.ComboBox cmbBDLocal;
        private System.Windows.Forms.Label lblBDLocal;
        private System.Windows.Forms.Label lblAdministrador;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton radPorEvento;
        private System.Windows.Forms.RadioButton radPorTiempo;
        private System.Windows.Forms.Label lblCada;
        private System.Windows.Forms.TextBox txtPortiempo;
        private System.Windows.Forms.Label lblMinutosPorTiempo;
        private System.Windows.Forms.RadioButton radDiario;
        private System.Windows.Forms.Label lblALasDiario;
        private System.Windows.Forms.RadioButton radPorSemana;
        private System.Windows.Forms.ComboBox cmbPorSemana;
        private System.Windows.Forms.Label lblALasPorSemana;
        private System.Windows.Forms.GroupBox gpbPorEvento;
        private System.Windows.Forms.RadioButton radAlCerrarLaAplicacion;
        private System.Windows.Forms.RadioButton radCorteParcial;
        private System.Windows.Forms.RadioButton radCorteFinal;
        private System.Windows.Forms.GroupBox gpbEnviarTransacciones;
        private System.Windows.Forms.ComboBox cmbBDAdministrador;
        private System.Windows.Forms.DateTimePicker dtpDiario;
        private System.Windows.Forms.DateTimePicker dtpPorSemana;
        private System.Windows.Forms.Label lblWebService;
        private System.Windows.Forms.TextBox txtWebServer;
        private System.Windows.Forms.Button btnComprobar;
        private System.Windows.Forms.TextBox txtAlmacen;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDP003ConfiguracionDependencia));
            this.btnExaminarRutaPaquete = new System.Windows.Forms.Button();
            this.txtRutaDePaquete = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.gpbCentralizar = new System.Windows.Forms.GroupBox();
            this.txtAlmacen = new System.Windows.Forms.TextBox();
            this.chkAlmacen = new System.Windows.Forms.CheckBox();
            this.chkCartera = new System.Windows.Forms.CheckBox();
            this.chkAuxiliarDeCaja = new System.Windows.Forms.CheckBox();
            this.chkPedidos = new System.Windows.Forms.CheckBox();
            this.chkFacturas = new System.Windows.Forms.CheckBox();
            this.chkNotasDeVenta = new System.Windows.Forms.CheckBox();
            this.cmbBDLocal = new System.Windows.Forms.ComboBox();
            this.lblBDLocal = new System.Windows.Forms.Label();
            this.lblAdministrador = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radPorEvento = new System.Windows.Forms.RadioButton();
            this.radPorTiempo = new System.Windows.Forms.RadioButton();
            this.lblCada = new System.Windows.Forms.Label();
            this.txtPortiempo = new System.Windows.Forms.TextBox();
            this.lblMinutosPorTiempo = new System.Windows.Forms.Label();
            this.radDiario = new System.Windows.Forms.RadioButton();
            this.lblALasDiario = new System.Windows.Forms.Label();
            this.radPorSemana = new System.Windows.Forms.RadioButton();
            this.cmbPorSemana = new System.Windows.Forms.ComboBox();
            this.lblALasPorSemana = new System.Windows.Forms.Label();
            this.gpbPorEvento = new System.Windows.Forms.GroupBox();
            this.radAlCerrarLaAplicacion = new System.Windows.Forms.RadioButton();
            this.radCorteParcial = new System.Windows.Forms.RadioButton();
            this.radCorteFinal = new System.Windows.Forms.RadioButton();
            this.gpbEnviarTransacciones = new System.Windows.Forms.GroupBox();
            this.dtpPorSemana = new System.Windows.Forms.DateTimePicker();
            this.dtpDiario = new System.Windows.Forms.DateTimePicker();
            this.cmbBDAdministrador = new System.Windows.Forms.ComboBox();
            this.lblWebService = new System.Windows.Forms.Label();
            this.txtWebServer = new System.Windows.Forms.TextBox();
            this.btnComprobar = new System.Windows.Forms.Button();
            this.gpbCentralizar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gpbPorEvento.SuspendLayout();
            this.gpbEnviarTransacciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExaminarRutaPaquete
            // 
            this.btnExaminarRutaPaquete.BackColor = System.Drawing.Color.Azure;
            this.btnExaminarRutaPaquete.BackgroundImage = global::IxtaLia.Properties.Resources.boton;
            this.btnExaminarRutaPaquete.Location = new System.Drawing.Point(475, 113);
            this.btnExaminarRutaPaquete.Name = "btnExaminarRutaPaquete";
            this.btnExaminarRutaPaquete.Size = new System.Drawing.Size(120, 60);
            this.btnExaminarRutaPaquete.TabIndex = 2;
            this.btnExaminarRutaPaquete.Text = "Examinar";
            this.btnExaminarRutaPaquete.UseVisualStyleBackColor = false;
            this.btnExaminarRutaPaquete.Click += new System.EventHandler(this.btnExaminarRutaPaquete_Click);
            // 
            // txtRutaDePaquete
            // 
            this.txtRutaDePaquete.Enabled = false;
            this.txtRutaDePaquete.Location = new System.Drawing.Point(15, 136);
            this.txtRutaDePaquete.Name = "txtRutaDePaquete";
            this.txtRutaDePaquete.Size = new System.Drawing.Size(442, 26);
            this.txtRutaDePaquete.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Ruta de paquete";
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::IxtaLia.Properties.Resources.boton;
            this.btnSalir.Location = new System.Drawing.Point(471, 634);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(120, 60);
            this.btnSalir.TabIndex = 11;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.Color.Azure;
            this.btnGuardar.BackgroundImage = global::IxtaLia.Properties.Resources.boton;
            this.btnGuardar.Location = new System.Drawing.Point(325, 634);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(120, 60);
            this.btnGuardar.TabIndex = 10;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // gpbCentralizar
            // 
            this.gpbCentralizar.Controls.Add(this.txtAlmacen);
            this.gpbCentralizar.Controls.Add(this.chkAlmacen);
            this.gpbCentralizar.Controls.Add(this.chkCartera);
            this.gpbCentralizar.Controls.Add(this.chkAuxiliarDeCaja);
            this.gpbCentralizar.Controls.Add(this.chkPedidos);
            this.gpbCentralizar.Controls.Add(this.chkFacturas);
            this.gpbCentralizar.Controls.Add(this.chkNotasDeVenta);
            this.gpbCentralizar.Location = new System.Drawing.Point(15, 244);
            this.gpbCentralizar.Name = "gpbCentralizar";
            this.gpbCentralizar.Size = new System.Drawing.Size(209, 279);
            this.gpbCentralizar.TabIndex = 8;
            this.gpbCentralizar.TabStop = false;
            this.gpbCentralizar.Text = "Enviar";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen.Location = new System.Drawing.Point(109, 235);
            this.txtAlmacen.MaxLength = 4;
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(81, 26);
            this.txtAlmacen.TabIndex = 6;
            // 
            // chkAlmacen
            // 
            this.chkAlmacen.AutoSize = true;
            this.chkAlmacen.Location = new System.Drawing.Point(16, 235);
            this.chkAlmacen.Name = "chkAlmacen";
            this.chkAlmacen.Size = new System.Drawing.Size(90, 24);
            this.chkAlmacen.TabIndex = 5;
            this.chkAlmacen.Text = "Almacén";
            this.chkAlmacen.UseVisualStyleBackColor = true;
            this.chkAlmacen.CheckedChanged += new System.EventHandler(this.chkAlmacen_CheckedChanged);
            // 
            // chkCartera
            // 
            this.chkCartera.AutoSize = true;
            this.chkCartera.Location = new System.Drawing.Point(16, 194);
            this.chkCartera.Name = "chkCartera";
            this.chkCartera.Size = new System.Drawing.Size(81, 24);
            this.chkCartera.TabIndex = 4;
            this.chkCartera.Text = "Cartera";
            this.chkCartera.UseVisualStyleBackColor = true;
            // 
            // chkAuxiliarDeCaja
            // 
            this.chkAuxiliarDeCaja.AutoSize = true;
            this.chkAuxiliarDeCaja.Location = new System.Drawing.Point(16, 153);
            this.chkAuxiliarDeCaja.Name = "chkAuxiliarDeCaja";
            this.chkAuxiliarDeCaja.Size = new System.Drawing.Size(136, 24);
            this.chkAuxiliarDeCaja.TabIndex = 3;
            this.chkAuxiliarDeCaja.Text = "Auxiliar de Caja";
            this.chkAuxiliarDeCaja.UseVisualStyleBackColor = true;
            // 
            // chkPedidos
            // 
            this.chkPedidos.AutoSize = true;
            this.chkPedidos.Location = new System.Drawing.Point(16, 113);
            this.chkPedidos.Name = "chkPedidos";
            this.chkPedidos.Size = new System.Drawing.Size(85, 24);
            this.chkPedidos.TabIndex = 2;
            this.chkPedidos.Text = "Pedidos";
            this.chkPedidos.UseVisualStyleBackColor = true;
            // 
            // chkFacturas
            // 
            this.chkFacturas.AutoSize = true;
            this.chkFacturas.Location = new System.Drawing.Point(16, 72);
            this.chkFacturas.Name = "chkFacturas";
            this.chkFacturas.Size = new System.Drawing.Size(91, 24);
            this.chkFacturas.TabIndex = 1;
            this.chkFacturas.Text = "Facturas";
            this.chkFacturas.UseVisualStyleBackColor = true;
            // 
            // chkNotasDeVenta
            // 
            this.chkNotasDeVenta.AutoSize = true;
            this.chkNotasDeVenta.Location = new System.Drawing.Point(16, 31);
            this.chkNotasDeVenta.Name = "chkNotasDeVenta";
            this.chkNotasDeVenta.Size = new System.Drawing.Size(135, 24);
            this.chkNotasDeVenta.TabIndex = 0;
            this.chkNotasDeVenta.Text = "Notas de venta";
            this.chkNotasDeVenta.UseVisualStyleBackColor = true;
            // 
            // cmbBDLocal
            // 
            this.cmbBDLocal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBDLocal.FormattingEnabled = true;
            this.cmbBDLocal.Location = new System.Drawing.Point(134, 75);
            this.cmbBDLocal.Name = "cmbBDLocal";
            this.cmbBDLocal.Size = new System.Drawing.Size(331, 28);
            this.cmbBDLocal.TabIndex = 1;
            this.cmbBDLocal.Leave += new System.EventHandler(this.cmbBDLocal_Leave);
            // 
            // lblBDLocal
            // 
            this.lblBDLocal.AutoSize = true;
            this.lblBDLocal.Location = new System.Drawing.Point(44, 78);
            this.lblBDLocal.Name = "lblBDLocal";
            this.lblBDLocal.Size = new System.Drawing.Size(82, 20);
            this.lblBDLocal.TabIndex = 3;
            this.lblBDLocal.Text = "BD Local :";
            // 
            // lblAdministrador
            // 
            this.lblAdministrador.AutoSize = true;
            this.lblAdministrador.Location = new System.Drawing.Point(11, 27);
            this.lblAdministrador.Name = "lblAdministrador";
            this.lblAdministrador.Size = new System.Drawing.Size(115, 20);
            this.lblAdministrador.TabIndex = 0;
            this.lblAdministrador.Text = "Administrador :";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IxtaLia.Properties.Resources.AC_Red;
            this.pictureBox1.Location = new System.Drawing.Point(15, 539);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(166, 157);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // radPorEvento
            // 
            this.radPorEvento.AutoSize = true;
            this.radPorEvento.Location = new System.Drawing.Point(19, 30);
            this.radPorEvento.Name = "radPorEvento";
            this.radPorEvento.Size = new System.Drawing.Size(105, 24);
            this.radPorEvento.TabIndex = 0;
            this.radPorEvento.Text = "Por Evento";
            this.radPorEvento.UseVisualStyleBackColor = true;
            this.radPorEvento.CheckedChanged += new System.EventHandler(this.radPorEvento_CheckedChanged);
            // 
            // radPorTiempo
            // 
            this.radPorTiempo.AutoSize = true;
            this.radPorTiempo.Location = new System.Drawing.Point(19, 193);
            this.radPorTiempo.Name = "radPorTiempo";
            this.radPorTiempo.Size = new System.Drawing.Size(103, 24);
            this.radPorTiempo.TabIndex = 2;
            this.radPorTiempo.Text = "Por tiempo";
            this.radPorTiempo.UseVisualStyleBackColor = true;
            this.radPorTiempo.CheckedChanged += new System.EventHandler(this.radPorTiempo_CheckedChanged);
            // 
            // lblCada
            // 
            this.lblCada.AutoSize = true;
            this.lblCada.Enabled = false;
            this.lblCada.Location = new System.Drawing.Point(168, 197);
            this.lblCada.Name = "lblCada";
            this.lblCada.Size = new System.Drawing.Size(47, 20);
            this.lblCada.TabIndex = 3;
            this.lblCada.Text = "Cada";
            // 
            // txtPortiempo
            // 
            this.txtPortiempo.Enabled = false;
            this.txtPortiempo.Location = new System.Drawing.Point(227, 194);
            this.txtPortiempo.MaxLength = 4;
            this.txtPortiempo.Name = "txtPortiempo";
            this.txtPortiempo.Size = new System.Drawing.Size(50, 26);
            this.txtPortiempo.TabIndex = 4;
            this.txtPortiempo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPortiempo_KeyPress);
            this.txtPortiempo.Leave += new System.EventHandler(this.txtPortiempo_Leave);
            // 
            // lblMinutosPorTiempo
            // 
            this.lblMinutosPorTiempo.AutoSize = true;
            this.lblMinutosPorTiempo.Enabled = false;
            this.lblMinutosPorTiempo.Location = new System.Drawing.Point(284, 197);
            this.lblMinutosPorTiempo.Name = "lblMinutosPorTiempo";
            this.lblMinutosPorTiempo.Size = new System.Drawing.Size(65, 20);
            this.lblMinutosPorTiempo.TabIndex = 5;
            this.lblMinutosPorTiempo.Text = "minutos";
            // 
            // radDiario
            // 
            this.radDiario.AutoSize = true;
            this.radDiario.Location = new System.Drawing.Point(19, 244);
            this.radDiario.Name = "radDiario";
            this.radDiario.Size = new System.Drawing.Size(68, 24);
            this.radDiario.TabIndex = 3;
            this.radDiario.Text = "Diario";
            this.radDiario.UseVisualStyleBackColor = true;
            this.radDiario.CheckedChanged += new System.EventHandler(this.radDiario_CheckedChanged);
            // 
            // lblALasDiario
            // 
            this.lblALasDiario.AutoSize = true;
            this.lblALasDiario.Enabled = false;
            this.lblALasDiario.Location = new System.Drawing.Point(106, 246);
            this.lblALasDiario.Name = "lblALasDiario";
            this.lblALasDiario.Size = new System.Drawing.Size(44, 20);
            this.lblALasDiario.TabIndex = 7;
            this.lblALasDiario.Text = "A las";
            // 
            // radPorSemana
            // 
            this.radPorSemana.AutoSize = true;
            this.radPorSemana.Location = new System.Drawing.Point(19, 295);
            this.radPorSemana.Name = "radPorSemana";
            this.radPorSemana.Size = new System.Drawing.Size(112, 24);
            this.radPorSemana.TabIndex = 4;
            this.radPorSemana.Text = "Por semana";
            this.radPorSemana.UseVisualStyleBackColor = true;
            this.radPorSemana.CheckedChanged += new System.EventHandler(this.radPorSemana_CheckedChanged);
            // 
            // cmbPorSemana
            // 
            this.cmbPorSemana.Enabled = false;
            this.cmbPorSemana.FormattingEnabled = true;
            this.cmbPorSemana.ItemHeight = 20;
            this.cmbPorSemana.Items.AddRange(new object[] {
            "Lunes",
            "Martes",
            "Miércoles",
            "Jueves",
            "Viernes",
            "Sábado",
            "Domingo"});
            this.cmbPorSemana.Location = new System.Drawing.Point(137, 295);
            this.cmbPorSemana.Name = "cmbPorSemana";
            this.cmbPorSemana.Size = new System.Drawing.Size(163, 28);
            this.cmbPorSemana.TabIndex = 11;
            // 
            // lblALasPorSemana
            // 
            this.lblALasPorSemana.AutoSize = true;
            this.lblALasPorSemana.Enabled = false;
            this.lblALasPorSemana.Location = new System.Drawing.Point(15, 335);
            this.lblALasPorSemana.Name = "lblALasPorSemana";
            this.lblALasPorSemana.Size = new System.Drawing.Size(44, 20);
            this.lblALasPorSemana.TabIndex = 12;
            this.lblALasPorSemana.Text = "A las";
            // 
            // gpbPorEvento
            // 
            this.gpbPorEvento.Controls.Add(this.radAlCerrarLaAplicacion);
            this.gpbPorEvento.Controls.Add(this.radCorteParcial);
            this.gpbPorEvento.Controls.Add(this.radCorteFinal);
            this.gpbPorEvento.Enabled = false;
            this.gpbPorEvento.Location = new System.Drawing.Point(19, 52);
            this.gpbPorEvento.Name = "gpbPorEvento";
            this.gpbPorEvento.Size = new System.Drawing.Size(258, 135);
            this.gpbPorEvento.TabIndex = 1;
            this.gpbPorEvento.TabStop = false;
            // 
            // radAlCerrarLaAplicacion
            // 
            this.radAlCerrarLaAplicacion.AutoSize = true;
            this.radAlCerrarLaAplicacion.Enabled = false;
            this.radAlCerrarLaAplicacion.Location = new System.Drawing.Point(32, 100);
            this.radAlCerrarLaAplicacion.Name = "radAlCerrarLaAplicacion";
            this.radAlCerrarLaAplicacion.Size = new System.Drawing.Size(176, 24);
            this.radAlCerrarLaAplicacion.TabIndex = 2;
            this.radAlCerrarLaAplicacion.TabStop = true;
            this.radAlCerrarLaAplicacion.Text = "Al cerrar la aplicación";
            this.radAlCerrarLaAplicacion.UseVisualStyleBackColor = true;
            // 
            // radCorteParcial
            // 
            this.radCorteParcial.AutoSize = true;
            this.radCorteParcial.Enabled = false;
            this.radCorteParcial.Location = new System.Drawing.Point(32, 11);
            this.radCorteParcial.Name = "radCorteParcial";
            this.radCorteParcial.Size = new System.Drawing.Size(116, 24);
            this.radCorteParcial.TabIndex = 0;
            this.radCorteParcial.Text = "Corte parcial";
            this.radCorteParcial.UseVisualStyleBackColor = true;
            // 
            // radCorteFinal
            // 
            this.radCorteFinal.AutoSize = true;
            this.radCorteFinal.Enabled = false;
            this.radCorteFinal.Location = new System.Drawing.Point(32, 55);
            this.radCorteFinal.Name = "radCorteFinal";
            this.radCorteFinal.Size = new System.Drawing.Size(99, 24);
            this.radCorteFinal.TabIndex = 1;
            this.radCorteFinal.TabStop = true;
            this.radCorteFinal.Text = "Corte final";
            this.radCorteFinal.UseVisualStyleBackColor = true;
            // 
            // gpbEnviarTransacciones
            // 
            this.gpbEnviarTransacciones.Controls.Add(this.dtpPorSemana);
            this.gpbEnviarTransacciones.Controls.Add(this.dtpDiario);
            this.gpbEnviarTransacciones.Controls.Add(this.gpbPorEvento);
            this.gpbEnviarTransacciones.Controls.Add(this.lblALasPorSemana);
            this.gpbEnviarTransacciones.Controls.Add(this.cmbPorSemana);
            this.gpbEnviarTransacciones.Controls.Add(this.radPorSemana);
            this.gpbEnviarTransacciones.Controls.Add(this.lblALasDiario);
            this.gpbEnviarTransacciones.Controls.Add(this.radDiario);
            this.gpbEnviarTransacciones.Controls.Add(this.lblMinutosPorTiempo);
            this.gpbEnviarTransacciones.Controls.Add(this.txtPortiempo);
            this.gpbEnviarTransacciones.Controls.Add(this.lblCada);
            this.gpbEnviarTransacciones.Controls.Add(this.radPorTiempo);
            this.gpbEnviarTransacciones.Controls.Add(this.radPorEvento);
            this.gpbEnviarTransacciones.Location = new System.Drawing.Point(230, 244);
            this.gpbEnviarTransacciones.Name = "gpbEnviarTransacciones";
            this.gpbEnviarTransacciones.Size = new System.Drawing.Size(361, 369);
            this.gpbEnviarTransacciones.TabIndex = 9;
            this.gpbEnviarTransacciones.TabStop = false;
            this.gpbEnviarTransacciones.Text = "Enviar Transacciones";
            this.gpbEnviarTransacciones.Enter += new System.EventHandler(this.gpbEnviarTransacciones_Enter);
            // 
            // dtpPorSemana
            // 
            this.dtpPorSemana.Enabled = false;
            this.dtpPorSemana.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpPorSemana.Location = new System.Drawing.Point(65, 332);
            this.dtpPorSemana.Name = "dtpPorSemana";
            this.dtpPorSemana.ShowUpDown = true;
            this.dtpPorSemana.Size = new System.Drawing.Size(144, 26);
            this.dtpPorSemana.TabIndex = 15;
            // 
            // dtpDiario
            // 
            this.dtpDiario.Enabled = false;
            this.dtpDiario.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpDiario.Location = new System.Drawing.Point(156, 242);
            this.dtpDiario.Name = "dtpDiario";
            this.dtpDiario.ShowUpDown = true;
            this.dtpDiario.Size = new System.Drawing.Size(144, 26);
            this.dtpDiario.TabIndex = 13;
            // 
            // cmbBDAdministrador
            // 
            this.cmbBDAdministrador.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBDAdministrador.FormattingEnabled = true;
            this.cmbBDAdministrador.Location = new System.Drawing.Point(134, 24);
            this.cmbBDAdministrador.Name = "cmbBDAdministrador";
            this.cmbBDAdministrador.Size = new System.Drawing.Size(331, 28);
            this.cmbBDAdministrador.TabIndex = 0;
            this.cmbBDAdministrador.Leave += new System.EventHandler(this.cmbBDAdministrador_Leave);
            // 
            // lblWebService
            // 
            this.lblWebService.AutoSize = true;
            this.lblWebService.Location = new System.Drawing.Point(12, 174);
            this.lblWebService.Name = "lblWebService";
            this.lblWebService.Size = new System.Drawing.Size(193, 20);
            this.lblWebService.TabIndex = 13;
            this.lblWebService.Text = "Dirección del Web Service";
            // 
            // txtWebServer
            // 
            this.txtWebServer.Location = new System.Drawing.Point(16, 197);
            this.txtWebServer.Name = "txtWebServer";
            this.txtWebServer.Size = new System.Drawing.Size(445, 26);
            this.txtWebServer.TabIndex = 14;
            this.txtWebServer.DoubleClick += new System.EventHandler(this.txtWebServer_DoubleClick);
            // 
            // btnComprobar
            // 
            this.btnComprobar.BackColor = System.Drawing.Color.Azure;
            this.btnComprobar.BackgroundImage = global::IxtaLia.Properties.Resources.boton;
            this.btnComprobar.Location = new System.Drawing.Point(475, 180);
            this.btnComprobar.Name = "btnComprobar";
            this.btnComprobar.Size = new System.Drawing.Size(120, 60);
            this.btnComprobar.TabIndex = 15;
            this.btnComprobar.Text = "Comprobar Servicio";
            this.btnComprobar.UseVisualStyleBackColor = false;
            this.btnComprobar.Click += new System.EventHandler(this.btnComprobar_Click);
            // 
            // FrmDP003ConfiguracionDependencia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(600, 724);
            this.Controls.Add(this.btnComprobar);
            this.Controls.Add(this.txtWebServer);
            this.Controls.Add(this.lblWebService);
            this.Controls.Add(this.cmbBDAdministrador);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmbBDLocal);
            this.Controls.Add(this.lblBDLocal);
            this.Controls.Add(this.lblAdministrador);
            this.Controls.Add(this.btnExaminarRutaPaquete);
            this.Controls.Add(this.txtRutaDePaquete);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.gpbEnviarTransacciones);
            this.Controls.Add(this.gpbCentralizar);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmDP003ConfiguracionDependencia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración Dependencia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDP003ConfiguracionDependencia_FormClosed);
            this.Load += new System.EventHandler(this.FrmDP003ConfiguracionDependencia_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            this.gpbCentralizar.ResumeLayout(false);
            this.gpbCentralizar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gpbPorEvento.ResumeLayout(false);
            this.gpbPorEvento.PerformLayout();
            this.gpbEnviarTransacciones.ResumeLayout(false);
            this.gpbEnviarTransacciones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
