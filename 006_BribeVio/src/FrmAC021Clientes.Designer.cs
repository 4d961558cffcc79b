namespace BribeVio
{
    partial class FrmAC021Clientes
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC021Clientes));
            this.gpbOpciones = new System.Windows.Forms.GroupBox();
            this.chkContactos = new System.Windows.Forms.CheckBox();
            this.chkEstatus = new System.Windows.Forms.CheckBox();
            this.chkDatosDeCredito = new System.Windows.Forms.CheckBox();
            this.chkRuta = new System.Windows.Forms.CheckBox();
            this.chkListaDePrecios = new System.Windows.Forms.CheckBox();
            this.gpbAgrupaciones = new System.Windows.Forms.GroupBox();
            this.trvAgrupacionesClientes = new System.Windows.Forms.TreeView();
            this.lblFecha = new System.Windows.Forms.Label();
            this.lblClientes = new System.Windows.Forms.Label();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.dtpFecClientes = new System.Windows.Forms.DateTimePicker();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gpbOpciones.SuspendLayout();
            this.gpbAgrupaciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbOpciones
            // 
            this.gpbOpciones.Controls.Add(this.chkContactos);
            this.gpbOpciones.Controls.Add(this.chkEstatus);
            this.gpbOpciones.Controls.Add(this.chkDatosDeCredito);
            this.gpbOpciones.Controls.Add(this.chkRuta);
            this.gpbOpciones.Controls.Add(this.chkListaDePrecios);
            this.gpbOpciones.Location = new System.Drawing.Point(538, 286);
            this.gpbOpciones.Name = "gpbOpciones";
            this.gpbOpciones.Size = new System.Drawing.Size(190, 226);
            this.gpbOpciones.TabIndex = 4;
            this.gpbOpciones.TabStop = false;
            this.gpbOpciones.Text = "Opciones";
            // 
            // chkContactos
            // 
            this.chkContactos.AutoSize = true;
            this.chkContactos.Location = new System.Drawing.Point(28, 181);
            this.chkContactos.Name = "chkContactos";
            this.chkContactos.Size = new System.Drawing.Size(101, 24);
            this.chkContactos.TabIndex = 4;
            this.chkContactos.Text = "Contactos";
            this.chkContactos.UseVisualStyleBackColor = true;
            this.chkContactos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkContactos_KeyDown);
            // 
            // chkEstatus
            // 
            this.chkEstatus.AutoSize = true;
            this.chkEstatus.Location = new System.Drawing.Point(28, 144);
            this.chkEstatus.Name = "chkEstatus";
            this.chkEstatus.Size = new System.Drawing.Size(83, 24);
            this.chkEstatus.TabIndex = 3;
            this.chkEstatus.Text = "Estatus";
            this.chkEstatus.UseVisualStyleBackColor = true;
            this.chkEstatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkEstatus_KeyDown);
            // 
            // chkDatosDeCredito
            // 
            this.chkDatosDeCredito.AutoSize = true;
            this.chkDatosDeCredito.Location = new System.Drawing.Point(28, 107);
            this.chkDatosDeCredito.Name = "chkDatosDeCredito";
            this.chkDatosDeCredito.Size = new System.Drawing.Size(145, 24);
            this.chkDatosDeCredito.TabIndex = 2;
            this.chkDatosDeCredito.Text = "Datos de crédito";
            this.chkDatosDeCredito.UseVisualStyleBackColor = true;
            this.chkDatosDeCredito.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkDatosDeCredito_KeyDown);
            // 
            // chkRuta
            // 
            this.chkRuta.AutoSize = true;
            this.chkRuta.Location = new System.Drawing.Point(28, 70);
            this.chkRuta.Name = "chkRuta";
            this.chkRuta.Size = new System.Drawing.Size(63, 24);
            this.chkRuta.TabIndex = 1;
            this.chkRuta.Text = "Ruta";
            this.chkRuta.UseVisualStyleBackColor = true;
            this.chkRuta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkRuta_KeyDown);
            // 
            // chkListaDePrecios
            // 
            this.chkListaDePrecios.AutoSize = true;
            this.chkListaDePrecios.Location = new System.Drawing.Point(28, 33);
            this.chkListaDePrecios.Name = "chkListaDePrecios";
            this.chkListaDePrecios.Size = new System.Drawing.Size(139, 24);
            this.chkListaDePrecios.TabIndex = 0;
            this.chkListaDePrecios.Text = "Lista de precios";
            this.chkListaDePrecios.UseVisualStyleBackColor = true;
            this.chkListaDePrecios.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkListaDePrecios_KeyDown);
            // 
            // gpbAgrupaciones
            // 
            this.gpbAgrupaciones.Controls.Add(this.trvAgrupacionesClientes);
            this.gpbAgrupaciones.Location = new System.Drawing.Point(26, 36);
            this.gpbAgrupaciones.Name = "gpbAgrupaciones";
            this.gpbAgrupaciones.Size = new System.Drawing.Size(471, 642);
            this.gpbAgrupaciones.TabIndex = 1;
            this.gpbAgrupaciones.TabStop = false;
            this.gpbAgrupaciones.Text = "Agrupaciones";
            // 
            // trvAgrupacionesClientes
            // 
            this.trvAgrupacionesClientes.CheckBoxes = true;
            this.trvAgrupacionesClientes.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.trvAgrupacionesClientes.ItemHeight = 40;
            this.trvAgrupacionesClientes.Location = new System.Drawing.Point(22, 31);
            this.trvAgrupacionesClientes.Name = "trvAgrupacionesClientes";
            this.trvAgrupacionesClientes.ShowLines = false;
            this.trvAgrupacionesClientes.ShowPlusMinus = false;
            this.trvAgrupacionesClientes.Size = new System.Drawing.Size(426, 598);
            this.trvAgrupacionesClientes.TabIndex = 0;
            this.trvAgrupacionesClientes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvAgrupacionesClientes_KeyDown);
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(534, 254);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(58, 20);
            this.lblFecha.TabIndex = 2;
            this.lblFecha.Text = "Fecha:";
            // 
            // lblClientes
            // 
            this.lblClientes.AutoSize = true;
            this.lblClientes.Location = new System.Drawing.Point(22, 9);
            this.lblClientes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientes.Name = "lblClientes";
            this.lblClientes.Size = new System.Drawing.Size(66, 20);
            this.lblClientes.TabIndex = 0;
            this.lblClientes.Text = "Clientes";
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnSalir.Location = new System.Drawing.Point(538, 605);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(190, 60);
            this.btnSalir.TabIndex = 6;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.Azure;
            this.btnAceptar.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnAceptar.Location = new System.Drawing.Point(538, 531);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(190, 60);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // dtpFecClientes
            // 
            this.dtpFecClientes.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecClientes.Location = new System.Drawing.Point(598, 249);
            this.dtpFecClientes.Name = "dtpFecClientes";
            this.dtpFecClientes.Size = new System.Drawing.Size(130, 26);
            this.dtpFecClientes.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(538, 75);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(190, 156);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // FrmAC021Clientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(763, 694);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dtpFecClientes);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.gpbOpciones);
            this.Controls.Add(this.gpbAgrupaciones);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.lblClientes);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC021Clientes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualizar Dependencia - Clientes";
            this.Load += new System.EventHandler(this.FrmAC021Clientes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            this.gpbOpciones.ResumeLayout(false);
            this.gpbOpciones.PerformLayout();
            this.gpbAgrupaciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gpbOpciones;
        private System.Windows.Forms.CheckBox chkContactos;
        private System.Windows.Forms.CheckBox chkEstatus;
        private System.Windows.Forms.CheckBox chkDatosDeCredito;
        private System.Windows.Forms.CheckBox chkRuta;
        private System.Windows.Forms.CheckBox chkListaDePrecios;
        private System.Windows.Forms.GroupBox gpbAgrupaciones;
        private System.Windows.Forms.TreeView trvAgrupacionesClientes;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.Label lblClientes;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.DateTimePicker dtpFecClientes;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
