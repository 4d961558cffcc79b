// Ejemplo de 005 LansaNix.Framework.CFDi.Engine: hace lo que haria el cliente COM. Crea el objeto de
// ProgId "LansaNix.CFdi.Generacion", llama por su interfaz ICFDi y, como por IDispatch, por nombre
// los miembros que solo tiene la clase. Recorre: prefacturas V2 y V3, sello local, timbrado, version
// impresa, reenvio por correo, cancelacion (forma vieja y con PFX), estatus, peticiones pendientes del
// receptor y su respuesta, y un error del servicio.
//   ./run.sh LansaNixEjemplo
// (antes: ./run.sh ServiciosElectronic & , el sustituto del servicio en 127.0.0.1:8735; sus cuentas
//  demo/demo123 AAA010101AAA y receptor/rec123 BBB020202BBB). Certificados y llaves de prueba se hacen
// con openssl en CFDiEjemplo/ (contraseña 12345678a).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Engine.Interfaces;

namespace LansaNixEjemplo
{
    /// <summary>
    /// Calls go two ways: members that ICFDi declares go through the interface cast, and overloads
    /// or members that only the class has go through Llamar by name, the way a late-bound COM
    /// client reaches them.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Account passwords go to the ICFDi calls as UTF-8 text encoded in base64. GenerarSello
        /// takes the key password in the same form, while the reflected calls take it as plain text
        /// ("12345678a").
        /// </summary>
        static string B64(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }

        static void Main()
        {
            // CreateObject("LansaNix.CFdi.Generacion")
            Type tipo = typeof(ICFDi).Assembly.GetTypes().First(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
                .Cast<ProgIdAttribute>().Any(p => p.Value == "LansaNix.CFdi.Generacion"));
            // The object is kept uncast as well, because Llamar resolves members on its concrete
            // type.
            object objeto = Activator.CreateInstance(tipo);
            ICFDi cfdi = (ICFDi)objeto;
            string pwd = B64("demo123"), pwdReceptor = B64("rec123");
            OperationResult resultado;

            // The path is resolved against the current directory, so the program must start from
            // the folder that holds CFDiEjemplo.
            string carpeta = Path.GetFullPath("CFDiEjemplo");
            // Certificado returns at once when the name's .pfx already exists, so deleting
            // emisor.pfx makes all of that name's files again on the next run.
            Certificado(carpeta, "emisor", "AAA010101AAA");
            Certificado(carpeta, "receptor", "BBB020202BBB");
            // The DER certificate and the encrypted key are passed to GenerarSello as base64 text.
            string cer = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(carpeta, "emisor.cer")));
            string key = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(carpeta, "emisor.key")));

            // Factura puts version[0] into the namespace, so 3.3 gives .../cfd/3 for the V2 call
            // and 4.0 gives .../cfd/4 for the V3 call.
            Console.WriteLine("1. GenerarPrefacturaV2 (3.3): " + cfdi.GenerarPrefacturaV2(new CFDiRequestV2 { Comprobante = Factura("3.3", "A", "1", null, null) }, "demo", pwd, out resultado) + " " + Texto(resultado));
            // ErrorID CFDi-9999 is read as the client failing to reach the service, so the run
            // stops here.
            if (resultado is ErrorResponse && ((ErrorResponse)resultado).ErrorID == "CFDi-9999")
            {
                Console.WriteLine("   (falla del cliente: ¿esta arriba ./run.sh ServiciosElectronic?)");
                return;
            }
            Console.WriteLine("   GenerarPrefacturaV3 (4.0): " + cfdi.GenerarPrefacturaV3(new CFDiRequestV3 { Comprobante = Factura("4.0", "A", "1", null, null) }, "demo", pwd, out resultado) + " " + Texto(resultado));
            // Total becomes 1000.00 while SubTotal stays 1000.00 and the taxes stay 160.00, so the
            // amounts no longer add up.
            string mal = Factura("4.0", "A", "1", null, null).Replace("Total=\"1160.00\"", "Total=\"1000.00\"");
            Console.WriteLine("   GenerarPrefacturaV3 (total mal): " + cfdi.GenerarPrefacturaV3(new CFDiRequestV3 { Comprobante = mal }, "demo", pwd, out resultado) + " " + Texto(resultado));

            // Folios nuevos en cada corrida (el servicio no timbra dos veces un folio)
            string[] folios = { DateTime.Now.ToString("HHmmss") + "1", DateTime.Now.ToString("HHmmss") + "2" };
            // uuids[i] belongs to folios[i]. Index 0 is used for the printed version, the resend,
            // the old-style cancellation and the status queries, and index 1 for the PFX
            // cancellation.
            var uuids = new List<Guid>();
            foreach (string folio in folios)
            {
                // The first folio is billed to BBB020202BBB, the receptor whose pending requests
                // step 8 queries; the second is billed to XAXX010101000.
                string receptor = folio == folios[0] ? "BBB020202BBB" : "XAXX010101000";
                // Holds the same values that Factura writes; with the folio 1030451 (103045 plus
                // "1") it reads ||4.0|A|1030451|AAA010101AAA|BBB020202BBB|1000.00|1160.00||.
                string cadena = "||4.0|A|" + folio + "|AAA010101AAA|" + receptor + "|1000.00|1160.00||";
                string sello = cfdi.GenerarSello(cadena, cer, key, B64("12345678a"));
                Console.WriteLine("2. GenerarSello A" + folio + ": " + sello.Substring(0, 40) + "...");
                // Factura always writes BBB020202BBB as the receptor, so Replace puts in this
                // folio's receptor and keeps the XML equal to the sealed chain.
                string xml = Factura("4.0", "A", folio, sello, cer).Replace("BBB020202BBB", receptor);
                Console.WriteLine("3. GenerarFactura A" + folio + ": " + cfdi.GenerarFactura(new CFDiTimbradoRequest { Comprobante = xml }, "demo", pwd, out resultado) + " " + Texto(resultado));
                // An ErrorResponse here makes the cast throw InvalidCastException, which ends the
                // run.
                uuids.Add(((CFDiTimbradoResponse)resultado).ComprobanteID);
            }

            string error;
            // On failure this returns null with error set; the PDF file is written only when bytes
            // come back.
            byte[] pdf = cfdi.GenerarVersionImpresa("demo", pwd, "AAA010101AAA", uuids[0].ToString(), "A" + folios[0], out error);
            if (pdf != null) File.WriteAllBytes(Path.Combine(carpeta, "A" + folios[0] + ".pdf"), pdf);
            Console.WriteLine("4. GenerarVersionImpresa A" + folios[0] + ": " + (pdf != null ? pdf.Length + " bytes en " + Path.Combine(carpeta, "A" + folios[0] + ".pdf") : error));
            Console.WriteLine("5. ReenviarFactura A" + folios[0] + ": " + cfdi.ReenviarFactura("demo", pwd, "AAA010101AAA", uuids[0].ToString(), "A" + folios[0], "cliente@example.com"));

            Console.WriteLine("6. CancelarFactura A" + folios[0] + " (forma vieja): " + cfdi.CancelarFactura("demo", pwd, "AAA010101AAA", uuids[0].ToString(), "A" + folios[0], out error) + " " + error);
            // Los demas miembros solo estan en la clase: por nombre, como IDispatch
            object[] pfx = { "demo", pwd, "AAA010101AAA", uuids[1].ToString(), "A" + folios[1], "12345678a", File.ReadAllBytes(Path.Combine(carpeta, "emisor.pfx")) };
            // InvokeMember picks the CancelarFactura overload whose parameters match the seven
            // values in pfx: five strings, the plain password and the PFX bytes.
            Console.WriteLine("   CancelarFactura A" + folios[1] + " (PFX): " + Texto((OperationResult)Llamar(objeto, "CancelarFactura", pfx)));
            Console.WriteLine("7. ConsultarEstatusComprobante A" + folios[0] + ": " + Texto((OperationResult)Llamar(objeto, "ConsultarEstatusComprobante",
                "demo", pwd, "AAA010101AAA", uuids[0].ToString(), File.ReadAllBytes(Path.Combine(carpeta, "emisor.cer")), File.ReadAllBytes(Path.Combine(carpeta, "emisor.key")), "12345678a")));
            // The UUIDs returned here feed the response below, with one "Aceptacion" per UUID so
            // that both lists have the same length and order.
            var pendientes = (CFDiCancelacionResponse)Llamar(objeto, "ConsultarPeticionesPendientes", "receptor", pwdReceptor, "BBB020202BBB");
            Console.WriteLine("8. ConsultarPeticionesPendientes (receptor): " + Texto(pendientes));
            Console.WriteLine("   ResponderSolicitudCancelacion (Aceptacion): " + Texto((OperationResult)Llamar(objeto, "ResponderSolicitudCancelacion",
                "receptor", pwdReceptor, "BBB020202BBB", pendientes.UUIDs, pendientes.UUIDs.Select(u => "Aceptacion").ToList(),
                File.ReadAllBytes(Path.Combine(carpeta, "receptor.cer")), File.ReadAllBytes(Path.Combine(carpeta, "receptor.pfx")), "12345678a")));
            // Repeats step 7's status query after the receptor's answer, so the two results can be
            // compared.
            Console.WriteLine("   ConsultarEstatusComprobante A" + folios[0] + ": " + Texto((OperationResult)Llamar(objeto, "ConsultarEstatusComprobante",
                "demo", pwd, "AAA010101AAA", uuids[0].ToString(), File.ReadAllBytes(Path.Combine(carpeta, "emisor.cer")), File.ReadAllBytes(Path.Combine(carpeta, "emisor.key")), "12345678a")));
            // The base64 of "otra" is not the demo password, so the call takes the error path and
            // Texto prints its ErrorID and Mensaje.
            Console.WriteLine("9. Contraseña incorrecta: " + cfdi.GenerarPrefacturaV3(new CFDiRequestV3 { Comprobante = Factura("4.0", "A", "1", null, null) }, "demo", B64("otra"), out resultado) + " " + Texto(resultado));
        }

        /// <summary>
        /// InvokeMember chooses the overload from the runtime types of argumentos and wraps any
        /// exception the member throws in a TargetInvocationException.
        /// </summary>
        static object Llamar(object objeto, string miembro, params object[] argumentos)
        {
            return objeto.GetType().InvokeMember(miembro, BindingFlags.InvokeMethod, null, objeto, argumentos);
        }

        /// <summary>
        /// The specific response types are tested first; any other type prints its type name, and
        /// null prints "null".
        /// </summary>
        static string Texto(OperationResult r)
        {
            if (r is ErrorResponse) return "ErrorResponse " + ((ErrorResponse)r).ErrorID + " " + ((ErrorResponse)r).Mensaje;
            if (r is CFDiTimbradoResponse) return "UUID " + ((CFDiTimbradoResponse)r).ComprobanteID;
            if (r is CFDiCancelacionResponse)
            {
                var c = (CFDiCancelacionResponse)r;
                // UUIDs[i] is paired with Estatus[i], so Estatus must be at least as long as
                // UUIDs.
                return "[" + string.Join(", ", c.UUIDs.Select((u, i) => u + " " + c.Estatus[i])) + "]";
            }
            return r == null ? "null" : r.GetType().Name;
        }

        /// <summary>
        /// The two concepts, 2 × 400.00 + 1 × 200.00, give SubTotal 1000.00; adding 160.00 of tax
        /// (16%) gives Total 1160.00. Sello and Certificado are written only when sello is not
        /// null, and Fecha is the local time now.
        /// </summary>
        static string Factura(string version, string serie, string folio, string sello, string certificado)
        {
            return "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/" + version[0] + "\" Version=\"" + version + "\" Serie=\"" + serie + "\" Folio=\"" + folio + "\""
                + " Fecha=\"" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\" SubTotal=\"1000.00\" Total=\"1160.00\""
                + (sello != null ? " Sello=\"" + sello + "\" Certificado=\"" + certificado + "\"" : "") + ">"
                + "<cfdi:Emisor Rfc=\"AAA010101AAA\" Nombre=\"EMISOR DEMO\"/><cfdi:Receptor Rfc=\"BBB020202BBB\" Nombre=\"RECEPTOR DEMO\"/>"
                + "<cfdi:Conceptos><cfdi:Concepto Cantidad=\"2\" Descripcion=\"Articulo\" ValorUnitario=\"400.00\" Importe=\"800.00\"/>"
                + "<cfdi:Concepto Cantidad=\"1\" Descripcion=\"Servicio\" ValorUnitario=\"200.00\" Importe=\"200.00\"/></cfdi:Conceptos>"
                + "<cfdi:Impuestos TotalImpuestosTrasladados=\"160.00\"/></cfdi:Comprobante>";
        }

        // Certificado, llave PKCS#8 cifrada (.key como la del SAT) y PFX de prueba, hechos con openssl
        static void Certificado(string carpeta, string nombre, string rfc)
        {
            // Creates the folder if it is missing; an existing .pfx skips all four openssl steps.
            Directory.CreateDirectory(carpeta);
            if (File.Exists(Path.Combine(carpeta, nombre + ".pfx"))) return;
            // Each "N." becomes the name plus a dot, so for emisor the steps write emisor.pem,
            // emisor.crt, emisor.cer, emisor.key and emisor.pfx; the RFC goes into the subject as
            // x500UniqueIdentifier.
            foreach (string argumentos in new[] {
                "req -x509 -newkey rsa:2048 -nodes -keyout N.pem -out N.crt -days 365 -subj /CN=" + nombre + "/x500UniqueIdentifier=" + rfc,
                "x509 -in N.crt -outform DER -out N.cer",
                "pkcs8 -topk8 -in N.pem -outform DER -out N.key -v2 des3 -v2prf hmacWithSHA1 -passout pass:12345678a",
                "pkcs12 -export -in N.crt -inkey N.pem -out N.pfx -passout pass:12345678a -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1" })
            {
                var p = Process.Start(new ProcessStartInfo("openssl", argumentos.Replace("N.", nombre + ".")) { WorkingDirectory = carpeta, UseShellExecute = false, RedirectStandardError = true });
                // Reading stderr to its end before WaitForExit keeps openssl from blocking on a
                // full pipe; the text that is read is discarded.
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }
    }
}
