/*
 * Turns a sale's items into a text ticket on disk. Both ImprimeTicket overloads pass only the app
 * path, folio, user, cash box number, change and items on to Escribe. They do not read the
 * connection, series, payment, tip, advance, sale-type or confirmation arguments. The Array
 * overload first runs the items through clsDocumentosClass.ATexto to get the string grid that
 * Escribe takes. Escribe builds a header, one line per item, a total and an optional change line,
 * then writes the file.
 */
using System;
using System.IO;
using System.Text;

namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas (007 clsOperaciones,
    // 014 ManagerPedidos): el ticket de una nota de venta. Aquí el ticket es el archivo de texto
    // <rutaApp>\Temp\Ticket_<folio>.txt.
    public interface clsTicket
    {
        void ImprimeTicket(string sCadenaConexion, byte bytManejador, string sRutaApp, string sFolio, ref string[,] mSeries, string sUsuario, short iCaja, short iTipoPago, decimal cCambio, decimal cPropina, decimal cAnticipo, short iTipoVenta, ref string[,] mArticulos, ref string[] mPagos, ref bool bConfirmar);
        void ImprimeTicket(string sCadenaConexion, byte bytManejador, string sRutaApp, string sFolio, ref Array mSeries, string sUsuario, short iCaja, short iTipoPago, decimal cCambio, decimal cPropina, decimal cAnticipo, short iTipoVenta, ref Array mArticulos, ref Array mPagos, ref bool bConfirmar);
    }

    public class clsTicketClass : clsTicket
    {
        /// <summary>
        /// mArticulos: una columna por renglón; renglón 0 cantidad, 1 código, 2 unidad, 5 precio.
        /// </summary>
        public void ImprimeTicket(string sCadenaConexion, byte bytManejador, string sRutaApp, string sFolio, ref string[,] mSeries, string sUsuario, short iCaja, short iTipoPago, decimal cCambio, decimal cPropina, decimal cAnticipo, short iTipoVenta, ref string[,] mArticulos, ref string[] mPagos, ref bool bConfirmar)
        {
            Escribe(sRutaApp, sFolio, sUsuario, iCaja, cCambio, mArticulos);
        }

        public void ImprimeTicket(string sCadenaConexion, byte bytManejador, string sRutaApp, string sFolio, ref Array mSeries, string sUsuario, short iCaja, short iTipoPago, decimal cCambio, decimal cPropina, decimal cAnticipo, short iTipoVenta, ref Array mArticulos, ref Array mPagos, ref bool bConfirmar)
        {
            Escribe(sRutaApp, sFolio, sUsuario, iCaja, cCambio, clsDocumentosClass.ATexto(mArticulos));
        }

        private static void Escribe(string sRutaApp, string sFolio, string sUsuario, short iCaja, decimal cCambio, string[,] mArticulos)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("NOTA DE VENTA " + sFolio);
            sb.AppendLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "  CAJA " + iCaja + "  " + sUsuario);
            decimal cTotal = 0;
            // Each column is one item, so a grid with no columns prints TOTAL 0.00 straight after
            // the header.
            for (int j = 0; j < mArticulos.GetLength(1); j++)
            {
                // The text cells are parsed with the current culture, and a non-numeric cell
                // throws before any file is written.
                decimal cCantidad = Convert.ToDecimal(mArticulos[0, j]);
                decimal cPrecio = Convert.ToDecimal(mArticulos[5, j]);
                // Prints quantity, then unit, then code, then the line amount: quantity "2" at
                // price "12.5" gives "2 PZA A1  25.00".
                sb.AppendLine(cCantidad.ToString("0.##") + " " + mArticulos[2, j] + " " + mArticulos[1, j] + "  " + (cCantidad * cPrecio).ToString("0.00"));
                // The total adds the unrounded products and is rounded only when it is printed.
                cTotal += cCantidad * cPrecio;
            }
            sb.AppendLine("TOTAL " + cTotal.ToString("0.00"));
            // A change of zero leaves the CAMBIO line out.
            if (cCambio != 0)
                sb.AppendLine("CAMBIO " + cCambio.ToString("0.00"));
            string sCarpeta = Path.Combine(sRutaApp, "Temp");
            Directory.CreateDirectory(sCarpeta);
            // Writing again with the same folio replaces the earlier ticket.
            File.WriteAllText(Path.Combine(sCarpeta, "Ticket_" + sFolio + ".txt"), sb.ToString());
        }
    }
}
