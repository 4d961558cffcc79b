/*
 * Shows the balance, code and name of the suppliers in the groupings the user checks in a tree,
 * then lets the user order the grid by name or by balance. The dependency connection arrives
 * through the constructor and is passed to every loader and query in the form. On load,
 * ConstruirForms fills the tree and also receives the ordering controls. Consultar clears the grid
 * and checks that a root or first-level child is marked and that tblCatProveedor has rows. It sets
 * AC_General.tipocolumna, gets the codes of the checked groupings from AC_Consultas and fills the
 * grid through AC_General.LlenaDataGrid. Only then are the ordering options enabled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Consulta del saldo de proveedores de la dependencia (según quien la abre y la
    /// limpia, ConstruirForms.cargaFrmConsultarSaldoProveedores y AC_Limpiar.LimpiarFrmAC015ConsultarSaldoProveedores,
    /// como su gemela FrmAC014): saldo, código y nombre de los proveedores de las agrupaciones marcadas, y su orden.
    /// </summary>
    public class FrmAC015ConsultarSaldoDeProveedores : Form
    {
        /// <summary>
        /// Connection of the chosen dependency; unlike the global connection, it points at that
        /// dependency's own tables.
        /// </summary>
        System.Data.Common.DbConnection conexion;

        private Button btnSalir;
        private Button btnConsultar;
        private Button btnlimpiar;
        private DataGridView dgvSaldoProveedores;
        private GroupBox gpbAgrupaciones;
        private TreeView trvAgrupacionesSaldoProveedores;
        private GroupBox gpbOrdenar;
        private RadioButton radPorNombre;
        private RadioButton radPorSaldo;

        /// <summary>
        /// Constructor de clase
        /// </summary>
        /// <param name="conexion">Conexión a la base de la dependencia</param>
        public FrmAC015ConsultarSaldoDeProveedores(System.Data.Common.DbConnection conexion)
        {
            InitializeComponent();
            // With KeyPreview on, Frm_KeyDown receives Escape even while the tree or grid holds
            // focus, and closes the form.
            this.KeyPreview = true;
            //Guarda la conexion en una variable global
            this.conexion = conexion;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();//Cierra el formulario
        }

        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)//Si es la tecla Escape
            {
                this.Close();//Cierra el formulario
            }
        }

        private void FrmAC015ConsultarSaldoDeProveedores_Load(object sender, EventArgs e)
        {
            // The ordering controls are passed along with the tree, so their initial state after
            // load is set by ConstruirForms as well as by InitializeComponent.
            ConstruirForms.cargaFrmConsultarSaldoProveedores(trvAgrupacionesSaldoProveedores, gpbOrdenar, radPorNombre, radPorSaldo, conexion);
        }

        //Con la tecla enter se marca y desmarca la agrupación
        private void trvAgrupacionesSaldoProveedores_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)//Si es la tecla Enter
            {
                AC_General.ControlesArbol(trvAgrupacionesSaldoProveedores);
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            //Limpia el gridView
            ZenneTra.ControlesNetGeneral.LimpiaGridView(dgvSaldoProveedores);

            //Verifica si hay alguna agrupación o dependiente marcado
            bool estaMarcado = false;
            // Marks deeper than one level below a root are not inspected, so they alone don't let
            // the query run.
            foreach (TreeNode item in trvAgrupacionesSaldoProveedores.Nodes)
            {
                if (item.Checked)
                    estaMarcado = true;
                foreach (TreeNode ite in item.Nodes)
                    if (ite.Checked)
                        estaMarcado = true;
            }

            if (estaMarcado == true)
            {
                //Verifica si hay proveedores dados de alta
                int cuentaProveedores = EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatProveedor", conexion);
                // With no suppliers in the catalogue, the user gets a notice and the ordering
                // options stay as they were.
                if (cuentaProveedores > 0)
                {
                    // The static tipocolumna is shared across forms, so it is set on each query,
                    // before both helper calls.
                    AC_General.tipocolumna = 1;//Columna COD_PROV es tipo de datos DB_TEXT

                    //Los proveedores de las agrupaciones marcadas
                    DataTable dtConsultaProveedores = AC_Consultas.ConsultasDependencia(trvAgrupacionesSaldoProveedores, "SELECT COD_PROV FROM tblGpoAgrProveedor WHERE ", "COD_PROV", conexion);

                    //Llena el datagridView con el saldo de los proveedores
                    AC_General.LlenaDataGrid(dgvSaldoProveedores, dtConsultaProveedores, "SELECT SAL_PROV AS Saldo, COD_PROV AS Código, NOM_PROV AS Nombre FROM tblCatProveedor WHERE COD_PROV = ", "COD_PROV", conexion);

                    //Habilita las opciones de ordenamiento
                    gpbOrdenar.Enabled = true;
                    // Within this form, the ordering options are enabled only here, after a query
                    // with a checked grouping and a non-empty supplier catalogue, so sorting is
                    // offered once the grid has been filled.
                    radPorNombre.Enabled = true;
                    radPorSaldo.Enabled = true;
                }
                else
                {
                    MessageBox.Show("No hay proveedores dados de alta", "AC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Favor de seleccionar una agrupación");//Mensaje de que es obligatorio marcar el campo
            }
        }

        private void btnlimpiar_Click(object sender, EventArgs e)
        {
            // The ordering controls go to AC_Limpiar along with the tree, grid and connection, so
            // clearing can reset them too.
            AC_Limpiar.LimpiarFrmAC015ConsultarSaldoProveedores(trvAgrupacionesSaldoProveedores, dgvSaldoProveedores, gpbOrdenar, radPorNombre, radPorSaldo, conexion);
        }

        private void radPorNombre_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the radio being unchecked and the one being checked;
            // the guard makes only the newly chosen one sort. The column name Nombre comes from
            // the NOM_PROV AS Nombre alias in the query.
            if (radPorNombre.Checked)
                dgvSaldoProveedores.Sort(dgvSaldoProveedores.Columns["Nombre"], ListSortDirection.Ascending);
        }

        private void radPorSaldo_CheckedChanged(object sender, EventArgs e)
        {
            // Sorts on the column named by the SAL_PROV AS Saldo alias, in ascending order, so the
            // smallest balance comes first.
            if (radPorSaldo.Checked)
                dgvSaldoProveedores.Sort(dgvSaldoProveedores.Columns["Saldo"], ListSortDirection.Ascending);
        }

        private Button Boton(string nombre, string texto, int x, EventHandler clic)
        {
            // Every button gets the fourth argument 488 and the sizes 120 by 60; x is 582, 719 or
            // 856, each 137 apart.
            Button boton = FrmACDisenio.Boton(this, nombre, texto, x, 488, clic, 120, 60);
            boton.BackColor = Color.Azure;
            // UseVisualStyleBackColor is set to false below so this image and the Azure colour are
            // drawn instead of the system style.
            boton.BackgroundImage = Properties.Resources.boton;
            boton.UseVisualStyleBackColor = false;
            return boton;
        }

        /// <summary>
        /// gpbOrdenar starts disabled here, and its radios start with neither one checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvSaldoProveedores = new DataGridView();
            this.gpbAgrupaciones = new GroupBox();
            this.trvAgrupacionesSaldoProveedores = new TreeView();
            this.gpbOrdenar = new GroupBox();
            this.radPorNombre = new RadioButton();
            this.radPorSaldo = new RadioButton();
            ((ISupportInitialize)(this.dgvSaldoProveedores)).BeginInit();
            this.gpbAgrupaciones.SuspendLayout();
            this.SuspendLayout();
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnlimpiar = Boton("btnlimpiar", "Limpiar", 582, new EventHandler(this.btnlimpiar_Click));
            this.btnConsultar = Boton("btnConsultar", "Consultar", 719, new EventHandler(this.btnConsultar_Click));
            this.btnSalir = Boton("btnSalir", "Salir", 856, new EventHandler(this.btnSalir_Click));
            // 
            // dgvSaldoProveedores
            // 
            this.dgvSaldoProveedores.AllowUserToAddRows = false;
            this.dgvSaldoProveedores.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSaldoProveedores.BackgroundColor = SystemColors.GradientInactiveCaption;
            this.dgvSaldoProveedores.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSaldoProveedores.Location = new Point(407, 43);
            this.dgvSaldoProveedores.Name = "dgvSaldoProveedores";
            this.dgvSaldoProveedores.ReadOnly = true;
            this.dgvSaldoProveedores.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaldoProveedores.Size = new Size(569, 393);
            // 
            // gpbAgrupaciones
            // 
            this.gpbAgrupaciones.Controls.Add(this.trvAgrupacionesSaldoProveedores);
            this.gpbAgrupaciones.Location = new Point(13, 14);
            this.gpbAgrupaciones.Name = "gpbAgrupaciones";
            this.gpbAgrupaciones.Size = new Size(375, 536);
            this.gpbAgrupaciones.Text = "Agrupaciones";
            // 
            // trvAgrupacionesSaldoProveedores
            // 
            this.trvAgrupacionesSaldoProveedores.CheckBoxes = true;
            this.trvAgrupacionesSaldoProveedores.Font = new Font("Microsoft Sans Serif", 18F);
            this.trvAgrupacionesSaldoProveedores.ItemHeight = 40;
            this.trvAgrupacionesSaldoProveedores.Location = new Point(10, 29);
            this.trvAgrupacionesSaldoProveedores.Name = "trvAgrupacionesSaldoProveedores";
            this.trvAgrupacionesSaldoProveedores.ShowLines = false;
            this.trvAgrupacionesSaldoProveedores.ShowPlusMinus = false;
            this.trvAgrupacionesSaldoProveedores.Size = new Size(347, 497);
            this.trvAgrupacionesSaldoProveedores.KeyDown += new KeyEventHandler(this.trvAgrupacionesSaldoProveedores_KeyDown);
            // 
            // gpbOrdenar
            // 
            this.gpbOrdenar.Controls.Add(this.radPorNombre);
            this.gpbOrdenar.Controls.Add(this.radPorSaldo);
            this.gpbOrdenar.Enabled = false;
            this.gpbOrdenar.Location = new Point(407, 446);
            this.gpbOrdenar.Name = "gpbOrdenar";
            this.gpbOrdenar.Size = new Size(160, 104);
            this.gpbOrdenar.Text = "Ordenar";
            this.radPorNombre.AutoSize = true;
            this.radPorNombre.Location = new Point(8, 30);
            this.radPorNombre.Name = "radPorNombre";
            this.radPorNombre.Text = "Por nombre";
            this.radPorNombre.CheckedChanged += new EventHandler(this.radPorNombre_CheckedChanged);
            this.radPorSaldo.AutoSize = true;
            this.radPorSaldo.Location = new Point(8, 62);
            this.radPorSaldo.Name = "radPorSaldo";
            this.radPorSaldo.Text = "Por saldo";
            this.radPorSaldo.CheckedChanged += new EventHandler(this.radPorSaldo_CheckedChanged);
            // 
            // FrmAC015ConsultarSaldoDeProveedores
            // 
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(990, 570);
            this.Controls.Add(this.dgvSaldoProveedores);
            this.Controls.Add(this.gpbAgrupaciones);
            this.Controls.Add(this.gpbOrdenar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC015ConsultarSaldoDeProveedores";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Saldo de Proveedores";
            this.Load += new EventHandler(this.FrmAC015ConsultarSaldoDeProveedores_Load);
            this.KeyDown += new KeyEventHandler(this.Frm_KeyDown);
            ((ISupportInitialize)(this.dgvSaldoProveedores)).EndInit();
            this.gpbAgrupaciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
