/*
 * Writes apartado tickets as plain text files. Each public method starts with Encabezado and
 * appends its own lines; the two apartado tickets also add the item rows through Renglones.
 * Escribe then saves the text under Temp in the application path. The file name is the ticket kind
 * plus the folio, so printing the same kind for the same folio again replaces the earlier file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EllaZo
{
    /// <summary>
    /// Tickets del apartado cuando la caja los imprime (tblCajas.IMP_APTICKET / IMP_GRAFICA): aquí la
    /// impresora de tickets es el archivo de texto &lt;sRutaApp&gt;\Temp\&lt;tipo&gt;_&lt;folio&gt;.txt.
    /// </summary>
    class clsImprime
    {
        public void TicketApartado(string sRutaApp, string sFolio, string sVendedor, string sCliente, DataGridView dgvArticulos, string sTotal, string sAbono)
        {
            StringBuilder sb = Encabezado("APARTADO", sFolio, sVendedor, sCliente);
            Renglones(sb, dgvArticulos);
            sb.AppendLine("TOTAL    " + sTotal);
            // The down payment is reformatted with group separators and two decimals, so 1500
            // becomes 1,500.00. An empty or non-numeric value throws.
            sb.AppendLine("ENGANCHE " + Convert.ToDecimal(sAbono).ToString("#,##0.00"));
            Escribe(sRutaApp, "Apartado_" + sFolio, sb);
        }

        public void TicketAbono(string sRutaApp, string sFolio, string sVendedor, string sCliente, string sTotal, string sAbono, string sPagado)
        {
            StringBuilder sb = Encabezado("ABONO A APARTADO", sFolio, sVendedor, sCliente);
            sb.AppendLine("TOTAL    " + sTotal);
            // PAGADO is the earlier payments plus this one: sPagado 200 and sAbono 50 print
            // 250.00, while ABONO shows sAbono exactly as received.
            sb.AppendLine("ABONO    " + sAbono);
            // sPagado es lo pagado antes de este abono (lblPR de la forma).
            sb.AppendLine("PAGADO   " + (Convert.ToDecimal(sPagado) + Convert.ToDecimal(sAbono)).ToString("#,##0.00"));
            Escribe(sRutaApp, "Abono_" + sFolio, sb);
        }

        public void TicketApartadoR(string sRutaApp, string sFolio, string sVendedor, string sCliente, DataGridView dgvArticulos, string sTotal, string sPagado, string sEstatus)
        {
            StringBuilder sb = Encabezado("APARTADO (REIMPRESIÓN)", sFolio, sVendedor, sCliente);
            Renglones(sb, dgvArticulos);
            sb.AppendLine("TOTAL    " + sTotal);
            sb.AppendLine("PAGADO   " + sPagado);
            sb.AppendLine("ESTATUS  " + sEstatus);
            Escribe(sRutaApp, "ApartadoR_" + sFolio, sb);
        }

        static StringBuilder Encabezado(string sTitulo, string sFolio, string sVendedor, string sCliente)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(sTitulo + " " + sFolio);
            sb.AppendLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
            sb.AppendLine("CLIENTE  " + sCliente);
            sb.AppendLine("VENDEDOR " + sVendedor);
            return sb;
        }

        static void Renglones(StringBuilder sb, DataGridView dgvArticulos)
        {
            // Each grid row becomes one line built from the cells named c2, c4, C1 and c5. A grid
            // lacking one of those columns throws, and a null cell adds nothing.
            foreach (DataGridViewRow r in dgvArticulos.Rows)
                sb.AppendLine(r.Cells["c2"].Value + " " + r.Cells["c4"].Value + " " + r.Cells["C1"].Value + "  " + r.Cells["c5"].Value);
        }

        static void Escribe(string sRutaApp, string sNombre, StringBuilder sb)
        {
            string sCarpeta = Path.Combine(sRutaApp, "Temp");
            // Creates Temp when it is missing and does nothing when it exists, so the first write
            // on a new path does not fail.
            Directory.CreateDirectory(sCarpeta);
            File.WriteAllText(Path.Combine(sCarpeta, sNombre + ".txt"), sb.ToString());
        }
    }
}
