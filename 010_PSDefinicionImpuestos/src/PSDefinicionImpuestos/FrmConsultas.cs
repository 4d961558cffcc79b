/*
 * Loads the tax table once when the form opens and fills both tax combos from it. Consultar, run
 * by F5 or its button, builds a parameterized article query from the optional range and tax
 * filters, replaces the static Muestra with the result, binds it to the grid and copies the filter
 * values into FrmReporte's statics. VistaPrevia always runs Consultar first, so the report opened
 * afterwards shows what the current filters select.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using PS_Conexiones;
using PS_VariablesGlobales;
using ZenneTra;

namespace PSDefinicionImpuestos
{
    /// <summary>
    /// Main window: lists the articles with their first and second tax, filtered by article range
    /// (Del/Al) and by impuesto1/impuesto2, and opens FrmReporte on the result. Muestra and the
    /// FrmReporte statics are filled here before the report is shown.
    /// </summary>
    public class FrmConsultas : Form
    {
        /// <summary>
        /// Result of the last query, with columns COD1_ART, DES1_ART, DESC1 and DESC2; FrmReporte
        /// reads it on load.
        /// </summary>
        public static DataTable Muestra = new DataTable();
        /// <summary>
        /// Stays null until Load; before then both combos are empty, so Consultar never reads it.
        /// </summary>
        private DataTable Impuestos;

        private Label lblDel;
        private TextBox txtDel;
        private Label lblAl;
        private TextBox txtAl;
        private CheckBox chkImpuesto1;
        private ComboBox cmbImpuesto1;
        private CheckBox chkImpuesto2;
        private ComboBox cmbImpuesto2;
        private Button btnConsultar;
        private Button btnVistaPrevia;
        private Button btnSalir;
        private DataGridView dgvArticulos;
        private Label lblTotal;

        public FrmConsultas()
        {
            InitializeComponent();
            // Lets FrmConsultas_KeyDown receive F5, F9 and Esc even while a text box, combo or the
            // grid has focus.
            KeyPreview = true;
        }

        private void InitializeComponent()
        {
            this.lblDel = new Label();
            this.txtDel = new TextBox();
            this.lblAl = new Label();
            this.txtAl = new TextBox();
            this.chkImpuesto1 = new CheckBox();
            this.cmbImpuesto1 = new ComboBox();
            this.chkImpuesto2 = new CheckBox();
            this.cmbImpuesto2 = new ComboBox();
            this.btnConsultar = new Button();
            this.btnVistaPrevia = new Button();
            this.btnSalir = new Button();
            this.dgvArticulos = new DataGridView();
            this.lblTotal = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDel
            // 
            this.lblDel.AutoSize = true;
            this.lblDel.Location = new System.Drawing.Point(12, 15);
            this.lblDel.Name = "lblDel";
            this.lblDel.Text = "Del artículo";
            // 
            // txtDel
            // 
            this.txtDel.Location = new System.Drawing.Point(120, 12);
            this.txtDel.Name = "txtDel";
            this.txtDel.Size = new System.Drawing.Size(160, 27);
            this.txtDel.TabIndex = 0;
            // 
            // lblAl
            // 
            this.lblAl.AutoSize = true;
            this.lblAl.Location = new System.Drawing.Point(300, 15);
            this.lblAl.Name = "lblAl";
            this.lblAl.Text = "Al artículo";
            // 
            // txtAl
            // 
            this.txtAl.Location = new System.Drawing.Point(400, 12);
            this.txtAl.Name = "txtAl";
            this.txtAl.Size = new System.Drawing.Size(160, 27);
            this.txtAl.TabIndex = 1;
            // 
            // chkImpuesto1
            // 
            this.chkImpuesto1.AutoSize = true;
            this.chkImpuesto1.Location = new System.Drawing.Point(12, 52);
            this.chkImpuesto1.Name = "chkImpuesto1";
            this.chkImpuesto1.Text = "Impuesto 1";
            this.chkImpuesto1.TabIndex = 2;
            // 
            // cmbImpuesto1
            // 
            this.cmbImpuesto1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbImpuesto1.Location = new System.Drawing.Point(130, 50);
            this.cmbImpuesto1.Name = "cmbImpuesto1";
            this.cmbImpuesto1.Size = new System.Drawing.Size(150, 27);
            this.cmbImpuesto1.TabIndex = 3;
            // 
            // chkImpuesto2
            // 
            this.chkImpuesto2.AutoSize = true;
            this.chkImpuesto2.Location = new System.Drawing.Point(290, 52);
            this.chkImpuesto2.Name = "chkImpuesto2";
            this.chkImpuesto2.Text = "Impuesto 2";
            this.chkImpuesto2.TabIndex = 4;
            // 
            // cmbImpuesto2
            // 
            this.cmbImpuesto2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbImpuesto2.Location = new System.Drawing.Point(410, 50);
            this.cmbImpuesto2.Name = "cmbImpuesto2";
            this.cmbImpuesto2.Size = new System.Drawing.Size(150, 27);
            this.cmbImpuesto2.TabIndex = 5;
            // 
            // btnConsultar
            // 
            this.btnConsultar.Location = new System.Drawing.Point(570, 10);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(145, 32);
            this.btnConsultar.TabIndex = 6;
            this.btnConsultar.Text = "Consultar (F5)";
            this.btnConsultar.Click += new EventHandler(this.btnConsultar_Click);
            // 
            // btnVistaPrevia
            // 
            this.btnVistaPrevia.Location = new System.Drawing.Point(570, 48);
            this.btnVistaPrevia.Name = "btnVistaPrevia";
            this.btnVistaPrevia.Size = new System.Drawing.Size(145, 32);
            this.btnVistaPrevia.TabIndex = 7;
            this.btnVistaPrevia.Text = "Vista previa (F9)";
            this.btnVistaPrevia.Click += new EventHandler(this.btnVistaPrevia_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(722, 10);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 32);
            this.btnSalir.TabIndex = 8;
            this.btnSalir.Text = "Salir (Esc)";
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            // 
            // dgvArticulos
            // 
            this.dgvArticulos.AllowUserToAddRows = false;
            this.dgvArticulos.AllowUserToDeleteRows = false;
            this.dgvArticulos.ReadOnly = true;
            this.dgvArticulos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvArticulos.Location = new System.Drawing.Point(12, 90);
            this.dgvArticulos.Name = "dgvArticulos";
            this.dgvArticulos.Size = new System.Drawing.Size(798, 420);
            this.dgvArticulos.TabIndex = 9;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(12, 518);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "";
            // 
            // FrmConsultas
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(822, 548);
            this.Controls.Add(this.lblDel);
            this.Controls.Add(this.txtDel);
            this.Controls.Add(this.lblAl);
            this.Controls.Add(this.txtAl);
            this.Controls.Add(this.chkImpuesto1);
            this.Controls.Add(this.cmbImpuesto1);
            this.Controls.Add(this.chkImpuesto2);
            this.Controls.Add(this.cmbImpuesto2);
            this.Controls.Add(this.btnConsultar);
            this.Controls.Add(this.btnVistaPrevia);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.dgvArticulos);
            this.Controls.Add(this.lblTotal);
            this.Font = new System.Drawing.Font("Calibri", 12F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmConsultas";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DEFINICIÓN DE IMPUESTOS";
            this.Load += new EventHandler(this.FrmConsultas_Load);
            this.KeyDown += new KeyEventHandler(this.FrmConsultas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FrmConsultas_Load(object sender, EventArgs e)
        {
            DbConnection Cnn = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            Impuestos = Conexiones.DevuelveDataTable(Cnn, "SELECT COD_IMP, DES_IMP, POR_IMP FROM tblImpuestos ORDER BY COD_IMP");
            Cnn.Close();
            // The combo index is used as the row index of Impuestos, so both keep the same order.
            ControlesNetGeneral.LlenaCombo(cmbImpuesto1, Impuestos, "DES_IMP", "COD_IMP");
            ControlesNetGeneral.LlenaCombo(cmbImpuesto2, Impuestos, "DES_IMP", "COD_IMP");
        }

        private void FrmConsultas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
                Consultar();
            if (e.KeyCode == Keys.F9)
                VistaPrevia();
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            Consultar();
        }

        private void btnVistaPrevia_Click(object sender, EventArgs e)
        {
            VistaPrevia();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills Muestra and the FrmReporte statics from the filters. FiltroTitulo is 1 plus 1 for
        /// impuesto2, 2 for impuesto1, 4 for Al and 8 for Del, the order of FrmReporte's cases.
        /// A tax box only filters while its check box is ticked and a tax is chosen.
        /// </summary>
        public void Consultar()
        {
            // A ticked box with no selection (SelectedIndex -1) adds no filter, which also keeps
            // Consultar from indexing Impuestos.Rows[-1].
            bool bImpuesto1 = chkImpuesto1.Checked && cmbImpuesto1.SelectedIndex >= 0;
            bool bImpuesto2 = chkImpuesto2.Checked && cmbImpuesto2.SelectedIndex >= 0;
            // Trimmed, so a range box holding only spaces sets no bound.
            string sDel = txtDel.Text.Trim();
            string sAl = txtAl.Text.Trim();

            DbConnection Cnn = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            // Parameters are added in the order their ? placeholders are appended, since the
            // placeholders bind by position; e.g. Del "A10" plus impuesto2 gives "... >= ? AND ...
            // IMP2_ART = ?" with {"A10", tax code}.
            List<object> valores = new List<object>();
            // The LEFT JOINs keep articles whose tax codes match no tblImpuestos row, with DESC1
            // or DESC2 null; WHERE 1 = 1 lets each optional condition begin with AND.
            string sSql = "SELECT tblCatArticulos.COD1_ART, tblCatArticulos.DES1_ART, I1.DES_IMP AS DESC1, I2.DES_IMP AS DESC2"
                + " FROM (tblCatArticulos LEFT JOIN tblImpuestos I1 ON tblCatArticulos.COD_IMP = I1.COD_IMP)"
                + " LEFT JOIN tblImpuestos I2 ON tblCatArticulos.IMP2_ART = I2.COD_IMP WHERE 1 = 1";
            if (sDel != "")
            {
                // Both range bounds are inclusive and either can be given alone.
                sSql += " AND tblCatArticulos.COD1_ART >= ?";
                valores.Add(sDel);
            }
            if (sAl != "")
            {
                sSql += " AND tblCatArticulos.COD1_ART <= ?";
                valores.Add(sAl);
            }
            if (bImpuesto1)
            {
                sSql += " AND tblCatArticulos.COD_IMP = ?";
                valores.Add(Convert.ToInt32(Impuestos.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"]));
            }
            if (bImpuesto2)
            {
                sSql += " AND tblCatArticulos.IMP2_ART = ?";
                valores.Add(Convert.ToInt32(Impuestos.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"]));
            }
            // Muestra is replaced, not refilled, on every query.
            Muestra = PS_Folios.Conexion.Tabla(Cnn, sSql + " ORDER BY tblCatArticulos.COD1_ART", valores.ToArray());
            Cnn.Close();

            FrmReporte.Del = sDel;
            FrmReporte.Al = sAl;
            FrmReporte.Filtro1 = bImpuesto1 ? cmbImpuesto1.Text : "";
            // The "0.##" format drops trailing zeros: a POR_IMP of 16.00 becomes "16" and 8.50
            // becomes "8.5".
            FrmReporte.porcentaje1 = bImpuesto1 ? Convert.ToDecimal(Impuestos.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"]).ToString("0.##") : "";
            FrmReporte.Filtro2 = bImpuesto2 ? cmbImpuesto2.Text : "";
            FrmReporte.porcentaje2 = bImpuesto2 ? Convert.ToDecimal(Impuestos.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"]).ToString("0.##") : "";
            // For example, Del and impuesto1 alone give 1 + 2 + 8 = 11; no filters give 1 and all
            // four give 16.
            FrmReporte.FiltroTitulo = 1 + (bImpuesto2 ? 1 : 0) + (bImpuesto1 ? 2 : 0) + (sAl != "" ? 4 : 0) + (sDel != "" ? 8 : 0);

            dgvArticulos.DataSource = Muestra;
            lblTotal.Text = "Artículos: " + Muestra.Rows.Count;
        }

        private void VistaPrevia()
        {
            // Re-running the query here means the report follows the current filters even if they
            // changed after the last Consultar.
            Consultar();
            FrmReporte frmReporte = new FrmReporte();
            frmReporte.ShowDialog();
        }
    }
}
