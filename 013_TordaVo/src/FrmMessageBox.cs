/*
 * Shows a modal two-line message. The caller calls ShowDialog and then reads bMessageResponse,
 * which is true only after "Sí" or "Aceptar".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVo
{
    /// <summary>
    /// Mensaje de dos renglones: pregunta Sí / No, o solo Aceptar.
    /// </summary>
    public class FrmMessageBox : Form
    {
        /// <summary>
        /// True cuando se contestó "Sí" (o "Aceptar").
        /// </summary>
        public bool bMessageResponse = false;

        /// <summary>
        /// With two arguments the dialog asks "Sí / No".
        /// </summary>
        public FrmMessageBox(string strRenglon1, string strRenglon2) : this(strRenglon1, strRenglon2, false)
        {
        }

        public FrmMessageBox(string strRenglon1, string strRenglon2, bool boolSoloAceptar)
        {
            InitializeComponent();
            lblMensaje.Text = strRenglon1 + Environment.NewLine + strRenglon2;
            if (boolSoloAceptar)
            {
                bttnNo.Visible = false;
                bttnSi.Text = "Aceptar";
                // Centers the lone button: (400 − 120) / 2 = 140.
                bttnSi.Left = (ClientSize.Width - bttnSi.Width) / 2;
            }
        }

        private void bttnSi_Click(object sender, EventArgs e)
        {
            bMessageResponse = true;
            Close();
        }

        private void bttnNo_Click(object sender, EventArgs e)
        {
            // Enter triggers bttnSi through AcceptButton, and Esc triggers this handler through
            // CancelButton.
            bMessageResponse = false;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new System.Windows.Forms.Label();
            this.bttnSi = new System.Windows.Forms.Button();
            this.bttnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblMensaje.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblMensaje.Location = new System.Drawing.Point(12, 12);
            this.lblMensaje.Size = new System.Drawing.Size(376, 70);
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bttnSi.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold);
            this.bttnSi.Location = new System.Drawing.Point(60, 95);
            this.bttnSi.Name = "bttnSi";
            this.bttnSi.Size = new System.Drawing.Size(120, 50);
            this.bttnSi.TabIndex = 0;
            this.bttnSi.Text = "Sí";
            this.bttnSi.Click += new System.EventHandler(this.bttnSi_Click);
            this.bttnNo.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold);
            this.bttnNo.Location = new System.Drawing.Point(220, 95);
            this.bttnNo.Name = "bttnNo";
            this.bttnNo.Size = new System.Drawing.Size(120, 50);
            this.bttnNo.TabIndex = 1;
            this.bttnNo.Text = "No";
            this.bttnNo.Click += new System.EventHandler(this.bttnNo_Click);
            this.AcceptButton = this.bttnSi;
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
            this.Text = "Modificadores";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.Button bttnSi;
        private System.Windows.Forms.Button bttnNo;
    }
}
