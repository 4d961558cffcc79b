/*
 * Tests service payments in JalbeVia against the "Empresa" database and a portal web service.
 * Message boxes are caught with ConDialogos, and forms are driven through the Reflexion helpers.
 * One Entorno fixture is shared by all tests and supplies the connection, the folder holding
 * tickets.prn and the data file they inspect. clsFunciones.idcaja, clsFunciones.cajero and
 * clsServicios.folio are static and outlive each test, so tests set them before calling the code.
 * Paga gathers the steps of a payment so that each payment test only varies the box, portal user,
 * carrier, references and provider.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using JalbeVia.UserInterfaces;
using Telerik.WinControls.UI;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace JalbeVia.Tests
{
    /// <summary>
    /// xUnit builds one Entorno for the class and hands the same instance to every test's
    /// constructor.
    /// </summary>
    public class PagoServiciosPruebas : IClassFixture<Entorno>
    {
        readonly Entorno entorno;

        public PagoServiciosPruebas(Entorno entorno)
        {
            this.entorno = entorno;
            // xUnit creates a new instance for each test, so the database connection is opened
            // again before every test.
            new clsBaseDatos().ConectaBD(Entorno.Conexion);
        }

        [Fact]
        public void SinConexionAInternetDevuelveElMensaje()
        {
            // A host under .invalid never resolves, so the connectivity check fails. The finally
            // block restores "localhost" for the other tests.
            JalbeVia.Properties.Settings.Default["HostInternet"] = "sin-red.invalid";
            try
            {
                Assert.Equal("No hay conexión a internet.", new clsServicios().Servicios(Entorno.Conexion, 911, "CAJPRUEBA", "PSDEMO", "demo"));
            }
            finally { JalbeVia.Properties.Settings.Default["HostInternet"] = "localhost"; }
        }

        [Fact]
        public void AbreLaVentanaDeServiciosConSusMosaicosYDevuelveElFolio()
        {
            clsServicios.folio = "viejo";
            string folio = null;
            string[] mosaicos = null;
            var mensajes = ConDialogos(() => folio = new clsServicios().Servicios(Entorno.Conexion, 911, "CAJPRUEBA", "PSDEMO", "demo"), f =>
            {
                // Los mosaicos son los carriers del servicio activos en la base, pedidos con la cuenta del portal dada.
                RadPanorama panel = Control<RadPanorama>(f, "radPanBotones");
                mosaicos = Enumerable.Range(0, panel.Items.Count).Select(i => panel.Items[i].Text + "|" + panel.Items[i].Tag).ToArray();
                // Closing the form ends the modal window, which lets Servicios return.
                f.Close();
            });
            Assert.Equal(new[] { "CFE Luz|101", "Telmex|102", "Agua Municipal|103" }, mosaicos);
            Assert.Empty(mensajes);
            // La ventana deja el folio vacío al abrir; cerrada sin pago, eso devuelve.
            Assert.Equal("", folio);
            // Servicios leaves the box number it received in the static clsFunciones.idcaja.
            Assert.Equal(911, clsFunciones.idcaja);
        }

        [Fact]
        public void UsuarioMalDelPortalNoMuestraCarriers()
        {
            DataTable t = null;
            // A wrong portal password returns an empty table, not an exception, and shows exactly
            // one message.
            var mensajes = ConDialogos(() => t = new clsBaseDatos().carriersServicio("PSDEMO", "mala"), null);
            Assert.Equal(0, t.Rows.Count);
            Assert.StartsWith("No es posible obtener carriers.", mensajes.Single());
        }

        [Fact]
        public void CapturaMuestraLasReferenciasYLaComisionDelServicio()
        {
            // The form is configured for carrier 103 before Show, so the labels and limits checked
            // below come from that carrier's references.
            using (frmCaptura f = new frmCaptura { idCarrier = 103, NombreCarrier = "Agua Municipal", usuarioPS = "PSDEMO", clavePS = "demo" })
            {
                f.Show();
                Assert.Equal("Cuenta", Control<RadLabel>(f, "radlblRef1").Text);
                Assert.Equal(8, Control<RadTextBox>(f, "radTxtRef1").MaxLength);
                Assert.Equal("Medidor", Control<RadLabel>(f, "radlblRef2").Text);
                Assert.True(Control<RadTextBox>(f, "radTxtRef3").Visible);
                Assert.Equal("Comisión: $6.00", Control<RadLabel>(f, "radLabel2").Text);
                Assert.True(Control<RadLabel>(f, "radLabel3").Visible);

                // Sin teclado en pantalla en este equipo: un aviso, no una excepción.
                var mensajes = ConDialogos(() => Control<RadToggleButton>(f, "radToggleButton1").IsChecked = true, null);
                Assert.Equal(new[] { "No hay teclado en pantalla en este equipo." }, mensajes);

                // Volver a entrar al total no le quita ceros a un importe ya capturado.
                RadTextBox total = Control<RadTextBox>(f, "radTxtTotal");
                total.Text = "150.00";
                // Invoca calls the private Enter handler as if the field had just received focus.
                Invoca(f, "radTxtTotal_Enter", total, EventArgs.Empty);
                Assert.Equal("150.00", total.Text);
            }
        }

        /// <summary>
        /// Fetches the reference definitions of a carrier from the web service and keeps only the
        /// rows of the given provider. The Select filter compares IdProveedor as text.
        /// AcceptChanges drops the deleted rows, so the table passed on holds that provider's rows
        /// alone.
        /// </summary>
        static DataTable Referencias(int carrier, int proveedor)
        {
            DataTable t = new JalbeVia.WServicios1.JalbeViaPDS().PSEReferencias(carrier, true);
            foreach (DataRow r in t.Select("IdProveedor <> '" + proveedor + "'")) r.Delete();
            t.AcceptChanges();
            return t;
        }

        /// <summary>
        /// Deletes tickets.prn first so that the ticket read later can only be this payment's. It
        /// then sets the static box and cashier, clears the folio and requests a payment of
        /// "150.00". The return value is the folio left in clsServicios.folio, which is "" when no
        /// payment was recorded.
        /// </summary>
        string Paga(int caja, string usuarioPS, int carrier, string ref1, string ref2, int proveedor, out System.Collections.Generic.List<string> mensajes)
        {
            File.Delete(Path.Combine(Entorno.Carpeta, "tickets.prn"));
            clsFunciones.idcaja = caja;
            clsFunciones.cajero = "CAJPRUEBA";
            clsServicios.folio = "";
            DataTable refs = Referencias(carrier, proveedor);
            mensajes = ConDialogos(() => new clsFunciones().solicitarServicio(ref1, ref2, "", "150.00", refs, false, "Telmex", carrier.ToString(), usuarioPS, "demo"), null);
            return clsServicios.folio;
        }

        [Fact]
        public void PagaUnServicioConLaCuentaDeLaCaja()
        {
            // Un pago de la tarde sin mover el reloj: el proceso toma una zona Etc/GMT en la que ahora son las 15 h.
            int horas = (15 - DateTime.UtcNow.Hour + 24) % 24;
            // Keeps the offset between −9 and 14 hours. For example, at 20 h UTC: (15 − 20 + 24) %
            // 24 = 19, then 19 − 24 = −5.
            if (horas > 14) horas -= 24;
            string zona = Environment.GetEnvironmentVariable("TZ");
            // Etc/GMT names invert the sign, so an offset of −5 becomes Etc/GMT+5, which is UTC−5
            // and makes 20 h UTC read as 15 h.
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (horas >= 0 ? "-" : "+") + Math.Abs(horas));
            // TimeZoneInfo caches the local zone, so clearing the cache makes DateTime.Now follow
            // the new TZ.
            TimeZoneInfo.ClearCachedData();
            try
            {
                System.Collections.Generic.List<string> mensajes;
                string folio = Paga(911, "PSDEMO", 102, "5512345678", "7", 1, out mensajes);

                Assert.StartsWith("PSER9", folio);
                Assert.Contains("Autorización 00", mensajes.Single());
                // A successful payment is stored with EXITOSO 1, the amount of 150, a commission
                // of 5, the carrier and the box.
                Assert.Equal("1|150.0000|5.0000|102|911", Valor("Empresa", "SELECT CONCAT_WS('|', EXITOSO, IMPOR_PAGO, COMIS_PAGO, ID_CARRIER, COD_CAJA) FROM tblPagoServicios WHERE FOL_SERV = '" + folio + "'"));
                // La hora se guarda y se imprime de 24 horas.
                DateTime guardada = (DateTime)Escalar("Empresa", "SELECT FEC_SERV FROM tblPagoServicios WHERE FOL_SERV = '" + folio + "'");
                Assert.InRange((DateTime.Now - guardada).TotalMinutes, 0, 5);
                string ticket = File.ReadAllText(Path.Combine(Entorno.Carpeta, "tickets.prn"));
                Assert.Contains("No " + folio + " ", ticket);
                // Captures the date and time that follow the folio in the ticket. Parsing them
                // with HH then requires 24-hour printing.
                string impresa = System.Text.RegularExpressions.Regex.Match(ticket, "No " + folio + " (\\S+ \\S+)").Groups[1].Value;
                Assert.InRange((DateTime.ParseExact(impresa, "dd-MM-yyyy HH:mm:ss", null) - guardada).TotalMinutes, 0, 5);
                Assert.Contains("Guadalajara.  Jalisco.  Mexico", ticket);
                // The 150 is split so that the tax is included: 150 / 1.16 = 129.31 subtotal and
                // 150 − 129.31 = 20.69 VAT.
                Assert.Contains("Subtotal          0     $0.00    $129.31\n", ticket);
                Assert.Contains("IVA               0     $0.00     $20.69\n", ticket);
                Assert.Contains("\x1B" + "d\x05\x1B" + "m", ticket);
                string datos = File.ReadAllText(entorno.Datos);
                Assert.Contains("<FolioLocal>" + folio + "</FolioLocal>", datos);
                Assert.Contains("<Usuario>CAJA901</Usuario>", datos);
            }
            finally
            {
                // Puts back the original TZ even when the test fails, then clears the cache again
                // so DateTime.Now follows it.
                Environment.SetEnvironmentVariable("TZ", zona);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void PagaConLaCuentaDeTblCajasPSE()
        {
            System.Collections.Generic.List<string> mensajes;
            // Box 912 pays with user PSCOMERCIO and provider 4. The commission is then 7, and the
            // data file records COMERCIO77.
            string folio = Paga(912, "PSCOMERCIO", 101, "123456789012", "", 4, out mensajes);
            Assert.Contains("Autorización 00", mensajes.Single());
            Assert.Equal("7.0000", Valor("Empresa", "SELECT COMIS_PAGO FROM tblPagoServicios WHERE FOL_SERV = '" + folio + "'"));
            Assert.Contains("<Usuario>COMERCIO77</Usuario>", File.ReadAllText(entorno.Datos));
        }

        [Fact]
        public void PagoRechazadoQuedaSinExitoNiComision()
        {
            System.Collections.Generic.List<string> mensajes;
            // This longer reference gets authorization 11. The payment is still stored, but with
            // EXITOSO 0 and no commission.
            string folio = Paga(911, "PSDEMO", 102, "55123456789999", "7", 1, out mensajes);
            Assert.Contains("Autorización 11", mensajes.Single());
            Assert.Equal("0|0.0000", Valor("Empresa", "SELECT CONCAT_WS('|', EXITOSO, COMIS_PAGO) FROM tblPagoServicios WHERE FOL_SERV = '" + folio + "'"));
        }

        [Fact]
        public void SinFolioLibreNoPideElPagoYUnFolioCortoSiSePaga()
        {
            string anterior = Valor("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON = 'PSER'");
            // Sets the counter to PSER91 and occupies PSER91 to PSER94, so the folio search hits
            // four used folios in a row.
            Ejecuta("Empresa", "UPDATE tblConceptos SET FOL_CON = 'PSER91' WHERE COD_CON = 'PSER'",
                "INSERT INTO tblPagoServicios (FOL_SERV, FEC_SERV) VALUES ('PSER91', NOW()), ('PSER92', NOW()), ('PSER93', NOW()), ('PSER94', NOW())");
            try
            {
                System.Collections.Generic.List<string> mensajes;
                // Cuatro folios ocupados seguidos: tras tres vueltas avisa que no hay folio y no pide el pago.
                Assert.Equal("", Paga(911, "PSDEMO", 102, "5512345678", "7", 1, out mensajes));
                // The single message does not mention an authorization, so no payment request was
                // made.
                Assert.DoesNotContain("Autorización", mensajes.Single());
                // El siguiente libre, de menos de diez caracteres, sí se paga.
                Assert.Equal("PSER95", Paga(911, "PSDEMO", 102, "5512345678", "7", 1, out mensajes));
                Assert.Contains("Autorización 00", mensajes.Single());
            }
            finally { Ejecuta("Empresa", "UPDATE tblConceptos SET FOL_CON = '" + anterior + "' WHERE COD_CON = 'PSER'"); }
        }

        [Fact]
        public void ActualizaLaTablaDeEmpresasDelServicio()
        {
            // Empties the table so that the concatenation checks only what ActualizarEmpresasPSE
            // writes. That includes 104 Sky, which the tile test does not show.
            Ejecuta("Empresa", "DELETE FROM tblEmpresasSE");
            Assert.True(new clsServicios().ActualizarEmpresasPSE(Entorno.Conexion, "PSDEMO", "demo"));
            Assert.Equal("101 CFE Luz|102 Telmex|103 Agua Municipal|104 Sky",
                Valor("Empresa", "SELECT GROUP_CONCAT(CONCAT_WS(' ', COD_SERV, DES_SERV) ORDER BY COD_SERV SEPARATOR '|') FROM tblEmpresasSE"));
        }

        [Fact]
        public void SoloUnaBaseSinTblEmpresaNoEsLaGlobal()
        {
            // Preset to true so that the false assertion proves BDPagoServiciosCreada set it. The
            // fixture connection shows one message, while "DSN=Delfin" returns true.
            bool global = true;
            var mensajes = ConDialogos(() => global = new clsServicios().BDPagoServiciosCreada(Entorno.Conexion), null);
            Assert.False(global);
            Assert.Equal("La conexión pertenece a la base global.", mensajes.Single());
            Assert.True(new clsServicios().BDPagoServiciosCreada("DSN=Delfin"));
        }

        [Fact]
        public void GuardaYLeeLosDatosDelClienteEnElRegistro()
        {
            clsServicios s = new clsServicios();
            // Saving and then reading the registry fills host, port, timeout, version and debug
            // with the values checked together on one line.
            Assert.True(s.GuardaDatosRegistro());
            s.LeerDatosRegistro();
            Assert.Equal("cert.redefectiva.net 23201 50000 1 5", string.Join(" ", s.host, s.port, s.timeout, s.version, s.debug));
        }
    }
}
