/*
 * Lets the user pick client groupings from a checkbox tree, a set of option checkboxes and a date,
 * then stores the picks in static state on AC_General and AC_creaXML for later use. On load, if
 * AC_General.tablaClientes1 already has rows, the user is asked whether to replace them, and the
 * form closes on No. ConstruirForms.cargaFrmClientes fills the tree and option boxes. Accepting
 * rebuilds tablaClientes1 (one row per checked option), tablaClientes2 (one row per checked child
 * node with its parent's Name), the AC_General.Clientes tree, and the AC_creaXML flags and date,
 * then closes. Enter toggles a focused box or hands the tree to AC_General.ControlesArbol, and
 * Escape closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BribeVio
{
    public partial class FrmAC021Clientes : Form
    {
        public FrmAC021Clientes()
        {
            InitializeComponent();
            // KeyPreview sends keys to the form's KeyDown before the focused control, so Escape
            // closes the form from any control.
            KeyPreview = true;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void FrmAC021Clientes_Load(object sender, EventArgs e)
        {
            // A non-empty tablaClientes1 means an earlier accept stored client options.
            if (AC_General.tablaClientes1.Rows.Count != 0)
            {
                DialogResult resp = MessageBox.Show("Ya cuenta con un paquete existente para clientes, ¿Desea reemplazarlo?", "AC",MessageBoxButtons.YesNo);

                if (resp == DialogResult.Yes)
                {
                    // The old table is discarded before the user accepts, so the earlier options
                    // are lost even if the user then leaves with Salir or Escape.
                    AC_General.tablaClientes1 = new DataTable();
                    ConstruirForms.cargaFrmClientes(trvAgrupacionesClientes, chkContactos, chkDatosDeCredito, chkEstatus, chkListaDePrecios, chkRuta);
                }
                else
                {
                    // No keeps the stored package and closes the form without loading the tree.
                    Close();
                }
            }
            else
            {
                ConstruirForms.cargaFrmClientes(trvAgrupacionesClientes, chkContactos, chkDatosDeCredito, chkEstatus, chkListaDePrecios, chkRuta);
            }
        }

        private void trvAgrupacionesClientes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the tree is passed to AC_General.ControlesArbol, which receives the
                // whole tree.
                AC_General.ControlesArbol(trvAgrupacionesClientes);
            }
        }

        /// <summary>
        /// Enter flips the box's state; the other four option boxes repeat this same handler.
        /// </summary>
        private void chkListaDePrecios_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (chkListaDePrecios.Checked)
                {
                    chkListaDePrecios.Checked = false;
                }
                else
                {
                    chkListaDePrecios.Checked = true;
                }
            }
        }

        private void chkRuta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (chkRuta.Checked)
                {
                    chkRuta.Checked = false;
                }
                else
                {
                    chkRuta.Checked = true;
                }
            }
        }

        private void chkDatosDeCredito_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (chkDatosDeCredito.Checked)
                {
                    chkDatosDeCredito.Checked = false;
                }
                else
                {
                    chkDatosDeCredito.Checked = true;
                }
            }
        }

        private void chkEstatus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (chkEstatus.Checked)
                {
                    chkEstatus.Checked = false;
                }
                else
                {
                    chkEstatus.Checked = true;
                }
            }
        }

        private void chkContactos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (chkContactos.Checked)
                {
                    chkContactos.Checked = false;
                }
                else
                {
                    chkContactos.Checked = true;
                }
            }
        }

        /// <summary>
        /// Every accept starts the shared tables, tree and flags from empty, so only the current
        /// selections survive.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            AC_General.tablaClientes1 = new DataTable();
            AC_General.tablaClientes2 = new DataTable();
            AC_General.tablaClientes1.Columns.Add("opciones");
            AC_General.tablaClientes2.Columns.Add("COD_GPO");
            AC_General.tablaClientes2.Columns.Add("COD_AGR");
            // The tree and the option flags are rebuilt too, so a replaced package keeps nothing
            // from the earlier accept.
            AC_General.Clientes.Nodes.Clear();
            AC_creaXML.ListaPrecios_21 = AC_creaXML.Ruta_21 = AC_creaXML.DatosCreditos_21 = AC_creaXML.Estatus_21 = AC_creaXML.Contactos_21 = false;

            // contador is the index of the row just added, so Rows[contador] is that new row; it
            // always equals Rows.Count - 1 after each Add.
            int contador = 0;

            // The selected date is written in yyyy-MM-dd form, whatever the regional short-date
            // format of the machine.
            AC_creaXML.FechaCliente_21 = dtpFecClientes.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

            // Option rows follow this fixed order: Lista de precios, Ruta, Datos de crédito,
            // Estatus, Contactos. With Ruta and Contactos checked, rows 0 and 1 hold "Ruta" and
            // "Contactos" and only Ruta_21 and Contactos_21 become true.
            if (chkListaDePrecios.Checked == true)
            {
                AC_creaXML.ListaPrecios_21 = true;
                DataRow row;
                AC_General.tablaClientes1.Rows.Add();
                row = AC_General.tablaClientes1.Rows[contador];
                row["opciones"] = chkListaDePrecios.Text;
                contador++;
            }
            if (chkRuta.Checked == true)
            {
                AC_creaXML.Ruta_21 = true;
                DataRow row;
                AC_General.tablaClientes1.Rows.Add();
                row = AC_General.tablaClientes1.Rows[contador];
                row["opciones"] = chkRuta.Text;
                contador++;
            }
            if (chkDatosDeCredito.Checked == true)
            {
                AC_creaXML.DatosCreditos_21 = true;
                DataRow row;
                AC_General.tablaClientes1.Rows.Add();
                row = AC_General.tablaClientes1.Rows[contador];
                row["opciones"] = chkDatosDeCredito.Text;
                contador++;                
            }
            if (chkEstatus.Checked == true)
            {
                AC_creaXML.Estatus_21 = true;
                DataRow row;
                AC_General.tablaClientes1.Rows.Add();
                row = AC_General.tablaClientes1.Rows[contador];
                row["opciones"] = chkEstatus.Text;
                contador++;
            }
            if (chkContactos.Checked == true)
            {
                AC_creaXML.Contactos_21 = true;
                DataRow row;
                AC_General.tablaClientes1.Rows.Add();
                row = AC_General.tablaClientes1.Rows[contador];
                row["opciones"] = chkContactos.Text;
                contador++;
            }

            // hi plays the same role as contador, indexing the row just added to tablaClientes2.
            int hi = 0;
            // Only top-level nodes are walked. A checked child under an unchecked parent is
            // skipped, and a checked parent with no checked children is still copied into Clientes
            // but adds no row to tablaClientes2.
            foreach (TreeNode node in trvAgrupacionesClientes.Nodes)
            {
                if (node.Checked == true)
                {
                    TreeNode newTreeNode = new TreeNode();

                    newTreeNode.Text = node.Text;
                    newTreeNode.Name = node.Name;                    

                    if (node.GetNodeCount(false) != 0)
                    {
                        foreach (TreeNode hijoNode in node.Nodes)
                        {
                            if (hijoNode.Checked == true)
                            {
                                DataRow row1;
                                AC_General.tablaClientes2.Rows.Add();
                                row1 = AC_General.tablaClientes2.Rows[hi];
                                // Each row pairs the parent's Name with a child's Name; a checked
                                // parent G1 with checked children A1 and A2 gives rows (G1, A1)
                                // and (G1, A2).
                                row1["COD_GPO"] = newTreeNode.Name;

                                TreeNode newHijoTreeNode = new TreeNode();
                                newHijoTreeNode.Text = hijoNode.Text;
                                newHijoTreeNode.Name = hijoNode.Name;
                                row1["COD_AGR"] = hijoNode.Name;
                                newTreeNode.Nodes.Add(newHijoTreeNode);
                                hi++;
                            }
                        }
                    }
                    AC_General.Clientes.Nodes.Add(newTreeNode);
                }                
            }
            // With no option checked, the table is replaced by a new one without the "opciones"
            // column; it still has zero rows, so the next load asks nothing and goes straight to
            // loading.
            if (AC_General.tablaClientes1.Rows.Count == 0)
            {
                AC_General.tablaClientes1 = null;
                AC_General.tablaClientes1 = new DataTable();
            }
            Close();
        }
    }
}
