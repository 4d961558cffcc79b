/*
 * Lists the ingredients and notes of the detail row the user chose. The row's NumeroRenglon is
 * matched against the fourth '|' field of each line in the current folio's print text. That text
 * is taken from the monitor's button whose sFOLIO equals strFolioActual. Lines starting with "*"
 * go to the notes box; the other matching lines become ingredients, filtered by area when one is
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MonComandas
{
    /// <summary>
    /// Ingredientes y notas del renglón elegido en el detalle (iRowIndexSelected): las líneas de
    /// componentes y de notas ("*") que el texto de impresión de la comanda tiene para ese renglón.
    /// </summary>
    public class FrmMostrarIngredientes : Form
    {
        private FrmMostrarComanda frm_parent;

        public FrmMostrarIngredientes(FrmMostrarComanda frmparent)
        {
            frm_parent = frmparent;
            InitializeComponent();
        }

        private void FrmMostrarIngredientes_Load(object sender, EventArgs e)
        {
            DataGridViewRow renglon = frm_parent.dgridviewComanda.Rows[frm_parent.iRowIndexSelected];
            string sNumRen = renglon.Cells["NumeroRenglon"].Value.ToString();
            // Only the first line of Descripcion is used in the title.
            lblArticulo.Text = renglon.Cells["Cantidad"].Value.ToString() + " " + renglon.Cells["Descripcion"].Value.ToString().Split('\r', '\n')[0];
            string strImpresion = "";
            // When no button matches the current folio, the text stays empty and both the list and
            // the notes box remain empty.
            foreach (FrmMonitorComandas.BotonCreadoConFolios bt in frm_parent.frm_parent.listaDeBotones)
            {
                if (bt.sFOLIO.Equals(frm_parent.frm_parent.strFolioActual))
                    strImpresion = bt.sImpresionTicketComanda;
            }
            string sArea = frm_parent.frm_parent.iAreaClave.ToString();
            foreach (string line in strImpresion.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                string[] strToken = line.Split('|');
                if (strToken[3] != sNumRen)
                    continue;
                if (strToken[0].StartsWith("*"))
                    txtNotas.AppendText(strToken[0].Substring(1).Replace(",", Environment.NewLine) + Environment.NewLine);
                else if (!char.IsDigit(strToken[0], 0) && (sArea == "-1" || (strToken.Length == 5 && strToken[4] == sArea)))
                    lstIngredientes.Items.Add(strToken[0]);
            }
        }

        private void bttnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblArticulo = new System.Windows.Forms.Label();
            this.lstIngredientes = new System.Windows.Forms.ListBox();
            this.lblNotas = new System.Windows.Forms.Label();
            this.txtNotas = new System.Windows.Forms.TextBox();
            this.bttnCerrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblArticulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblArticulo.Location = new System.Drawing.Point(12, 9);
            this.lblArticulo.Size = new System.Drawing.Size(476, 30);
            this.lstIngredientes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lstIngredientes.Location = new System.Drawing.Point(12, 45);
            this.lstIngredientes.Name = "lstIngredientes";
            this.lstIngredientes.Size = new System.Drawing.Size(476, 200);
            this.lstIngredientes.TabIndex = 0;
            this.lblNotas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblNotas.Location = new System.Drawing.Point(12, 252);
            this.lblNotas.Size = new System.Drawing.Size(476, 22);
            this.lblNotas.Text = "Notas";
            this.txtNotas.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtNotas.Location = new System.Drawing.Point(12, 277);
            this.txtNotas.Multiline = true;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.ReadOnly = true;
            this.txtNotas.Size = new System.Drawing.Size(476, 90);
            this.txtNotas.TabIndex = 1;
            this.bttnCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.bttnCerrar.Location = new System.Drawing.Point(410, 375);
            this.bttnCerrar.Name = "bttnCerrar";
            this.bttnCerrar.Size = new System.Drawing.Size(78, 50);
            this.bttnCerrar.TabIndex = 2;
            this.bttnCerrar.Text = "Cerrar";
            this.bttnCerrar.Click += new System.EventHandler(this.bttnCerrar_Click);
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.bttnCerrar;
            this.ClientSize = new System.Drawing.Size(500, 435);
            this.Controls.Add(this.lblArticulo);
            this.Controls.Add(this.lstIngredientes);
            this.Controls.Add(this.lblNotas);
            this.Controls.Add(this.txtNotas);
            this.Controls.Add(this.bttnCerrar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMostrarIngredientes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "INGREDIENTES Y NOTAS";
            this.Load += new System.EventHandler(this.FrmMostrarIngredientes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblArticulo;
        private System.Windows.Forms.ListBox lstIngredientes;
        private System.Windows.Forms.Label lblNotas;
        private System.Windows.Forms.TextBox txtNotas;
        private System.Windows.Forms.Button bttnCerrar;
    }
}
