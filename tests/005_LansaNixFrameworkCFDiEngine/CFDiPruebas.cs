/*
 * Runs the CFDi engine client against a local service process. The Servicio class fixture makes a
 * temp folder and generates issuer and receiver certificates with openssl. It then picks a free
 * port, writes that address into the engine's config file and starts ServiciosElectronic.exe with
 * a mailbox inside the folder. CFDiPruebas shares one fixture and a static folio counter; it
 * builds invoice XML by concatenation, seals it with the issuer key and stamps it before
 * cancelling, printing, resending or querying it. SinServicioPruebas rewrites the address to an
 * unused port to check the client's failure results.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Engine;
using Pruebas.Comun;
using Xunit;

namespace LansaNixFrameworkCFDiEngine.Tests
{
    /// <summary>
    /// Arranca el sustituto del servicio (bin/ServiciosElectronic.exe: dos cuentas, emisor y receptor) en un puerto
    /// libre que pone en LansaNix.Framework.CFDi.Engine.dll.config, con su buzon en la carpeta,
    /// y hace con openssl sus certificados, llaves .key y PFX.
    /// </summary>
    public class Servicio : IDisposable
    {
        /// <summary>
        /// Started in the constructor; Dispose kills it and waits for it to exit.
        /// </summary>
        readonly Process servidor;
        /// <summary>
        /// One folder per fixture, its GUID in "N" form (32 hex digits, no hyphens); it holds the
        /// certificate files and the mailbox and is deleted recursively in Dispose.
        /// </summary>
        public readonly string Carpeta = Path.Combine(Path.GetTempPath(), "cfdi005_" + Guid.NewGuid().ToString("N"));
        public string Buzon { get { return Path.Combine(Carpeta, "CorreoCFDi"); } }

        /// <summary>Pone el servicio en ese puerto en la copia de LansaNix.Framework.CFDi.Engine.dll.config de la prueba.</summary>
        public static void Direccion(int puerto)
        {
            // Opens the .config of the assembly that holds CFDi, not the test runner's. The
            // ServiciosElectronic key must already exist there, since the indexer returns null for
            // a missing key and setting Value would then throw.
            Configuration configuracion = ConfigurationManager.OpenExeConfiguration(typeof(CFDi).Assembly.Location);
            configuracion.AppSettings.Settings["ServiciosElectronic"].Value = "http://127.0.0.1:" + puerto + "/ServiciosElectronic.svc";
            configuracion.Save();
        }

        public Servicio()
        {
            // Must exist first: openssl runs with this folder as its working directory and writes
            // its files there.
            Directory.CreateDirectory(Carpeta);
            // The issuer's RFC matches the Emisor in Factura, and the receiver's matches its
            // default Receptor.
            Certificado("emisor", "AAA010101AAA");
            Certificado("receptor", "BBB020202BBB");
            // The same port goes into the config and to the process, so the client reaches the
            // service that was started.
            int puerto = Procesos.PuertoLibre();
            Direccion(puerto);
            servidor = Procesos.Sustituto("ServiciosElectronic.exe", puerto, Buzon);
        }

        public static void OpenSsl(string carpeta, string argumentos)
        {
            // Stderr is redirected so its text can go into the exception.
            var p = Process.Start(new ProcessStartInfo("openssl", argumentos) { WorkingDirectory = carpeta, UseShellExecute = false, RedirectStandardError = true });
            // Reading to the end before WaitForExit keeps a full stderr pipe from blocking openssl
            // while this thread waits.
            string error = p.StandardError.ReadToEnd();
            p.WaitForExit();
            // Any nonzero exit throws, quoting the arguments and openssl's error output.
            if (p.ExitCode != 0) throw new Exception("openssl " + argumentos + ": " + error);
        }

        /// <summary>
        /// Creates five files from one RSA 2048 key named after n: the unencrypted .pem, a
        /// self-signed .crt valid 30 days, the same certificate as DER .cer, the key as encrypted
        /// PKCS#8 DER .key, and a .pfx bundle. The .key and .pfx share the password the tests pass.
        /// </summary>
        void Certificado(string n, string rfc)
        {
            OpenSsl(Carpeta, "req -x509 -newkey rsa:2048 -nodes -keyout " + n + ".pem -out " + n + ".crt -days 30 -subj /CN=" + n + "/x500UniqueIdentifier=" + rfc);
            OpenSsl(Carpeta, "x509 -in " + n + ".crt -outform DER -out " + n + ".cer");
            OpenSsl(Carpeta, "pkcs8 -topk8 -in " + n + ".pem -outform DER -out " + n + ".key -v2 des3 -v2prf hmacWithSHA1 -passout pass:12345678a");
            OpenSsl(Carpeta, "pkcs12 -export -in " + n + ".crt -inkey " + n + ".pem -out " + n + ".pfx -passout pass:12345678a -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
        }

        public byte[] Archivo(string nombre) { return File.ReadAllBytes(Path.Combine(Carpeta, nombre)); }

        /// <summary>
        /// Kill comes before WaitForExit so the process has ended before its mailbox folder is
        /// deleted.
        /// </summary>
        public void Dispose()
        {
            servidor.Kill();
            servidor.WaitForExit();
            Directory.Delete(Carpeta, true);
        }
    }

    /// <summary>
    /// xUnit builds one Servicio for all tests in this class and disposes it after them.
    /// </summary>
    public class CFDiPruebas : IClassFixture<Servicio>
    {
        /// <summary>
        /// Static, so every Timbrar call in the run takes a new folio: first "100", then "101", and
        /// so on.
        /// </summary>
        static int siguiente = 100;
        readonly Servicio servicio;
        readonly CFDi cfdi = new CFDi();
        /// <summary>
        /// The engine takes account passwords as Base64 of their UTF-8 bytes; account names go
        /// plain.
        /// </summary>
        static readonly string Pwd = B64("demo123"), PwdReceptor = B64("rec123");

        public CFDiPruebas(Servicio servicio) { this.servicio = servicio; }

        static string B64(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }

        /// <summary>
        /// The namespace uses the version's first character, so "4.0" gives .../cfd/4 and "3.3"
        /// gives .../cfd/3. Sello and Certificado are added only when sello is given. The amounts
        /// add up: 2×400 + 1×200 = 1000 subtotal, plus 160 tax, makes 1160.
        /// </summary>
        static string Factura(string version, string folio, string receptor = "BBB020202BBB", string total = "1160.00", string sello = null, string cer = null)
        {
            return "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/" + version[0] + "\" Version=\"" + version + "\" Serie=\"T\" Folio=\"" + folio + "\""
                + " SubTotal=\"1000.00\" Total=\"" + total + "\"" + (sello != null ? " Sello=\"" + sello + "\" Certificado=\"" + cer + "\"" : "") + ">"
                + "<cfdi:Emisor Rfc=\"AAA010101AAA\"/><cfdi:Receptor Rfc=\"" + receptor + "\"/>"
                + "<cfdi:Conceptos><cfdi:Concepto Cantidad=\"2\" ValorUnitario=\"400.00\" Importe=\"800.00\"/><cfdi:Concepto Cantidad=\"1\" ValorUnitario=\"200.00\" Importe=\"200.00\"/></cfdi:Conceptos>"
                + "<cfdi:Impuestos TotalImpuestosTrasladados=\"160.00\"/></cfdi:Comprobante>";
        }

        string Sello(string cadena)
        {
            // Certificate, key and key password all go Base64-encoded.
            return cfdi.GenerarSello(cadena, Convert.ToBase64String(servicio.Archivo("emisor.cer")), Convert.ToBase64String(servicio.Archivo("emisor.key")), B64("12345678a"));
        }

        /// <summary>Factura 4.0 con el certificado del emisor y el sello de su cadena original.</summary>
        string Sellada(string folio, string receptor = "BBB020202BBB")
        {
            // Builds the original string from version, series, folio, both RFCs, subtotal and
            // total; for folio 100 it reads
            // "||4.0|T|100|AAA010101AAA|BBB020202BBB|1000.00|1160.00||".
            return Factura("4.0", folio, receptor, sello: Sello("||4.0|T|" + folio + "|AAA010101AAA|" + receptor + "|1000.00|1160.00||"), cer: Convert.ToBase64String(servicio.Archivo("emisor.cer")));
        }

        /// <summary>Sella y timbra una factura nueva; devuelve su UUID y su folio.</summary>
        Guid Timbrar(string receptor, out string folio)
        {
            folio = (siguiente++).ToString();
            OperationResult r;
            string xml = Sellada(folio, receptor);
            // On failure the assert shows the ErrorResponse's Mensaje, or an empty response's when
            // r is some other type.
            Assert.True(cfdi.GenerarFactura(new CFDiTimbradoRequest { Comprobante = xml }, "demo", Pwd, out r), ((r as ErrorResponse) ?? new ErrorResponse()).Mensaje);
            // Later calls name the invoice by series plus number, so "100" becomes "T100".
            folio = "T" + folio;
            return ((CFDiTimbradoResponse)r).ComprobanteID;
        }

        [Fact]
        public void PrefacturaV2yV3Validas()
        {
            OperationResult r;
            // Prefacturas go unsealed: a 3.3 document through V2 and a 4.0 document through V3.
            Assert.True(cfdi.GenerarPrefacturaV2(new CFDiRequestV2 { Comprobante = Factura("3.3", "1") }, "demo", Pwd, out r));
            Assert.IsType<CFDiResponse>(r);
            Assert.True(cfdi.GenerarPrefacturaV3(new CFDiRequestV3 { Comprobante = Factura("4.0", "1") }, "demo", Pwd, out r));
            Assert.IsType<CFDiResponse>(r);
        }

        [Fact]
        public void GenerarFacturaRechazada()
        {
            OperationResult r;
            // El rechazo del servicio (aqui la contraseña) llega como false y su ErrorResponse
            Assert.False(cfdi.GenerarFactura(new CFDiTimbradoRequest { Comprobante = Factura("4.0", "999") }, "demo", "", out r));
            Assert.Equal("CFDi-0001", ((ErrorResponse)r).ErrorID);
        }

        [Fact]
        public void GenerarSelloEsLaFirmaRsaSha256DeLaLlave()
        {
            // Includes non-ASCII characters, so the test also checks that the sealed bytes are
            // UTF-8.
            string cadena = "||4.0|T|1|AAA010101AAA|BBB020202BBB|1160.00|Artículo ñ||";
            string sello = Sello(cadena);
            // Written without a BOM, so openssl signs the same bytes Encoding.UTF8.GetBytes
            // yields; a BOM would add three leading bytes.
            File.WriteAllText(Path.Combine(servicio.Carpeta, "cadena.txt"), cadena, new UTF8Encoding(false));
            // Signs with the unencrypted .pem of the same key. PKCS#1 v1.5 signatures are
            // deterministic, so both seals must match byte for byte.
            Servicio.OpenSsl(servicio.Carpeta, "dgst -sha256 -sign emisor.pem -out firma.bin cadena.txt");
            Assert.Equal(Convert.ToBase64String(servicio.Archivo("firma.bin")), sello);
            // The seal is then also checked against the public key of the DER certificate.
            var publica = (RSA)new X509Certificate2(servicio.Archivo("emisor.cer")).PublicKey.Key;
            Assert.True(publica.VerifyData(Encoding.UTF8.GetBytes(cadena), Convert.FromBase64String(sello), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        [Fact]
        public void CancelarFacturaFormaVieja()
        {
            string folio, error;
            // For receiver XAXX010101000 the test expects cancellation to finish at once as
            // "Cancelado".
            Guid uuid = Timbrar("XAXX010101000", out folio);
            Assert.False(cfdi.CancelarFactura("demo", Pwd, "AAA010101AAA", uuid.ToString(), "T0", out error));
            // "T0" matches no folio; the test checks only the first 9 characters, the error ID.
            Assert.Equal("CFDi-0102", error.Substring(0, 9));
            Assert.True(cfdi.CancelarFactura("demo", Pwd, "AAA010101AAA", uuid.ToString(), folio, out error));
            // On success the out parameter carries the status text, not an error.
            Assert.Equal("Cancelado", error);
        }

        [Fact]
        public void CancelarFacturaConPfx()
        {
            string folio;
            Guid uuid = Timbrar("XAXX010101000", out folio);
            var r = (CFDiCancelacionResponse)cfdi.CancelarFactura("demo", Pwd, "AAA010101AAA", uuid.ToString(), folio, "12345678a", servicio.Archivo("emisor.pfx"));
            // UUIDs and Estatus come back as parallel arrays, one entry per cancelled invoice.
            Assert.Equal(new[] { uuid }, r.UUIDs);
            Assert.Equal(new[] { "Cancelado" }, r.Estatus);
        }

        [Fact]
        public void VersionImpresaYReenvioPorCorreo()
        {
            string folio, error;
            Guid uuid = Timbrar("BBB020202BBB", out folio);
            byte[] pdf = cfdi.GenerarVersionImpresa("demo", Pwd, "AAA010101AAA", uuid.ToString(), folio, out error);
            Assert.Equal("", error);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            // Guid.ToString gives lowercase, so the test looks for the uppercase form as ASCII
            // text inside the PDF bytes.
            Assert.Contains(uuid.ToString().ToUpperInvariant(), Encoding.ASCII.GetString(pdf));
            // A valid folio with an unknown UUID gives null and the CFDi-0102 message.
            Assert.Null(cfdi.GenerarVersionImpresa("demo", Pwd, "AAA010101AAA", Guid.NewGuid().ToString(), folio, out error));
            Assert.Equal("CFDi-0102 Folio no encontrado", error);

            Assert.False(cfdi.ReenviarFactura("demo", Pwd, "AAA010101AAA", uuid.ToString(), folio, "sin arroba"));
            Assert.True(cfdi.ReenviarFactura("demo", Pwd, "AAA010101AAA", uuid.ToString(), folio, "cliente@example.com"));
            // Single() requires exactly one .eml for this UUID, so the rejected address must not
            // have produced a mail.
            string eml = File.ReadAllText(Directory.GetFiles(servicio.Buzon, uuid + "_*.eml").Single());
            Assert.Contains("To: cliente@example.com", eml);
            // The attachment is named by the series-prefixed folio, such as "T102.pdf".
            Assert.Contains("filename=\"" + folio + ".pdf\"", eml);
        }

        [Fact]
        public void EstatusPeticionesPendientesYRespuesta()
        {
            string folio, error;
            Guid uuid = Timbrar("BBB020202BBB", out folio);
            Assert.True(cfdi.CancelarFactura("demo", Pwd, "AAA010101AAA", uuid.ToString(), folio, out error));
            // With receiver BBB020202BBB the cancellation waits for the receiver's answer instead
            // of finishing.
            Assert.Equal("En proceso", error);
            var estatus = (CFDiCancelacionResponse)cfdi.ConsultarEstatusComprobante("demo", Pwd, "AAA010101AAA", uuid.ToString(), servicio.Archivo("emisor.cer"), servicio.Archivo("emisor.key"), "12345678a");
            Assert.Equal("En proceso", estatus.Estatus.Single());

            // The receiver's own account, password and RFC list the requests waiting for it.
            var pendientes = (CFDiCancelacionResponse)cfdi.ConsultarPeticionesPendientes("receptor", PwdReceptor, "BBB020202BBB");
            Assert.Contains(uuid, pendientes.UUIDs);
            // The response is signed with the issuer's certificate while the receiver's PFX is
            // given; the test expects CFDi-0203.
            Assert.Equal("CFDi-0203", ((ErrorResponse)cfdi.ResponderSolicitudCancelacion("receptor", PwdReceptor, "BBB020202BBB", new List<Guid> { uuid }, new List<string> { "Rechazo" },
                servicio.Archivo("emisor.cer"), servicio.Archivo("receptor.pfx"), "12345678a")).ErrorID);
            var respuesta = (CFDiCancelacionResponse)cfdi.ResponderSolicitudCancelacion("receptor", PwdReceptor, "BBB020202BBB", new List<Guid> { uuid }, new List<string> { "Rechazo" },
                servicio.Archivo("receptor.cer"), servicio.Archivo("receptor.pfx"), "12345678a");
            // Rejecting restores "Vigente", and the UUID leaves the pending list.
            Assert.Equal("Vigente", respuesta.Estatus.Single());
            estatus = (CFDiCancelacionResponse)cfdi.ConsultarEstatusComprobante("demo", Pwd, "AAA010101AAA", uuid.ToString(), servicio.Archivo("emisor.cer"), servicio.Archivo("emisor.key"), "12345678a");
            Assert.Equal("Vigente", estatus.Estatus.Single());
            Assert.DoesNotContain(uuid, ((CFDiCancelacionResponse)cfdi.ConsultarPeticionesPendientes("receptor", PwdReceptor, "BBB020202BBB")).UUIDs);
        }
    }

    /// <summary>Sin servicio en la direccion (otro puerto libre): las fallas del cliente.</summary>
    public class SinServicioPruebas
    {
        [Fact]
        public void FallaDelClienteEsCFDi9999OExcepcion()
        {
            // Writes a freshly found free port, where nothing listens, into the same engine
            // config.
            Servicio.Direccion(Procesos.PuertoLibre());
            CFDi cfdi = new CFDi();
            OperationResult r;
            Assert.False(cfdi.GenerarPrefacturaV3(new CFDiRequestV3 { Comprobante = "<x/>" }, "demo", "", out r));
            // The bool-returning call reports the channel failure as false with ErrorID CFDi-9999.
            Assert.Equal("CFDi-9999", ((ErrorResponse)r).ErrorID);
            // Los que devuelven OperationResult dejan pasar la falla del canal tal cual; su texto es el Mensaje del CFDi-9999
            var ex = Assert.Throws<EndpointNotFoundException>(() => cfdi.ConsultarPeticionesPendientes("demo", "", "AAA010101AAA"));
            Assert.Equal(ex.Message, ((ErrorResponse)r).Mensaje);
        }
    }
}
