namespace BribeVio {
    partial class FrmAC020Precios
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC020Precios));
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.gpbPreciosAActualizar = new System.Windows.Forms.GroupBox();
            this.chkRestriccionesDeVenta = new System.Windows.Forms.CheckBox();
            this.chkOfertas = new System.Windows.Forms.CheckBox();
            this.chkListasDePrecios = new System.Windows.Forms.CheckBox();
            this.chkPreciosDeCatalogo = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gpbPreciosAActualizar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.Location = new System.Drawing.Point(328, 145);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(190, 60);
            this.btnSalir.TabIndex = 2;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.Azure;
            this.btnAceptar.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnAceptar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.Location = new System.Drawing.Point(328, 58);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(190, 60);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // gpbPreciosAActualizar
            // 
            this.gpbPreciosAActualizar.Controls.Add(this.chkRestriccionesDeVenta);
            this.gpbPreciosAActualizar.Controls.Add(this.chkOfertas);
            this.gpbPreciosAActualizar.Controls.Add(this.chkListasDePrecios);
            this.gpbPreciosAActualizar.Controls.Add(this.chkPreciosDeCatalogo);
            this.gpbPreciosAActualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbPreciosAActualizar.Location = new System.Drawing.Point(23, 21);
            this.gpbPreciosAActualizar.Name = "gpbPreciosAActualizar";
            this.gpbPreciosAActualizar.Size = new System.Drawing.Size(255, 207);
            this.gpbPreciosAActualizar.TabIndex = 0;
            this.gpbPreciosAActualizar.TabStop = false;
            this.gpbPreciosAActualizar.Text = "Precios a Actualizar";
            // 
            // chkRestriccionesDeVenta
            // 
            this.chkRestriccionesDeVenta.AutoSize = true;
            this.chkRestriccionesDeVenta.Location = new System.Drawing.Point(17, 160);
            this.chkRestriccionesDeVenta.Name = "chkRestriccionesDeVenta";
            this.chkRestriccionesDeVenta.Size = new System.Drawing.Size(189, 24);
            this.chkRestriccionesDeVenta.TabIndex = 3;
            this.chkRestriccionesDeVenta.Text = "Restricciones de venta";
            this.chkRestriccionesDeVenta.UseVisualStyleBackColor = true;
            this.chkRestriccionesDeVenta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkRestriccionesDeVenta_KeyDown);
            // 
            // chkOfertas
            // 
            this.chkOfertas.AutoSize = true;
            this.chkOfertas.Location = new System.Drawing.Point(17, 119);
            this.chkOfertas.Name = "chkOfertas";
            this.chkOfertas.Size = new System.Drawing.Size(81, 24);
            this.chkOfertas.TabIndex = 2;
            this.chkOfertas.Text = "Ofertas";
            this.chkOfertas.UseVisualStyleBackColor = true;
            this.chkOfertas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkOfertas_KeyDown);
            // 
            // chkListasDePrecios
            // 
            this.chkListasDePrecios.AutoSize = true;
            this.chkListasDePrecios.Location = new System.Drawing.Point(17, 78);
            this.chkListasDePrecios.Name = "chkListasDePrecios";
            this.chkListasDePrecios.Size = new System.Drawing.Size(147, 24);
            this.chkListasDePrecios.TabIndex = 1;
            this.chkListasDePrecios.Text = "Listas de precios";
            this.chkListasDePrecios.UseVisualStyleBackColor = true;
            this.chkListasDePrecios.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkListasDePrecios_KeyDown);
            // 
            // chkPreciosDeCatalogo
            // 
            this.chkPreciosDeCatalogo.AutoSize = true;
            this.chkPreciosDeCatalogo.Location = new System.Drawing.Point(17, 37);
            this.chkPreciosDeCatalogo.Name = "chkPreciosDeCatalogo";
            this.chkPreciosDeCatalogo.Size = new System.Drawing.Size(167, 24);
            this.chkPreciosDeCatalogo.TabIndex = 0;
            this.chkPreciosDeCatalogo.Text = "Precios de catálogo";
            this.chkPreciosDeCatalogo.UseVisualStyleBackColor = true;
            this.chkPreciosDeCatalogo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkPreciosDeCatalogo_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BribeVio.Properties.Resources.AC_Bolitas2;
            this.pictureBox1.Location = new System.Drawing.Point(307, 244);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(237, 114);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // FrmAC020Precios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(590, 370);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.gpbPreciosAActualizar);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC020Precios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualizar Dependencia - Precios";
            this.Load += new System.EventHandler(this.FrmAC020Precios_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            this.gpbPreciosAActualizar.ResumeLayout(false);
            this.gpbPreciosAActualizar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.GroupBox gpbPreciosAActualizar;
        private System.Windows.Forms.CheckBox chkRestriccionesDeVenta;
        private System.Windows.Forms.CheckBox chkOfertas;
        private System.Windows.Forms.CheckBox chkListasDePrecios;
        private System.Windows.Forms.CheckBox chkPreciosDeCatalogo;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
