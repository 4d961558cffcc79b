using System.Windows.Forms;

namespace BribeVio
{
    partial class FrmAC005Clientes
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC005Clientes));
            this.tbcClientes = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtNumInt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNumEx = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRazonSocial = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBusqueda = new System.Windows.Forms.Button();
            this.txtmail = new System.Windows.Forms.TextBox();
            this.txtGrupo = new System.Windows.Forms.TextBox();
            this.cmbRuta = new System.Windows.Forms.ComboBox();
            this.txtCURP = new System.Windows.Forms.TextBox();
            this.txtRFC = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCurp = new System.Windows.Forms.Label();
            this.lblRFC = new System.Windows.Forms.Label();
            this.txtTelefono3 = new System.Windows.Forms.TextBox();
            this.txtTelefono2 = new System.Windows.Forms.TextBox();
            this.txtTelefono1 = new System.Windows.Forms.TextBox();
            this.lbltelefono = new System.Windows.Forms.Label();
            this.lblListadePrecios = new System.Windows.Forms.Label();
            this.lblCódigoPostal = new System.Windows.Forms.Label();
            this.cmbListadePrecios = new System.Windows.Forms.ComboBox();
            this.txtCodigoPostal = new System.Windows.Forms.TextBox();
            this.lblPais = new System.Windows.Forms.Label();
            this.lblEstado = new System.Windows.Forms.Label();
            this.cmbEstado = new System.Windows.Forms.ComboBox();
            this.cmbPais = new System.Windows.Forms.ComboBox();
            this.cmbCiudad = new System.Windows.Forms.ComboBox();
            this.lblCiudad = new System.Windows.Forms.Label();
            this.txtColonia = new System.Windows.Forms.TextBox();
            this.lblColonia = new System.Windows.Forms.Label();
            this.txtCalleNumero = new System.Windows.Forms.TextBox();
            this.lblCalleNumero = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.lblNombre = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmbFormaPago = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gpbPuntos = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPuntosDisponibles = new System.Windows.Forms.TextBox();
            this.txtPuntosConsumidos = new System.Windows.Forms.TextBox();
            this.txtPuntosAcumulados = new System.Windows.Forms.TextBox();
            this.lblPuntosDisponibles = new System.Windows.Forms.Label();
            this.lblPuntosConsumidos = new System.Windows.Forms.Label();
            this.lblPuntosAcumulados = new System.Windows.Forms.Label();
            this.gpbSaldo = new System.Windows.Forms.GroupBox();
            this.txtSaldoActual = new System.Windows.Forms.TextBox();
            this.txtCreditoDisponible = new System.Windows.Forms.TextBox();
            this.txtPorVencer = new System.Windows.Forms.TextBox();
            this.txtSaldoVencido = new System.Windows.Forms.TextBox();
            this.lblSaldoActual = new System.Windows.Forms.Label();
            this.lblCreditoDisponible = new System.Windows.Forms.Label();
            this.lblPorVencer = new System.Windows.Forms.Label();
            this.lblSaldoVencido = new System.Windows.Forms.Label();
            this.dtpFechaUltimaVenta = new System.Windows.Forms.DateTimePicker();
            this.dtpFechaUltimoPago = new System.Windows.Forms.DateTimePicker();
            this.gpbCredito = new System.Windows.Forms.GroupBox();
            this.lblDias = new System.Windows.Forms.Label();
            this.cmbEstatus = new System.Windows.Forms.ComboBox();
            this.txtPorcentajeDescuento = new System.Windows.Forms.TextBox();
            this.txtPlazoPago = new System.Windows.Forms.TextBox();
            this.txtLimiteCredito = new System.Windows.Forms.TextBox();
            this.lblEstatus = new System.Windows.Forms.Label();
            this.lblPorcentajeDescuento = new System.Windows.Forms.Label();
            this.lblPlazoDePago = new System.Windows.Forms.Label();
            this.lblLimiteCredito = new System.Windows.Forms.Label();
            this.dtpFechaIngreso = new System.Windows.Forms.DateTimePicker();
            this.lblFechaIngreso = new System.Windows.Forms.Label();
            this.lblFechaUltimoPago = new System.Windows.Forms.Label();
            this.lblFechaUltimaVenta = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDerecha = new System.Windows.Forms.Button();
            this.btnIzquierda = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnAyuda = new System.Windows.Forms.Button();
            this.btnGrabar = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnBorrar = new System.Windows.Forms.Button();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.tbcClientes.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.gpbPuntos.SuspendLayout();
            this.gpbSaldo.SuspendLayout();
            this.gpbCredito.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcClientes
            // 
            this.tbcClientes.Controls.Add(this.tabPage1);
            this.tbcClientes.Controls.Add(this.tabPage2);
            this.tbcClientes.Location = new System.Drawing.Point(8, 122);
            this.tbcClientes.Name = "tbcClientes";
            this.tbcClientes.SelectedIndex = 0;
            this.tbcClientes.Size = new System.Drawing.Size(745, 517);
            this.tbcClientes.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tabPage1.Controls.Add(this.txtNumInt);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtNumEx);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtRazonSocial);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.btnBusqueda);
            this.tabPage1.Controls.Add(this.txtmail);
            this.tabPage1.Controls.Add(this.txtGrupo);
            this.tabPage1.Controls.Add(this.cmbRuta);
            this.tabPage1.Controls.Add(this.txtCURP);
            this.tabPage1.Controls.Add(this.txtRFC);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.lblCurp);
            this.tabPage1.Controls.Add(this.lblRFC);
            this.tabPage1.Controls.Add(this.txtTelefono3);
            this.tabPage1.Controls.Add(this.txtTelefono2);
            this.tabPage1.Controls.Add(this.txtTelefono1);
            this.tabPage1.Controls.Add(this.lbltelefono);
            this.tabPage1.Controls.Add(this.lblListadePrecios);
            this.tabPage1.Controls.Add(this.lblCódigoPostal);
            this.tabPage1.Controls.Add(this.cmbListadePrecios);
            this.tabPage1.Controls.Add(this.txtCodigoPostal);
            this.tabPage1.Controls.Add(this.lblPais);
            this.tabPage1.Controls.Add(this.lblEstado);
            this.tabPage1.Controls.Add(this.cmbEstado);
            this.tabPage1.Controls.Add(this.cmbPais);
            this.tabPage1.Controls.Add(this.cmbCiudad);
            this.tabPage1.Controls.Add(this.lblCiudad);
            this.tabPage1.Controls.Add(this.txtColonia);
            this.tabPage1.Controls.Add(this.lblColonia);
            this.tabPage1.Controls.Add(this.txtCalleNumero);
            this.tabPage1.Controls.Add(this.lblCalleNumero);
            this.tabPage1.Controls.Add(this.txtNombre);
            this.tabPage1.Controls.Add(this.lblNombre);
            this.tabPage1.Controls.Add(this.txtCodigo);
            this.tabPage1.Controls.Add(this.lblCodigo);
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(737, 484);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Generales";
            // 
            // txtNumInt
            // 
            this.txtNumInt.Location = new System.Drawing.Point(346, 163);
            this.txtNumInt.MaxLength = 30;
            this.txtNumInt.Name = "txtNumInt";
            this.txtNumInt.Size = new System.Drawing.Size(65, 26);
            this.txtNumInt.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(219, 166);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(124, 20);
            this.label6.TabIndex = 37;
            this.label6.Text = "Número Interno:";
            // 
            // txtNumEx
            // 
            this.txtNumEx.Location = new System.Drawing.Point(133, 163);
            this.txtNumEx.MaxLength = 30;
            this.txtNumEx.Name = "txtNumEx";
            this.txtNumEx.Size = new System.Drawing.Size(65, 26);
            this.txtNumEx.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 166);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 20);
            this.label2.TabIndex = 35;
            this.label2.Text = "Número Exterior:";
            // 
            // txtRazonSocial
            // 
            this.txtRazonSocial.Location = new System.Drawing.Point(117, 45);
            this.txtRazonSocial.MaxLength = 70;
            this.txtRazonSocial.Name = "txtRazonSocial";
            this.txtRazonSocial.Size = new System.Drawing.Size(614, 26);
            this.txtRazonSocial.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 20);
            this.label1.TabIndex = 33;
            this.label1.Text = "Razón social :";
            // 
            // btnBusqueda
            // 
            this.btnBusqueda.BackColor = System.Drawing.Color.Azure;
            this.btnBusqueda.BackgroundImage = global::BribeVio.Properties.Resources.boton22;
            this.btnBusqueda.Location = new System.Drawing.Point(248, 407);
            this.btnBusqueda.Name = "btnBusqueda";
            this.btnBusqueda.Size = new System.Drawing.Size(40, 27);
            this.btnBusqueda.TabIndex = 19;
            this.btnBusqueda.Text = "...";
            this.btnBusqueda.UseVisualStyleBackColor = false;
            this.btnBusqueda.Click += new System.EventHandler(this.btnBusqueda_Click);
            // 
            // txtmail
            // 
            this.txtmail.Location = new System.Drawing.Point(148, 310);
            this.txtmail.MaxLength = 50;
            this.txtmail.Name = "txtmail";
            this.txtmail.Size = new System.Drawing.Size(339, 26);
            this.txtmail.TabIndex = 16;
            this.txtmail.DoubleClick += new System.EventHandler(this.txtmail_DoubleClick);
            // 
            // txtGrupo
            // 
            this.txtGrupo.Location = new System.Drawing.Point(162, 407);
            this.txtGrupo.MaxLength = 10;
            this.txtGrupo.Name = "txtGrupo";
            this.txtGrupo.Size = new System.Drawing.Size(80, 26);
            this.txtGrupo.TabIndex = 18;
            this.txtGrupo.Text = "0";
            this.txtGrupo.DoubleClick += new System.EventHandler(this.txtGrupo_DoubleClick);
            // 
            // cmbRuta
            // 
            this.cmbRuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRuta.FormattingEnabled = true;
            this.cmbRuta.Location = new System.Drawing.Point(141, 442);
            this.cmbRuta.Name = "cmbRuta";
            this.cmbRuta.Size = new System.Drawing.Size(230, 28);
            this.cmbRuta.TabIndex = 20;
            this.cmbRuta.SelectedIndexChanged += new System.EventHandler(this.cmbRuta_SelectedIndexChanged);
            // 
            // txtCURP
            // 
            this.txtCURP.Location = new System.Drawing.Point(292, 83);
            this.txtCURP.MaxLength = 18;
            this.txtCURP.Name = "txtCURP";
            this.txtCURP.Size = new System.Drawing.Size(206, 26);
            this.txtCURP.TabIndex = 4;
            this.txtCURP.DoubleClick += new System.EventHandler(this.txtCURP_DoubleClick);
            // 
            // txtRFC
            // 
            this.txtRFC.Location = new System.Drawing.Point(72, 83);
            this.txtRFC.MaxLength = 20;
            this.txtRFC.Name = "txtRFC";
            this.txtRFC.Size = new System.Drawing.Size(139, 26);
            this.txtRFC.TabIndex = 3;
            this.txtRFC.DoubleClick += new System.EventHandler(this.txtRFC_DoubleClick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 313);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 20);
            this.label5.TabIndex = 32;
            this.label5.Text = "Correo electrónico:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 445);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 20);
            this.label4.TabIndex = 30;
            this.label4.Text = "Ruta de entrega:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 410);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 20);
            this.label3.TabIndex = 27;
            this.label3.Text = "Sucursal del cliente:";
            // 
            // lblCurp
            // 
            this.lblCurp.AutoSize = true;
            this.lblCurp.Location = new System.Drawing.Point(226, 86);
            this.lblCurp.Name = "lblCurp";
            this.lblCurp.Size = new System.Drawing.Size(54, 20);
            this.lblCurp.TabIndex = 25;
            this.lblCurp.Text = "CURP";
            // 
            // lblRFC
            // 
            this.lblRFC.AutoSize = true;
            this.lblRFC.Location = new System.Drawing.Point(6, 86);
            this.lblRFC.Name = "lblRFC";
            this.lblRFC.Size = new System.Drawing.Size(54, 20);
            this.lblRFC.TabIndex = 23;
            this.lblRFC.Text = "R.F.C.";
            // 
            // txtTelefono3
            // 
            this.txtTelefono3.Location = new System.Drawing.Point(429, 276);
            this.txtTelefono3.MaxLength = 15;
            this.txtTelefono3.Name = "txtTelefono3";
            this.txtTelefono3.Size = new System.Drawing.Size(159, 26);
            this.txtTelefono3.TabIndex = 15;
            this.txtTelefono3.DoubleClick += new System.EventHandler(this.txtTelefono3_DoubleClick);
            // 
            // txtTelefono2
            // 
            this.txtTelefono2.Location = new System.Drawing.Point(264, 276);
            this.txtTelefono2.MaxLength = 15;
            this.txtTelefono2.Name = "txtTelefono2";
            this.txtTelefono2.Size = new System.Drawing.Size(159, 26);
            this.txtTelefono2.TabIndex = 14;
            this.txtTelefono2.DoubleClick += new System.EventHandler(this.txtTelefono2_DoubleClick);
            // 
            // txtTelefono1
            // 
            this.txtTelefono1.Location = new System.Drawing.Point(95, 276);
            this.txtTelefono1.MaxLength = 15;
            this.txtTelefono1.Name = "txtTelefono1";
            this.txtTelefono1.Size = new System.Drawing.Size(159, 26);
            this.txtTelefono1.TabIndex = 13;
            this.txtTelefono1.DoubleClick += new System.EventHandler(this.txtTelefono1_DoubleClick);
            // 
            // lbltelefono
            // 
            this.lbltelefono.AutoSize = true;
            this.lbltelefono.Location = new System.Drawing.Point(6, 279);
            this.lbltelefono.Name = "lbltelefono";
            this.lbltelefono.Size = new System.Drawing.Size(83, 20);
            this.lbltelefono.TabIndex = 19;
            this.lbltelefono.Text = "Teléfonos:";
            // 
            // lblListadePrecios
            // 
            this.lblListadePrecios.AutoSize = true;
            this.lblListadePrecios.Location = new System.Drawing.Point(6, 369);
            this.lblListadePrecios.Name = "lblListadePrecios";
            this.lblListadePrecios.Size = new System.Drawing.Size(125, 20);
            this.lblListadePrecios.TabIndex = 10;
            this.lblListadePrecios.Text = "Lista de Precios:";
            // 
            // lblCódigoPostal
            // 
            this.lblCódigoPostal.AutoSize = true;
            this.lblCódigoPostal.Location = new System.Drawing.Point(6, 239);
            this.lblCódigoPostal.Name = "lblCódigoPostal";
            this.lblCódigoPostal.Size = new System.Drawing.Size(111, 20);
            this.lblCódigoPostal.TabIndex = 9;
            this.lblCódigoPostal.Text = "Código Postal:";
            // 
            // cmbListadePrecios
            // 
            this.cmbListadePrecios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbListadePrecios.FormattingEnabled = true;
            this.cmbListadePrecios.Location = new System.Drawing.Point(146, 366);
            this.cmbListadePrecios.Name = "cmbListadePrecios";
            this.cmbListadePrecios.Size = new System.Drawing.Size(225, 28);
            this.cmbListadePrecios.TabIndex = 17;
            this.cmbListadePrecios.SelectedIndexChanged += new System.EventHandler(this.cmbListadePrecios_SelectedIndexChanged);
            // 
            // txtCodigoPostal
            // 
            this.txtCodigoPostal.Location = new System.Drawing.Point(120, 236);
            this.txtCodigoPostal.MaxLength = 10;
            this.txtCodigoPostal.Name = "txtCodigoPostal";
            this.txtCodigoPostal.Size = new System.Drawing.Size(134, 26);
            this.txtCodigoPostal.TabIndex = 9;
            this.txtCodigoPostal.DoubleClick += new System.EventHandler(this.txtCodigoPostal_DoubleClick);
            // 
            // lblPais
            // 
            this.lblPais.AutoSize = true;
            this.lblPais.Location = new System.Drawing.Point(423, 239);
            this.lblPais.Name = "lblPais";
            this.lblPais.Size = new System.Drawing.Size(43, 20);
            this.lblPais.TabIndex = 17;
            this.lblPais.Text = "País:";
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.Location = new System.Drawing.Point(423, 203);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(64, 20);
            this.lblEstado.TabIndex = 15;
            this.lblEstado.Text = "Estado:";
            // 
            // cmbEstado
            // 
            this.cmbEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEstado.FormattingEnabled = true;
            this.cmbEstado.Location = new System.Drawing.Point(489, 200);
            this.cmbEstado.Name = "cmbEstado";
            this.cmbEstado.Size = new System.Drawing.Size(242, 28);
            this.cmbEstado.TabIndex = 11;
            this.cmbEstado.SelectedIndexChanged += new System.EventHandler(this.cmbEstado_SelectedIndexChanged);
            // 
            // cmbPais
            // 
            this.cmbPais.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPais.FormattingEnabled = true;
            this.cmbPais.Location = new System.Drawing.Point(489, 236);
            this.cmbPais.Name = "cmbPais";
            this.cmbPais.Size = new System.Drawing.Size(242, 28);
            this.cmbPais.TabIndex = 12;
            this.cmbPais.SelectedIndexChanged += new System.EventHandler(this.cmbPais_SelectedIndexChanged);
            // 
            // cmbCiudad
            // 
            this.cmbCiudad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCiudad.FormattingEnabled = true;
            this.cmbCiudad.Location = new System.Drawing.Point(489, 163);
            this.cmbCiudad.Name = "cmbCiudad";
            this.cmbCiudad.Size = new System.Drawing.Size(242, 28);
            this.cmbCiudad.TabIndex = 10;
            this.cmbCiudad.SelectedIndexChanged += new System.EventHandler(this.cmbCiudad_SelectedIndexChanged);
            // 
            // lblCiudad
            // 
            this.lblCiudad.AutoSize = true;
            this.lblCiudad.Location = new System.Drawing.Point(423, 166);
            this.lblCiudad.Name = "lblCiudad";
            this.lblCiudad.Size = new System.Drawing.Size(63, 20);
            this.lblCiudad.TabIndex = 13;
            this.lblCiudad.Text = "Ciudad:";
            // 
            // txtColonia
            // 
            this.txtColonia.Location = new System.Drawing.Point(75, 200);
            this.txtColonia.MaxLength = 30;
            this.txtColonia.Name = "txtColonia";
            this.txtColonia.Size = new System.Drawing.Size(268, 26);
            this.txtColonia.TabIndex = 8;
            this.txtColonia.DoubleClick += new System.EventHandler(this.txtColonia_DoubleClick);
            // 
            // lblColonia
            // 
            this.lblColonia.AutoSize = true;
            this.lblColonia.Location = new System.Drawing.Point(6, 203);
            this.lblColonia.Name = "lblColonia";
            this.lblColonia.Size = new System.Drawing.Size(66, 20);
            this.lblColonia.TabIndex = 7;
            this.lblColonia.Text = "Colonia:";
            // 
            // txtCalleNumero
            // 
            this.txtCalleNumero.Location = new System.Drawing.Point(72, 122);
            this.txtCalleNumero.MaxLength = 70;
            this.txtCalleNumero.Name = "txtCalleNumero";
            this.txtCalleNumero.Size = new System.Drawing.Size(468, 26);
            this.txtCalleNumero.TabIndex = 5;
            this.txtCalleNumero.DoubleClick += new System.EventHandler(this.txtCalleNumero_DoubleClick);
            // 
            // lblCalleNumero
            // 
            this.lblCalleNumero.AutoSize = true;
            this.lblCalleNumero.Location = new System.Drawing.Point(6, 122);
            this.lblCalleNumero.Name = "lblCalleNumero";
            this.lblCalleNumero.Size = new System.Drawing.Size(48, 20);
            this.lblCalleNumero.TabIndex = 5;
            this.lblCalleNumero.Text = "Calle:";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(284, 4);
            this.txtNombre.MaxLength = 120;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(447, 26);
            this.txtNombre.TabIndex = 1;
            this.txtNombre.DoubleClick += new System.EventHandler(this.txtNombre_DoubleClick);
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new System.Drawing.Point(145, 7);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(143, 20);
            this.lblNombre.TabIndex = 3;
            this.lblNombre.Text = "Nombre Comercial:";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(75, 4);
            this.txtCodigo.MaxLength = 10;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(66, 26);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.DoubleClick += new System.EventHandler(this.txtCodigo_DoubleClick);
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtCodigo.Leave += new System.EventHandler(this.txtCodigo_Leave);
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Location = new System.Drawing.Point(6, 7);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(63, 20);
            this.lblCodigo.TabIndex = 1;
            this.lblCodigo.Text = "Código:";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tabPage2.Controls.Add(this.cmbFormaPago);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.gpbPuntos);
            this.tabPage2.Controls.Add(this.gpbSaldo);
            this.tabPage2.Controls.Add(this.dtpFechaUltimaVenta);
            this.tabPage2.Controls.Add(this.dtpFechaUltimoPago);
            this.tabPage2.Controls.Add(this.gpbCredito);
            this.tabPage2.Controls.Add(this.dtpFechaIngreso);
            this.tabPage2.Controls.Add(this.lblFechaIngreso);
            this.tabPage2.Controls.Add(this.lblFechaUltimoPago);
            this.tabPage2.Controls.Add(this.lblFechaUltimaVenta);
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(737, 484);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Datos Crédito";
            // 
            // cmbFormaPago
            // 
            this.cmbFormaPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormaPago.FormattingEnabled = true;
            this.cmbFormaPago.Location = new System.Drawing.Point(487, 161);
            this.cmbFormaPago.Name = "cmbFormaPago";
            this.cmbFormaPago.Size = new System.Drawing.Size(191, 28);
            this.cmbFormaPago.TabIndex = 3;
            this.cmbFormaPago.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(353, 164);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(133, 20);
            this.label8.TabIndex = 15;
            this.label8.Text = "Forma de pago   :";
            this.label8.Visible = false;
            // 
            // gpbPuntos
            // 
            this.gpbPuntos.Controls.Add(this.label7);
            this.gpbPuntos.Controls.Add(this.txtPuntosDisponibles);
            this.gpbPuntos.Controls.Add(this.txtPuntosConsumidos);
            this.gpbPuntos.Controls.Add(this.txtPuntosAcumulados);
            this.gpbPuntos.Controls.Add(this.lblPuntosDisponibles);
            this.gpbPuntos.Controls.Add(this.lblPuntosConsumidos);
            this.gpbPuntos.Controls.Add(this.lblPuntosAcumulados);
            this.gpbPuntos.Location = new System.Drawing.Point(347, 230);
            this.gpbPuntos.Name = "gpbPuntos";
            this.gpbPuntos.Size = new System.Drawing.Size(286, 186);
            this.gpbPuntos.TabIndex = 2;
            this.gpbPuntos.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 20);
            this.label7.TabIndex = 6;
            this.label7.Text = "NIVEL";
            // 
            // txtPuntosDisponibles
            // 
            this.txtPuntosDisponibles.Enabled = false;
            this.txtPuntosDisponibles.Location = new System.Drawing.Point(161, 132);
            this.txtPuntosDisponibles.Name = "txtPuntosDisponibles";
            this.txtPuntosDisponibles.Size = new System.Drawing.Size(120, 26);
            this.txtPuntosDisponibles.TabIndex = 2;
            this.txtPuntosDisponibles.Text = "0";
            this.txtPuntosDisponibles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPuntosConsumidos
            // 
            this.txtPuntosConsumidos.Enabled = false;
            this.txtPuntosConsumidos.Location = new System.Drawing.Point(163, 88);
            this.txtPuntosConsumidos.Name = "txtPuntosConsumidos";
            this.txtPuntosConsumidos.Size = new System.Drawing.Size(118, 26);
            this.txtPuntosConsumidos.TabIndex = 1;
            this.txtPuntosConsumidos.Text = "0";
            this.txtPuntosConsumidos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPuntosAcumulados
            // 
            this.txtPuntosAcumulados.Enabled = false;
            this.txtPuntosAcumulados.Location = new System.Drawing.Point(163, 44);
            this.txtPuntosAcumulados.Name = "txtPuntosAcumulados";
            this.txtPuntosAcumulados.Size = new System.Drawing.Size(118, 26);
            this.txtPuntosAcumulados.TabIndex = 0;
            this.txtPuntosAcumulados.Text = "0";
            this.txtPuntosAcumulados.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPuntosDisponibles
            // 
            this.lblPuntosDisponibles.AutoSize = true;
            this.lblPuntosDisponibles.Location = new System.Drawing.Point(6, 135);
            this.lblPuntosDisponibles.Name = "lblPuntosDisponibles";
            this.lblPuntosDisponibles.Size = new System.Drawing.Size(149, 20);
            this.lblPuntosDisponibles.TabIndex = 4;
            this.lblPuntosDisponibles.Text = "Puntos Disponibles:";
            // 
            // lblPuntosConsumidos
            // 
            this.lblPuntosConsumidos.AutoSize = true;
            this.lblPuntosConsumidos.Location = new System.Drawing.Point(6, 91);
            this.lblPuntosConsumidos.Name = "lblPuntosConsumidos";
            this.lblPuntosConsumidos.Size = new System.Drawing.Size(155, 20);
            this.lblPuntosConsumidos.TabIndex = 2;
            this.lblPuntosConsumidos.Text = "Puntos Consumidos:";
            // 
            // lblPuntosAcumulados
            // 
            this.lblPuntosAcumulados.AutoSize = true;
            this.lblPuntosAcumulados.Location = new System.Drawing.Point(6, 47);
            this.lblPuntosAcumulados.Name = "lblPuntosAcumulados";
            this.lblPuntosAcumulados.Size = new System.Drawing.Size(151, 20);
            this.lblPuntosAcumulados.TabIndex = 0;
            this.lblPuntosAcumulados.Text = "PuntosAcumulados:";
            // 
            // gpbSaldo
            // 
            this.gpbSaldo.Controls.Add(this.txtSaldoActual);
            this.gpbSaldo.Controls.Add(this.txtCreditoDisponible);
            this.gpbSaldo.Controls.Add(this.txtPorVencer);
            this.gpbSaldo.Controls.Add(this.txtSaldoVencido);
            this.gpbSaldo.Controls.Add(this.lblSaldoActual);
            this.gpbSaldo.Controls.Add(this.lblCreditoDisponible);
            this.gpbSaldo.Controls.Add(this.lblPorVencer);
            this.gpbSaldo.Controls.Add(this.lblSaldoVencido);
            this.gpbSaldo.Location = new System.Drawing.Point(13, 210);
            this.gpbSaldo.Name = "gpbSaldo";
            this.gpbSaldo.Size = new System.Drawing.Size(287, 206);
            this.gpbSaldo.TabIndex = 1;
            this.gpbSaldo.TabStop = false;
            // 
            // txtSaldoActual
            // 
            this.txtSaldoActual.Enabled = false;
            this.txtSaldoActual.Location = new System.Drawing.Point(152, 30);
            this.txtSaldoActual.Name = "txtSaldoActual";
            this.txtSaldoActual.Size = new System.Drawing.Size(129, 26);
            this.txtSaldoActual.TabIndex = 0;
            this.txtSaldoActual.Text = "0.00";
            this.txtSaldoActual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCreditoDisponible
            // 
            this.txtCreditoDisponible.Enabled = false;
            this.txtCreditoDisponible.Location = new System.Drawing.Point(152, 68);
            this.txtCreditoDisponible.Name = "txtCreditoDisponible";
            this.txtCreditoDisponible.Size = new System.Drawing.Size(129, 26);
            this.txtCreditoDisponible.TabIndex = 1;
            this.txtCreditoDisponible.Text = "0.00";
            this.txtCreditoDisponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPorVencer
            // 
            this.txtPorVencer.Enabled = false;
            this.txtPorVencer.Location = new System.Drawing.Point(152, 155);
            this.txtPorVencer.Name = "txtPorVencer";
            this.txtPorVencer.Size = new System.Drawing.Size(129, 26);
            this.txtPorVencer.TabIndex = 3;
            this.txtPorVencer.Text = "0.00";
            this.txtPorVencer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSaldoVencido
            // 
            this.txtSaldoVencido.Enabled = false;
            this.txtSaldoVencido.Location = new System.Drawing.Point(152, 110);
            this.txtSaldoVencido.Name = "txtSaldoVencido";
            this.txtSaldoVencido.Size = new System.Drawing.Size(129, 26);
            this.txtSaldoVencido.TabIndex = 2;
            this.txtSaldoVencido.Text = "0.00";
            this.txtSaldoVencido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSaldoActual
            // 
            this.lblSaldoActual.AutoSize = true;
            this.lblSaldoActual.Location = new System.Drawing.Point(6, 33);
            this.lblSaldoActual.Name = "lblSaldoActual";
            this.lblSaldoActual.Size = new System.Drawing.Size(103, 20);
            this.lblSaldoActual.TabIndex = 6;
            this.lblSaldoActual.Text = "Saldo Actual:";
            // 
            // lblCreditoDisponible
            // 
            this.lblCreditoDisponible.AutoSize = true;
            this.lblCreditoDisponible.Location = new System.Drawing.Point(6, 71);
            this.lblCreditoDisponible.Name = "lblCreditoDisponible";
            this.lblCreditoDisponible.Size = new System.Drawing.Size(142, 20);
            this.lblCreditoDisponible.TabIndex = 4;
            this.lblCreditoDisponible.Text = "Crédito Disponible:";
            // 
            // lblPorVencer
            // 
            this.lblPorVencer.AutoSize = true;
            this.lblPorVencer.Location = new System.Drawing.Point(6, 158);
            this.lblPorVencer.Name = "lblPorVencer";
            this.lblPorVencer.Size = new System.Drawing.Size(92, 20);
            this.lblPorVencer.TabIndex = 2;
            this.lblPorVencer.Text = "Por Vencer:";
            // 
            // lblSaldoVencido
            // 
            this.lblSaldoVencido.AutoSize = true;
            this.lblSaldoVencido.Location = new System.Drawing.Point(6, 113);
            this.lblSaldoVencido.Name = "lblSaldoVencido";
            this.lblSaldoVencido.Size = new System.Drawing.Size(116, 20);
            this.lblSaldoVencido.TabIndex = 0;
            this.lblSaldoVencido.Text = "Saldo Vencido:";
            // 
            // dtpFechaUltimaVenta
            // 
            this.dtpFechaUltimaVenta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFechaUltimaVenta.Location = new System.Drawing.Point(502, 119);
            this.dtpFechaUltimaVenta.Name = "dtpFechaUltimaVenta";
            this.dtpFechaUltimaVenta.Size = new System.Drawing.Size(176, 26);
            this.dtpFechaUltimaVenta.TabIndex = 2;
            // 
            // dtpFechaUltimoPago
            // 
            this.dtpFechaUltimoPago.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFechaUltimoPago.Location = new System.Drawing.Point(502, 71);
            this.dtpFechaUltimoPago.Name = "dtpFechaUltimoPago";
            this.dtpFechaUltimoPago.Size = new System.Drawing.Size(176, 26);
            this.dtpFechaUltimoPago.TabIndex = 1;
            // 
            // gpbCredito
            // 
            this.gpbCredito.Controls.Add(this.lblDias);
            this.gpbCredito.Controls.Add(this.cmbEstatus);
            this.gpbCredito.Controls.Add(this.txtPorcentajeDescuento);
            this.gpbCredito.Controls.Add(this.txtPlazoPago);
            this.gpbCredito.Controls.Add(this.txtLimiteCredito);
            this.gpbCredito.Controls.Add(this.lblEstatus);
            this.gpbCredito.Controls.Add(this.lblPorcentajeDescuento);
            this.gpbCredito.Controls.Add(this.lblPlazoDePago);
            this.gpbCredito.Controls.Add(this.lblLimiteCredito);
            this.gpbCredito.Location = new System.Drawing.Point(7, 7);
            this.gpbCredito.Name = "gpbCredito";
            this.gpbCredito.Size = new System.Drawing.Size(287, 206);
            this.gpbCredito.TabIndex = 0;
            this.gpbCredito.TabStop = false;
            // 
            // lblDias
            // 
            this.lblDias.AutoSize = true;
            this.lblDias.Location = new System.Drawing.Point(201, 144);
            this.lblDias.Name = "lblDias";
            this.lblDias.Size = new System.Drawing.Size(38, 20);
            this.lblDias.TabIndex = 4;
            this.lblDias.Text = "días";
            // 
            // cmbEstatus
            // 
            this.cmbEstatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEstatus.FormattingEnabled = true;
            this.cmbEstatus.Location = new System.Drawing.Point(141, 57);
            this.cmbEstatus.Name = "cmbEstatus";
            this.cmbEstatus.Size = new System.Drawing.Size(140, 28);
            this.cmbEstatus.TabIndex = 1;
            this.cmbEstatus.SelectedIndexChanged += new System.EventHandler(this.cmbEstatus_SelectedIndexChanged);
            // 
            // txtPorcentajeDescuento
            // 
            this.txtPorcentajeDescuento.Location = new System.Drawing.Point(141, 99);
            this.txtPorcentajeDescuento.Name = "txtPorcentajeDescuento";
            this.txtPorcentajeDescuento.Size = new System.Drawing.Size(53, 26);
            this.txtPorcentajeDescuento.TabIndex = 2;
            this.txtPorcentajeDescuento.Text = "0";
            this.txtPorcentajeDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPlazoPago
            // 
            this.txtPlazoPago.Location = new System.Drawing.Point(142, 141);
            this.txtPlazoPago.Name = "txtPlazoPago";
            this.txtPlazoPago.Size = new System.Drawing.Size(53, 26);
            this.txtPlazoPago.TabIndex = 3;
            // 
            // txtLimiteCredito
            // 
            this.txtLimiteCredito.Location = new System.Drawing.Point(141, 18);
            this.txtLimiteCredito.Name = "txtLimiteCredito";
            this.txtLimiteCredito.Size = new System.Drawing.Size(140, 26);
            this.txtLimiteCredito.TabIndex = 0;
            this.txtLimiteCredito.Text = "0";
            this.txtLimiteCredito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEstatus
            // 
            this.lblEstatus.AutoSize = true;
            this.lblEstatus.Location = new System.Drawing.Point(7, 60);
            this.lblEstatus.Name = "lblEstatus";
            this.lblEstatus.Size = new System.Drawing.Size(132, 20);
            this.lblEstatus.TabIndex = 13;
            this.lblEstatus.Text = "Estatus                :";
            // 
            // lblPorcentajeDescuento
            // 
            this.lblPorcentajeDescuento.AutoSize = true;
            this.lblPorcentajeDescuento.Location = new System.Drawing.Point(7, 102);
            this.lblPorcentajeDescuento.Name = "lblPorcentajeDescuento";
            this.lblPorcentajeDescuento.Size = new System.Drawing.Size(133, 20);
            this.lblPorcentajeDescuento.TabIndex = 11;
            this.lblPorcentajeDescuento.Text = "% Descuento      :";
            // 
            // lblPlazoDePago
            // 
            this.lblPlazoDePago.AutoSize = true;
            this.lblPlazoDePago.Location = new System.Drawing.Point(7, 144);
            this.lblPlazoDePago.Name = "lblPlazoDePago";
            this.lblPlazoDePago.Size = new System.Drawing.Size(131, 20);
            this.lblPlazoDePago.TabIndex = 2;
            this.lblPlazoDePago.Text = "Plazo de Pago    :";
            // 
            // lblLimiteCredito
            // 
            this.lblLimiteCredito.AutoSize = true;
            this.lblLimiteCredito.Location = new System.Drawing.Point(6, 21);
            this.lblLimiteCredito.Name = "lblLimiteCredito";
            this.lblLimiteCredito.Size = new System.Drawing.Size(132, 20);
            this.lblLimiteCredito.TabIndex = 0;
            this.lblLimiteCredito.Text = "Límite de Crédito:";
            // 
            // dtpFechaIngreso
            // 
            // Mono lee el texto de la fecha con este formato exacto; vacío no lo puede leer.
            this.dtpFechaIngreso.CustomFormat = "dd/MM/yyyy";
            this.dtpFechaIngreso.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFechaIngreso.Location = new System.Drawing.Point(502, 23);
            this.dtpFechaIngreso.Name = "dtpFechaIngreso";
            this.dtpFechaIngreso.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dtpFechaIngreso.Size = new System.Drawing.Size(176, 26);
            this.dtpFechaIngreso.TabIndex = 0;
            // 
            // lblFechaIngreso
            // 
            this.lblFechaIngreso.AutoSize = true;
            this.lblFechaIngreso.Location = new System.Drawing.Point(358, 28);
            this.lblFechaIngreso.Name = "lblFechaIngreso";
            this.lblFechaIngreso.Size = new System.Drawing.Size(138, 20);
            this.lblFechaIngreso.TabIndex = 5;
            this.lblFechaIngreso.Text = "Fecha de Ingreso:";
            // 
            // lblFechaUltimoPago
            // 
            this.lblFechaUltimoPago.Location = new System.Drawing.Point(358, 54);
            this.lblFechaUltimoPago.Name = "lblFechaUltimoPago";
            this.lblFechaUltimoPago.Size = new System.Drawing.Size(129, 50);
            this.lblFechaUltimoPago.TabIndex = 7;
            this.lblFechaUltimoPago.Text = "Fecha del Último Pago                   :";
            // 
            // lblFechaUltimaVenta
            // 
            this.lblFechaUltimaVenta.Location = new System.Drawing.Point(359, 104);
            this.lblFechaUltimaVenta.Name = "lblFechaUltimaVenta";
            this.lblFechaUltimaVenta.Size = new System.Drawing.Size(131, 45);
            this.lblFechaUltimaVenta.TabIndex = 9;
            this.lblFechaUltimaVenta.Text = "Fecha de Última Venta                  :";
            // 
            // btnDerecha
            // 
            this.btnDerecha.BackColor = System.Drawing.Color.Azure;
            this.btnDerecha.Image = global::BribeVio.Properties.Resources.Derecha64;
            this.btnDerecha.Location = new System.Drawing.Point(331, 31);
            this.btnDerecha.Name = "btnDerecha";
            this.btnDerecha.Size = new System.Drawing.Size(93, 86);
            this.btnDerecha.TabIndex = 6;
            this.btnDerecha.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDerecha, "SIGUIENTE");
            this.btnDerecha.UseVisualStyleBackColor = false;
            this.btnDerecha.Click += new System.EventHandler(this.btnDerecha_Click);
            // 
            // btnIzquierda
            // 
            this.btnIzquierda.BackColor = System.Drawing.Color.Azure;
            this.btnIzquierda.Image = global::BribeVio.Properties.Resources.Izquierda64;
            this.btnIzquierda.Location = new System.Drawing.Point(232, 31);
            this.btnIzquierda.Name = "btnIzquierda";
            this.btnIzquierda.Size = new System.Drawing.Size(93, 86);
            this.btnIzquierda.TabIndex = 5;
            this.btnIzquierda.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnIzquierda, "ANTERIOR");
            this.btnIzquierda.UseVisualStyleBackColor = false;
            this.btnIzquierda.Click += new System.EventHandler(this.btnIzquierda_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.Image = global::BribeVio.Properties.Resources.SalirNarrow64;
            this.btnSalir.Location = new System.Drawing.Point(628, 31);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(93, 86);
            this.btnSalir.TabIndex = 8;
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSalir, "SALIR [ESC]");
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAyuda
            // 
            this.btnAyuda.BackColor = System.Drawing.Color.Azure;
            this.btnAyuda.Image = global::BribeVio.Properties.Resources.Ayuda64;
            this.btnAyuda.Location = new System.Drawing.Point(8, 641);
            this.btnAyuda.Name = "btnAyuda";
            this.btnAyuda.Size = new System.Drawing.Size(70, 64);
            this.btnAyuda.TabIndex = 7;
            this.btnAyuda.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnAyuda, "AYUDA [F1]");
            this.btnAyuda.UseVisualStyleBackColor = false;
            this.btnAyuda.Click += new System.EventHandler(this.btnAyuda_Click);
            // 
            // btnGrabar
            // 
            this.btnGrabar.BackColor = System.Drawing.Color.Azure;
            this.btnGrabar.Image = global::BribeVio.Properties.Resources.Guardar64;
            this.btnGrabar.Location = new System.Drawing.Point(430, 31);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new System.Drawing.Size(93, 86);
            this.btnGrabar.TabIndex = 4;
            this.btnGrabar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnGrabar, "GUARDAR [F10]");
            this.btnGrabar.UseVisualStyleBackColor = false;
            this.btnGrabar.Click += new System.EventHandler(this.btnGrabar_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.BackColor = System.Drawing.Color.Azure;
            this.btnBuscar.Image = global::BribeVio.Properties.Resources.BClientes64;
            this.btnBuscar.Location = new System.Drawing.Point(132, 31);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(93, 86);
            this.btnBuscar.TabIndex = 3;
            this.btnBuscar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBuscar, "BUSCAR [F6]");
            this.btnBuscar.UseVisualStyleBackColor = false;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnBorrar
            // 
            this.btnBorrar.BackColor = System.Drawing.Color.Azure;
            this.btnBorrar.Image = global::BribeVio.Properties.Resources.Eliminar64;
            this.btnBorrar.Location = new System.Drawing.Point(529, 31);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new System.Drawing.Size(93, 86);
            this.btnBorrar.TabIndex = 2;
            this.btnBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBorrar, "ELIMINAR [F3]");
            this.btnBorrar.UseVisualStyleBackColor = false;
            this.btnBorrar.Click += new System.EventHandler(this.btnBorrar_Click);
            // 
            // btnNuevo
            // 
            this.btnNuevo.BackColor = System.Drawing.Color.Azure;
            this.btnNuevo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNuevo.Image = global::BribeVio.Properties.Resources.Nuevo64;
            this.btnNuevo.Location = new System.Drawing.Point(33, 31);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(93, 86);
            this.btnNuevo.TabIndex = 1;
            this.btnNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnNuevo, "NUEVO [F2]");
            this.btnNuevo.UseVisualStyleBackColor = false;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // FrmAC005Clientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(751, 706);
            this.Controls.Add(this.tbcClientes);
            this.Controls.Add(this.btnDerecha);
            this.Controls.Add(this.btnIzquierda);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAyuda);
            this.Controls.Add(this.btnGrabar);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.btnBorrar);
            this.Controls.Add(this.btnNuevo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC005Clientes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Catálogo Clientes";
            this.Load += new System.EventHandler(this.FrmAC005Clientes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAC005Clientes_KeyDown);
            this.tbcClientes.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.gpbPuntos.ResumeLayout(false);
            this.gpbPuntos.PerformLayout();
            this.gpbSaldo.ResumeLayout(false);
            this.gpbSaldo.PerformLayout();
            this.gpbCredito.ResumeLayout(false);
            this.gpbCredito.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnAyuda;
        private System.Windows.Forms.Button btnGrabar;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Button btnBorrar;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnIzquierda;
        private System.Windows.Forms.Button btnDerecha;
        internal System.Windows.Forms.ToolTip toolTip1;
        internal System.Windows.Forms.TabControl tbcClientes;
        internal System.Windows.Forms.TabPage tabPage1;
        internal System.Windows.Forms.Button btnBusqueda;
        internal System.Windows.Forms.TextBox txtmail;
        internal System.Windows.Forms.TextBox txtGrupo;
        internal System.Windows.Forms.ComboBox cmbRuta;
        internal System.Windows.Forms.TextBox txtCURP;
        internal System.Windows.Forms.TextBox txtRFC;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Label lblCurp;
        internal System.Windows.Forms.Label lblRFC;
        internal System.Windows.Forms.TextBox txtTelefono3;
        internal System.Windows.Forms.TextBox txtTelefono2;
        internal System.Windows.Forms.TextBox txtTelefono1;
        internal System.Windows.Forms.Label lbltelefono;
        internal System.Windows.Forms.Label lblListadePrecios;
        internal System.Windows.Forms.Label lblCódigoPostal;
        internal System.Windows.Forms.ComboBox cmbListadePrecios;
        internal System.Windows.Forms.TextBox txtCodigoPostal;
        internal System.Windows.Forms.Label lblPais;
        internal System.Windows.Forms.Label lblEstado;
        internal System.Windows.Forms.ComboBox cmbEstado;
        internal System.Windows.Forms.ComboBox cmbPais;
        internal System.Windows.Forms.ComboBox cmbCiudad;
        internal System.Windows.Forms.Label lblCiudad;
        internal System.Windows.Forms.TextBox txtColonia;
        internal System.Windows.Forms.Label lblColonia;
        internal System.Windows.Forms.TextBox txtCalleNumero;
        internal System.Windows.Forms.Label lblCalleNumero;
        internal System.Windows.Forms.TextBox txtNombre;
        internal System.Windows.Forms.Label lblNombre;
        internal System.Windows.Forms.TextBox txtCodigo;
        internal System.Windows.Forms.Label lblCodigo;
        internal System.Windows.Forms.TabPage tabPage2;
        internal System.Windows.Forms.GroupBox gpbSaldo;
        internal System.Windows.Forms.GroupBox gpbCredito;
        internal System.Windows.Forms.GroupBox gpbPuntos;
        internal System.Windows.Forms.Label lblFechaUltimoPago;
        internal System.Windows.Forms.Label lblFechaIngreso;
        internal System.Windows.Forms.Label lblPlazoDePago;
        internal System.Windows.Forms.Label lblLimiteCredito;
        internal System.Windows.Forms.Label lblPorcentajeDescuento;
        internal System.Windows.Forms.Label lblFechaUltimaVenta;
        internal System.Windows.Forms.Label lblEstatus;
        internal System.Windows.Forms.ComboBox cmbEstatus;
        internal System.Windows.Forms.DateTimePicker dtpFechaUltimaVenta;
        internal System.Windows.Forms.DateTimePicker dtpFechaUltimoPago;
        internal System.Windows.Forms.DateTimePicker dtpFechaIngreso;
        internal System.Windows.Forms.TextBox txtPorcentajeDescuento;
        internal System.Windows.Forms.TextBox txtPlazoPago;
        internal System.Windows.Forms.TextBox txtLimiteCredito;
        internal System.Windows.Forms.Label lblDias;
        internal System.Windows.Forms.Label lblPorVencer;
        internal System.Windows.Forms.Label lblSaldoVencido;
        internal System.Windows.Forms.TextBox txtSaldoActual;
        internal System.Windows.Forms.TextBox txtCreditoDisponible;
        internal System.Windows.Forms.TextBox txtPorVencer;
        internal System.Windows.Forms.TextBox txtSaldoVencido;
        internal System.Windows.Forms.Label lblSaldoActual;
        internal System.Windows.Forms.Label lblCreditoDisponible;
        internal System.Windows.Forms.TextBox txtPuntosDisponibles;
        internal System.Windows.Forms.TextBox txtPuntosConsumidos;
        internal System.Windows.Forms.TextBox txtPuntosAcumulados;
        internal System.Windows.Forms.Label lblPuntosDisponibles;
        internal System.Windows.Forms.Label lblPuntosConsumidos;
        internal System.Windows.Forms.Label lblPuntosAcumulados;
        internal System.Windows.Forms.TextBox txtNumInt;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.TextBox txtNumEx;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox txtRazonSocial;
        private Label label1;
        internal ComboBox cmbFormaPago;
        private Label label8;
        private Label label7;
    }
}
