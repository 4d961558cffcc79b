namespace PSDefinicionImpuestos
{
    partial class FrmReporte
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReporte));
            this.btnGuardar = new System.Windows.Forms.Button();
            this.cmbZoom = new System.Windows.Forms.ComboBox();
            this.axViewPro1 = new AxVIEWPR32Lib.AxViewPro();
            this.lblNumeroPagina = new System.Windows.Forms.Label();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnPaginaFinal = new System.Windows.Forms.Button();
            this.btnPáginaSiguiente = new System.Windows.Forms.Button();
            this.btnPaginaAnterior = new System.Windows.Forms.Button();
            this.btnPaginaInicial = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.axViewPro1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnGuardar
            // 
            this.btnGuardar.Image = global::PSDefinicionImpuestos.Properties.Resources.Guardar64;
            this.btnGuardar.Location = new System.Drawing.Point(491, 8);
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(89, 66);
            this.btnGuardar.TabIndex = 26;
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // cmbZoom
            // 
            this.cmbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoom.FormattingEnabled = true;
            this.cmbZoom.Location = new System.Drawing.Point(587, 47);
            this.cmbZoom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbZoom.Name = "cmbZoom";
            this.cmbZoom.Size = new System.Drawing.Size(121, 27);
            this.cmbZoom.TabIndex = 27;
            this.cmbZoom.SelectedIndexChanged += new System.EventHandler(this.cmbZoom_SelectedIndexChanged);
            // 
            // axViewPro1
            // 
            this.axViewPro1.Enabled = true;
            this.axViewPro1.Location = new System.Drawing.Point(12, 88);
            this.axViewPro1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.axViewPro1.Name = "axViewPro1";
            this.axViewPro1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axViewPro1.OcxState")));
            this.axViewPro1.Size = new System.Drawing.Size(892, 574);
            this.axViewPro1.TabIndex = 20;
            // 
            // lblNumeroPagina
            // 
            this.lblNumeroPagina.AutoSize = true;
            this.lblNumeroPagina.Location = new System.Drawing.Point(694, 634);
            this.lblNumeroPagina.Name = "lblNumeroPagina";
            this.lblNumeroPagina.Size = new System.Drawing.Size(49, 19);
            this.lblNumeroPagina.TabIndex = 29;
            this.lblNumeroPagina.Text = "label1";
            // 
            // btnSalir
            // 
            this.btnSalir.Image = global::PSDefinicionImpuestos.Properties.Resources.Salir64;
            this.btnSalir.Location = new System.Drawing.Point(715, 8);
            this.btnSalir.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(89, 66);
            this.btnSalir.TabIndex = 28;
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnPaginaFinal
            // 
            this.btnPaginaFinal.Image = global::PSDefinicionImpuestos.Properties.Resources.Fin64;
            this.btnPaginaFinal.Location = new System.Drawing.Point(395, 8);
            this.btnPaginaFinal.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnPaginaFinal.Name = "btnPaginaFinal";
            this.btnPaginaFinal.Size = new System.Drawing.Size(89, 66);
            this.btnPaginaFinal.TabIndex = 25;
            this.btnPaginaFinal.UseVisualStyleBackColor = true;
            this.btnPaginaFinal.Click += new System.EventHandler(this.btnPaginaFinal_Click);
            // 
            // btnPáginaSiguiente
            // 
            this.btnPáginaSiguiente.Image = global::PSDefinicionImpuestos.Properties.Resources.Derecha64;
            this.btnPáginaSiguiente.Location = new System.Drawing.Point(299, 8);
            this.btnPáginaSiguiente.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnPáginaSiguiente.Name = "btnPáginaSiguiente";
            this.btnPáginaSiguiente.Size = new System.Drawing.Size(89, 66);
            this.btnPáginaSiguiente.TabIndex = 24;
            this.btnPáginaSiguiente.UseVisualStyleBackColor = true;
            this.btnPáginaSiguiente.Click += new System.EventHandler(this.btnPáginaSiguiente_Click);
            // 
            // btnPaginaAnterior
            // 
            this.btnPaginaAnterior.Image = global::PSDefinicionImpuestos.Properties.Resources.Izquierda64;
            this.btnPaginaAnterior.Location = new System.Drawing.Point(203, 8);
            this.btnPaginaAnterior.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnPaginaAnterior.Name = "btnPaginaAnterior";
            this.btnPaginaAnterior.Size = new System.Drawing.Size(89, 66);
            this.btnPaginaAnterior.TabIndex = 23;
            this.btnPaginaAnterior.UseVisualStyleBackColor = true;
            this.btnPaginaAnterior.Click += new System.EventHandler(this.btnPaginaAnterior_Click);
            // 
            // btnPaginaInicial
            // 
            this.btnPaginaInicial.Image = global::PSDefinicionImpuestos.Properties.Resources.Inicio64;
            this.btnPaginaInicial.Location = new System.Drawing.Point(107, 8);
            this.btnPaginaInicial.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnPaginaInicial.Name = "btnPaginaInicial";
            this.btnPaginaInicial.Size = new System.Drawing.Size(89, 66);
            this.btnPaginaInicial.TabIndex = 22;
            this.btnPaginaInicial.UseVisualStyleBackColor = true;
            this.btnPaginaInicial.Click += new System.EventHandler(this.btnPaginaInicial_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Image = global::PSDefinicionImpuestos.Properties.Resources.Imprimir64;
            this.btnImprimir.Location = new System.Drawing.Point(11, 8);
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(89, 66);
            this.btnImprimir.TabIndex = 21;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // FrmReporte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(822, 661);
            this.Controls.Add(this.lblNumeroPagina);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.cmbZoom);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnPaginaFinal);
            this.Controls.Add(this.btnPáginaSiguiente);
            this.Controls.Add(this.btnPaginaAnterior);
            this.Controls.Add(this.btnPaginaInicial);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.axViewPro1);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximumSize = new System.Drawing.Size(828, 685);
            this.MinimumSize = new System.Drawing.Size(828, 685);
            this.Name = "FrmReporte";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VISTA PRELIMINAR";
            this.Load += new System.EventHandler(this.FrmReporte_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmReporte_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.axViewPro1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.ComboBox cmbZoom;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnPaginaFinal;
        private System.Windows.Forms.Button btnPáginaSiguiente;
        private System.Windows.Forms.Button btnPaginaAnterior;
        private System.Windows.Forms.Button btnPaginaInicial;
        private System.Windows.Forms.Button btnImprimir;
        private AxVIEWPR32Lib.AxViewPro axViewPro1;
        private System.Windows.Forms.Label lblNumeroPagina;
    }
}
