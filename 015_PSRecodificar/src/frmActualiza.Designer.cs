namespace PS_Recodificar
{
    partial class frmActualiza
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActualiza));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCodActual = new System.Windows.Forms.TextBox();
            this.txtCodigoNuevo = new System.Windows.Forms.TextBox();
            this.Barra = new System.Windows.Forms.ProgressBar();
            this.lblDescrip = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnGrabar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(20, 13);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código Actual ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(20, 74);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Código Nuevo ";
            // 
            // txtCodActual
            // 
            this.txtCodActual.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtCodActual.Location = new System.Drawing.Point(140, 10);
            this.txtCodActual.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.txtCodActual.MaxLength = 20;
            this.txtCodActual.Name = "txtCodActual";
            this.txtCodActual.Size = new System.Drawing.Size(384, 26);
            this.txtCodActual.TabIndex = 0;
            this.txtCodActual.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodActual_KeyDown);
            // 
            // txtCodigoNuevo
            // 
            this.txtCodigoNuevo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtCodigoNuevo.Location = new System.Drawing.Point(140, 74);
            this.txtCodigoNuevo.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.txtCodigoNuevo.MaxLength = 20;
            this.txtCodigoNuevo.Name = "txtCodigoNuevo";
            this.txtCodigoNuevo.Size = new System.Drawing.Size(384, 26);
            this.txtCodigoNuevo.TabIndex = 1;
            // 
            // Barra
            // 
            this.Barra.Location = new System.Drawing.Point(14, 111);
            this.Barra.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Barra.Name = "Barra";
            this.Barra.Size = new System.Drawing.Size(759, 33);
            this.Barra.TabIndex = 3;
            // 
            // lblDescrip
            // 
            this.lblDescrip.AutoSize = true;
            this.lblDescrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblDescrip.Location = new System.Drawing.Point(54, 46);
            this.lblDescrip.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblDescrip.Name = "lblDescrip";
            this.lblDescrip.Size = new System.Drawing.Size(0, 20);
            this.lblDescrip.TabIndex = 0;
            // 
            // btnSalir
            // 
            this.btnSalir.Font = new System.Drawing.Font("Calibri", 12F);
            this.btnSalir.Image = global::PS_Recodificar.Properties.Resources.Salir64;
            this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSalir.Location = new System.Drawing.Point(717, 10);
            this.btnSalir.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(83, 88);
            this.btnSalir.TabIndex = 4;
            this.btnSalir.Text = "ESC";
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSalir, "Salir");
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Font = new System.Drawing.Font("Calibri", 12F);
            this.btnBuscar.Image = global::PS_Recodificar.Properties.Resources.CodBarras64;
            this.btnBuscar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBuscar.Location = new System.Drawing.Point(531, 10);
            this.btnBuscar.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(83, 88);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.Text = "F7";
            this.btnBuscar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBuscar, "Busca Artículo");
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnGrabar
            // 
            this.btnGrabar.Font = new System.Drawing.Font("Calibri", 12F);
            this.btnGrabar.Image = global::PS_Recodificar.Properties.Resources.Guardar64;
            this.btnGrabar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrabar.Location = new System.Drawing.Point(624, 10);
            this.btnGrabar.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new System.Drawing.Size(83, 88);
            this.btnGrabar.TabIndex = 3;
            this.btnGrabar.Text = "F10";
            this.btnGrabar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnGrabar, "Cambiar Código");
            this.btnGrabar.UseVisualStyleBackColor = true;
            this.btnGrabar.Click += new System.EventHandler(this.btnGrabar_Click);
            // 
            // frmActualiza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(14F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(801, 157);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.Barra);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.btnGrabar);
            this.Controls.Add(this.txtCodigoNuevo);
            this.Controls.Add(this.txtCodActual);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblDescrip);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.Name = "frmActualiza";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RECODIFICAR ARTÍCULO";
            this.Load += new System.EventHandler(this.frmActualiza_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmActualiza_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCodActual;
        private System.Windows.Forms.TextBox txtCodigoNuevo;
        private System.Windows.Forms.Button btnGrabar;
        private System.Windows.Forms.ProgressBar Barra;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Label lblDescrip;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
