/*
 * Runs a bulk charge to customers from one form. On load it reads concepts, cities, states,
 * countries and taxes into DataTables, then fills the combos and the group tree; each combo's
 * selected index is later used as a row index into its table. F10 validates the input and builds
 * the target customer list from the optional code range, the region filters and the checked tree
 * groupings. It shows that list in a preview dialog and, once it is confirmed there, writes one
 * charge per customer through clsOperacion. Calculo keeps the amount and total fields in step, the
 * validation checks against them, and the bandera field decides which code box the next customer
 * search fills.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;
using PS_VariablesGlobales;
using PS_Conexiones;
using System.Drawing;
using ZenneTra;

namespace PS_CargoClientes
{
    public class FrmCargoCliente : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnf2;
        private Button btnEsc;
        private Button btnf6;
        private Button btnf10;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private GroupBox groupBox1;
        private Label label6;
        private ComboBox cmbRegion3;
        private ComboBox cmbRegion2;
        private ComboBox cmbRegion1;
        private CheckBox chbRegion;
        private Label label8;
        private Label label7;
        private TreeView trwGA;
        /// <summary>
        /// Helper used for the group tree, customer searches, tax totals and charge writes; one
        /// instance serves the form's lifetime.
        /// </summary>
        private clsOperacion operacion = new clsOperacion();
        /// <summary>
        /// Customer codes gathered from the checked tree groupings; BarreTreeview rebuilds and
        /// deduplicates it on every run, and Load adds its COD_CLI column.
        /// </summary>
        private DataTable ClientesTrv = new DataTable();
        /// <summary>
        /// Customers that will receive the charge; BarreTreeview either appends to it or replaces
        /// it, and GrabarMovimiento empties it after each preview.
        /// </summary>
        private DataTable ClientesFinal = new DataTable();
        /// <summary>
        /// Load fills these lookup tables; each combo's SelectedIndex is used as a row index into
        /// its table, so row order must match combo order.
        /// </summary>
        private DataTable Conceptos;
        private DataTable Ciudad;
        private DataTable Estado;
        private DataTable Pais;
        private DataTable Impuestos;
        private ComboBox cmbConcepto;
        private TextBox txtImporte;
        private DateTimePicker dtpFecha;
        private Label txtTotal;
        private TextBox txtAlCliente;
        private TextBox txtDelCliente;
        private ComboBox cmbImporte;
        private ToolTip toolTip1;
        /// <summary>
        /// Chooses the code box that the next customer search fills: false means Del cliente and
        /// true means Al cliente. Clicking a box sets it, and each search flips it.
        /// </summary>
        private bool bandera;

        public FrmCargoCliente()
        {
            InitializeComponent();
            // Lets the form see F2, F6, F10 and Esc before the focused control does, so the
            // shortcuts in FrmCargoCliente_KeyDown work from any field.
            this.KeyPreview = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a fixed-size form, since its minimum and maximum sizes are equal, and wires the
        /// handlers. Leaving the amount or tax field, or pressing Enter in it, recalculates the
        /// total. Clicks on the two code boxes pick the search target. The region combos start
        /// disabled until the region box is checked.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCargoCliente));
            label2 = new Label();
            label3 = new Label();
            cmbConcepto = new ComboBox();
            txtImporte = new TextBox();
            label4 = new Label();
            dtpFecha = new DateTimePicker();
            groupBox1 = new GroupBox();
            trwGA = new TreeView();
            cmbRegion3 = new ComboBox();
            label6 = new Label();
            cmbRegion2 = new ComboBox();
            cmbRegion1 = new ComboBox();
            chbRegion = new CheckBox();
            txtAlCliente = new TextBox();
            label8 = new Label();
            txtDelCliente = new TextBox();
            label5 = new Label();
            label1 = new Label();
            cmbImporte = new ComboBox();
            label7 = new Label();
            txtTotal = new Label();
            toolTip1 = new ToolTip(components);
            btnEsc = new Button();
            btnf10 = new Button();
            btnf6 = new Button();
            btnf2 = new Button();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // label2
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new Point(17, 37);
            label2.Margin = new Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(66, 16);
            label2.TabIndex = 1;
            label2.Text = "Concepto";
            // label3
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new Point(32, 84);
            label3.Margin = new Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new Size(53, 16);
            label3.TabIndex = 2;
            label3.Text = "Importe";
            // cmbConcepto
            cmbConcepto.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbConcepto.FormattingEnabled = true;
            cmbConcepto.Location = new Point(104, 33);
            cmbConcepto.Margin = new Padding(4);
            cmbConcepto.Name = "cmbConcepto";
            cmbConcepto.Size = new Size(203, 26);
            cmbConcepto.TabIndex = 0;
            // txtImporte
            txtImporte.Location = new Point(104, 81);
            txtImporte.Margin = new Padding(4);
            txtImporte.Name = "txtImporte";
            txtImporte.Size = new Size(203, 26);
            txtImporte.TabIndex = 1;
            txtImporte.Text = "0.00";
            txtImporte.TextAlign = HorizontalAlignment.Right;
            txtImporte.KeyDown += new KeyEventHandler(txtImporte_KeyDown);
            txtImporte.Leave += new EventHandler(txtImporte_Leave);
            // label4
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new Point(352, 25);
            label4.Margin = new Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new Size(46, 16);
            label4.TabIndex = 5;
            label4.Text = "Fecha";
            // dtpFecha
            dtpFecha.Format = DateTimePickerFormat.Short;
            dtpFecha.Location = new Point(417, 19);
            dtpFecha.Margin = new Padding(4);
            dtpFecha.Name = "dtpFecha";
            dtpFecha.Size = new Size(160, 26);
            dtpFecha.TabIndex = 2;
            // groupBox1
            groupBox1.Controls.Add(trwGA);
            groupBox1.Controls.Add(cmbRegion3);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(cmbRegion2);
            groupBox1.Controls.Add(cmbRegion1);
            groupBox1.Controls.Add(chbRegion);
            groupBox1.Controls.Add(txtAlCliente);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(txtDelCliente);
            groupBox1.Controls.Add(label5);
            groupBox1.Location = new Point(16, 129);
            groupBox1.Margin = new Padding(4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4);
            groupBox1.Size = new Size(563, 291);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            // trwGA
            trwGA.CheckBoxes = true;
            trwGA.Location = new Point(329, 45);
            trwGA.Margin = new Padding(4);
            trwGA.Name = "trwGA";
            trwGA.Size = new Size(224, 227);
            trwGA.TabIndex = 6;
            trwGA.NodeMouseClick += new TreeNodeMouseClickEventHandler(trwGA_NodeMouseClick);
            // cmbRegion3
            cmbRegion3.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRegion3.Enabled = false;
            cmbRegion3.FormattingEnabled = true;
            cmbRegion3.Location = new Point(59, 225);
            cmbRegion3.Margin = new Padding(4);
            cmbRegion3.Name = "cmbRegion3";
            cmbRegion3.Size = new Size(261, 26);
            cmbRegion3.TabIndex = 5;
            // label6
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label6.Location = new Point(329, 22);
            label6.Margin = new Padding(4, 0, 4, 0);
            label6.Name = "label6";
            label6.Size = new Size(146, 16);
            label6.TabIndex = 9;
            label6.Text = "Grupos / Agrupaciones";
            // cmbRegion2
            cmbRegion2.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRegion2.Enabled = false;
            cmbRegion2.FormattingEnabled = true;
            cmbRegion2.Location = new Point(59, 189);
            cmbRegion2.Margin = new Padding(4);
            cmbRegion2.Name = "cmbRegion2";
            cmbRegion2.Size = new Size(261, 26);
            cmbRegion2.TabIndex = 4;
            // cmbRegion1
            cmbRegion1.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRegion1.Enabled = false;
            cmbRegion1.FormattingEnabled = true;
            cmbRegion1.Location = new Point(59, 151);
            cmbRegion1.Margin = new Padding(4);
            cmbRegion1.Name = "cmbRegion1";
            cmbRegion1.Size = new Size(261, 26);
            cmbRegion1.TabIndex = 3;
            // chbRegion
            chbRegion.AutoSize = true;
            chbRegion.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chbRegion.Location = new Point(59, 119);
            chbRegion.Margin = new Padding(4);
            chbRegion.Name = "chbRegion";
            chbRegion.Size = new Size(95, 20);
            chbRegion.TabIndex = 2;
            chbRegion.Text = "Por Región";
            chbRegion.UseVisualStyleBackColor = true;
            chbRegion.CheckedChanged += new EventHandler(chbRegion_CheckedChanged);
            // txtAlCliente
            txtAlCliente.Location = new Point(103, 68);
            txtAlCliente.Margin = new Padding(4);
            txtAlCliente.Name = "txtAlCliente";
            txtAlCliente.Size = new Size(217, 26);
            txtAlCliente.TabIndex = 1;
            txtAlCliente.Click += new EventHandler(txtAlCliente_Click);
            // label8
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label8.Location = new Point(15, 72);
            label8.Margin = new Padding(4, 0, 4, 0);
            label8.Name = "label8";
            label8.Size = new Size(65, 16);
            label8.TabIndex = 12;
            label8.Text = "Al  cliente";
            // txtDelCliente
            txtDelCliente.Location = new Point(103, 32);
            txtDelCliente.Margin = new Padding(4);
            txtDelCliente.Name = "txtDelCliente";
            txtDelCliente.Size = new Size(217, 26);
            txtDelCliente.TabIndex = 0;
            txtDelCliente.Click += new EventHandler(txtDelCliente_Click);
            // label5
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new Point(8, 37);
            label5.Margin = new Padding(4, 0, 4, 0);
            label5.Name = "label5";
            label5.Size = new Size(71, 16);
            label5.TabIndex = 8;
            label5.Text = "Del cliente";
            // label1
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(335, 59);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(63, 16);
            label1.TabIndex = 10;
            label1.Text = "Impuesto";
            // cmbImporte
            cmbImporte.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbImporte.FormattingEnabled = true;
            cmbImporte.Location = new Point(417, 55);
            cmbImporte.Margin = new Padding(4);
            cmbImporte.Name = "cmbImporte";
            cmbImporte.Size = new Size(160, 26);
            cmbImporte.TabIndex = 3;
            cmbImporte.KeyDown += new KeyEventHandler(cmbImporte_KeyDown);
            cmbImporte.Leave += new EventHandler(cmbImporte_Leave);
            // label7
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label7.Location = new Point(361, 96);
            label7.Margin = new Padding(4, 0, 4, 0);
            label7.Name = "label7";
            label7.Size = new Size(39, 16);
            label7.TabIndex = 13;
            label7.Text = "Total";
            // txtTotal
            txtTotal.BackColor = Color.White;
            txtTotal.BorderStyle = BorderStyle.Fixed3D;
            txtTotal.Location = new Point(417, 93);
            txtTotal.Margin = new Padding(4, 0, 4, 0);
            txtTotal.Name = "txtTotal";
            txtTotal.Size = new Size(161, 32);
            txtTotal.TabIndex = 4;
            txtTotal.Text = "0.00";
            txtTotal.TextAlign = ContentAlignment.MiddleRight;
            // btnEsc
            btnEsc.BackColor = Color.GhostWhite;
            btnEsc.Image = PS_CargoClientes.Properties.Resources.Salir64;
            btnEsc.ImageAlign = ContentAlignment.TopCenter;
            btnEsc.Location = new Point(622, 280);
            btnEsc.Margin = new Padding(4);
            btnEsc.Name = "btnEsc";
            btnEsc.Size = new Size(85, 75);
            btnEsc.TabIndex = 9;
            btnEsc.TextAlign = ContentAlignment.BottomCenter;
            toolTip1.SetToolTip(btnEsc, "SALIR [ESC]");
            btnEsc.UseVisualStyleBackColor = false;
            btnEsc.Click += new EventHandler(btnEsc_Click);
            // btnf10
            btnf10.BackColor = Color.GhostWhite;
            btnf10.Image = PS_CargoClientes.Properties.Resources.Preview64;
            btnf10.ImageAlign = ContentAlignment.TopCenter;
            btnf10.Location = new Point(622, 195);
            btnf10.Margin = new Padding(4);
            btnf10.Name = "btnf10";
            btnf10.Size = new Size(85, 75);
            btnf10.TabIndex = 7;
            btnf10.TextAlign = ContentAlignment.BottomCenter;
            toolTip1.SetToolTip(btnf10, "VISTA PRELIMINAR [F10]");
            btnf10.UseVisualStyleBackColor = false;
            btnf10.Click += new EventHandler(btnf10_Click);
            // btnf6
            btnf6.BackColor = Color.GhostWhite;
            btnf6.Image = PS_CargoClientes.Properties.Resources.BClientes64;
            btnf6.ImageAlign = ContentAlignment.TopCenter;
            btnf6.Location = new Point(622, 102);
            btnf6.Margin = new Padding(4);
            btnf6.Name = "btnf6";
            btnf6.Size = new Size(85, 75);
            btnf6.TabIndex = 6;
            btnf6.TextAlign = ContentAlignment.BottomCenter;
            toolTip1.SetToolTip(btnf6, "BUSCAR CLIENTES [F6]");
            btnf6.UseVisualStyleBackColor = false;
            btnf6.Click += new EventHandler(btnf6_Click);
            // btnf2
            btnf2.BackColor = Color.GhostWhite;
            btnf2.Image = PS_CargoClientes.Properties.Resources.Nuevo64;
            btnf2.ImageAlign = ContentAlignment.TopCenter;
            btnf2.Location = new Point(622, 14);
            btnf2.Margin = new Padding(4);
            btnf2.Name = "btnf2";
            btnf2.Size = new Size(85, 75);
            btnf2.TabIndex = 5;
            btnf2.TextAlign = ContentAlignment.BottomCenter;
            toolTip1.SetToolTip(btnf2, "NUEVO [F2]");
            btnf2.UseVisualStyleBackColor = false;
            btnf2.Click += new EventHandler(btnf2_Click);
            // FrmCargoCliente
            this.AutoScaleDimensions = new SizeF(8F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            this.ClientSize = new Size(722, 446);
            this.Controls.Add(txtTotal);
            this.Controls.Add(label7);
            this.Controls.Add(cmbImporte);
            this.Controls.Add(label1);
            this.Controls.Add(btnEsc);
            this.Controls.Add(btnf10);
            this.Controls.Add(btnf6);
            this.Controls.Add(btnf2);
            this.Controls.Add(groupBox1);
            this.Controls.Add(dtpFecha);
            this.Controls.Add(label4);
            this.Controls.Add(txtImporte);
            this.Controls.Add(cmbConcepto);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(728, 470);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(728, 470);
            this.Name = "FrmCargoCliente";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CARGO MASIVO A CLIENTES";
            this.Load += new EventHandler(FrmCargoCliente_Load);
            this.KeyDown += new KeyEventHandler(FrmCargoCliente_KeyDown);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FrmCargoCliente_Load(object sender, EventArgs e)
        {
            // Keeps only CCLI movements with CFD=0; the rows of cmbConcepto map one to one to
            // these rows.
            string SqlTipoCargo = @"SELECT * FROM tblConceptos WHERE (TIP_MOV = 'CCLI') AND (CFD=0)";
            string SqlCiudad = @"SELECT * FROM tblCiudad ORDER BY COD_CID";
            string SqlPais = @"SELECT * FROM tblEstado ORDER BY COD_EST";
            string SqlRegion = @"SELECT * FROM tblPais ORDER BY COD_PAIS";
            string SqlImpuestos = @"SELECT * FROM tblImpuestos ORDER BY COD_IMP";

            // Both single-column schemas must exist before BarreTreeview adds rows to them as
            // one-element object arrays.
            ClientesTrv.Columns.Add("COD_CLI");
            ClientesFinal.Columns.Add("COD_CLI");

            DbConnection oConn = null;
            // All five lookups share one connection, which is closed before the combos are filled
            // from the in-memory tables.
            oConn = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);

            Conceptos = Conexiones.DevuelveDataTable(oConn, SqlTipoCargo);
            Ciudad = Conexiones.DevuelveDataTable(oConn, SqlCiudad);
            Estado = Conexiones.DevuelveDataTable(oConn, SqlPais);
            Pais = Conexiones.DevuelveDataTable(oConn, SqlRegion);
            Impuestos = Conexiones.DevuelveDataTable(oConn, SqlImpuestos);
            oConn.Close();           
            ControlesNetGeneral.LlenaCombo(cmbConcepto, Conceptos, @"DES_CON", @"COD_CON");
            ControlesNetGeneral.LlenaCombo(cmbRegion1, Ciudad, "DES_CID", "COD_CID");
            ControlesNetGeneral.LlenaCombo(cmbRegion2, Estado, "DES_EST", "COD_EST");
            ControlesNetGeneral.LlenaCombo(cmbRegion3, Pais, "DES_PAIS", "COD_PAIS");
            // The tax combo's value member is the rate column POR_IMP, but Calculo and the checks
            // read the rate back from Impuestos by index, not from the combo value.
            ControlesNetGeneral.LlenaCombo(cmbImporte, Impuestos, "DES_IMP", "POR_IMP");

            // The tree is built from the group and grouping tables; the second query is passed
            // with its COD_GPO value left open.
            operacion.ArbolActualizacion(trwGA, "SELECT * FROM tblAgrupacionCte", "SELECT * FROM tblCatAgrupacionCte WHERE COD_GPO = ");
        }

        private void chbRegion_CheckedChanged(object sender, EventArgs e)
        {
            // Region filters only apply in BarreTreeview while this box is checked, so the combos
            // are enabled to match.
            if (chbRegion.Checked == true)
            {
                cmbRegion1.Enabled = true;
                cmbRegion2.Enabled = true;
                cmbRegion3.Enabled = true;
            }
            else
            {
                cmbRegion1.Enabled = false;
                cmbRegion2.Enabled = false;
                cmbRegion3.Enabled = false;
            }
        }

        private void trwGA_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // With the default backslash path separator, a backslash after the first character of
            // FullPath marks a child node; a top-level node has none.
            if (e.Node.FullPath.IndexOf(@"\") > 0)
            {
                // After a child click, every parent is re-derived: it is checked if at least one
                // of its children is checked, otherwise unchecked. For example, a group with
                // children A and B, where only B is checked, ends up checked.
                foreach (TreeNode nodo in trwGA.Nodes)
                {
                    bool tmp = false;
                    foreach (TreeNode Subnodo in nodo.Nodes)
                    {
                        if (Subnodo.Checked)
                        {
                            tmp = true;
                            break;
                        }
                        else
                            tmp = false;
                    }

                    if (tmp)
                        nodo.Checked = true;
                    else
                        nodo.Checked = false;
                }
            }
            else
            {
                // After a parent click, every child copies its parent's state, across all groups
                // and not just the clicked one.
                foreach (TreeNode nodo in trwGA.Nodes)
                {
                    if (nodo.Checked)
                    {
                        foreach (TreeNode treeNodo in nodo.Nodes)
                            treeNodo.Checked = true;
                    }
                    else
                    {
                        foreach (TreeNode treeNodo in nodo.Nodes)
                            treeNodo.Checked = false;
                    }
                }
            }
        }


        private void btnf2_Click(object sender, EventArgs e)
        {
            Limpiar();
        }

        /// <summary>
        /// Resets the inputs and the search target; the tree checks and the lookup tables are left
        /// as they are.
        /// </summary>
        private void Limpiar()
        {
            txtAlCliente.Text = "";
            txtDelCliente.Text = "";
            txtImporte.Text = "0.00";
            txtTotal.Text = "0.00";
            cmbConcepto.SelectedIndex = -1;
            cmbRegion1.Text = "";
            cmbRegion2.Text = "";
            cmbRegion3.Text = "";
            cmbImporte.Text = "";
            chbRegion.Checked = false;
            dtpFecha.Value = DateTime.Now;
            bandera = false;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnf6_Click(object sender, EventArgs e)
        {
            BusquedaCliente();
        }

        private void txtAlCliente_Click(object sender, EventArgs e)
        {
            bandera = true;
        }

        private void txtDelCliente_Click(object sender, EventArgs e)
        {
            bandera = false;
        }

        /// <summary>
        /// Opens the search dialog modally, copies its codigoBuscado into the box that bandera
        /// points at, then flips bandera. For example, on a fresh form the first search fills Del
        /// cliente and the second fills Al cliente.
        /// </summary>
        private void BusquedaCliente()
        {
            FrmBusqueda frmBusqueda = new FrmBusqueda();
            frmBusqueda.ShowDialog();
            if (!bandera)
            {
                txtDelCliente.Text = frmBusqueda.codigoBuscado;
                bandera = true;
            }
            else
            {
                txtAlCliente.Text = frmBusqueda.codigoBuscado;
                bandera = false;
            }
        }

        private void btnf10_Click(object sender, EventArgs e)
        {
            GrabarMovimiento();
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, focusing the field at fault:
        /// concept, extra folio setup, a non-zero amount, then a total matching the rate.
        /// </summary>
        private Boolean ValidarDatosParaGrabar()
        {
            if (cmbConcepto.Text.Length == 0)
            {
                MessageBox.Show("Favor de seleccionar un concepto", "Concepto", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbConcepto.Focus();
                return false;
            }
            // Runs after the concept check, which it relies on for a selected concept row.
            if(ValidaFoliosExtras()==false)
            {
                MessageBox.Show("Revisa foliación extra para los conceptos de cargo a clientes", "Validación Folio Extra", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Only the exact text "0.00" counts as zero. Calculo rewrites the amount in that
            // format when the box is left; F10 can come before that, so text that is not a
            // number counts as no amount too.
            if (txtImporte.Text.Length == 0 || txtImporte.Text == "0.00" || !decimal.TryParse(txtImporte.Text, out _))
            {
                MessageBox.Show("Favor de introducir el importe para el cargo", "Concepto", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtImporte.Focus();
                return false;
            }

            int intImpuesto = 0;
            if (cmbImporte.SelectedIndex == -1)
                intImpuesto = 0;
            else
                intImpuesto = cmbImporte.SelectedIndex;
            // The total shown must equal SumaIva recomputed from the current amount and rate,
            // rounded to the two decimals Calculo shows.
            // txtTotal is a label that only Calculo writes, so an amount edited without leaving
            // the box or pressing Enter is rejected here. With no tax selected, the first
            // Impuestos row is used, as in Calculo.
            if (Convert.ToDecimal(txtTotal.Text) != Math.Round(operacion.SumaIva(Convert.ToDecimal(txtImporte.Text), Convert.ToDecimal(Impuestos.Rows[intImpuesto]["POR_IMP"].ToString())), 2, MidpointRounding.AwayFromZero))
            {
                MessageBox.Show("El total del cargo no es correcto", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtImporte.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when at least one customer ends up in ClientesFinal. Tree pairs are
        /// gathered first, then the code range and region query runs, and the two lists are
        /// intersected when any group is checked.
        /// </summary>
        private Boolean BarreTreeview()
        {
            DataTable tblTmp1 = new DataTable();
            DataTable tblTmp2;
            DataTable tblTmp3;
            Boolean TemPadre = false;

            tblTmp1.Columns.Add("COD_GPO");
            tblTmp1.Columns.Add("COD_AGR");

            string SQL;
            object[] obRow = new object[2];
            object[] obrSQL = new object[1];

            if (ClientesTrv.Rows.Count > 0)
                ClientesTrv.Rows.Clear();

            // Only children of checked parents count. A child's Name is used as the grouping code
            // and its parent's Name as the group code, and both go into the query as written.
            foreach (TreeNode nodo in trwGA.Nodes)
            {                
                if (nodo.Checked)
                {
                    TemPadre = true;
                    if (nodo.GetNodeCount(false) != 0)
                    {
                        foreach (TreeNode treeNodo in nodo.Nodes)
                        {
                            if (treeNodo.Checked)
                            {
                                obRow[0] = nodo.Name;
                                obRow[1] = treeNodo.Name;
                                tblTmp1.Rows.Add(obRow);                
                            }
                        }
                    }
                }                
            }

            #region Barrido para las cuentass de agrupacion                 
            // Opens its own connection for each pair; a customer in several checked groupings is
            // added once per grouping here.
            for (int i = 0; i < tblTmp1.Rows.Count; i++)
            {
                SQL = "SELECT COD_CLI FROM tblGpoClientes WHERE COD_GPO=" + tblTmp1.Rows[i]["COD_GPO"].ToString() + " AND COD_AGR=" + tblTmp1.Rows[i]["COD_AGR"].ToString() + ";";
                DbConnection oConn = null;
                oConn = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
                tblTmp2 = Conexiones.DevuelveDataTable(oConn, SQL);
                oConn.Close();

                for (int j = 0; j < tblTmp2.Rows.Count; j++)
                {
                    obrSQL[0] = tblTmp2.Rows[j]["COD_CLI"].ToString();
                    ClientesTrv.Rows.Add(obrSQL);
                }
            }
            DataView dv = new DataView(ClientesTrv);
            DataView obDataViewDestiny = dv; Boolean eliminarDuplicados = true;
            // ToTable with distinct set to true keeps one row per COD_CLI. For example, C1 found
            // under two groupings leaves a single C1.
            DataTable obDataTableSource = obDataViewDestiny.ToTable(eliminarDuplicados, "COD_CLI");
            ClientesTrv = obDataTableSource;
            #endregion

            #region Barrido segun filtros de cuentas y regiones
            // PUBLIC is always excluded from the targets.
            SQL = "SELECT COD_CLI FROM tblCatClientes WHERE (COD_CLI<>'PUBLIC')";
            // The range needs both ends; BETWEEN includes both codes and compares them as text,
            // with quotes doubled in each code. If only one end is filled, the run stops with a
            // message.
            if (txtDelCliente.Text.Length > 0 && txtAlCliente.Text.Length > 0)            
                SQL = SQL + " AND (COD_CLI BETWEEN '" + txtDelCliente.Text.Replace("'", "''") + "' AND '" + txtAlCliente.Text.Replace("'", "''") + "')";
            else if (txtDelCliente.Text.Length > 0 || txtAlCliente.Text.Length > 0)
            {
                MessageBox.Show("No se completó el proceso. Verifica las opciones de filtro seleccionadas.", "Filtros", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Each region level adds its AND condition only when a row is chosen and its code is
            // non-empty, so any mix of city, state and country narrows the list.
            if (chbRegion.Checked)
            {
                int intIndex = 0;
                if (cmbRegion1.SelectedIndex == -1)
                    intIndex = 0;
                else
                    intIndex = cmbRegion1.SelectedIndex;
                if (cmbRegion1.SelectedIndex != -1 && Ciudad.Rows[intIndex]["COD_CID"].ToString().Length > 0)
                    SQL = SQL + " AND (COD_CID='" + Ciudad.Rows[cmbRegion1.SelectedIndex]["COD_CID"].ToString() + "')";

                if (cmbRegion2.SelectedIndex == -1)
                    intIndex = 0;
                else
                    intIndex = cmbRegion2.SelectedIndex;
                if (cmbRegion2.SelectedIndex != -1 && Estado.Rows[intIndex]["COD_EST"].ToString().Length > 0)
                   SQL = SQL + " AND (COD_EST='" + Estado.Rows[cmbRegion2.SelectedIndex]["COD_EST"].ToString() + "')";

                if (cmbRegion3.SelectedIndex == -1)
                    intIndex = 0;
                else
                    intIndex = cmbRegion3.SelectedIndex;
                if (cmbRegion3.SelectedIndex != -1 && Pais.Rows[intIndex]["COD_PAIS"].ToString().Length > 0)
                    SQL = SQL + " AND (COD_PAIS='" + Pais.Rows[cmbRegion3.SelectedIndex]["COD_PAIS"].ToString() + "')";
            }

            if(SQL != "")
            {
                tblTmp3 = operacion.Busca(SQL);
                // With a checked group, only filter results also present in ClientesTrv are
                // appended. For example, if the filter gives C1, C2 and C3 and the tree gives C2
                // and C4, then C2 is added. With no checked group, or an empty filter result, the
                // query result table replaces ClientesFinal as a whole.
                if (tblTmp3.Rows.Count > 0 && TemPadre != false)
                {
                    foreach (DataRow row in tblTmp3.Rows)
                    {
                        foreach (DataRow row2 in ClientesTrv.Rows)
                        {
                            if (row["COD_CLI"].ToString() == row2["COD_CLI"].ToString())
                            {
                                obrSQL[0] = row["COD_CLI"].ToString();
                                ClientesFinal.Rows.Add(obrSQL);
                            }
                        }
                    }
                }
                else
                    ClientesFinal = tblTmp3;
            }

            if (ClientesFinal.Rows.Count > 0)
                return true;
            else
                return false;
            #endregion
        }

        /// <summary>
        /// Saving needs both a passing validation and a non-empty customer list. The preview dialog
        /// receives ClientesFinal, and the charges are written only when its bandera is true.
        /// </summary>
        private void GrabarMovimiento()
        {
            if (ValidarDatosParaGrabar() == true)
            {
                if (BarreTreeview() == true)
                {
                    FrmVistaPrevia VistaPre = new FrmVistaPrevia(ClientesFinal);
                    VistaPre.ShowDialog();
                    if (VistaPre.bandera)
                    {
                        // Makes one GrabarCargo call per customer, each with the same amount,
                        // concept code, date, total and tax rate taken from the current
                        // selections.
                        for (int i = 0; i < ClientesFinal.Rows.Count; i++)
                            operacion.GrabarCargo(3, Convert.ToDecimal(txtImporte.Text), ClientesFinal.Rows[i]["COD_CLI"].ToString(), Conceptos.Rows[cmbConcepto.SelectedIndex]["COD_CON"].ToString(), dtpFecha, Convert.ToDecimal(txtTotal.Text), Convert.ToDecimal(Impuestos.Rows[cmbImporte.SelectedIndex]["POR_IMP"].ToString()));

                        MessageBox.Show("Se generaron " + ClientesFinal.Rows.Count + " movimientos de cargo", "Cargos a Clientes", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Limpiar();
                        // The list is emptied after either outcome because BarreTreeview appends
                        // to it on the next run.
                        ClientesFinal.Rows.Clear();
                    }
                    else
                        ClientesFinal.Rows.Clear();
                }
            }
        }

        private void txtImporte_Leave(object sender, EventArgs e)
        {
            Calculo();
        }

        private void FrmCargoCliente_KeyDown(object sender, KeyEventArgs e)
        {
            // Each key calls the same method as its matching button.
            if (e.KeyCode == Keys.Escape)
                this.Close();
            if (e.KeyCode == Keys.F2)
                Limpiar();
            if (e.KeyCode == Keys.F6)
                BusquedaCliente();
            if (e.KeyCode == Keys.F10)
                GrabarMovimiento();
        }

        private void txtImporte_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter recalculates right away, so the total can pass its check without leaving the
            // field.
            if (e.KeyCode == Keys.Return)
                Calculo();
        }

        private void cmbImporte_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                Calculo();
        }

        /// <summary>
        /// With no tax text the total is forced to 0.00. The amount is always rewritten with two
        /// decimals, e.g. "100" becomes "100.00", which is the form the zero check and the total
        /// check compare against; an empty or non-numeric amount becomes "0.00".
        /// </summary>
        private void Calculo()
        {
            decimal importe = 0;
            decimal cantidad;
            // A failed parse leaves cantidad at zero.
            decimal.TryParse(txtImporte.Text, out cantidad);
            if (cmbImporte.Text == "")
                txtTotal.Text = "0.00";
            else
            {
                int intImpuesto = 0;
                if (cmbImporte.SelectedIndex == -1)
                    intImpuesto = 0;
                else
                    intImpuesto = cmbImporte.SelectedIndex;
                // Takes the rate from the Impuestos row at the selected index, falling back to the
                // first row when nothing is selected; SumaIva combines that rate with the amount.
                importe = Convert.ToDecimal(Impuestos.Rows[intImpuesto]["POR_IMP"].ToString());
                txtTotal.Text = String.Format("{0:0.00}", operacion.SumaIva(cantidad, importe));                
            }
            txtImporte.Text = String.Format("{0:0.00}", cantidad);
        }

        private void cmbImporte_Leave(object sender, EventArgs e)
        {
            Calculo();
        }

        /// <summary>
        /// Returns true only when both the selected concept row and the CCLI row of tblTipoConcepto
        /// have a non-empty FOL_EXTRA; a missing CCLI row also returns false.
        /// </summary>
        private Boolean ValidaFoliosExtras()
        {
            DataTable dtsResultado;
            string SQL;
            SQL = "SELECT FOL_EXTRA FROM tblTipoConcepto WHERE COD_TIP='CCLI'";
            DbConnection oConn = null;
            oConn = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            dtsResultado = Conexiones.DevuelveDataTable(oConn, SQL);
            oConn.Close();

            if (Conceptos.Rows[cmbConcepto.SelectedIndex]["FOL_EXTRA"].ToString() != "")
            {
                if (dtsResultado.Rows.Count > 0)
                {
                    if (dtsResultado.Rows[0]["FOL_EXTRA"].ToString() != "")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }
    }
}
