/*
 * Shows a read-only, monospaced text preview of an apartado. The constructor only builds the text
 * box. Report composes all the text from two database lookups, the grid rows and the given totals,
 * then opens the form modally. Nothing appears until Report is called, and it returns only after
 * the user closes the window.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace EllaZo
{
    /// <summary>
    /// Vista preliminar del apartado cuando la caja no imprime ticket (tblCajas.IMP_APTICKET = 0): la
    /// empresa, el cliente, los renglones de la rejilla y los totales, en pantalla.
    /// </summary>
    public class frmPreliminar : Form
    {
        readonly TextBox txtReporte;

        public frmPreliminar()
        {
            Text = "Apartado";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 520);
            txtReporte = new TextBox { Name = "txtReporte", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
            Controls.Add(txtReporte);
            // Leaves the caret at the start with nothing selected, so the preview opens at the
            // top.
            Shown += delegate { txtReporte.Select(0, 0); };
        }

        public void Report(DbConnection cnn, short iEmpresa, string sCliente, DataGridView dgvArticulos, string sNotas, string sTotal, string sPlazo, string sFolio, string sSaldo, string sPagado)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Convert.ToString(PS_Folios.Conexion.Valor(cnn, "SELECT NOM_EMP FROM tblEmpresa WHERE COD_EMPRESA=?", iEmpresa)));
            sb.AppendLine("APARTADO " + sFolio + "   " + DateTime.Now.ToString("dd/MM/yyyy"));
            sb.AppendLine("Cliente: " + sCliente + " " + Convert.ToString(PS_Folios.Conexion.Valor(cnn, "SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI=?", sCliente)));
            sb.AppendLine("Plazo: " + sPlazo + " días");
            sb.AppendLine(new string('-', 60));
            // Each item line pads its columns to fixed widths: 10 right-aligned, then 6 and 28
            // left-aligned, then 12 right-aligned, so the amounts line up in the monospaced font.
            // Longer values are not cut and push the rest of that line right.
            foreach (DataGridViewRow r in dgvArticulos.Rows)
                sb.AppendLine(string.Format("{0,10} {1,-6} {2,-28} {3,12}", r.Cells["c2"].Value, r.Cells["c4"].Value, r.Cells["C1"].Value, r.Cells["c5"].Value));
            sb.AppendLine(new string('-', 60));
            sb.AppendLine(string.Format("{0,47} {1,12}", "Total:", sTotal));
            // An empty paid or balance amount prints as 0.00 instead of failing the decimal
            // conversion.
            sb.AppendLine(string.Format("{0,47} {1,12}", "Pagado:", Convert.ToDecimal(sPagado == "" ? "0" : sPagado).ToString("#,##0.00")));
            sb.AppendLine(string.Format("{0,47} {1,12}", "Saldo:", Convert.ToDecimal(sSaldo == "" ? "0" : sSaldo).ToString("#,##0.00")));
            if (sNotas != "")
                sb.AppendLine("Notas: " + sNotas);
            // Turns every line break into \r\n, including bare \n inside the notes, because a
            // multiline TextBox needs \r\n to start a new line.
            txtReporte.Text = sb.ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
            ShowDialog();
        }
    }
}
