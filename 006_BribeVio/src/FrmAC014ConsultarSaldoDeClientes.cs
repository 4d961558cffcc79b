/*
 * Windows Forms screen where the user ticks client groupings in a checkbox tree and lists the
 * matching clients' balance, code and name in a read-only grid. The constructor keeps the caller's
 * database connection, and Load has a helper fill the tree. Consultar requires a ticked root or
 * first-level node and at least one client other than 'PUBLIC'. It then sets
 * AC_General.tipocolumna and has helpers build the code list and fill the grid. The sort options
 * are enabled only after that and are disabled again by Limpiar.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BribeVio
{
    public class FrmAC014ConsultarSaldoDeClientes : Form
    {
        /// <summary>
        /// Connection handed in by the caller and passed to every helper; Dispose below does not
        /// release it.
        /// </summary>
        System.Data.Common.DbConnection conexion;

        private IContainer components = null;
        private Button btnSalir;
        private Button btnConsultar;
        private GroupBox gpbOrdenar;
        private RadioButton radPorSaldo;
        private RadioButton radPorNombre;
        private DataGridView dgvSaldoClientes;
        private GroupBox gpbAgrupaciones;
        private TreeView trvAgrupacionesSaldoClientes;
        private PictureBox pictureBox1;
        private Button btnlimpiar;

        /// <summary>
        /// Constructor de clase
        /// </summary>
        /// <param name="conexion"></param>
        public FrmAC014ConsultarSaldoDeClientes(System.Data.Common.DbConnection conexion)
        {
            InitializeComponent();
            // Lets Frm_KeyDown see Escape even when a child control such as the grid or tree has
            // focus.
            this.KeyPreview = true;
            //Guarda la conexion en una variable global
            this.conexion = conexion;
        }

        /// <summary>
        /// Cierra el formulario actual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();//Cierra el formulario
        }

        /// <summary>
        /// Cierra el formulario cuando se presiona la tecla ESC
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)//Si es la tecla Escape
            {
                this.Close();//Cierra el formulario
            }
        }
        private void FrmAC014ConsultarSaldoDeClientes_Load(object sender, EventArgs e)
        {
            // Fills the grouping tree from the database and also receives the sort controls.
            ConstruirForms.cargaFrmConsultarSaldoClientes(trvAgrupacionesSaldoClientes, gpbOrdenar, radPorNombre, radPorSaldo, conexion);
        }

        #region Programación del evento KeyDown con la clase AC_General y ControlesArbol()
        //Estas líneas de código permiten que el usuario pueda por medio de la tecla enter, marcar y desmarcar el cuadro del cliente
        private void trvAgrupacionesSaldoClientes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)//Si es la tecla Enter
            {
                AC_General.ControlesArbol(trvAgrupacionesSaldoClientes);//Ejecuta el evento al dar clic
            }
        }
        #endregion
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            //Limpia el gridView
            ZenneTra.ControlesNetGeneral.LimpiaGridView(dgvSaldoClientes);

            // Stays false when the tree is empty, which leads to the selection warning below.
            bool estaMarcado = false;

            //Verifica si hay alguna agrupación o dependiente marcado
            if (trvAgrupacionesSaldoClientes.GetNodeCount(true) != 0)
            {
                // Only root nodes and their direct children are checked; deeper nodes are not
                // inspected. Example: root A unchecked with child A1 checked sets the flag in the
                // inner loop and stops the search.
                foreach (TreeNode item in trvAgrupacionesSaldoClientes.Nodes)
                {
                    if (item.Checked == true)
                    {
                        estaMarcado = true;
                        break;
                    }
                    else
                    {
                        estaMarcado = false;
                        foreach (TreeNode ite in item.Nodes)
                        {
                            if (ite.Checked == true)
                            {
                                estaMarcado = true;
                                break;
                            }
                            else
                            {
                                estaMarcado = false;
                            }
                        }
                        // The inner break only leaves the child loop, so this stops the outer loop
                        // once a checked child is found.
                        if (estaMarcado == true)
                        {
                            break;
                        }
                    }
                }
            }

            if (estaMarcado == true)
            {
                //Verifica si hay clientes dados de alta
                int cuentaCliente = EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatClientes WHERE COD_CLI <> 'PUBLIC'", conexion);
                if (cuentaCliente > 0)
                {
                    // Assigned on this shared static before the helper calls that build the code
                    // list and fill the grid.
                    AC_General.tipocolumna = 1;//Columna COD_CLI es tipo de datos DB_TEXT

                    //Carga la consulta con todas las cuentas a las que pertenece la cuenta que tiene dependientes(del treeview tamaño 2 en adelante)
                    DataTable dtConsultaCuentasAgr = AC_Consultas.ConsultasDependencia(trvAgrupacionesSaldoClientes, "SELECT COD_CLI FROM tblgpoclientes WHERE ", "COD_CLI", conexion);

                    //Llena el datagridView con la búsqueda de Saldo clientes

                    AC_General.LlenaDataGrid(dgvSaldoClientes, dtConsultaCuentasAgr, "SELECT SAL_CLI AS Saldo, COD_CLI AS Código, NOM_CLI AS Nombre FROM tblcatclientes WHERE COD_CLI = '", "COD_CLI", conexion);

                    //Habilita las opciones de ordenamiento
                    gpbOrdenar.Enabled = true;
                    // The sort controls become enabled only here, after the grid has been filled
                    // with columns aliased Saldo, Código and Nombre that the sort handlers look
                    // up.
                    radPorNombre.Enabled = true;
                    radPorSaldo.Enabled = true;
                }
                else
                {
                    //Aviso de que no hay clientes dados de alta en el sistema
                    MessageBox.Show("No hay clientes dados de alta", "AC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Favor de seleccionar una agrupación");//Mensaje de que es obligatorio marcar el campo
            }
        }

        private void btnlimpiar_Click(object sender, EventArgs e)
        {
            // The helper resets the tree, grid and sort controls; the lines after it return the
            // sort options to their disabled designer state.
            AC_Limpiar.LimpiarFrmAC014ConsultarSaldoClientes(trvAgrupacionesSaldoClientes, dgvSaldoClientes, gpbOrdenar, radPorNombre, radPorSaldo, conexion);
            //Deshabilita las opciones de ordenamiento
            gpbOrdenar.Enabled = false;
            radPorSaldo.Enabled = false;
            radPorNombre.Enabled = false;
        }

        private void radPorNombre_CheckedChanged(object sender, EventArgs e)
        {
            // Looks up the column by the alias used in the grid query, so renaming that alias
            // requires changing this name too.
            dgvSaldoClientes.Sort(dgvSaldoClientes.Columns["Nombre"], ListSortDirection.Ascending);
        }

        private void radPorSaldo_CheckedChanged(object sender, EventArgs e)
        {
            // Sorts ascending by the Saldo alias, so the lowest balance is listed first.
            dgvSaldoClientes.Sort(dgvSaldoClientes.Columns["Saldo"], ListSortDirection.Ascending);
        }

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose call, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the sort group starts disabled and hidden, and the tree shows
        /// checkboxes, which the check in Consultar relies on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAC014ConsultarSaldoDeClientes));
            this.btnSalir = new Button();
            this.btnConsultar = new Button();
            this.gpbOrdenar = new GroupBox();
            this.radPorSaldo = new RadioButton();
            this.radPorNombre = new RadioButton();
            this.dgvSaldoClientes = new DataGridView();
            this.gpbAgrupaciones = new GroupBox();
            this.trvAgrupacionesSaldoClientes = new TreeView();
            this.pictureBox1 = new PictureBox();
            this.btnlimpiar = new Button();
            this.gpbOrdenar.SuspendLayout();
            ((ISupportInitialize)(this.dgvSaldoClientes)).BeginInit();
            this.gpbAgrupaciones.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = Color.Azure;
            this.btnSalir.BackgroundImage = Properties.Resources.boton;
            this.btnSalir.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.Location = new Point(856, 488);
            this.btnSalir.Margin = new Padding(4, 5, 4, 5);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(120, 60);
            this.btnSalir.TabIndex = 5;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            // 
            // btnConsultar
            // 
            this.btnConsultar.BackColor = Color.Azure;
            this.btnConsultar.BackgroundImage = Properties.Resources.boton;
            this.btnConsultar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnConsultar.Location = new Point(719, 488);
            this.btnConsultar.Margin = new Padding(4, 5, 4, 5);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new Size(120, 60);
            this.btnConsultar.TabIndex = 4;
            this.btnConsultar.Text = "Consultar";
            this.btnConsultar.UseVisualStyleBackColor = false;
            this.btnConsultar.Click += new EventHandler(this.btnConsultar_Click);
            // 
            // gpbOrdenar
            // 
            this.gpbOrdenar.Controls.Add(this.radPorSaldo);
            this.gpbOrdenar.Controls.Add(this.radPorNombre);
            this.gpbOrdenar.Enabled = false;
            this.gpbOrdenar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpbOrdenar.Location = new Point(168, 560);
            this.gpbOrdenar.Margin = new Padding(4, 5, 4, 5);
            this.gpbOrdenar.Name = "gpbOrdenar";
            this.gpbOrdenar.Padding = new Padding(4, 5, 4, 5);
            this.gpbOrdenar.Size = new Size(375, 104);
            this.gpbOrdenar.TabIndex = 1;
            this.gpbOrdenar.TabStop = false;
            this.gpbOrdenar.Text = "Ordenar";
            this.gpbOrdenar.Visible = false;
            // 
            // radPorSaldo
            // 
            this.radPorSaldo.AutoSize = true;
            this.radPorSaldo.Location = new Point(8, 54);
            this.radPorSaldo.Margin = new Padding(4, 5, 4, 5);
            this.radPorSaldo.Name = "radPorSaldo";
            this.radPorSaldo.Size = new Size(93, 24);
            this.radPorSaldo.TabIndex = 1;
            this.radPorSaldo.TabStop = true;
            this.radPorSaldo.Text = "Por saldo";
            this.radPorSaldo.UseVisualStyleBackColor = true;
            this.radPorSaldo.CheckedChanged += new EventHandler(this.radPorSaldo_CheckedChanged);
            // 
            // radPorNombre
            // 
            this.radPorNombre.AutoSize = true;
            this.radPorNombre.Location = new Point(8, 26);
            this.radPorNombre.Margin = new Padding(4, 5, 4, 5);
            this.radPorNombre.Name = "radPorNombre";
            this.radPorNombre.Size = new Size(109, 24);
            this.radPorNombre.TabIndex = 0;
            this.radPorNombre.TabStop = true;
            this.radPorNombre.Text = "Por nombre";
            this.radPorNombre.UseVisualStyleBackColor = true;
            this.radPorNombre.CheckedChanged += new EventHandler(this.radPorNombre_CheckedChanged);
            // 
            // dgvSaldoClientes
            // 
            this.dgvSaldoClientes.AllowUserToAddRows = false;
            this.dgvSaldoClientes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSaldoClientes.BackgroundColor = SystemColors.GradientInactiveCaption;
            this.dgvSaldoClientes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSaldoClientes.Location = new Point(407, 43);
            this.dgvSaldoClientes.Margin = new Padding(4, 5, 4, 5);
            this.dgvSaldoClientes.Name = "dgvSaldoClientes";
            this.dgvSaldoClientes.ReadOnly = true;
            this.dgvSaldoClientes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaldoClientes.Size = new Size(569, 393);
            this.dgvSaldoClientes.TabIndex = 2;
            // 
            // gpbAgrupaciones
            // 
            this.gpbAgrupaciones.Controls.Add(this.trvAgrupacionesSaldoClientes);
            this.gpbAgrupaciones.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpbAgrupaciones.Location = new Point(13, 14);
            this.gpbAgrupaciones.Margin = new Padding(4, 5, 4, 5);
            this.gpbAgrupaciones.Name = "gpbAgrupaciones";
            this.gpbAgrupaciones.Padding = new Padding(4, 5, 4, 5);
            this.gpbAgrupaciones.Size = new Size(375, 536);
            this.gpbAgrupaciones.TabIndex = 0;
            this.gpbAgrupaciones.TabStop = false;
            this.gpbAgrupaciones.Text = "Agrupaciones";
            // 
            // trvAgrupacionesSaldoClientes
            // 
            this.trvAgrupacionesSaldoClientes.CheckBoxes = true;
            this.trvAgrupacionesSaldoClientes.Font = new Font("Microsoft Sans Serif", 18F);
            this.trvAgrupacionesSaldoClientes.ItemHeight = 40;
            this.trvAgrupacionesSaldoClientes.Location = new Point(10, 29);
            this.trvAgrupacionesSaldoClientes.Margin = new Padding(4, 5, 4, 5);
            this.trvAgrupacionesSaldoClientes.Name = "trvAgrupacionesSaldoClientes";
            this.trvAgrupacionesSaldoClientes.ShowLines = false;
            this.trvAgrupacionesSaldoClientes.ShowPlusMinus = false;
            this.trvAgrupacionesSaldoClientes.Size = new Size(347, 497);
            this.trvAgrupacionesSaldoClientes.TabIndex = 0;
            this.trvAgrupacionesSaldoClientes.KeyDown += new KeyEventHandler(this.trvAgrupacionesSaldoClientes_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.AC_Bolitas2;
            this.pictureBox1.Location = new Point(414, 474);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(145, 76);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // btnlimpiar
            // 
            this.btnlimpiar.BackColor = Color.Azure;
            this.btnlimpiar.BackgroundImage = Properties.Resources.boton;
            this.btnlimpiar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnlimpiar.Location = new Point(582, 488);
            this.btnlimpiar.Margin = new Padding(4, 5, 4, 5);
            this.btnlimpiar.Name = "btnlimpiar";
            this.btnlimpiar.Size = new Size(120, 60);
            this.btnlimpiar.TabIndex = 3;
            this.btnlimpiar.Text = "Limpiar";
            this.btnlimpiar.UseVisualStyleBackColor = false;
            this.btnlimpiar.Click += new EventHandler(this.btnlimpiar_Click);
            // 
            // FrmAC014ConsultarSaldoDeClientes
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(990, 570);
            this.Controls.Add(this.btnlimpiar);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnConsultar);
            this.Controls.Add(this.gpbOrdenar);
            this.Controls.Add(this.dgvSaldoClientes);
            this.Controls.Add(this.gpbAgrupaciones);
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC014ConsultarSaldoDeClientes";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Saldo de Clientes";
            this.Load += new EventHandler(this.FrmAC014ConsultarSaldoDeClientes_Load);
            this.KeyDown += new KeyEventHandler(this.Frm_KeyDown);
            this.gpbOrdenar.ResumeLayout(false);
            this.gpbOrdenar.PerformLayout();
            ((ISupportInitialize)(this.dgvSaldoClientes)).EndInit();
            this.gpbAgrupaciones.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
