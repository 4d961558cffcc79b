namespace BribeVio
{
    partial class FrmAC009Vendedores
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC009Vendedores));
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnAyuda = new System.Windows.Forms.Button();
            this.btnGrabar = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnBorrar = new System.Windows.Forms.Button();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.tbcVendedores = new System.Windows.Forms.TabControl();
            this.tbpVendedores = new System.Windows.Forms.TabPage();
            this.cmbUsuario = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbVehiculo = new System.Windows.Forms.ComboBox();
            this.cmbEstatus = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtComision = new System.Windows.Forms.TextBox();
            this.lblComision = new System.Windows.Forms.Label();
            this.lblVehiculo = new System.Windows.Forms.Label();
            this.lblEstatus = new System.Windows.Forms.Label();
            this.cmbTipoVendedor = new System.Windows.Forms.ComboBox();
            this.lblTipo = new System.Windows.Forms.Label();
            this.cmbRuta = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTelefono1 = new System.Windows.Forms.TextBox();
            this.lbltelefono = new System.Windows.Forms.Label();
            this.txtDireccion = new System.Windows.Forms.TextBox();
            this.lblDireccion = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.lblNombre = new System.Windows.Forms.Label();
            this.txtContrasena = new System.Windows.Forms.TextBox();
            this.lblContraseña = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.tbpTiposVendedores = new System.Windows.Forms.TabPage();
            this.txtDescripcionTV = new System.Windows.Forms.TextBox();
            this.lblDescripcionTV = new System.Windows.Forms.Label();
            this.txtCodigoTV = new System.Windows.Forms.TextBox();
            this.lblCodigoTV = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbcVendedores.SuspendLayout();
            this.tbpVendedores.SuspendLayout();
            this.tbpTiposVendedores.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.Image = global::BribeVio.Properties.Resources.SalirNarrow64;
            this.btnSalir.Location = new System.Drawing.Point(447, 11);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(93, 86);
            this.btnSalir.TabIndex = 5;
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSalir, "SALIR [ESC]");
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAyuda
            // 
            this.btnAyuda.BackColor = System.Drawing.Color.Azure;
            this.btnAyuda.Image = global::BribeVio.Properties.Resources.Ayuda64;
            this.btnAyuda.Location = new System.Drawing.Point(8, 412);
            this.btnAyuda.Name = "btnAyuda";
            this.btnAyuda.Size = new System.Drawing.Size(93, 86);
            this.btnAyuda.TabIndex = 6;
            this.btnAyuda.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnAyuda, "AYUDA [F1]");
            this.btnAyuda.UseVisualStyleBackColor = false;
            this.btnAyuda.Click += new System.EventHandler(this.btnAyuda_Click);
            // 
            // btnGrabar
            // 
            this.btnGrabar.BackColor = System.Drawing.Color.Azure;
            this.btnGrabar.Image = global::BribeVio.Properties.Resources.Guardar64;
            this.btnGrabar.Location = new System.Drawing.Point(257, 11);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new System.Drawing.Size(93, 86);
            this.btnGrabar.TabIndex = 3;
            this.btnGrabar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnGrabar, "GUARDAR [F10]");
            this.btnGrabar.UseVisualStyleBackColor = false;
            this.btnGrabar.Click += new System.EventHandler(this.btnGrabar_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.BackColor = System.Drawing.Color.Azure;
            this.btnBuscar.Image = global::BribeVio.Properties.Resources.Buscar;
            this.btnBuscar.Location = new System.Drawing.Point(162, 11);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(93, 86);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBuscar, "BUSCAR [F6]");
            this.btnBuscar.UseVisualStyleBackColor = false;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnBorrar
            // 
            this.btnBorrar.BackColor = System.Drawing.Color.Azure;
            this.btnBorrar.Image = global::BribeVio.Properties.Resources.Eliminar64;
            this.btnBorrar.Location = new System.Drawing.Point(352, 11);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new System.Drawing.Size(93, 86);
            this.btnBorrar.TabIndex = 4;
            this.btnBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBorrar, "ELIMINAR [F3]");
            this.btnBorrar.UseVisualStyleBackColor = false;
            this.btnBorrar.Click += new System.EventHandler(this.btnBorrar_Click);
            // 
            // btnNuevo
            // 
            this.btnNuevo.BackColor = System.Drawing.Color.Azure;
            this.btnNuevo.Image = global::BribeVio.Properties.Resources.Nuevo64;
            this.btnNuevo.Location = new System.Drawing.Point(67, 11);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(93, 86);
            this.btnNuevo.TabIndex = 1;
            this.btnNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnNuevo, "NUEVO [F2]");
            this.btnNuevo.UseVisualStyleBackColor = false;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // tbcVendedores
            // 
            this.tbcVendedores.Controls.Add(this.tbpVendedores);
            this.tbcVendedores.Controls.Add(this.tbpTiposVendedores);
            this.tbcVendedores.Location = new System.Drawing.Point(8, 103);
            this.tbcVendedores.Name = "tbcVendedores";
            this.tbcVendedores.SelectedIndex = 0;
            this.tbcVendedores.Size = new System.Drawing.Size(586, 303);
            this.tbcVendedores.TabIndex = 0;
            this.tbcVendedores.SelectedIndexChanged += new System.EventHandler(this.tbcVendedores_SelectedIndexChanged);
            // 
            // tbpVendedores
            // 
            this.tbpVendedores.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbpVendedores.Controls.Add(this.cmbUsuario);
            this.tbpVendedores.Controls.Add(this.label2);
            this.tbpVendedores.Controls.Add(this.cmbVehiculo);
            this.tbpVendedores.Controls.Add(this.cmbEstatus);
            this.tbpVendedores.Controls.Add(this.label1);
            this.tbpVendedores.Controls.Add(this.txtComision);
            this.tbpVendedores.Controls.Add(this.lblComision);
            this.tbpVendedores.Controls.Add(this.lblVehiculo);
            this.tbpVendedores.Controls.Add(this.lblEstatus);
            this.tbpVendedores.Controls.Add(this.cmbTipoVendedor);
            this.tbpVendedores.Controls.Add(this.lblTipo);
            this.tbpVendedores.Controls.Add(this.cmbRuta);
            this.tbpVendedores.Controls.Add(this.label4);
            this.tbpVendedores.Controls.Add(this.txtTelefono1);
            this.tbpVendedores.Controls.Add(this.lbltelefono);
            this.tbpVendedores.Controls.Add(this.txtDireccion);
            this.tbpVendedores.Controls.Add(this.lblDireccion);
            this.tbpVendedores.Controls.Add(this.txtNombre);
            this.tbpVendedores.Controls.Add(this.lblNombre);
            this.tbpVendedores.Controls.Add(this.txtContrasena);
            this.tbpVendedores.Controls.Add(this.lblContraseña);
            this.tbpVendedores.Controls.Add(this.txtCodigo);
            this.tbpVendedores.Controls.Add(this.lblCodigo);
            this.tbpVendedores.Location = new System.Drawing.Point(4, 29);
            this.tbpVendedores.Name = "tbpVendedores";
            this.tbpVendedores.Padding = new System.Windows.Forms.Padding(3);
            this.tbpVendedores.Size = new System.Drawing.Size(578, 270);
            this.tbpVendedores.TabIndex = 0;
            this.tbpVendedores.Text = "Vendedores";
            // 
            // cmbUsuario
            // 
            this.cmbUsuario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUsuario.FormattingEnabled = true;
            this.cmbUsuario.Location = new System.Drawing.Point(84, 86);
            this.cmbUsuario.Name = "cmbUsuario";
            this.cmbUsuario.Size = new System.Drawing.Size(488, 28);
            this.cmbUsuario.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 20);
            this.label2.TabIndex = 21;
            this.label2.Text = "Usuario :";
            // 
            // cmbVehiculo
            // 
            this.cmbVehiculo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVehiculo.FormattingEnabled = true;
            this.cmbVehiculo.Location = new System.Drawing.Point(354, 195);
            this.cmbVehiculo.Name = "cmbVehiculo";
            this.cmbVehiculo.Size = new System.Drawing.Size(218, 28);
            this.cmbVehiculo.TabIndex = 17;
            // 
            // cmbEstatus
            // 
            this.cmbEstatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEstatus.FormattingEnabled = true;
            this.cmbEstatus.Items.AddRange(new object[] {
            "ACTIVO",
            "CANCELADO"});
            this.cmbEstatus.Location = new System.Drawing.Point(354, 159);
            this.cmbEstatus.Name = "cmbEstatus";
            this.cmbEstatus.Size = new System.Drawing.Size(218, 28);
            this.cmbEstatus.TabIndex = 15;
            this.cmbEstatus.SelectedIndexChanged += new System.EventHandler(this.cmbEstatus_SelectedIndexChanged);
            this.cmbRuta.SelectedIndexChanged += new System.EventHandler(this.cmbCatalogo_SelectedIndexChanged);
            this.cmbTipoVendedor.SelectedIndexChanged += new System.EventHandler(this.cmbCatalogo_SelectedIndexChanged);
            this.cmbVehiculo.SelectedIndexChanged += new System.EventHandler(this.cmbCatalogo_SelectedIndexChanged);
            this.cmbUsuario.SelectedIndexChanged += new System.EventHandler(this.cmbCatalogo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(430, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 20);
            this.label1.TabIndex = 20;
            this.label1.Text = "%";
            // 
            // txtComision
            // 
            this.txtComision.Location = new System.Drawing.Point(354, 235);
            this.txtComision.MaxLength = 6;
            this.txtComision.Name = "txtComision";
            this.txtComision.Size = new System.Drawing.Size(70, 26);
            this.txtComision.TabIndex = 19;
            this.txtComision.Text = "0.00";
            this.txtComision.DoubleClick += new System.EventHandler(this.txtComision_DoubleClick);
            // 
            // lblComision
            // 
            this.lblComision.AutoSize = true;
            this.lblComision.Location = new System.Drawing.Point(266, 236);
            this.lblComision.Name = "lblComision";
            this.lblComision.Size = new System.Drawing.Size(82, 20);
            this.lblComision.TabIndex = 18;
            this.lblComision.Text = "Comisión :";
            // 
            // lblVehiculo
            // 
            this.lblVehiculo.AutoSize = true;
            this.lblVehiculo.Location = new System.Drawing.Point(268, 198);
            this.lblVehiculo.Name = "lblVehiculo";
            this.lblVehiculo.Size = new System.Drawing.Size(78, 20);
            this.lblVehiculo.TabIndex = 16;
            this.lblVehiculo.Text = "Vehículo :";
            // 
            // lblEstatus
            // 
            this.lblEstatus.AutoSize = true;
            this.lblEstatus.Location = new System.Drawing.Point(268, 162);
            this.lblEstatus.Name = "lblEstatus";
            this.lblEstatus.Size = new System.Drawing.Size(72, 20);
            this.lblEstatus.TabIndex = 14;
            this.lblEstatus.Text = "Estatus :";
            // 
            // cmbTipoVendedor
            // 
            this.cmbTipoVendedor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoVendedor.FormattingEnabled = true;
            this.cmbTipoVendedor.Location = new System.Drawing.Point(85, 233);
            this.cmbTipoVendedor.Name = "cmbTipoVendedor";
            this.cmbTipoVendedor.Size = new System.Drawing.Size(162, 28);
            this.cmbTipoVendedor.TabIndex = 13;
            // 
            // lblTipo
            // 
            this.lblTipo.Location = new System.Drawing.Point(6, 236);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(75, 25);
            this.lblTipo.TabIndex = 12;
            this.lblTipo.Text = "Tipo :";
            // 
            // cmbRuta
            // 
            this.cmbRuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRuta.FormattingEnabled = true;
            this.cmbRuta.Location = new System.Drawing.Point(85, 195);
            this.cmbRuta.Name = "cmbRuta";
            this.cmbRuta.Size = new System.Drawing.Size(162, 28);
            this.cmbRuta.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 198);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 20);
            this.label4.TabIndex = 10;
            this.label4.Text = "Ruta:";
            // 
            // txtTelefono1
            // 
            this.txtTelefono1.Location = new System.Drawing.Point(85, 159);
            this.txtTelefono1.MaxLength = 20;
            this.txtTelefono1.Name = "txtTelefono1";
            this.txtTelefono1.Size = new System.Drawing.Size(162, 26);
            this.txtTelefono1.TabIndex = 9;
            this.txtTelefono1.DoubleClick += new System.EventHandler(this.txtTelefono1_DoubleClick);
            // 
            // lbltelefono
            // 
            this.lbltelefono.AutoSize = true;
            this.lbltelefono.Location = new System.Drawing.Point(6, 162);
            this.lbltelefono.Name = "lbltelefono";
            this.lbltelefono.Size = new System.Drawing.Size(79, 20);
            this.lbltelefono.TabIndex = 8;
            this.lbltelefono.Text = "Teléfono :";
            // 
            // txtDireccion
            // 
            this.txtDireccion.Location = new System.Drawing.Point(85, 124);
            this.txtDireccion.MaxLength = 50;
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(487, 26);
            this.txtDireccion.TabIndex = 7;
            this.txtDireccion.DoubleClick += new System.EventHandler(this.txtDireccion_DoubleClick);
            // 
            // lblDireccion
            // 
            this.lblDireccion.AutoSize = true;
            this.lblDireccion.Location = new System.Drawing.Point(6, 127);
            this.lblDireccion.Name = "lblDireccion";
            this.lblDireccion.Size = new System.Drawing.Size(83, 20);
            this.lblDireccion.TabIndex = 6;
            this.lblDireccion.Text = "Dirección :";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(85, 46);
            this.txtNombre.MaxLength = 50;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(487, 26);
            this.txtNombre.TabIndex = 5;
            this.txtNombre.DoubleClick += new System.EventHandler(this.txtNombre_DoubleClick);
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new System.Drawing.Point(6, 49);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(73, 20);
            this.lblNombre.TabIndex = 4;
            this.lblNombre.Text = "Nombre :";
            // 
            // txtContrasena
            // 
            this.txtContrasena.Location = new System.Drawing.Point(459, 5);
            this.txtContrasena.MaxLength = 10;
            this.txtContrasena.Name = "txtContrasena";
            this.txtContrasena.PasswordChar = '*';
            this.txtContrasena.Size = new System.Drawing.Size(113, 26);
            this.txtContrasena.TabIndex = 3;
            this.txtContrasena.DoubleClick += new System.EventHandler(this.txtContrasena_DoubleClick);
            // 
            // lblContraseña
            // 
            this.lblContraseña.AutoSize = true;
            this.lblContraseña.Location = new System.Drawing.Point(357, 8);
            this.lblContraseña.Name = "lblContraseña";
            this.lblContraseña.Size = new System.Drawing.Size(96, 20);
            this.lblContraseña.TabIndex = 2;
            this.lblContraseña.Text = "Contraseña:";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(85, 5);
            this.txtCodigo.MaxLength = 4;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(88, 26);
            this.txtCodigo.TabIndex = 1;
            this.txtCodigo.DoubleClick += new System.EventHandler(this.txtCodigo_DoubleClick);
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Location = new System.Drawing.Point(6, 8);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(63, 20);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = "Código:";
            // 
            // tbpTiposVendedores
            // 
            this.tbpTiposVendedores.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbpTiposVendedores.Controls.Add(this.txtDescripcionTV);
            this.tbpTiposVendedores.Controls.Add(this.lblDescripcionTV);
            this.tbpTiposVendedores.Controls.Add(this.txtCodigoTV);
            this.tbpTiposVendedores.Controls.Add(this.lblCodigoTV);
            this.tbpTiposVendedores.Location = new System.Drawing.Point(4, 29);
            this.tbpTiposVendedores.Name = "tbpTiposVendedores";
            this.tbpTiposVendedores.Padding = new System.Windows.Forms.Padding(3);
            this.tbpTiposVendedores.Size = new System.Drawing.Size(578, 270);
            this.tbpTiposVendedores.TabIndex = 1;
            this.tbpTiposVendedores.Text = "Tipos de Vendedores";
            // 
            // txtDescripcionTV
            // 
            this.txtDescripcionTV.Location = new System.Drawing.Point(10, 80);
            this.txtDescripcionTV.MaxLength = 30;
            this.txtDescripcionTV.Name = "txtDescripcionTV";
            this.txtDescripcionTV.Size = new System.Drawing.Size(466, 26);
            this.txtDescripcionTV.TabIndex = 3;
            this.txtDescripcionTV.DoubleClick += new System.EventHandler(this.txtDescripcionTV_DoubleClick);
            // 
            // lblDescripcionTV
            // 
            this.lblDescripcionTV.AutoSize = true;
            this.lblDescripcionTV.Location = new System.Drawing.Point(6, 57);
            this.lblDescripcionTV.Name = "lblDescripcionTV";
            this.lblDescripcionTV.Size = new System.Drawing.Size(100, 20);
            this.lblDescripcionTV.TabIndex = 2;
            this.lblDescripcionTV.Text = "Descripción :";
            // 
            // txtCodigoTV
            // 
            this.txtCodigoTV.Enabled = false;
            this.txtCodigoTV.Location = new System.Drawing.Point(75, 10);
            this.txtCodigoTV.MaxLength = 3;
            this.txtCodigoTV.Name = "txtCodigoTV";
            this.txtCodigoTV.Size = new System.Drawing.Size(88, 26);
            this.txtCodigoTV.TabIndex = 1;
            // 
            // lblCodigoTV
            // 
            this.lblCodigoTV.AutoSize = true;
            this.lblCodigoTV.Location = new System.Drawing.Point(6, 13);
            this.lblCodigoTV.Name = "lblCodigoTV";
            this.lblCodigoTV.Size = new System.Drawing.Size(63, 20);
            this.lblCodigoTV.TabIndex = 0;
            this.lblCodigoTV.Text = "Código:";
            // 
            // FrmAC009Vendedores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(611, 497);
            this.Controls.Add(this.tbcVendedores);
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
            this.Name = "FrmAC009Vendedores";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vendedores";
            this.Load += new System.EventHandler(this.FrmAC009Vendedores_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAC009Vendedores_KeyDown);
            this.tbcVendedores.ResumeLayout(false);
            this.tbpVendedores.ResumeLayout(false);
            this.tbpVendedores.PerformLayout();
            this.tbpTiposVendedores.ResumeLayout(false);
            this.tbpTiposVendedores.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnAyuda;
        private System.Windows.Forms.Button btnGrabar;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Button btnBorrar;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.TabControl tbcVendedores;
        private System.Windows.Forms.TabPage tbpVendedores;
        private System.Windows.Forms.ComboBox cmbVehiculo;
        private System.Windows.Forms.ComboBox cmbEstatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtComision;
        private System.Windows.Forms.Label lblComision;
        private System.Windows.Forms.Label lblVehiculo;
        private System.Windows.Forms.Label lblEstatus;
        private System.Windows.Forms.ComboBox cmbTipoVendedor;
        private System.Windows.Forms.Label lblTipo;
        private System.Windows.Forms.ComboBox cmbRuta;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTelefono1;
        private System.Windows.Forms.Label lbltelefono;
        private System.Windows.Forms.TextBox txtDireccion;
        private System.Windows.Forms.Label lblDireccion;
        private System.Windows.Forms.TextBox txtNombre;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.TextBox txtContrasena;
        private System.Windows.Forms.Label lblContraseña;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.TabPage tbpTiposVendedores;
        private System.Windows.Forms.TextBox txtDescripcionTV;
        private System.Windows.Forms.Label lblDescripcionTV;
        private System.Windows.Forms.TextBox txtCodigoTV;
        private System.Windows.Forms.Label lblCodigoTV;
        private System.Windows.Forms.ComboBox cmbUsuario;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
