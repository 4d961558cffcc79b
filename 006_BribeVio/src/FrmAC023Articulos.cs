/*
 * Collects the article part of the update package. That is the groupings checked in a tree, seven
 * yes/no options and a date, all stored in shared state on AC_General and AC_creaXML. On load, a
 * non-empty tablaArticulos prompts for replacement; declining closes the form untouched, otherwise
 * ConstruirForms fills the tree and the option boxes. Aceptar recreates tablaArticulos and
 * tablaArticulos2 and clears AC_General.Articulos. It then writes the date and each option flag,
 * recording the caption of every ticked option. Finally it copies checked groups and their checked
 * groupings into both the table and the tree.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Opciones de artículos del paquete de actualización (según
    /// ConstruirForms.cargaFrmArticulos y sus pares FrmAC021/FrmAC024): agrupaciones marcadas, opciones y fecha.
    /// </summary>
    public class FrmAC023Articulos : Form
    {
        private TreeView trvAgrupacionesArticulos = new TreeView();
        private CheckBox chkProveedoresPorArticulo = new CheckBox();
        private CheckBox chkPaquetes = new CheckBox();
        private CheckBox chkNivelesDeInventario = new CheckBox();
        private CheckBox chkCostoPromedio = new CheckBox();
        private CheckBox chkCostoDeReposicion = new CheckBox();
        private CheckBox chkCostoUltimaCompra = new CheckBox();
        private CheckBox chkSoloUnidadBase = new CheckBox();
        private DateTimePicker dtpFecArticulos = new DateTimePicker();
        private Button btnAceptar = new Button();
        private Button btnSalir = new Button();

        public FrmAC023Articulos()
        {
            Text = "Actualizar Dependencia - Artículos";
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            trvAgrupacionesArticulos.SetBounds(12, 12, 300, 360);
            Controls.Add(trvAgrupacionesArticulos);
            // The two arrays are matched by index, so both need the same length and order. Box i
            // is placed at 12 + i*30, which is 12 to 192 for the seven boxes, just above the date
            // picker at 230.
            CheckBox[] opciones = { chkProveedoresPorArticulo, chkPaquetes, chkNivelesDeInventario, chkCostoPromedio, chkCostoDeReposicion, chkCostoUltimaCompra, chkSoloUnidadBase };
            string[] textos = { "Proveedores por artículo", "Paquetes", "Niveles de inventario", "Costo promedio", "Costo de reposición", "Costo última compra", "Sólo unidad base" };
            for (int i = 0; i < opciones.Length; i++)
            {
                opciones[i].Text = textos[i];
                opciones[i].SetBounds(330, 12 + i * 30, 210, 24);
                Controls.Add(opciones[i]);
            }
            dtpFecArticulos.Format = DateTimePickerFormat.Short;
            dtpFecArticulos.SetBounds(330, 230, 120, 24);
            Controls.Add(dtpFecArticulos);
            btnAceptar.Text = "Aceptar";
            btnAceptar.SetBounds(330, 380, 100, 30);
            btnSalir.Text = "Salir";
            btnSalir.SetBounds(440, 380, 100, 30);
            Controls.Add(btnAceptar);
            Controls.Add(btnSalir);
            btnAceptar.Click += btnAceptar_Click;
            btnSalir.Click += delegate { Close(); };
            trvAgrupacionesArticulos.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) AC_General.ControlesArbol(trvAgrupacionesArticulos); };
            KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
            Load += FrmAC023Articulos_Load;
        }

        private void FrmAC023Articulos_Load(object sender, EventArgs e)
        {
            if (AC_General.tablaArticulos.Rows.Count != 0)
            {
                if (MessageBox.Show("Ya cuenta con un paquete existente para artículos, ¿Desea reemplazarlo?", "AC", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    Close();
                    // Returning right after Close skips loading, so the earlier package stays
                    // intact.
                    return;
                }
            }
            ConstruirForms.cargaFrmArticulos(trvAgrupacionesArticulos, chkProveedoresPorArticulo, chkPaquetes, chkNivelesDeInventario, chkCostoPromedio,
                chkCostoDeReposicion, chkCostoUltimaCompra, chkSoloUnidadBase);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Both tables are recreated before any Opcion call because Opcion writes into
            // tablaArticulos, which must already have its opciones column.
            AC_General.tablaArticulos = new DataTable();
            AC_General.tablaArticulos2 = new DataTable();
            AC_General.tablaArticulos.Columns.Add("opciones");
            AC_General.tablaArticulos2.Columns.Add("COD_GPO");
            AC_General.tablaArticulos2.Columns.Add("COD_AGR");
            // Clearing first keeps nodes from an earlier Aceptar from piling up in the shared
            // tree.
            AC_General.Articulos.Nodes.Clear();

            // The date is stored as zero-padded year-month-day text; the picker's time of day is
            // dropped.
            AC_creaXML.FechaArticulo_23 = dtpFecArticulos.Value.ToString("yyyy-MM-dd");
            // The call order here fixes the row order in tablaArticulos, which holds one row per
            // ticked option with its caption, such as Paquetes.
            AC_creaXML.ProveedorXArticulo_23 = Opcion(chkProveedoresPorArticulo);
            AC_creaXML.Paquetes_23 = Opcion(chkPaquetes);
            AC_creaXML.NivelesInventario_23 = Opcion(chkNivelesDeInventario);
            AC_creaXML.CostoPromedio_23 = Opcion(chkCostoPromedio);
            AC_creaXML.CostoDeReposicion_23 = Opcion(chkCostoDeReposicion);
            AC_creaXML.CostoUltimaCompra_23 = Opcion(chkCostoUltimaCompra);
            AC_creaXML.UnidadBase_23 = Opcion(chkSoloUnidadBase);

            //Cada agrupación marcada de un grupo marcado es un renglón (como en FrmAC021)
            foreach (TreeNode node in trvAgrupacionesArticulos.Nodes)
            {
                // Children of an unchecked group are skipped even when checked. A checked group
                // with no checked children still enters the tree but adds no row to
                // tablaArticulos2.
                if (node.Checked)
                {
                    // Copies are made rather than moving the nodes, because a TreeNode already in
                    // the form's tree can't be added to another tree.
                    TreeNode newTreeNode = new TreeNode(node.Text);
                    newTreeNode.Name = node.Name;
                    foreach (TreeNode hijoNode in node.Nodes)
                    {
                        if (hijoNode.Checked)
                        {
                            // Each row pairs the group's Name as COD_GPO with the grouping's Name
                            // as COD_AGR. For example, group G1 with checked children A and B
                            // gives rows (G1, A) and (G1, B).
                            AC_General.tablaArticulos2.Rows.Add(node.Name, hijoNode.Name);
                            TreeNode newHijoTreeNode = new TreeNode(hijoNode.Text);
                            newHijoTreeNode.Name = hijoNode.Name;
                            newTreeNode.Nodes.Add(newHijoTreeNode);
                        }
                    }
                    AC_General.Articulos.Nodes.Add(newTreeNode);
                }
            }
            Close();
        }

        /// <summary>
        /// Reports the box's state and, as a side effect, records its caption in tablaArticulos
        /// when it is ticked.
        /// </summary>
        private bool Opcion(CheckBox opcion)
        {
            if (opcion.Checked)
                AC_General.tablaArticulos.Rows.Add(opcion.Text);
            return opcion.Checked;
        }
    }
}
