/*
 * Prints through CreaTicket into files in the program folder and compares the text read back. It
 * covers column layouts, the control sequences for each route, logo hex, the recharge tickets and
 * the sample ticket from Imprime.
 */
using System;
using System.IO;
using System.Text;
using IxveRa;
using Xunit;

namespace IxveRa.Tests
{
    // Cada prueba vacía los dos archivos que hacen de impresora (ruta 0: cola de Windows; ruta 1:
    // puerto Star) e imprime por la ruta dada; se comparan los bytes exactos.
    public class CreaTicketPruebas
    {
        /// <summary>
        /// Route 0 maps to impresora.prn and any other value to puertostar.prn.
        /// </summary>
        static string Archivo(int ruta)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ruta == 0 ? "impresora.prn" : "puertostar.prn");
        }

        /// <summary>
        /// Deletes both files so output from an earlier test can't mix in, prints, then checks that
        /// the other route wrote nothing. Code page 28591 maps each byte to the char of the same
        /// value, so control bytes compare exactly, and a missing file reads as empty. For route 2,
        /// 1 - ruta is -1, so both the check and the read name puertostar.prn.
        /// </summary>
        static string Imprime(int ruta, Action<CreaTicket> trabajo)
        {
            File.Delete(Archivo(0));
            File.Delete(Archivo(1));
            CreaTicket t = new CreaTicket();
            t.PortablePrinter = ruta;
            t.impresora = "Tickets";
            t.PortName = "BT:Star";
            trabajo(t);
            Assert.False(File.Exists(Archivo(1 - ruta)));
            return File.Exists(Archivo(ruta)) ? Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(Archivo(ruta))) : "";
        }

        [Fact]
        public void LineasDelTicketEnCuarentaColumnas()
        {
            string s = Imprime(0, t =>
            {
                t.TextoCentro("Ticket");
                t.TextoDerecha("Caja 1");
                t.TextoExtremos("Fecha 6/1/2011", "Hora:13:25");
                t.EncabezadoVenta();
                t.AgregaArticulo("Refresco", 2, 15.5, 31);
                t.LineasTotales();
                t.AgregaTotales("Subtotal", 235.25);
                t.TextoIzquierda("Fin");
            });
            // Route 0 lines are 40 columns wide. Ticket centred gets (40 - 6) / 2 = 17 spaces,
            // Caja 1 right-aligned gets 34, and the two ends take 14 + 16 + 10 columns.
            Assert.Equal(new string(' ', 17) + "Ticket\n" + new string(' ', 34) + "Caja 1\n"
                + "Fecha 6/1/2011" + new string(' ', 16) + "Hora:13:25\n"
                + "Articulo        Can    P.Unit    Importe\n"
                + "Refresco" + new string(' ', 10) + "2    $15.50     $31.00\n"
                + new string(' ', 29) + "-----------\n"
                + "Subtotal" + new string(' ', 25) + "$235.25\n" + "Fin\n", s);
        }

        [Fact]
        public void LineasDelTicketEnTreintaYDosColumnas()
        {
            string s = Imprime(1, t =>
            {
                t.TextoCentro("Ticket");
                t.TextoExtremos("Fecha 6/1/2011 10:30", "Hora:13:25");
                t.AgregaArticulo("Refresco grande", 2, 15.5, 31);
                t.LineasGuion();
                t.LineasAsterisco();
                t.LineasIgual();
            });
            // Route 1 lines are 32 columns wide. Ticket gets (32 - 6) / 2 = 13 spaces, the left
            // text is cut to its first 14 characters and the article name to Refresco, so each
            // line totals 32.
            Assert.Equal(new string(' ', 13) + "Ticket\n" + "Fecha 6/1/2011" + new string(' ', 8) + "Hora:13:25\n"
                + "Refresco  2    $15.50     $31.00\n"
                + new string('-', 32) + "\n" + new string('*', 32) + "\n" + new string('=', 32) + "\n", s);
        }

        [Theory]
        [InlineData(0, "\x1B" + "d\x05" + "\x1B" + "m")]
        [InlineData(1, "\n\n\n\x1B" + "d\0")]
        public void CortaElPapel(int ruta, string bytes)
        {
            Assert.Equal(bytes, Imprime(ruta, t => t.CortaTicket()));
        }

        [Theory]
        [InlineData(0, "\x1B" + "p\0\x0F\x96")]
        [InlineData(1, "\x04\x1C\0")]
        public void AbreElCajon(int ruta, string bytes)
        {
            Assert.Equal(bytes, Imprime(ruta, t => t.AbreCajon()));
        }

        [Theory]
        [InlineData(0, "\x1Dh#\x1DH\x02\x1DkH\x12" + "0001234\0")]
        [InlineData(1, "\x1B" + "b62110001234\x1E")]
        public void ImprimeCodigoDeBarras(int ruta, string bytes)
        {
            Assert.Equal(bytes, Imprime(ruta, t => t.CodigoBarras("0001234")));
        }

        [Fact]
        public void LogoEnHexadecimalSoloEnLaImpresoraAncha()
        {
            // The logo is hex byte values joined by +, written as raw bytes on route 0 and dropped
            // on route 1.
            Assert.Equal("\x1B*\xFF", Imprime(0, t => t.Logo("1B+2A+FF")));
            Assert.Equal("", Imprime(1, t => t.Logo("1B+2A+FF")));
        }

        [Fact]
        public void TicketDeRecargaConVigenciaDeLaEmpresa()
        {
            string s = Imprime(1, t => t.ticketRecarga("Iusacell", "F-7", "50", "Exitosa", 5));
            string fecha = DateTime.Now.ToString("dd/MM/yyyy");
            // Tiempo Aire is centred for 32 columns, (32 - 11) / 2 = 10 spaces, while the text
            // lines break after 40 characters, which splits Dia from s.
            Assert.StartsWith(new string(' ', 10) + "Tiempo Aire\nEmpresa: Iusacell\nFolio: F-7\nImporte: 50\nFecha: " + fecha
                + "\nMensaje: Exitosa\nVigencia del tiempo aire abonado: 30 Dia\ns\nPARA ACLARACIONES MARCA SIN COSTO *MAS O\n", s);
            Assert.EndsWith(" *SALDO\n\n\n\n\x1B" + "d\0", s);
        }

        [Fact]
        public void TicketDeRecargaFallida()
        {
            string s = Imprime(0, t => t.ticketDevolucion("Telcel", "$20.00"));
            Assert.Equal(new string(' ', 14) + "Tiempo Aire\nEmpresa: Telcel\nImporte: $20.00\nFecha: " + DateTime.Now.ToString("dd/MM/yyyy")
                + "\nMensaje: No se realizo la recarga\n\x1B" + "d\x05\x1B" + "m", s);
        }

        [Fact]
        public void TicketDePruebaVaALaImpresoraDeWindows()
        {
            // The CreaTicket passed in is not used here. The sample ticket from Imprime is
            // expected in the route-0 file, with the route-1 file absent.
            string s = Imprime(0, t => new Imprime().ImprimePrueba("Tickets"));
            Assert.StartsWith("    COMERCIAL EJEMPLO, S.A. de C.V.\n", s);
            Assert.Contains("Subtotal" + new string(' ', 25) + "$235.25\n", s);
            Assert.EndsWith(new string('=', 40) + "\n\x1B" + "d\x05\x1B" + "m", s);
        }

        [Fact]
        public void OtraRutaNoImprimeNada()
        {
            // Route 2 is neither 0 nor 1, and nothing is expected in puertostar.prn.
            Assert.Equal("", Imprime(2, t => { t.TextoIzquierda("Hola"); t.CortaTicket(); }));
        }
    }
}
