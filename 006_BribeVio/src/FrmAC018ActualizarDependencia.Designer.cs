namespace BribeVio
{
    partial class FrmAC018ActualizarDependencia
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC018ActualizarDependencia));
            this.gpbEnvios = new System.Windows.Forms.GroupBox();
            this.btnProveedores = new System.Windows.Forms.Button();
            this.btnClientes = new System.Windows.Forms.Button();
            this.btnArticulos = new System.Windows.Forms.Button();
            this.btnPrecios = new System.Windows.Forms.Button();
            this.btnPoliticas = new System.Windows.Forms.Button();
            this.btnFormatosDeDocumentos = new System.Windows.Forms.Button();
            this.cmbDependencias = new System.Windows.Forms.ComboBox();
            this.radTodas = new System.Windows.Forms.RadioButton();
            this.radDependencia = new System.Windows.Forms.RadioButton();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnLimpiarPaquete = new System.Windows.Forms.Button();
            this.btnEnviarPaquete = new System.Windows.Forms.Button();
            this.btnconsultarPaquete = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gpbEnvios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbEnvios
            // 
            this.gpbEnvios.Controls.Add(this.btnProveedores);
            this.gpbEnvios.Controls.Add(this.btnClientes);
            this.gpbEnvios.Controls.Add(this.btnArticulos);
            this.gpbEnvios.Controls.Add(this.btnPrecios);
            this.gpbEnvios.Controls.Add(this.btnPoliticas);
            this.gpbEnvios.Controls.Add(this.btnFormatosDeDocumentos);
            this.gpbEnvios.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbEnvios.Location = new System.Drawing.Point(12, 104);
            this.gpbEnvios.Name = "gpbEnvios";
            this.gpbEnvios.Size = new System.Drawing.Size(299, 248);
            this.gpbEnvios.TabIndex = 3;
            this.gpbEnvios.TabStop = false;
            this.gpbEnvios.Text = "Envíos";
            // 
            // btnProveedores
            // 
            this.btnProveedores.BackColor = System.Drawing.Color.Azure;
            this.btnProveedores.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnProveedores.Location = new System.Drawing.Point(160, 180);
            this.btnProveedores.Name = "btnProveedores";
            this.btnProveedores.Size = new System.Drawing.Size(120, 60);
            this.btnProveedores.TabIndex = 5;
            this.btnProveedores.Text = "Proveedores";
            this.btnProveedores.UseVisualStyleBackColor = false;
            this.btnProveedores.Click += new System.EventHandler(this.btnProveedores_Click);
            // 
            // btnClientes
            // 
            this.btnClientes.BackColor = System.Drawing.Color.Azure;
            this.btnClientes.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnClientes.Location = new System.Drawing.Point(16, 180);
            this.btnClientes.Name = "btnClientes";
            this.btnClientes.Size = new System.Drawing.Size(120, 60);
            this.btnClientes.TabIndex = 2;
            this.btnClientes.Text = "Clientes";
            this.btnClientes.UseVisualStyleBackColor = false;
            this.btnClientes.Click += new System.EventHandler(this.btnClientes_Click);
            // 
            // btnArticulos
            // 
            this.btnArticulos.BackColor = System.Drawing.Color.Azure;
            this.btnArticulos.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnArticulos.Location = new System.Drawing.Point(160, 103);
            this.btnArticulos.Name = "btnArticulos";
            this.btnArticulos.Size = new System.Drawing.Size(120, 60);
            this.btnArticulos.TabIndex = 4;
            this.btnArticulos.Text = "Artículos";
            this.btnArticulos.UseVisualStyleBackColor = false;
            this.btnArticulos.Click += new System.EventHandler(this.btnArticulos_Click);
            // 
            // btnPrecios
            // 
            this.btnPrecios.BackColor = System.Drawing.Color.Azure;
            this.btnPrecios.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnPrecios.Location = new System.Drawing.Point(16, 103);
            this.btnPrecios.Name = "btnPrecios";
            this.btnPrecios.Size = new System.Drawing.Size(120, 60);
            this.btnPrecios.TabIndex = 1;
            this.btnPrecios.Text = "Precios";
            this.btnPrecios.UseVisualStyleBackColor = false;
            this.btnPrecios.Click += new System.EventHandler(this.btnPrecios_Click);
            // 
            // btnPoliticas
            // 
            this.btnPoliticas.BackColor = System.Drawing.Color.Azure;
            this.btnPoliticas.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnPoliticas.Location = new System.Drawing.Point(160, 25);
            this.btnPoliticas.Name = "btnPoliticas";
            this.btnPoliticas.Size = new System.Drawing.Size(120, 60);
            this.btnPoliticas.TabIndex = 3;
            this.btnPoliticas.Text = "Políticas";
            this.btnPoliticas.UseVisualStyleBackColor = false;
            this.btnPoliticas.Click += new System.EventHandler(this.btnPoliticas_Click);
            // 
            // btnFormatosDeDocumentos
            // 
            this.btnFormatosDeDocumentos.BackColor = System.Drawing.Color.Azure;
            this.btnFormatosDeDocumentos.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnFormatosDeDocumentos.Location = new System.Drawing.Point(16, 25);
            this.btnFormatosDeDocumentos.Name = "btnFormatosDeDocumentos";
            this.btnFormatosDeDocumentos.Size = new System.Drawing.Size(120, 60);
            this.btnFormatosDeDocumentos.TabIndex = 0;
            this.btnFormatosDeDocumentos.Text = "Formatos de documentos";
            this.btnFormatosDeDocumentos.UseVisualStyleBackColor = false;
            this.btnFormatosDeDocumentos.Click += new System.EventHandler(this.btnFormatosDeDocumentos_Click);
            // 
            // cmbDependencias
            // 
            this.cmbDependencias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDependencias.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDependencias.FormattingEnabled = true;
            this.cmbDependencias.Location = new System.Drawing.Point(162, 7);
            this.cmbDependencias.Name = "cmbDependencias";
            this.cmbDependencias.Size = new System.Drawing.Size(410, 28);
            this.cmbDependencias.TabIndex = 2;
            // 
            // radTodas
            // 
            this.radTodas.AutoSize = true;
            this.radTodas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radTodas.Location = new System.Drawing.Point(12, 48);
            this.radTodas.Name = "radTodas";
            this.radTodas.Size = new System.Drawing.Size(71, 24);
            this.radTodas.TabIndex = 1;
            this.radTodas.TabStop = true;
            this.radTodas.Text = "Todas";
            this.radTodas.UseVisualStyleBackColor = true;
            this.radTodas.CheckedChanged += new System.EventHandler(this.radTodas_CheckedChanged);
            // 
            // radDependencia
            // 
            this.radDependencia.AutoSize = true;
            this.radDependencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radDependencia.Location = new System.Drawing.Point(12, 8);
            this.radDependencia.Name = "radDependencia";
            this.radDependencia.Size = new System.Drawing.Size(126, 24);
            this.radDependencia.TabIndex = 0;
            this.radDependencia.TabStop = true;
            this.radDependencia.Text = "Dependencia:";
            this.radDependencia.UseVisualStyleBackColor = true;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.Location = new System.Drawing.Point(452, 284);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(120, 60);
            this.btnSalir.TabIndex = 7;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnLimpiarPaquete
            // 
            this.btnLimpiarPaquete.BackColor = System.Drawing.Color.Azure;
            this.btnLimpiarPaquete.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnLimpiarPaquete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLimpiarPaquete.Location = new System.Drawing.Point(326, 284);
            this.btnLimpiarPaquete.Name = "btnLimpiarPaquete";
            this.btnLimpiarPaquete.Size = new System.Drawing.Size(120, 60);
            this.btnLimpiarPaquete.TabIndex = 5;
            this.btnLimpiarPaquete.Text = "Limpiar Paquete";
            this.btnLimpiarPaquete.UseVisualStyleBackColor = false;
            this.btnLimpiarPaquete.Click += new System.EventHandler(this.btnLimpiarPaquete_Click);
            // 
            // btnEnviarPaquete
            // 
            this.btnEnviarPaquete.BackColor = System.Drawing.Color.Azure;
            this.btnEnviarPaquete.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnEnviarPaquete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviarPaquete.Location = new System.Drawing.Point(452, 207);
            this.btnEnviarPaquete.Name = "btnEnviarPaquete";
            this.btnEnviarPaquete.Size = new System.Drawing.Size(120, 60);
            this.btnEnviarPaquete.TabIndex = 6;
            this.btnEnviarPaquete.Text = "Enviar Paquete";
            this.btnEnviarPaquete.UseVisualStyleBackColor = false;
            this.btnEnviarPaquete.Click += new System.EventHandler(this.btnEnviarPaquete_Click);
            // 
            // btnconsultarPaquete
            // 
            this.btnconsultarPaquete.BackColor = System.Drawing.Color.Azure;
            this.btnconsultarPaquete.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnconsultarPaquete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnconsultarPaquete.Location = new System.Drawing.Point(326, 207);
            this.btnconsultarPaquete.Name = "btnconsultarPaquete";
            this.btnconsultarPaquete.Size = new System.Drawing.Size(120, 60);
            this.btnconsultarPaquete.TabIndex = 4;
            this.btnconsultarPaquete.Text = "Consultar Paquete";
            this.btnconsultarPaquete.UseVisualStyleBackColor = false;
            this.btnconsultarPaquete.Click += new System.EventHandler(this.btnconsultarPaquete_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BribeVio.Properties.Resources.LogoFondoAC;
            this.pictureBox1.Location = new System.Drawing.Point(351, 70);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 90);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // FrmAC018ActualizarDependencia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(590, 370);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnLimpiarPaquete);
            this.Controls.Add(this.btnEnviarPaquete);
            this.Controls.Add(this.btnconsultarPaquete);
            this.Controls.Add(this.gpbEnvios);
            this.Controls.Add(this.cmbDependencias);
            this.Controls.Add(this.radTodas);
            this.Controls.Add(this.radDependencia);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC018ActualizarDependencia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualizar Dependencia";
            this.Load += new System.EventHandler(this.FrmAC018ActualizarDependencia_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            this.gpbEnvios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gpbEnvios;
        private System.Windows.Forms.Button btnProveedores;
        private System.Windows.Forms.Button btnClientes;
        private System.Windows.Forms.Button btnArticulos;
        private System.Windows.Forms.Button btnPrecios;
        private System.Windows.Forms.Button btnPoliticas;
        private System.Windows.Forms.Button btnFormatosDeDocumentos;
        private System.Windows.Forms.ComboBox cmbDependencias;
        private System.Windows.Forms.RadioButton radTodas;
        private System.Windows.Forms.RadioButton radDependencia;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnLimpiarPaquete;
        private System.Windows.Forms.Button btnEnviarPaquete;
        private System.Windows.Forms.Button btnconsultarPaquete;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
