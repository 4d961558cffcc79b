/*
 * Lets the user pick supplier groupings from a checkable tree plus two options, and stores the
 * choice in shared tables on AC_General. On load, a non-empty tablaProveedores triggers a replace
 * prompt: declining closes the form, and accepting clears the table and then hands the tree and
 * both check boxes to ConstruirForms.cargaFrmProveedores. Aceptar rebuilds tablaProveedores with
 * the chosen option texts and tablaProveedores2 with group and grouping code pairs. It also sets
 * the AC_creaXML flags, copies the checked part of the tree into AC_General.Proveedores and closes
 * the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BribeVio
{
    public partial class FrmAC024Proveedores : Form
    {
        public FrmAC024Proveedores()
        {
            InitializeComponent();
            // KeyPreview lets the form's KeyDown see keys before the focused control does, so
            // Escape closes the form whichever control has focus.
            this.KeyPreview = true;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void FrmAC024Proveedores_Load(object sender, EventArgs e)
        {
            // A non-empty tablaProveedores means an earlier selection exists. An empty table,
            // including the column-less one btnAceptar leaves when no option is checked, counts as
            // none.
            if (AC_General.tablaProveedores.Rows.Count != 0)
            {
                DialogResult confirmar = MessageBox.Show("Ya cuenta con un paquete existente para proveedores, ¿Desea reemplazarlo?", "AC", System.Windows.Forms.MessageBoxButtons.YesNo);
                if (confirmar == DialogResult.Yes)
                {
                    AC_General.tablaProveedores = new DataTable();
                    ConstruirForms.cargaFrmProveedores(trvAgrupacionesProveedores, chkDescuentos, chkContactos);
                }
                else
                {
                    // Declining closes the form from inside Load, so the earlier selection is left
                    // as it was.
                    this.Close();
                }
            }
            else
            {
                ConstruirForms.cargaFrmProveedores(trvAgrupacionesProveedores, chkDescuentos, chkContactos);
            }
        }

        private void chkDescuentos_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter toggles the box, so the options can be used from the keyboard alone.
            if (e.KeyCode == Keys.Return)
            {
                if (this.chkDescuentos.Checked)
                { this.chkDescuentos.Checked = false; }
                else
                { this.chkDescuentos.Checked = true; }
            }
        }

        private void chkContactos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.chkContactos.Checked)
                { this.chkContactos.Checked = false; }
                else
                { this.chkContactos.Checked = true; }
            }
        }

        private void trvAgrupacionesProveedores_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the tree is passed on to AC_General.ControlesArbol together with the
                // whole tree.
                AC_General.ControlesArbol(trvAgrupacionesProveedores);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Both tables are recreated on every accept, so earlier choices are discarded rather
            // than merged.
            AC_General.tablaProveedores = new DataTable();
            AC_General.tablaProveedores2 = new DataTable();
            AC_General.tablaProveedores.Columns.Add("opciones");
            AC_General.tablaProveedores2.Columns.Add("COD_GPO");
            AC_General.tablaProveedores2.Columns.Add("COD_AGR");
            // iFila1 tracks the row count of the fresh table, so Rows[iFila1] is always the row
            // just added. With both boxes checked, row 0 holds "Descuentos" and row 1 holds
            // "Contactos".
            int iFila1 = 0;
            DataRow dr;
            if (chkDescuentos.Checked)
            {
                // This handler only ever sets the flag to true, so an unchecked box leaves any
                // earlier value unchanged.
                AC_creaXML.Descuentos_24 = true;
                AC_General.tablaProveedores.Rows.Add();
                dr = AC_General.tablaProveedores.Rows[iFila1];
                dr["opciones"] = this.chkDescuentos.Text;
                iFila1++;
            }
            DataRow dr2;
            if (chkContactos.Checked)
            {
                AC_creaXML.Contactos_24 = true;
                AC_General.tablaProveedores.Rows.Add();
                dr2 = AC_General.tablaProveedores.Rows[iFila1];
                dr2["opciones"] = this.chkContactos.Text;
                iFila1++;
            }
            int iFila = 0;
            TreeNode mNodoOrigen, mNodoDestino, mNodoPadre;
            DataRow dr1;
            // Only checked top-level nodes are copied. A checked child under an unchecked parent
            // is ignored.
            foreach (TreeNode mNodoPadre_loopVariable in trvAgrupacionesProveedores.Nodes)
            {
                mNodoPadre = mNodoPadre_loopVariable;
                if (mNodoPadre.Checked)
                {
                    mNodoOrigen = new TreeNode();
                    mNodoOrigen.Text = mNodoPadre.Text;
                    mNodoOrigen.Name = mNodoPadre.Name;
                    if (mNodoPadre.GetNodeCount(false) != 0)
                    {
                        foreach (TreeNode mNodoHijo in mNodoPadre.Nodes)
                        {
                            if (mNodoHijo.Checked)
                            {
                                // Each checked child yields one row pairing its parent's Name with
                                // its own. For example, parent "G1" with checked children "A" and
                                // "C" gives the rows (G1, A) and (G1, C).
                                AC_General.tablaProveedores2.Rows.Add();
                                dr1 = AC_General.tablaProveedores2.Rows[iFila];
                                dr1["COD_GPO"] = mNodoOrigen.Name;
                                mNodoDestino = new TreeNode();
                                mNodoDestino.Text = mNodoHijo.Text;
                                mNodoDestino.Name = mNodoHijo.Name;
                                dr1["COD_AGR"] = mNodoHijo.Name;
                                mNodoOrigen.Nodes.Add(mNodoDestino);
                                iFila++;
                            }
                        }
                    }
                    // The copied parent is added even when none of its children are checked, and
                    // in that case it has no child nodes.
                    AC_General.Proveedores.Nodes.Add(mNodoOrigen);
                }
            }
            // With no option checked, the table is replaced by a new one without the "opciones"
            // column, which Load then treats as empty.
            if (AC_General.tablaProveedores.Rows.Count == 0)
            {
                AC_General.tablaProveedores = null;
                AC_General.tablaProveedores = new DataTable();
            }
            this.Close();
        }
    }
}
