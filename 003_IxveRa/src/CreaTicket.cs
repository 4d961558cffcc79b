/*
 * Formats receipt lines to fixed column widths and sends each line to a receipt printer as soon as
 * it is built. PortablePrinter picks the route: 0 sends through RawPrinterHelper to the printer
 * named in impresora at 40 columns, 1 opens a StarIO port from PortName and PortSetting for each
 * send at 32 columns, and any other value sends nothing. Every line method builds its text in the
 * shared ticket field and then sends it, so a receipt is simply the order of calls made, normally
 * ending with CortaTicket. ticketRecarga and ticketDevolucion chain these calls into complete
 * top-up receipts, with mensajeC choosing the validity and help text from a company index and an
 * amount.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Windows.Forms;
using StarMicronics.StarIO;

using System.Drawing;
using System.Drawing.Imaging;


namespace IxveRa
{
    public class CreaTicket
    {
        System.Configuration.Configuration config =
      ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        /// <summary>
        /// Scratch state shared by the formatting methods: each call overwrites parte1, parte2, max
        /// and cort, so they carry nothing from one call to the next, and two formatting calls
        /// running at once on one instance would overwrite each other's values.
        /// </summary>
        private string parte1;
        private string parte2;
        /// <summary>
        /// Holds the line most recently built; each method reassigns or clears it before appending,
        /// so a line never inherits text from an earlier call.
        /// </summary>
        private string ticket = "";
        /// <summary>
        /// Printer name used only on route 0; it starts empty, so a caller must set it before
        /// printing (Imprime does this first).
        /// </summary>
        public string impresora ="";
        private int max;
        private int cort;

        /// <summary>
        /// Route selector read by every output method; 0 by default, which is the RawPrinterHelper
        /// route with 40 columns.
        /// </summary>
        public int PortablePrinter;
        /// <summary>
        /// Used only on route 1, together with PortSetting and sTimeout, each time EnvioImpresora
        /// opens a port.
        /// </summary>
        public string PortName;

        private bool monitoring = false;
        /// <summary>
        /// Holds a port only while EnvioImpresora runs; its finally block releases the port and
        /// resets this field to null.
        /// </summary>
        private IPort sPort = null;
        private StarPrinterStatus sPrinterStatus = null;           
        private Bitmap bitmap2prn;

        public String PortSetting = "MINI;57600,n,8,1,n";

        /// <summary>
        /// Passed as the timeout argument to Factory.I.GetPort on every send.
        /// </summary>
        private int sTimeout = 1000;

        //
        // Callback function
        //

        public delegate void fnCallbackStatusFunc(byte byDeviceId, IntPtr pData, uint uDataSize);

        public delegate void fnCallbackFunc(byte byDeviceId, string strData, uint uDataSize);

        public delegate void fnCallbackFuncPNP(string strDeviceList, uint uDevSize);
        // Callback function
        public CreaTicket.fnCallbackFunc fnCallback = new fnCallbackFunc(CallbackDevice);
        public CreaTicket.fnCallbackStatusFunc fnAutoStatus = new fnCallbackStatusFunc(CallbackAutoStatus);
        public CreaTicket.fnCallbackFuncPNP fnSearchDevice = new fnCallbackFuncPNP(CallbackDeviceList);

        
        public static void CallbackDeviceList
          (
            string strDeviceList,
            uint uDevSize
          )
        {
            if (uDevSize > 0)
            {
                byte[] arrayData = Encoding.UTF8.GetBytes(strDeviceList);
            }
        }
        public static void CallbackDevice(byte byDeviceId,
                                     string strData,
                                     uint uDataSize)
        {
            GC.Collect();
            if (uDataSize > 0)
            {
                string strMsg = string.Format("Device ID : {0}\r\nData : {1}", byDeviceId, strData);

            }
        }
        /// <summary>
        /// Turns a raw status buffer into a text summary and a combined flag value; both stay local
        /// to the method.
        /// </summary>
        public static void CallbackAutoStatus(byte byDeviceId,
                                      IntPtr pData,
                                      uint uDataSize)
        {
            GC.Collect();
            // Four bytes are required because indexes 0 to 3 are read below; shorter buffers are
            // ignored.
            if (uDataSize >= 4)
            {
                Int64 hControlID = 0;
                // Copies uDataSize bytes from the unmanaged pointer into a managed array before
                // any byte is inspected.
                byte[] dataArray = new byte[(Int64)uDataSize];
                Marshal.Copy(pData, dataArray, 0, (int)uDataSize);
                string strCallbackText = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} : ", dataArray[0], dataArray[1], dataArray[2], dataArray[3]);
                // Each test appends its text and ORs in its own flag, so several conditions can
                // combine: byte 0 = 0x20 and byte 2 = 0x04 give "Cover open.Paper empty." with
                // hControlID = 2 | 1 = 3.
                if ((dataArray[0] & 0x20) > 0)
                {
                    strCallbackText += "Cover open.";
                    hControlID |= 2;
                }
                if ((dataArray[2] & 0x03) > 0)
                {
                    strCallbackText += "Paper near end.";
                    hControlID |= 4;
                }
                if ((dataArray[2] & 0x0C) > 0)
                {
                    strCallbackText += "Paper empty.";
                    hControlID |= 1;
                }
                // Only when none of the three masks matched does the text get the normal-status
                // suffix.
                if (hControlID == 0)
                {
                    strCallbackText += "Status normal.";
                }
            }
        }

        public int m_nResult;
        public bool m_bIsOpened = false;
        public byte m_byLocalPrinter = 0;
        public byte m_byBcdDisplay = 0;

        private byte[] LF = new byte[] { 0x0a };	// LF


        /// <summary>
        /// Full-width separator: 40 dashes on route 0, 32 on route 1; route 2 is listed but prints
        /// nothing.
        /// </summary>
        public void LineasGuion()
        {
            switch (PortablePrinter)
            {
                case 0:
                    ticket = "----------------------------------------" + "\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    ticket = "--------------------------------" + "\n";
                    EnvioImpresora(ticket);
                    break;
                case 2:
                    break;
            }
        }

        public void LineasAsterisco()
        {
            switch (PortablePrinter)
            {
                case 0:
                    ticket = "****************************************" + "\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    ticket = "********************************" + "\n";
                    EnvioImpresora(ticket);
                   break;
            }
        }
        public void LineasIgual()
        {
            switch (PortablePrinter)
            {
                case 0:
                    ticket = "========================================" + "\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    ticket = "================================" + "\n";
                    EnvioImpresora(ticket);
                    break;
            }
        }
        /// <summary>
        /// Underline for a totals column, right-aligned: 29 spaces plus 11 dashes = 40 on route 0,
        /// and 25 spaces plus 7 dashes = 32 on route 1.
        /// </summary>
        public void LineasTotales()
        {
            switch (PortablePrinter)
            {
                case 0:
                    ticket = "                             -----------" + "\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    ticket = "                         -------" + "\n";
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// On route 0 the header columns end at 16, 19, 29 and 40, which are the same boundaries
        /// AgregaArticulo uses for name, quantity, price and total.
        /// </summary>
        public void EncabezadoVenta()
        {
            switch (PortablePrinter)
            {
                case 0:
                    ticket = "Articulo        Can    P.Unit    Importe" + "\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    ticket = "Articulo    Can  P.Unit  Importe" + "\n";
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// Sends the text as-is with a newline; unlike the other text methods it neither truncates
        /// nor pads, so text wider than the paper is left to the printer.
        /// </summary>
        public void TextoIzquierda(string par1)
        {
            max = par1.Length;
            parte1 = par1;
            ticket = parte1 + "\n";
            switch (PortablePrinter)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// Right-aligns par1 in c columns (32 on route 1, 40 otherwise). Example: "Caja 1" (6
        /// chars) on route 0 gets 40 - 6 = 34 leading spaces.
        /// </summary>
        public void TextoDerecha(string par1)
        {
            ticket = "";
            int c = 0;
            if (this.PortablePrinter == 1)
            {
                c = 32;
            }
            else { c = 40; }
            max = par1.Length;
            if (max > c)
            {
                cort = max - c;
                // Remove(c, cort) drops everything after the first c characters, keeping the line
                // within the paper width.
                parte1 = par1.Remove(c, cort);
            }
            else parte1 = par1;
            // Padding is computed from the untruncated length, so for text longer than c the count
            // is negative, the loop adds no spaces and the first c characters are printed flush
            // left.
            max = c - par1.Length;
            for (int x = 0; x < max; x++)
            {
                ticket = ticket + " ";
            }
            ticket = ticket + parte1 + "\n";
            switch (PortablePrinter)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// Centres par1 by leading spaces only. Example: "Ticket" (6 chars) on route 0 gives (40 -
        /// 6) / 2 = 17 spaces; the integer division puts odd leftovers on the right, which is left
        /// blank.
        /// </summary>
        public void TextoCentro(string par1)
        {
            ticket = "";
            int c = 0;
            if (this.PortablePrinter == 1)
            {
                c = 32;
            }
            else { c = 40; }
            max = par1.Length;
            if (max > c)
            {
                cort = max - c;
                parte1 = par1.Remove(c, cort);
            }
            else parte1 = par1;
            max = (c - parte1.Length) / 2;
            for (int x = 0; x < max; x++)
            {
                ticket = ticket + " ";
            }
            ticket = ticket + parte1 + "\n";
            switch (PortablePrinter)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// Puts par1 at the left edge and par2 at the right edge of a d-column line, each cut to c
        /// characters first. Example on route 0: "Fecha 6/1/2011" (14) and "Hora:13:25" (10) are
        /// separated by 40 - 24 = 16 spaces.
        /// </summary>
        public void TextoExtremos(string par1, string par2)
        {
            int c = 0;
            int d = 0;
            if (this.PortablePrinter == 1)
            {
                c = 14;
                d = 32;
            }
            else
            {
                c = 18;
                d = 40;
            }
            max = par1.Length;
            if (max > c)
            {
                cort = max - c;
                parte1 = par1.Remove(c, cort);
            }
            else parte1 = par1;
            ticket = parte1;
            max = par2.Length;
            if (max > c)
            {
                cort = max - c;
                parte2 = par2.Remove(c, cort);
            }
            else parte2 = par2;
            // Because each side is capped at c, at least 40 - 36 = 4 spaces remain on route 0 and
            // 32 - 28 = 4 on route 1.
            max = d - (parte1.Length + parte2.Length);
            for (int x = 0; x < max; x++)
            {
                ticket = ticket + " ";
            }
            ticket = ticket + parte2 + "\n";
            switch (PortablePrinter)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// Prints a label cut to c characters with the amount right-aligned at column d. Example on
        /// route 0 with a culture whose currency text for 235.25 is "$235.25" (7 chars): "Subtotal"
        /// (8) is followed by 40 - 15 = 25 spaces.
        /// </summary>
        public void AgregaTotales(string par1, double total)
        {
            int c = 0; int d = 0;
            string temp;
            if (this.PortablePrinter == 1)
            {
                c = 17;
                d = 32;
            }
            else
            {
                c = 25;
                d = 40;
            }
            max = par1.Length;
            if (max > c)
            {
                cort = max - c;
                parte1 = par1.Remove(c, cort);
            }
            else parte1 = par1;
            // The "c" format uses the current culture, so the symbol, separators and length of
            // temp depend on the machine settings; temp is never truncated, and if label and
            // amount exceed d no spaces are added.
            temp = total.ToString("c");
            ticket = parte1;
            max = d - (parte1.Length + temp.Length);
            for (int x = 0; x < max; x++)
            {
                ticket = ticket + " ";
            }
            ticket = ticket + temp + "\n";
            switch (PortablePrinter)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// Builds one item row from four fixed columns: name in c characters (16 or 8), quantity
        /// right-aligned in 3, unit price in 10 and line total in 11, which makes 40 on route 0 and
        /// 32 on route 1.
        /// </summary>
        public void AgregaArticulo(string par1, int cant, double precio, double total)
        {
            int c = 0;
            if (this.PortablePrinter == 1)
            {
                c = 8;
            }
            else
            {
                c = 16;
            };
            // The row is built only when each number fits its column; otherwise the else branch
            // replaces the row with an error.
            if (cant.ToString().Length <= 3 && precio.ToString("c").Length <= 10 && total.ToString("c").Length <= 11)
            {
                max = par1.Length;
                if (max > c)
                {
                    cort = max - c;
                    parte1 = par1.Remove(c, cort);
                }
                else parte1 = par1;
                ticket = parte1;
                // Pads the name out to c and then the quantity out to 3 in one run. Example on
                // route 0: "Pan" with cant = 2 gives 3 - 1 + (16 - 3) = 15 spaces, so "2" ends at
                // column 19.
                max = 3 - cant.ToString().Length + (c - parte1.Length);
                for (int x = 0; x < max; x++)
                {
                    ticket = ticket + " ";
                }
                ticket = ticket + cant.ToString();
                // Currency text is recomputed with the current culture each time it is used; price
                // right-aligns in 10 columns and total in 11.
                max = 10 - precio.ToString("c").Length;
                for (int x = 0; x < max; x++)
                {
                    ticket = ticket + " ";
                }
                ticket = ticket + precio.ToString("c");
                max = 11 - total.ToString("c").Length;
                for (int x = 0; x < max; x++)
                {
                    ticket = ticket + " ";
                }
                ticket = ticket + total.ToString("c") + "\n";
                switch (PortablePrinter)
                {
                    case 0:
                        RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                        break;
                    case 1:
                        EnvioImpresora(ticket);
                        break;
                }
            }
            else
            {
                // Out-of-range values show a message box, which blocks until it is closed, and
                // print an error line in place of the item.
                MessageBox.Show("Valores fuera de rango");
                switch (PortablePrinter)
                {
                    case 0:
                        RawPrinterHelper.SendStringToPrinter(impresora, "Error, valor fuera de rango" + "\n");
                        break;
                    case 1:
                        EnvioImpresora("Error, valor fuera de rango" + "\n");
                        break;
                }
            }

        }

        /// <summary>
        /// Finishes the receipt with fixed control sequences: route 0 sends two separate strings in
        /// order, route 1 feeds three blank lines before its sequence, opening and releasing the
        /// port four times.
        /// </summary>
        public void CortaTicket()
        {
            switch (PortablePrinter)
            {
                case 0:
                    string cut = "\x1B" + "m";
                    string cut2 = "\x1B" + "d" + "\x5";
                    RawPrinterHelper.SendStringToPrinter(impresora, cut2);
                    RawPrinterHelper.SendStringToPrinter(impresora, cut);
                    break;
                case 1:
                    EnvioImpresora("\n");
                    EnvioImpresora("\n");
                    EnvioImpresora("\n");
                    EnvioImpresora("\x1B" + "d" + "\0");
                    break;
            }
        }

        /// <summary>
        /// Sends one fixed control sequence, different for each route; nothing is printed as text.
        /// </summary>
        public void AbreCajon()
        {
            switch (PortablePrinter)
            {
                case 0:
                    string cut = "\x1B" + "p" + "\0" + "\xF" + "\x96";
                    RawPrinterHelper.SendStringToPrinter(impresora, cut);
                    break;
                case 1:
                    EnvioImpresora("\x04" + "\x1C" + "\0");
                    break;
            }
        }

        /// <summary>
        /// Route 0 sends three control strings in order, the last embedding cadena and ending with
        /// character 0; route 1 sends one string embedding cadena and ending with character 0x1E.
        /// cadena is inserted without checks on its length or characters.
        /// </summary>
        public void CodigoBarras(string cadena)
        {
            string cut ="";

            switch (PortablePrinter)
            {
                case 0:
                    cut = Convert.ToChar(29) +"h"+Convert.ToChar(35);
                    RawPrinterHelper.SendStringToPrinter(impresora, cut);
                    cut = Convert.ToChar(29) + "H" + Convert.ToChar(2);
                    RawPrinterHelper.SendStringToPrinter(impresora, cut);
                    cut = Convert.ToChar(29) + "k" + "H" +Convert.ToChar(18)+ cadena +Convert.ToChar(0);
                    RawPrinterHelper.SendStringToPrinter(impresora, cut);
                    break;
                case 1:
                    cut = "\x1B" + "b" + 6 + "211" + cadena+"\x1E";
                    EnvioImpresora(cut);
                    break;
            }

        }

        /// <summary>
        /// posicion is a '+' separated list of hexadecimal numbers turned into one character each.
        /// Example: "41+42" becomes "AB". Any piece that is not valid hexadecimal makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public void Logo(string posicion)
        {
            String hexString = posicion;
            string[] stringValues = hexString.Split('+');
            string array ="";
            int hexint;
            char hexval=' ';

            foreach (string hex in stringValues)
            {
                // Convert the number expressed in base-16 to an integer.
                hexint = Convert.ToInt32(hex, 16);
                // Get the character corresponding to the integral value.
                hexval = (char)hexint;
                array += hexval;
            }
            String cut;
            switch (PortablePrinter)
            {
                // Only route 0 sends the built characters; route 1 does nothing.
                case 0:
                    cut = array;
                    RawPrinterHelper.SendStringToPrinter(impresora, cut);
                    break;
                case 1:
                    break;
            }

        }
        #region Communication Function
        /// <summary>
        /// Write Port Helper
        /// </summary>
        /// <param name="port">Port instance</param>
        /// <param name="writeBuffer">Buffer to write</param>
        /// <returns>Succeeded in writing size.</returns>
        static private uint WritePortHelper(IPort port, byte[] writeBuffer)
        {
            // errCode counts consecutive writes that moved zero bytes and resets after any
            // progress, so the loop stops once the whole buffer is written or after two empty
            // writes in a row.
            uint errCode = 0;
            uint numberOfBytesWritten = 0;

            while (numberOfBytesWritten < writeBuffer.Length && errCode < 2)
            {
                uint sendingSize = port.WritePort(writeBuffer, numberOfBytesWritten, (uint)writeBuffer.Length - numberOfBytesWritten);

                if (sendingSize == 0)
                {
                    errCode++;
                }
                else
                {
                    numberOfBytesWritten += sendingSize;
                    errCode = 0;
                }
            }

            // Returns how many bytes were actually written, which can be fewer than the buffer
            // length; EnvioImpresora ignores this value.
            return numberOfBytesWritten;
        }

        /// <summary>
        /// stringToByteArray
        /// </summary>
        /// <param name="targetStr">String to convert to byte array</param>
        /// <returns>Byte array</returns>
        private byte[] stringToByteArray(string targetStr)
        {
            // Maps each character to one byte by its code; a character above 255 makes
            // Convert.ToByte throw an OverflowException, which EnvioImpresora does not catch.
            char[] charArray = targetStr.ToCharArray();
            byte[] byteArray = new byte[charArray.Length];
 
            for(int i = 0; i < charArray.Length; i ++)
            {
                byteArray[i] = Convert.ToByte(charArray[i]);
            }

            return byteArray;
        }

        /// <summary>
        /// Opens a fresh port, writes one string and releases the port on every call, so no
        /// connection stays open between lines.
        /// </summary>
        private void EnvioImpresora(string linea)
        {
            try
            {
                sPort = Factory.I.GetPort(PortName, PortSetting, sTimeout);
                WritePortHelper(sPort, stringToByteArray(linea));
            }
            catch (PortException)
            {
                // A PortException is swallowed, so a failed open or write drops that line without
                // notifying the caller; the finally block still releases any port that was opened.
                return;
            }
            finally
            {
                if (sPort != null)
                {
                    Factory.I.ReleasePort(sPort);
                    sPort = null;
                }
            }
        }
        #endregion

        public delegate void fnCallbackDataFromOtherInterface
      (
        byte byIdentifier,
        byte[] pbyData,
        uint dwDataSize
      );

        /// <summary>
        /// Set by mensajeC and read by ticketRecarga; they persist on the instance, so a call that
        /// does not assign them reuses the text left by an earlier receipt.
        /// </summary>
        private string Aclaraciones = "";
        private string TiempoVigente = "";

        /// <summary>
        /// Prints the top-up receipt lines, then the validity and help text chosen by mensajeC,
        /// wrapped to 40 characters, and finally cuts.
        /// </summary>
        public void ticketRecarga(String empresa, String Folio, String moneda, String mensaje,int idEmpresa)
        {
            this.TextoCentro("Tiempo Aire");
            this.TextoIzquierda("Empresa: " + empresa);
            this.TextoIzquierda("Folio: " + Folio);
            this.TextoIzquierda("Importe: " + moneda);
            DateTime today = DateTime.Now;
            this.TextoIzquierda("Fecha: " + today.ToString("dd/MM/yyyy"));
            this.TextoIzquierda("Mensaje: " + mensaje);

            // Must run before the two loops because it sets the fields they print; index 1 assigns
            // only TiempoVigente, and an unknown index assigns neither field.
            mensajeC(idEmpresa, moneda);

            int h=0, k=40;
            // Prints TiempoVigente in 40-character chunks. Example: 70 characters give a chunk of
            // 40 and then 70 - 40 = 30. The chunk size stays 40 on route 1 too, where
            // TextoIzquierda sends the longer lines unchanged.
            while (h < TiempoVigente.Length)
            {
                if ((TiempoVigente.Length - h) < 40)
                {
                    k = (TiempoVigente.Length - h);
                }
                else
                {
                    k = 40;
                }
                this.TextoIzquierda(TiempoVigente.Substring(h, k));
                h = h + 40;
            }

            // Same chunking for Aclaraciones; an empty string prints no lines.
            h = 0;
            while (h < Aclaraciones.Length)
            {
                if ((Aclaraciones.Length - h) < 40)
                {
                    k = (Aclaraciones.Length - h);
                }
                else
                {
                    k = 40;
                }
                this.TextoIzquierda(Aclaraciones.Substring(h, k));
                h = h + 40;
            }


            this.CortaTicket();
        }

        /// <summary>
        /// Fixed receipt for a failed top-up; it skips mensajeC, so no validity or help text is
        /// printed.
        /// </summary>
        public void ticketDevolucion(String empresa, String moneda)
        {
            this.TextoCentro("Tiempo Aire");
            this.TextoIzquierda("Empresa: " + empresa);
            this.TextoIzquierda("Importe: " + moneda);
            DateTime today = DateTime.Now;
            this.TextoIzquierda("Fecha: " + today.ToString("dd/MM/yyyy"));
            this.TextoIzquierda("Mensaje: No se realizo la recarga");
            this.CortaTicket();
        }

        /// <summary>
        /// Selects receipt text by company index i and amount monto; any value without a case
        /// leaves both fields unchanged.
        /// </summary>
        private void mensajeC(int i, string monto)
        {
            switch (i)
            {
                case 1:
                    // Matches the exact amount string, so "100" gives 60 days but "100.00" or "
                    // 100" matches nothing and TiempoVigente keeps its earlier value.
                    switch (monto)
                    {
                        case "10":
                            TiempoVigente = "Vigencia del tiempo abonado: 10 Dias";
                            break;
                        case "20":
                            TiempoVigente = "Vigencia del tiempo abonado: 20 Dias";
                            break;
                        case "30":
                            TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                            break;
                        case "60":
                            TiempoVigente = "Vigencia del tiempo abonado: 60 Dias";
                            break;
                        case "100":
                            TiempoVigente = "Vigencia del tiempo abonado: 60 Dias";
                            break;
                        case "150":
                            TiempoVigente = "Vigencia del tiempo abonado: 90 Dias";
                            break;
                        case "200":
                            TiempoVigente = "Vigencia del tiempo abonado: 90 Dias";
                            break;
                        case "300":
                            TiempoVigente = "Vigencia del tiempo abonado: 90 Dias";
                            break;
                    }
                    break;
                case 2:
                    Aclaraciones = "DUDA SIN  COSTO MARCA: *8482 DESDE TU IUSACELL O  AL 01800-333-0611";
                    TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                    break;
                case 3:
                    Aclaraciones = "Estimado cliente en caso de presentarse algún problema con su tiempo aire favor de comunicarse a atención a clientes TELCEL *264 desde su telcel o desde el interior de la república al 01800-710-5687";
                    TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                    break;
                case 4:
                    Aclaraciones = "DUDA SIN  COSTO MARCA: *2473 DESDE TU UNEFON O  AL 01800-234-9000";
                    TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                    break;
                case 5:
                    Aclaraciones = "PARA ACLARACIONES MARCA SIN COSTO *MAS O AL 01800-200-9333 DF 1018-3333 PARA CONSULTA SALDO MARCA: *SALDO";
                    // Parses monto with the current culture and throws on non-numeric text.
                    // Example: "100" is above 30 and below 500, so it gives 30 days; "30" gives 15
                    // and "500" gives 60.
                    if (Convert.ToDecimal(monto) <= 30)
                        TiempoVigente = "Vigencia del tiempo abonado: 15 Dias";
                    else
                        if (Convert.ToDecimal(monto) < 500)
                            TiempoVigente = "Vigencia del tiempo aire abonado: 30 Dias";
                        else
                            TiempoVigente = "Vigencia del tiempo abonado: 60 Dias";
                    break;
                case 6:
                    Aclaraciones = "DUDA SIN  COSTO MARCA: *611 DESDE TU MOVISTAR O  AL 01800-888-8366";
                    TiempoVigente = "VIGENCIA DEL TIEMPO ABONADO: 60 DIAS";
                    break;
            }
        }
    }


}
