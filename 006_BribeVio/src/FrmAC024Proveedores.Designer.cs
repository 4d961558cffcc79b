namespace BribeVio
{
    partial class FrmAC024Proveedores
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC024Proveedores));
            gpbOpciones = new System.Windows.Forms.GroupBox();
            chkContactos = new System.Windows.Forms.CheckBox();
            chkDescuentos = new System.Windows.Forms.CheckBox();
            gpbAgrupaciones = new System.Windows.Forms.GroupBox();
            trvAgrupacionesProveedores = new System.Windows.Forms.TreeView();
            label1 = new System.Windows.Forms.Label();
            btnSalir = new System.Windows.Forms.Button();
            btnAceptar = new System.Windows.Forms.Button();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            gpbOpciones.SuspendLayout();
            gpbAgrupaciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // gpbOpciones
            // 
            gpbOpciones.Controls.Add(chkContactos);
            gpbOpciones.Controls.Add(chkDescuentos);
            gpbOpciones.Location = new System.Drawing.Point(528, 44);
            gpbOpciones.Name = "gpbOpciones";
            gpbOpciones.Size = new System.Drawing.Size(423, 127);
            gpbOpciones.TabIndex = 2;
            gpbOpciones.TabStop = false;
            gpbOpciones.Text = "Opciones";
            // 
            // chkContactos
            // 
            chkContactos.AutoSize = true;
            chkContactos.Location = new System.Drawing.Point(28, 76);
            chkContactos.Name = "chkContactos";
            chkContactos.Size = new System.Drawing.Size(101, 24);
            chkContactos.TabIndex = 1;
            chkContactos.Text = "Contactos";
            chkContactos.UseVisualStyleBackColor = true;
            chkContactos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkContactos_KeyDown);
            // 
            // chkDescuentos
            // 
            chkDescuentos.AutoSize = true;
            chkDescuentos.Location = new System.Drawing.Point(28, 35);
            chkDescuentos.Name = "chkDescuentos";
            chkDescuentos.Size = new System.Drawing.Size(114, 24);
            chkDescuentos.TabIndex = 0;
            chkDescuentos.Text = "Descuentos";
            chkDescuentos.UseVisualStyleBackColor = true;
            chkDescuentos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkDescuentos_KeyDown);
            // 
            // gpbAgrupaciones
            // 
            gpbAgrupaciones.Controls.Add(trvAgrupacionesProveedores);
            gpbAgrupaciones.Location = new System.Drawing.Point(26, 44);
            gpbAgrupaciones.Name = "gpbAgrupaciones";
            gpbAgrupaciones.Size = new System.Drawing.Size(471, 500);
            gpbAgrupaciones.TabIndex = 1;
            gpbAgrupaciones.TabStop = false;
            gpbAgrupaciones.Text = "Agrupaciones";
            // 
            // trvAgrupacionesProveedores
            // 
            trvAgrupacionesProveedores.CheckBoxes = true;
            trvAgrupacionesProveedores.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            trvAgrupacionesProveedores.ItemHeight = 40;
            trvAgrupacionesProveedores.Location = new System.Drawing.Point(7, 26);
            trvAgrupacionesProveedores.Name = "trvAgrupacionesProveedores";
            trvAgrupacionesProveedores.ShowLines = false;
            trvAgrupacionesProveedores.ShowPlusMinus = false;
            trvAgrupacionesProveedores.Size = new System.Drawing.Size(458, 468);
            trvAgrupacionesProveedores.TabIndex = 0;
            trvAgrupacionesProveedores.KeyDown += new System.Windows.Forms.KeyEventHandler(trvAgrupacionesProveedores_KeyDown);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(22, 10);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(98, 20);
            label1.TabIndex = 0;
            label1.Text = "Proveedores";
            // 
            // btnSalir
            // 
            btnSalir.BackColor = System.Drawing.Color.Azure;
            btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            btnSalir.Location = new System.Drawing.Point(761, 484);
            btnSalir.Name = "btnSalir";
            btnSalir.Size = new System.Drawing.Size(190, 60);
            btnSalir.TabIndex = 4;
            btnSalir.Text = "Salir";
            btnSalir.UseVisualStyleBackColor = false;
            btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAceptar
            // 
            btnAceptar.BackColor = System.Drawing.Color.Azure;
            btnAceptar.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            btnAceptar.Location = new System.Drawing.Point(528, 484);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(190, 60);
            btnAceptar.TabIndex = 3;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = false;
            btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pictureBox1
            // 
            pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pictureBox1.Image = global::BribeVio.Properties.Resources.AC_Logo;
            pictureBox1.Location = new System.Drawing.Point(574, 200);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(328, 234);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 5;
            pictureBox1.TabStop = false;
            // 
            // FrmAC024Proveedores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(990, 570);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(btnSalir);
            this.Controls.Add(btnAceptar);
            this.Controls.Add(gpbOpciones);
            this.Controls.Add(gpbAgrupaciones);
            this.Controls.Add(label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC024Proveedores";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualizar Dependencia - Proveedores";
            this.Load += new System.EventHandler(this.FrmAC024Proveedores_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            gpbOpciones.ResumeLayout(false);
            gpbOpciones.PerformLayout();
            gpbAgrupaciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox gpbOpciones;
        private System.Windows.Forms.CheckBox chkContactos;
        private System.Windows.Forms.CheckBox chkDescuentos;
        private System.Windows.Forms.GroupBox gpbAgrupaciones;
        private System.Windows.Forms.TreeView trvAgrupacionesProveedores;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.PictureBox pictureBox1;

    }
}
