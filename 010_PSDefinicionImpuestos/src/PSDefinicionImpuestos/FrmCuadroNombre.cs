/*
 * Asks for a name: the constructor clears the static nombre, and only Aceptar, the form's accept
 * button so Enter triggers it too, writes a value before closing.
 */
using System;
using System.Windows.Forms;

namespace PSDefinicionImpuestos
{
    /// <summary>
    /// Pide el nombre con el que FrmReporte graba la página actual. El nombre queda en el estático
    /// nombre al cerrar; Cancelar o Esc lo dejan vacío y no se graba nada.
    /// </summary>
    public class FrmCuadroNombre : Form
    {
        public static string nombre;

        private Label lblNombre;
        private TextBox txtNombre;
        private Button btnAceptar;
        private Button btnCancelar;

        public FrmCuadroNombre()
        {
            InitializeComponent();
            nombre = "";
        }

        private void InitializeComponent()
        {
            this.lblNombre = new Label();
            this.txtNombre = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new System.Drawing.Point(12, 15);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Text = "Nombre del archivo:";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(12, 40);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(300, 27);
            this.txtNombre.TabIndex = 0;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(126, 80);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 32);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(222, 80);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 32);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // FrmCuadroNombre
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(326, 124);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.Font = new System.Drawing.Font("Calibri", 12F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCuadroNombre";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "GUARDAR PÁGINA";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Trimmed, so a name of only spaces also leaves nombre empty.
            nombre = txtNombre.Text.Trim();
            Close();
        }
    }
}
