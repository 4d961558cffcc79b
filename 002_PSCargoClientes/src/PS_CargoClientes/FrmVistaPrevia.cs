/*
 * Asks the user to confirm a charge before anything is saved. The grid shows the DataTable passed
 * in, and the label states its row count; for example, 12 rows read "¿Generar el cargo a estos 12
 * clientes?". bandera is the dialog's only result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PS_CargoClientes
{
    /// <summary>
    /// Lists the customers chosen by FrmCargoCliente and asks to confirm the charge. bandera is
    /// true only when the user confirms (F10 or the save button); Esc or the exit button leave it
    /// false and nothing is saved.
    /// </summary>
    public class FrmVistaPrevia : Form
    {
        public bool bandera;

        private Label lblPregunta;
        private DataGridView dgvClientes;
        private Button btnGrabar;
        private Button btnSalir;

        public FrmVistaPrevia(DataTable clientes)
        {
            InitializeComponent();
            KeyPreview = true;
            // Starts false, so closing the window from its title bar counts as not confirmed.
            bandera = false;
            dgvClientes.DataSource = clientes;
            lblPregunta.Text = "¿Generar el cargo a estos " + clientes.Rows.Count + " clientes?";
        }

        private void InitializeComponent()
        {
            this.lblPregunta = new Label();
            this.dgvClientes = new DataGridView();
            this.btnGrabar = new Button();
            this.btnSalir = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClientes)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPregunta
            // 
            this.lblPregunta.AutoSize = true;
            this.lblPregunta.Location = new Point(12, 12);
            this.lblPregunta.Name = "lblPregunta";
            // 
            // dgvClientes
            // 
            this.dgvClientes.AllowUserToAddRows = false;
            this.dgvClientes.AllowUserToDeleteRows = false;
            this.dgvClientes.ReadOnly = true;
            this.dgvClientes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvClientes.Location = new Point(12, 40);
            this.dgvClientes.Name = "dgvClientes";
            this.dgvClientes.Size = new Size(300, 300);
            this.dgvClientes.TabIndex = 2;
            // 
            // btnGrabar
            // 
            this.btnGrabar.Image = PS_CargoClientes.Properties.Resources.Guardar64;
            this.btnGrabar.Location = new Point(325, 40);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new Size(90, 80);
            this.btnGrabar.TabIndex = 0;
            this.btnGrabar.Text = "F10 Grabar";
            this.btnGrabar.TextAlign = ContentAlignment.BottomCenter;
            this.btnGrabar.Click += new EventHandler(this.btnGrabar_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.Image = PS_CargoClientes.Properties.Resources.Salir64;
            this.btnSalir.Location = new Point(325, 260);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(90, 80);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "Esc Salir";
            this.btnSalir.TextAlign = ContentAlignment.BottomCenter;
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            // 
            // FrmVistaPrevia
            // 
            this.BackColor = Color.AliceBlue;
            this.ClientSize = new Size(428, 352);
            this.Controls.Add(this.lblPregunta);
            this.Controls.Add(this.dgvClientes);
            this.Controls.Add(this.btnGrabar);
            this.Controls.Add(this.btnSalir);
            this.Font = new Font("Calibri", 12F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVistaPrevia";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "VISTA PREVIA DEL CARGO";
            this.KeyDown += new KeyEventHandler(this.FrmVistaPrevia_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClientes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            bandera = true;
            Close();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            bandera = false;
            Close();
        }

        private void FrmVistaPrevia_KeyDown(object sender, KeyEventArgs e)
        {
            // Because KeyPreview is set, F10 and Esc reach this handler from any control, and it
            // reuses the button handlers so the keys and buttons behave the same.
            if (e.KeyCode == Keys.F10)
                btnGrabar_Click(sender, e);
            if (e.KeyCode == Keys.Escape)
                btnSalir_Click(sender, e);
        }
    }
}
