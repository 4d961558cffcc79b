/*
 * Lets the user choose which price categories go into a package and stores the choice in the
 * shared AC_General.tablaPrecios table. On load, an existing non-empty table triggers a replace
 * prompt: Yes empties it and prepares the four check boxes through ConstruirForms.cargaFrmPrecios,
 * and No closes the form with the old table untouched. Accept rebuilds the table with one row per
 * checked box and raises the matching AC_creaXML flags. Enter toggles a focused box, and Escape
 * closes the form from any control.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BribeVio
{
    public partial class FrmAC020Precios : Form
    {
        public FrmAC020Precios()
        {
            InitializeComponent();

            // With KeyPreview on, the form's KeyDown handler sees each key before the focused
            // control does, so Escape closes the form even while a check box has focus.
            KeyPreview = true;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void FrmAC020Precios_Load(object sender, EventArgs e)
        {
            // A non-empty table means an earlier Accept already stored a selection.
            if (AC_General.tablaPrecios.Rows.Count != 0)
            {
                DialogResult var = MessageBox.Show("Ya cuenta con un paquete existente para precios, ¿Desea reemplazarlo?", "AC", MessageBoxButtons.YesNo);

                if (var == DialogResult.Yes)
                {
                    // The old table is dropped before the boxes are prepared, so a later Accept or
                    // Salir starts from an empty table.
                    AC_General.tablaPrecios = new DataTable();

                    ConstruirForms.cargaFrmPrecios(chkPreciosDeCatalogo, chkListasDePrecios, chkOfertas, chkRestriccionesDeVenta);
                }
                else
                {
                    Close();
                }
            }
            else
            {
                ConstruirForms.cargaFrmPrecios(chkPreciosDeCatalogo, chkListasDePrecios, chkOfertas, chkRestriccionesDeVenta);
            }
        }

        /// <summary>
        /// Enter flips the box the same way a click does; the three handlers below repeat this for
        /// their own boxes.
        /// </summary>
        private void chkPreciosDeCatalogo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkPreciosDeCatalogo.Checked)
                {
                    chkPreciosDeCatalogo.Checked = false;
                }
                else {
                    chkPreciosDeCatalogo.Checked = true;
                }
            }
        }

        private void chkListasDePrecios_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkListasDePrecios.Checked)
                {
                    chkListasDePrecios.Checked = false;
                }
                else
                {
                    chkListasDePrecios.Checked = true;
                }
            }
        }

        private void chkOfertas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkOfertas.Checked)
                {
                    chkOfertas.Checked = false;
                }
                else
                {
                    chkOfertas.Checked = true;
                }
            }
        }

        private void chkRestriccionesDeVenta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chkRestriccionesDeVenta.Checked)
                {
                    chkRestriccionesDeVenta.Checked = false;
                }
                else
                {
                    chkRestriccionesDeVenta.Checked = true;
                }
            }
        }

        /// <summary>
        /// Rows are added in a fixed order (lists, offers, catalog, restrictions), not in screen
        /// order. With only Ofertas and Restricciones de venta checked, conteo goes 0 then 1,
        /// giving rows "Ofertas" and "Restricciones de venta".
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            AC_General.tablaPrecios = new DataTable();
            AC_General.tablaPrecios.Columns.Add("precios");
            int conteo = 0;

            if (chkListasDePrecios.Checked == true)
            {
                // This method only sets these flags to true and never clears them.
                AC_creaXML.ListasdePrecios_20 = true;

                AC_General.tablaPrecios.Rows.Add();

                // conteo always equals the index of the row just appended, because the table was
                // created empty above.
                DataRow renglon = AC_General.tablaPrecios.Rows[conteo];

                renglon["precios"] = chkListasDePrecios.Text;

                conteo++;
            }

            if (chkOfertas.Checked == true)
            {
                AC_creaXML.Ofertas_20 = true;

                AC_General.tablaPrecios.Rows.Add();

                DataRow renglon = AC_General.tablaPrecios.Rows[conteo];

                renglon["precios"] = chkOfertas.Text;

                conteo++;
            }

            if (chkPreciosDeCatalogo.Checked == true)
            {
                AC_creaXML.PreciodeCatalogo_20 = true;

                AC_General.tablaPrecios.Rows.Add();

                DataRow renglon = AC_General.tablaPrecios.Rows[conteo];

                renglon["precios"] = chkPreciosDeCatalogo.Text;

                conteo++;
            }

            if (chkRestriccionesDeVenta.Checked == true)
            {
                AC_creaXML.Restricciones_20 = true;

                AC_General.tablaPrecios.Rows.Add();

                DataRow renglon = AC_General.tablaPrecios.Rows[conteo];

                renglon["precios"] = chkRestriccionesDeVenta.Text;
            }

            // With nothing checked, the table is replaced by an empty one with no columns, so the
            // next Load finds zero rows and skips the replace prompt.
            if (AC_General.tablaPrecios.Rows.Count == 0)
            {
                AC_General.tablaPrecios = null;

                AC_General.tablaPrecios = new DataTable();
            }

            Close();
        }
    }
}
