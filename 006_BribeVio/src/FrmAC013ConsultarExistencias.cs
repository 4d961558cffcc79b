/*
 * Shows the current stock, code and description of the articles in the groupings the user checks
 * in a tree, read from the dependency database whose connection the constructor receives. On load,
 * ConstruirForms fills the tree from that connection, and Enter in the tree toggles marks through
 * AC_General.ControlesArbol. Consultar empties the grid and requires at least one checked root or
 * first-level child. It also requires tblCatArticulos to have rows, then sets
 * AC_General.tipocolumna. AC_Consultas then collects the codes of the checked groupings, and
 * AC_General.LlenaDataGrid fills the grid from those codes and a query prefix ending in "COD1_ART
 * = ". Limpiar hands the tree, grid and connection to AC_Limpiar.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Consulta de existencias de la dependencia (según quien la abre y la
    /// limpia, ConstruirForms.cargaFrmConsultarExistencias y AC_Limpiar.LimpiarFrmAC013ConsularExistencias, como
    /// su gemela FrmAC014): existencia, código y descripción de los artículos de las agrupaciones marcadas.
    /// </summary>
    public class FrmAC013ConsultarExistencias : Form
    {
        /// <summary>
        /// Connection of the chosen dependency, kept for the form's lifetime; the tree load, the
        /// count, both queries and the clearing in this form all use it rather than the global
        /// connection.
        /// </summary>
        System.Data.Common.DbConnection conexion;

        private Button btnSalir;
        private Button btnConsultar;
        private Button btnlimpiar;
        private DataGridView dgvExistencias;
        private GroupBox gpbAgrupaciones;
        private TreeView trvAgrupacionesExistencias;

        /// <summary>
        /// Constructor de clase
        /// </summary>
        /// <param name="conexion">Conexión a la base de la dependencia</param>
        public FrmAC013ConsultarExistencias(System.Data.Common.DbConnection conexion)
        {
            InitializeComponent();
            // KeyPreview lets the form's KeyDown see keys before the focused control, so Escape
            // closes the form even while the tree or grid has focus.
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

        private void FrmAC013ConsultarExistencias_Load(object sender, EventArgs e)
        {
            ConstruirForms.cargaFrmConsultarExistencias(trvAgrupacionesExistencias, conexion);
        }

        //Con la tecla enter se marca y desmarca la agrupación
        private void trvAgrupacionesExistencias_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)//Si es la tecla Enter
            {
                AC_General.ControlesArbol(trvAgrupacionesExistencias);
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            //Limpia el gridView
            ZenneTra.ControlesNetGeneral.LimpiaGridView(dgvExistencias);

            //Verifica si hay alguna agrupación o dependiente marcado
            bool estaMarcado = false;
            // Only roots and their direct children are inspected; a mark two or more levels down
            // doesn't satisfy the requirement.
            foreach (TreeNode item in trvAgrupacionesExistencias.Nodes)
            {
                if (item.Checked)
                    estaMarcado = true;
                foreach (TreeNode ite in item.Nodes)
                    if (ite.Checked)
                        estaMarcado = true;
            }

            if (estaMarcado == true)
            {
                //Verifica si hay artículos dados de alta
                int cuentaArticulos = EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatArticulos", conexion);
                // An empty article catalogue stops here with a notice instead of running the
                // grouping query.
                if (cuentaArticulos > 0)
                {
                    // tipocolumna is a static field on AC_General, so its value outlives this
                    // form; it is set again on every query, before both helper calls.
                    AC_General.tipocolumna = 1;//Columna COD1_ART es tipo de datos DB_TEXT

                    //Los artículos de las agrupaciones marcadas
                    DataTable dtConsultaArticulos = AC_Consultas.ConsultasDependencia(trvAgrupacionesExistencias, "SELECT COD1_ART FROM tblGpoArticulos WHERE ", "COD1_ART", conexion);

                    //Llena el datagridView con las existencias
                    AC_General.LlenaDataGrid(dgvExistencias, dtConsultaArticulos, "SELECT EXI_ACT AS Existencia, COD1_ART AS Código, DES1_ART AS Descripción FROM tblCatArticulos WHERE COD1_ART = ", "COD1_ART", conexion);
                }
                else
                {
                    MessageBox.Show("No hay artículos dados de alta", "AC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Favor de seleccionar una agrupación");//Mensaje de que es obligatorio marcar el campo
            }
        }

        private void btnlimpiar_Click(object sender, EventArgs e)
        {
            AC_Limpiar.LimpiarFrmAC013ConsularExistencias(trvAgrupacionesExistencias, dgvExistencias, conexion);
        }

        private Button Boton(string nombre, string texto, int x, EventHandler clic)
        {
            // All three buttons share the fourth argument 488 and the sizes 120 and 60; only x
            // changes, stepping by 137: 582, 719, 856.
            Button boton = FrmACDisenio.Boton(this, nombre, texto, x, 488, clic, 120, 60);
            boton.BackColor = Color.Azure;
            // UseVisualStyleBackColor is turned off so the Azure colour and the resource image are
            // drawn instead of the system button style.
            boton.BackgroundImage = Properties.Resources.boton;
            boton.UseVisualStyleBackColor = false;
            return boton;
        }

        /// <summary>
        /// The grid is read-only and has no new-row line, so it only ever shows what LlenaDataGrid
        /// puts in it.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvExistencias = new DataGridView();
            this.gpbAgrupaciones = new GroupBox();
            this.trvAgrupacionesExistencias = new TreeView();
            ((ISupportInitialize)(this.dgvExistencias)).BeginInit();
            this.gpbAgrupaciones.SuspendLayout();
            this.SuspendLayout();
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnlimpiar = Boton("btnlimpiar", "Limpiar", 582, new EventHandler(this.btnlimpiar_Click));
            this.btnConsultar = Boton("btnConsultar", "Consultar", 719, new EventHandler(this.btnConsultar_Click));
            this.btnSalir = Boton("btnSalir", "Salir", 856, new EventHandler(this.btnSalir_Click));
            // 
            // dgvExistencias
            // 
            this.dgvExistencias.AllowUserToAddRows = false;
            this.dgvExistencias.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvExistencias.BackgroundColor = SystemColors.GradientInactiveCaption;
            this.dgvExistencias.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExistencias.Location = new Point(407, 43);
            this.dgvExistencias.Name = "dgvExistencias";
            this.dgvExistencias.ReadOnly = true;
            this.dgvExistencias.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvExistencias.Size = new Size(569, 393);
            // 
            // gpbAgrupaciones
            // 
            this.gpbAgrupaciones.Controls.Add(this.trvAgrupacionesExistencias);
            this.gpbAgrupaciones.Location = new Point(13, 14);
            this.gpbAgrupaciones.Name = "gpbAgrupaciones";
            this.gpbAgrupaciones.Size = new Size(375, 536);
            this.gpbAgrupaciones.Text = "Agrupaciones";
            // 
            // trvAgrupacionesExistencias
            // 
            this.trvAgrupacionesExistencias.CheckBoxes = true;
            this.trvAgrupacionesExistencias.Font = new Font("Microsoft Sans Serif", 18F);
            this.trvAgrupacionesExistencias.ItemHeight = 40;
            this.trvAgrupacionesExistencias.Location = new Point(10, 29);
            this.trvAgrupacionesExistencias.Name = "trvAgrupacionesExistencias";
            this.trvAgrupacionesExistencias.ShowLines = false;
            this.trvAgrupacionesExistencias.ShowPlusMinus = false;
            this.trvAgrupacionesExistencias.Size = new Size(347, 497);
            this.trvAgrupacionesExistencias.KeyDown += new KeyEventHandler(this.trvAgrupacionesExistencias_KeyDown);
            // 
            // FrmAC013ConsultarExistencias
            // 
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(990, 570);
            this.Controls.Add(this.dgvExistencias);
            this.Controls.Add(this.gpbAgrupaciones);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC013ConsultarExistencias";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Existencias";
            this.Load += new EventHandler(this.FrmAC013ConsultarExistencias_Load);
            this.KeyDown += new KeyEventHandler(this.Frm_KeyDown);
            ((ISupportInitialize)(this.dgvExistencias)).EndInit();
            this.gpbAgrupaciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
