/*
 * Lets the user tick format files in a tree and stores the ticked names in the shared
 * AC_General.tablaFormatos table for the update package. On load, a non-empty table triggers a
 * replace prompt. Declining closes the form untouched; otherwise ConstruirForms fills the tree.
 * Aceptar rebuilds the table from scratch and records in AC_creaXML.FormatodeDocumento_19 whether
 * any name was kept.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Formatos de documentos del paquete de actualización (según
    /// ConstruirForms.cargaFrmFormatosDeDocumentos y FrmAC018): los archivos marcados de la carpeta Formatos.
    /// </summary>
    public class FrmAC019FormatosDeDocumentos : Form
    {
        private TreeView trvFormatos = new TreeView();
        private Button btnAceptar = new Button();
        private Button btnSalir = new Button();

        public FrmAC019FormatosDeDocumentos()
        {
            Text = "Actualizar Dependencia - Formatos de documentos";
            ClientSize = new Size(420, 420);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            trvFormatos.SetBounds(12, 12, 396, 360);
            Controls.Add(trvFormatos);
            btnAceptar.Text = "Aceptar";
            btnAceptar.SetBounds(200, 380, 100, 30);
            btnSalir.Text = "Salir";
            btnSalir.SetBounds(308, 380, 100, 30);
            Controls.Add(btnAceptar);
            Controls.Add(btnSalir);
            btnAceptar.Click += btnAceptar_Click;
            btnSalir.Click += delegate { Close(); };
            trvFormatos.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) AC_General.ControlesArbol(trvFormatos); };
            // KeyPreview, set above, lets this handler see Escape whichever control has focus.
            KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
            Load += FrmAC019FormatosDeDocumentos_Load;
        }

        private void FrmAC019FormatosDeDocumentos_Load(object sender, EventArgs e)
        {
            if (AC_General.tablaFormatos.Rows.Count != 0)
            {
                if (MessageBox.Show("Ya cuenta con un paquete existente para formatos, ¿Desea reemplazarlo?", "AC", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    Close();
                    // Returning right after Close keeps the tree from being loaded and leaves the
                    // existing table as it was.
                    return;
                }
            }
            ConstruirForms.cargaFrmFormatosDeDocumentos(trvFormatos);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A new table replaces the old one, so pressing Aceptar with nothing ticked also
            // discards a previous package.
            AC_General.tablaFormatos = new DataTable();
            AC_General.tablaFormatos.Columns.Add("formatos");
            foreach (TreeNode node in trvFormatos.Nodes)
            {
                // A childless root counts by its own mark, while a root with children adds only
                // its checked children, whatever its own mark. Example: checked childless A plus
                // root B with checked child B2 gives rows A and B2.
                if (node.Nodes.Count == 0 && node.Checked)
                    AC_General.tablaFormatos.Rows.Add(node.Name);
                foreach (TreeNode hijo in node.Nodes)
                    if (hijo.Checked)
                        AC_General.tablaFormatos.Rows.Add(hijo.Name);
            }
            // The flag is false exactly when no row was added, so the flag and the table always
            // agree after Aceptar.
            AC_creaXML.FormatodeDocumento_19 = AC_General.tablaFormatos.Rows.Count != 0;
            Close();
        }
    }
}
