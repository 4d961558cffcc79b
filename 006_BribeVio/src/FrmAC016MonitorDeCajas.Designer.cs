namespace BribeVio
{
    partial class FrmAC016MonitorDeCajas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC016MonitorDeCajas));
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.dgvCajas = new System.Windows.Forms.DataGridView();
            this.cmbDependencia = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radTodas = new System.Windows.Forms.RadioButton();
            this.radDependencia = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCajas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnSalir.Location = new System.Drawing.Point(457, 78);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(190, 60);
            this.btnSalir.TabIndex = 3;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.Azure;
            this.btnAceptar.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnAceptar.Location = new System.Drawing.Point(457, 12);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(190, 60);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // dgvCajas
            // 
            this.dgvCajas.AllowUserToAddRows = false;
            this.dgvCajas.AllowUserToDeleteRows = false;
            this.dgvCajas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCajas.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCajas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCajas.Location = new System.Drawing.Point(29, 149);
            this.dgvCajas.Name = "dgvCajas";
            this.dgvCajas.ReadOnly = true;
            this.dgvCajas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCajas.Size = new System.Drawing.Size(941, 559);
            this.dgvCajas.TabIndex = 4;
            this.dgvCajas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCajas_CellDoubleClick);
            this.dgvCajas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCajas_KeyDown);
            // 
            // cmbDependencia
            // 
            this.cmbDependencia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDependencia.FormattingEnabled = true;
            this.cmbDependencia.Location = new System.Drawing.Point(157, 29);
            this.cmbDependencia.Name = "cmbDependencia";
            this.cmbDependencia.Size = new System.Drawing.Size(269, 28);
            this.cmbDependencia.TabIndex = 1;
            this.cmbDependencia.SelectedIndexChanged += new System.EventHandler(this.cmbDependencia_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BribeVio.Properties.Resources.LogoFondoAC;
            this.pictureBox1.Location = new System.Drawing.Point(706, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(264, 126);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // radTodas
            // 
            this.radTodas.AutoSize = true;
            this.radTodas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radTodas.Location = new System.Drawing.Point(29, 73);
            this.radTodas.Name = "radTodas";
            this.radTodas.Size = new System.Drawing.Size(71, 24);
            this.radTodas.TabIndex = 9;
            this.radTodas.Text = "Todas";
            this.radTodas.UseVisualStyleBackColor = true;
            this.radTodas.CheckedChanged += new System.EventHandler(this.radTodas_CheckedChanged);
            // 
            // radDependencia
            // 
            this.radDependencia.AutoSize = true;
            this.radDependencia.Checked = true;
            this.radDependencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radDependencia.Location = new System.Drawing.Point(29, 30);
            this.radDependencia.Name = "radDependencia";
            this.radDependencia.Size = new System.Drawing.Size(126, 24);
            this.radDependencia.TabIndex = 8;
            this.radDependencia.TabStop = true;
            this.radDependencia.Text = "Dependencia:";
            this.radDependencia.UseVisualStyleBackColor = true;
            this.radDependencia.CheckedChanged += new System.EventHandler(this.radDependencia_CheckedChanged);
            // 
            // FrmAC016MonitorDeCajas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(994, 724);
            this.Controls.Add(this.radTodas);
            this.Controls.Add(this.radDependencia);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.dgvCajas);
            this.Controls.Add(this.cmbDependencia);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmAC016MonitorDeCajas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitor de Cajas";
            this.Load += new System.EventHandler(this.FrmAC016MonitorDeCajas_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAC016MonitorDeCajas_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCajas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.DataGridView dgvCajas;
        private System.Windows.Forms.ComboBox cmbDependencia;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton radTodas;
        private System.Windows.Forms.RadioButton radDependencia;
    }
}
