/*
 * Shows the customer list in a grid and returns one code through codigoBuscado. tblCatClientes is
 * read once on load; typing filters that in-memory view by code or name without another query.
 * Enter or a double-click copies the chosen row's COD_CLI and closes the form; Esc clears the code
 * and closes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using PS_Conexiones;
using PS_VariablesGlobales;

namespace PS_CargoClientes
{
    /// <summary>
    /// Customer search for FrmCargoCliente (F6). Lists tblCatClientes, narrows the list by code or
    /// name as the filter is typed, and leaves the chosen code in codigoBuscado (Enter or
    /// double-click); Esc leaves it empty.
    /// </summary>
    public class FrmBusqueda : Form
    {
        public string codigoBuscado = "";
        private DataTable Clientes;

        private Label lblFiltro;
        private TextBox txtFiltro;
        private DataGridView dgvBusqueda;

        public FrmBusqueda()
        {
            InitializeComponent();
            // KeyPreview sends Enter and Esc to the form's KeyDown even while the grid or the
            // filter box has focus.
            KeyPreview = true;
        }

        private void InitializeComponent()
        {
            this.lblFiltro = new Label();
            this.txtFiltro = new TextBox();
            this.dgvBusqueda = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBusqueda)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFiltro
            // 
            this.lblFiltro.AutoSize = true;
            this.lblFiltro.Location = new Point(12, 15);
            this.lblFiltro.Name = "lblFiltro";
            this.lblFiltro.Text = "Buscar";
            // 
            // txtFiltro
            // 
            this.txtFiltro.Location = new Point(80, 12);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Size = new Size(330, 27);
            this.txtFiltro.TabIndex = 0;
            this.txtFiltro.TextChanged += new EventHandler(this.txtFiltro_TextChanged);
            // 
            // dgvBusqueda
            // 
            this.dgvBusqueda.AllowUserToAddRows = false;
            this.dgvBusqueda.AllowUserToDeleteRows = false;
            this.dgvBusqueda.ReadOnly = true;
            this.dgvBusqueda.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBusqueda.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBusqueda.Location = new Point(12, 48);
            this.dgvBusqueda.Name = "dgvBusqueda";
            this.dgvBusqueda.Size = new Size(398, 300);
            this.dgvBusqueda.TabIndex = 1;
            this.dgvBusqueda.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvBusqueda_CellDoubleClick);
            // 
            // FrmBusqueda
            // 
            this.BackColor = Color.AliceBlue;
            this.ClientSize = new Size(422, 360);
            this.Controls.Add(this.lblFiltro);
            this.Controls.Add(this.txtFiltro);
            this.Controls.Add(this.dgvBusqueda);
            this.Font = new Font("Calibri", 12F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBusqueda";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "BÚSQUEDA DE CLIENTES";
            this.Load += new EventHandler(this.FrmBusqueda_Load);
            this.KeyDown += new KeyEventHandler(this.FrmBusqueda_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBusqueda)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FrmBusqueda_Load(object sender, EventArgs e)
        {
            DbConnection oConn = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            Clientes = Conexiones.DevuelveDataTable(oConn, "SELECT COD_CLI, NOM_CLI FROM tblCatClientes ORDER BY COD_CLI");
            // The connection is closed right after loading, because filtering only needs the
            // DataTable.
            oConn.Close();
            dgvBusqueda.DataSource = Clientes.DefaultView;
        }

        private void txtFiltro_TextChanged(object sender, EventArgs e)
        {
            // Quotes are doubled and the LIKE wildcards bracketed so typed text is matched as is.
            string texto = txtFiltro.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            // Typing 50% yields COD_CLI LIKE '%50[%]%' OR NOM_CLI LIKE '%50[%]%', which matches a
            // literal percent sign anywhere in the code or name.
            Clientes.DefaultView.RowFilter = "COD_CLI LIKE '%" + texto + "%' OR NOM_CLI LIKE '%" + texto + "%'";
        }

        private void dgvBusqueda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which selects nothing.
            if (e.RowIndex >= 0)
                Seleccionar(e.RowIndex);
        }

        private void FrmBusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter does nothing when the filter leaves no current row.
            if (e.KeyCode == Keys.Return && dgvBusqueda.CurrentRow != null)
            {
                e.Handled = true;
                Seleccionar(dgvBusqueda.CurrentRow.Index);
            }
            if (e.KeyCode == Keys.Escape)
            {
                codigoBuscado = "";
                Close();
            }
        }

        private void Seleccionar(int renglon)
        {
            // Row indexes follow the filtered view, so the code returned is the one in the visible
            // row.
            codigoBuscado = dgvBusqueda.Rows[renglon].Cells["COD_CLI"].Value.ToString();
            Close();
        }
    }
}
