/*
 * Builds the scale's PLU file from a chosen set of articles. On load, clsFunciones fills the
 * checkable tree of groupings. The user checks groups, sets the code range (typed, or found by
 * description) and presses Filtrar, which passes the tree, range and progress bar to
 * sArticulosFiltrados to fill the grid. Generar passes only the grid, the action number and both
 * checkbox flags to ArchivoBerketM2, so Filtrar must fill the grid first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PSInterfacesBasculas.Clases;

namespace PSInterfacesBasculas.Forms
{
    /// <summary>
    /// Ventana principal: árbol de agrupaciones de artículos, rango de códigos (con búsqueda por
    /// descripción), lista de artículos filtrados y el archivo PLU de la báscula (ArchivoBerketM2).
    /// </summary>
    public class frmGeneradorTrama : Form
    {
        clsFunciones funciones = new clsFunciones();

        internal TreeView tvAgrupaciones;
        internal DataGridView dgvArticulos;
        internal DataGridViewTextBoxColumn c1, c2, c3;
        internal ProgressBar Barra;
        internal Label lblDel, lblAl, lblAccion, lblTotal;
        internal TextBox txtDel, txtAl;
        internal Button btnBuscarDel, btnBuscarAl, btnFiltrar, btnGenerar, btnSalir;
        internal CheckBox chkTruncar, chkExcluir;
        internal NumericUpDown nudAccion;
        private ToolTip toolTip1;

        public frmGeneradorTrama()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmGeneradorTrama));
            tvAgrupaciones = new TreeView();
            dgvArticulos = new DataGridView();
            c1 = new DataGridViewTextBoxColumn();
            c2 = new DataGridViewTextBoxColumn();
            c3 = new DataGridViewTextBoxColumn();
            Barra = new ProgressBar();
            lblDel = new Label(); lblAl = new Label(); lblAccion = new Label(); lblTotal = new Label();
            txtDel = new TextBox(); txtAl = new TextBox();
            btnBuscarDel = new Button(); btnBuscarAl = new Button();
            btnFiltrar = new Button(); btnGenerar = new Button(); btnSalir = new Button();
            chkTruncar = new CheckBox(); chkExcluir = new CheckBox();
            nudAccion = new NumericUpDown();
            toolTip1 = new ToolTip();
            ((ISupportInitialize)dgvArticulos).BeginInit();
            SuspendLayout();

            tvAgrupaciones.CheckBoxes = true;
            tvAgrupaciones.Location = new Point(12, 12);
            tvAgrupaciones.Size = new Size(280, 500);
            tvAgrupaciones.AfterCheck += new TreeViewEventHandler(tvAgrupaciones_AfterCheck);

            lblDel.Text = "Del artículo"; lblDel.Location = new Point(310, 16); lblDel.AutoSize = true;
            txtDel.Location = new Point(410, 12); txtDel.Size = new Size(150, 27);
            btnBuscarDel.Image = PSInterfacesBasculas.Properties.Resources.Buscar;
            btnBuscarDel.Location = new Point(566, 10); btnBuscarDel.Size = new Size(32, 30);
            btnBuscarDel.Click += new EventHandler(btnBuscarDel_Click);
            lblAl.Text = "Al artículo"; lblAl.Location = new Point(310, 52); lblAl.AutoSize = true;
            txtAl.Location = new Point(410, 48); txtAl.Size = new Size(150, 27);
            btnBuscarAl.Image = PSInterfacesBasculas.Properties.Resources.Buscar;
            btnBuscarAl.Location = new Point(566, 46); btnBuscarAl.Size = new Size(32, 30);
            btnBuscarAl.Click += new EventHandler(btnBuscarAl_Click);
            toolTip1.SetToolTip(btnBuscarDel, "Buscar por la descripción escrita en el cuadro");
            toolTip1.SetToolTip(btnBuscarAl, "Buscar por la descripción escrita en el cuadro");

            chkTruncar.Text = "Truncar códigos a 5 caracteres"; chkTruncar.Location = new Point(620, 12); chkTruncar.AutoSize = true;
            chkExcluir.Text = "Excluir códigos de más de 5 caracteres"; chkExcluir.Location = new Point(620, 48); chkExcluir.AutoSize = true;
            lblAccion.Text = "Acción"; lblAccion.Location = new Point(310, 88); lblAccion.AutoSize = true;
            nudAccion.Location = new Point(410, 84); nudAccion.Size = new Size(60, 27);
            nudAccion.Minimum = 0; nudAccion.Maximum = 9; nudAccion.Value = 1;

            btnFiltrar.Image = PSInterfacesBasculas.Properties.Resources.Preview64;
            btnFiltrar.Location = new Point(960, 10); btnFiltrar.Size = new Size(64, 64);
            btnFiltrar.Click += new EventHandler(btnFiltrar_Click);
            toolTip1.SetToolTip(btnFiltrar, "Mostrar artículos");
            btnGenerar.Image = PSInterfacesBasculas.Properties.Resources.CodBarras64;
            btnGenerar.Location = new Point(1030, 10); btnGenerar.Size = new Size(64, 64);
            btnGenerar.Click += new EventHandler(btnGenerar_Click);
            toolTip1.SetToolTip(btnGenerar, "Generar archivo de la báscula");
            btnSalir.Image = PSInterfacesBasculas.Properties.Resources.Salir64;
            btnSalir.Location = new Point(1100, 10); btnSalir.Size = new Size(64, 64);
            btnSalir.Click += new EventHandler(btnSalir_Click);
            toolTip1.SetToolTip(btnSalir, "Salir");

            c1.Name = "c1"; c1.HeaderText = "Código"; c1.Width = 150;
            c2.Name = "c2"; c2.HeaderText = "Descripción"; c2.Width = 450;
            c3.Name = "c3"; c3.HeaderText = "Precio"; c3.Width = 120;
            dgvArticulos.Columns.AddRange(new DataGridViewColumn[] { c1, c2, c3 });
            dgvArticulos.AllowUserToAddRows = false;
            dgvArticulos.ReadOnly = true;
            dgvArticulos.Location = new Point(310, 120);
            dgvArticulos.Size = new Size(850, 360);
            Barra.Location = new Point(310, 488); Barra.Size = new Size(700, 24);
            lblTotal.Location = new Point(1020, 490); lblTotal.AutoSize = true;

            ClientSize = new Size(1175, 525);
            Controls.AddRange(new Control[] { tvAgrupaciones, lblDel, txtDel, btnBuscarDel, lblAl, txtAl, btnBuscarAl,
                chkTruncar, chkExcluir, lblAccion, nudAccion, btnFiltrar, btnGenerar, btnSalir, dgvArticulos, Barra, lblTotal });
            Font = new Font("Calibri", 12F);
            Icon = (Icon)(resources.GetObject("$this.Icon"));
            Name = "frmGeneradorTrama";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Interfaz de Básculas";
            Load += new EventHandler(frmGeneradorTrama_Load);
            ((ISupportInitialize)dgvArticulos).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void frmGeneradorTrama_Load(object sender, EventArgs e)
        {
            funciones.ArbolAAgupaciones(tvAgrupaciones);
        }

        /// <summary>
        /// Checks made in code below come back here with Action Unknown and stop at the return.
        /// Checking a subgroup therefore checks its parent without spreading to the siblings, and
        /// unchecking a subgroup leaves the parent checked.
        /// </summary>
        private void tvAgrupaciones_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Marcar una agrupación marca sus subgrupos; marcar un subgrupo marca su agrupación.
            if (e.Action == TreeViewAction.Unknown)
                return;
            // Unchecking a grouping also unchecks all its subgroups.
            foreach (TreeNode hijo in e.Node.Nodes)
                hijo.Checked = e.Node.Checked;
            if (e.Node.Parent != null && e.Node.Checked)
                e.Node.Parent.Checked = true;
        }

        private void btnBuscarDel_Click(object sender, EventArgs e)
        {
            // The box text is the description searched for, and it is replaced by whatever the
            // search returns.
            txtDel.Text = funciones.sCuadroBusquedaArticulo(txtDel.Text);
        }

        private void btnBuscarAl_Click(object sender, EventArgs e)
        {
            txtAl.Text = funciones.sCuadroBusquedaArticulo(txtAl.Text);
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            // The grid is emptied before sArticulosFiltrados receives it, and its return value
            // becomes the total label.
            dgvArticulos.Rows.Clear();
            lblTotal.Text = funciones.sArticulosFiltrados(tvAgrupaciones, dgvArticulos, txtDel.Text, txtAl.Text, Barra);
        }

        private void btnGenerar_Click(object sender, EventArgs e)
        {
            // nudAccion is limited to 0..9 with a default of 1, so the cast to int is exact.
            funciones.ArchivoBerketM2(dgvArticulos, (int)nudAccion.Value, chkTruncar.Checked, chkExcluir.Checked);
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
