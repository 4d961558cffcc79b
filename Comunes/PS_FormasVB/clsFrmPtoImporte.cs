/*
 * A modal amount dialog is built in code. Show resets both results, builds a form with one text
 * box and validates the entry in FormClosing, so an invalid value keeps the form open. Only when
 * the dialog closes with OK does it copy the parsed value and the requested option into
 * ImporteTotal and NumOpcion.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PS_FormasVB
{
    // Biblioteca propia del fabricante (PS_FormasVB), escrita desde sus llamadas (007): la ventana que
    // pide un importe. iOpcion 3 pide un importe en pesos, 4 un porcentaje de descuento.
    public interface clsFrmPtoImporte
    {
        decimal ImporteTotal { get; }
        int NumOpcion { get; }
        void Show(string sCadenaConexion, short iOpcion, int iParametro);
    }

    public class clsFrmPtoImporteClass : clsFrmPtoImporte
    {
        /// <summary>El importe capturado (0 si se canceló).</summary>
        public decimal ImporteTotal { get; private set; }

        /// <summary>La opción pedida cuando se aceptó; 0 cuando se canceló.</summary>
        public int NumOpcion { get; private set; }

        public void Show(string sCadenaConexion, short iOpcion, int iParametro)
        {
            // The reset comes first so that a cancelled dialog does not leave the previous call's
            // values behind.
            ImporteTotal = 0;
            NumOpcion = 0;
            using (Form frm = new Form())
            {
                frm.Text = iOpcion == 4 ? "Descuento" : "Importe";
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.MinimizeBox = frm.MaximizeBox = false;
                frm.ClientSize = new Size(300, 110);
                Label lbl = new Label { Text = iOpcion == 4 ? "Porcentaje de descuento:" : "Importe:", Location = new Point(12, 15), AutoSize = true };
                TextBox txt = new TextBox { Name = "txtImporte", Location = new Point(12, 38), Width = 276, TextAlign = HorizontalAlignment.Right };
                Button btnAceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Location = new Point(132, 72), Width = 75 };
                Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(213, 72), Width = 75 };
                frm.Controls.AddRange(new Control[] { lbl, txt, btnAceptar, btnCancelar });
                frm.AcceptButton = btnAceptar;
                frm.CancelButton = btnCancelar;
                // The closing handler fills this through TryParse, and it is read after ShowDialog
                // returns; the handler captures this local.
                decimal cImporte = 0;
                frm.FormClosing += delegate (object s, FormClosingEventArgs e)
                {
                    // The handler runs on every close but checks only an OK close. Parsing uses
                    // the current culture and allows thousands separators. Example for option 4:
                    // 15.5 passes, while 120 or -3 is rejected and e.Cancel keeps the dialog open.
                    // For other options any non-negative value passes.
                    if (frm.DialogResult == DialogResult.OK && (!decimal.TryParse(txt.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out cImporte) || cImporte < 0 || (iOpcion == 4 && cImporte > 100)))
                    {
                        MessageBox.Show(iOpcion == 4 ? "Capture un porcentaje entre 0 y 100" : "Capture un importe válido", frm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                };
                // Escape, Cancelar or the window's close button give Cancel, and this block is
                // skipped.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ImporteTotal = cImporte;
                    NumOpcion = iOpcion;
                }
            }
        }
    }
}
