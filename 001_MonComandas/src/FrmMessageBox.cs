/*
 * Asks a two-line yes/no question on behalf of a FrmMostrarComanda; both texts are joined with a
 * line break into one bold label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MonComandas
{
    /// <summary>
    /// Pregunta de dos renglones con Sí / No; "Sí" pone bCerrarComanda del detalle que la abrió.
    /// </summary>
    public class FrmMessageBox : Form
    {
        private FrmMostrarComanda frm_parent;

        public FrmMessageBox(FrmMostrarComanda frmparent, string sRenglon1, string sRenglon2)
        {
            frm_parent = frmparent;
            InitializeComponent();
            lblMensaje.Text = sRenglon1 + Environment.NewLine + sRenglon2;
        }

        private void bttnSi_Click(object sender, EventArgs e)
        {
            // Only Sí writes the parent's flag. No, Esc (the CancelButton) or closing the window
            // leave it as it was, and nothing here sets it back to false.
            frm_parent.bCerrarComanda = true;
            Close();
        }

        private void bttnNo_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new System.Windows.Forms.Label();
            this.bttnSi = new System.Windows.Forms.Button();
            this.bttnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblMensaje.Location = new System.Drawing.Point(12, 12);
            this.lblMensaje.Size = new System.Drawing.Size(376, 70);
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bttnSi.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bttnSi.Location = new System.Drawing.Point(60, 95);
            this.bttnSi.Name = "bttnSi";
            this.bttnSi.Size = new System.Drawing.Size(120, 50);
            this.bttnSi.TabIndex = 0;
            this.bttnSi.Text = "Sí";
            this.bttnSi.Click += new System.EventHandler(this.bttnSi_Click);
            this.bttnNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bttnNo.Location = new System.Drawing.Point(220, 95);
            this.bttnNo.Name = "bttnNo";
            this.bttnNo.Size = new System.Drawing.Size(120, 50);
            this.bttnNo.TabIndex = 1;
            this.bttnNo.Text = "No";
            this.bttnNo.Click += new System.EventHandler(this.bttnNo_Click);
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.bttnNo;
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.bttnSi);
            this.Controls.Add(this.bttnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitor de Comandas";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.Button bttnSi;
        private System.Windows.Forms.Button bttnNo;
    }
}
