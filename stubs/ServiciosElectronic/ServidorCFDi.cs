// Sustituto del servicio remoto de comprobantes electronicos (timbrado CFDi) al que llama
// LansaNix.Framework.CFDi.Engine (005) por ServiciosElectronicClient (WCF, BasicHttpBinding).
// Escucha en 127.0.0.1 con HttpListener, lee el sobre SOAP 1.1 de IServiciosElectronic.InvokeProcess
// (el XML del DataContractSerializer), valida lo que recibe y contesta con lo que guarda:
// comprobantes timbrados, cancelaciones y peticiones de cancelacion pendientes (en memoria).
namespace ServiciosElectronic
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml.Linq;

    public class ServidorCFDi
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Servicios = "http://schemas.datacontract.org/2004/07/LansaNix.Framework.CFDi.Business.Entity.Contract.Services";
        static readonly XNamespace Contrato = "http://schemas.datacontract.org/2004/07/LansaNix.Framework.CFDi.Business.Entity.Contract";
        static readonly XNamespace Arreglos = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
        static readonly XNamespace Tfd = "http://www.sat.gob.mx/TimbreFiscalDigital";

        class Cuenta { public string Contraseña, Rfc; }

        class Comprobante
        {
            public Guid UUID;
            public string RfcEmisor, RfcReceptor, Folio, Xml, Estatus;
            public decimal Total;
        }

        class ErrorServicio : Exception
        {
            public string Id;
            public ErrorServicio(string id, string mensaje) : base(mensaje) { Id = id; }
        }

        readonly HttpListener escucha = new HttpListener();
        readonly string ruta;
        readonly Dictionary<string, Cuenta> cuentas = new Dictionary<string, Cuenta>();
        readonly Dictionary<Guid, Comprobante> comprobantes = new Dictionary<Guid, Comprobante>();
        readonly object candado = new object();
        Thread hilo;

        /// <summary>Carpeta donde ReenviarFactura deja cada correo (.eml).</summary>
        public string Buzon = "CorreoCFDi";

        public ServidorCFDi(string direccion)
        {
            Uri uri = new Uri(direccion);
            ruta = uri.AbsolutePath;
            escucha.Prefixes.Add(uri.GetLeftPart(UriPartial.Authority) + "/");
        }

        public void AgregarCuenta(string usuario, string contraseña, string rfc)
        {
            cuentas[usuario] = new Cuenta { Contraseña = contraseña, Rfc = rfc };
        }

        public void Iniciar()
        {
            escucha.Start();
            hilo = new Thread(Atender) { IsBackground = true };
            hilo.Start();
        }

        void Atender()
        {
            while (escucha.IsListening)
            {
                HttpListenerContext contexto;
                try { contexto = escucha.GetContext(); }
                catch (Exception) { return; }
                try { Contestar(contexto); }
                catch (Exception ex) { Console.Error.WriteLine(ex); }
            }
        }

        void Contestar(HttpListenerContext contexto)
        {
            XElement resultado;
            int codigo = 200;
            try
            {
                if (contexto.Request.HttpMethod != "POST" || contexto.Request.Url.AbsolutePath != ruta)
                    throw new InvalidOperationException("Solo POST a " + ruta);
                string accion = (contexto.Request.Headers["SOAPAction"] ?? "").Trim('"');
                if (accion != "http://tempuri.org/IServiciosElectronic/InvokeProcess")
                    throw new InvalidOperationException("Accion SOAP desconocida: " + accion);
                XDocument sobre;
                using (StreamReader lector = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                    sobre = XDocument.Parse(lector.ReadToEnd());
                XElement solicitud = sobre.Root.Element(Soap + "Body").Element(Tempuri + "InvokeProcess").Element(Tempuri + "request");
                try
                {
                    lock (candado)
                        resultado = Procesar(solicitud);
                }
                catch (ErrorServicio ex)
                {
                    resultado = Resultado("ErrorResponse", new XElement(Contrato + "ErrorID", ex.Id), new XElement(Contrato + "Mensaje", ex.Message));
                }
            }
            catch (Exception ex)
            {
                // Mensaje que no es del contrato: falla SOAP, el cliente la ve como excepcion
                codigo = 500;
                resultado = new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", ex.Message));
            }
            XElement cuerpo = codigo == 200
                ? new XElement(Tempuri + "InvokeProcessResponse", new XElement(Tempuri + "InvokeProcessResult",
                      new XAttribute(XNamespace.Xmlns + "a", Servicios), new XAttribute(XNamespace.Xmlns + "i", Xsi), resultado))
                : resultado;
            XDocument respuesta = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", cuerpo)));
            byte[] bytes = new UTF8Encoding(false).GetBytes(respuesta.ToString(SaveOptions.DisableFormatting));
            contexto.Response.StatusCode = codigo;
            contexto.Response.ContentType = "text/xml; charset=utf-8";
            contexto.Response.ContentLength64 = bytes.Length;
            contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
            contexto.Response.Close();
        }

        static XElement Resultado(string tipo, params object[] miembros)
        {
            return new XElement(Servicios + "Result", new XAttribute(XNamespace.Xmlns + "b", Contrato),
                new XAttribute(Xsi + "type", "b:" + tipo), miembros);
        }

        static XElement Extra(bool estatus, string data)
        {
            return Resultado("CFDiExtraResponse", new XElement(Contrato + "Data", data), new XElement(Contrato + "EstatusOperacion", estatus ? "true" : "false"));
        }

        static XElement Cancelacion(List<Guid> uuids, List<string> estatus)
        {
            return Resultado("CFDiCancelacionResponse",
                new XElement(Contrato + "Estatus", new XAttribute(XNamespace.Xmlns + "c", Arreglos), estatus.Select(e => new XElement(Arreglos + "string", e))),
                new XElement(Contrato + "UUIDs", new XAttribute(XNamespace.Xmlns + "c", Arreglos), uuids.Select(u => new XElement(Arreglos + "guid", u))));
        }

        XElement Procesar(XElement solicitud)
        {
            XElement encabezado = solicitud.Element(Servicios + "DataOperation");
            XElement datos = solicitud.Element(Servicios + "RequestData");
            if (encabezado == null || datos == null)
                throw new ErrorServicio("CFDi-0003", "Falta DataOperation o RequestData");
            string operacion = Texto(encabezado, Servicios, "Action");
            int version = int.Parse(Texto(encabezado, Servicios, "Version"));
            string tipo = ((string)datos.Attribute(Xsi + "type") ?? "").Split(':').Last();
            Cuenta cuenta = Autenticar(Texto(encabezado, Servicios, "UserName"), Texto(encabezado, Servicios, "PasswordEncoded"));

            string esperado = null;
            switch (operacion + version)
            {
                case "ValidarCFDi1": esperado = "CFDiRequest"; break;
                case "ValidarCFDi2": esperado = "CFDiRequestV2"; break;
                case "ValidarCFDi3": esperado = "CFDiRequestV3"; break;
                case "Timbrar1": esperado = "CFDiTimbradoRequest"; break;
                case "Cancelar1":
                case "ObtenerVersionImpresa1":
                case "ReenviarComprobanteElectronicos1": esperado = "CFDiExtraRequest"; break;
                case "Cancelar2":
                case "PeticionCancelacionCFDiPendiente3": esperado = "CFDiCancelacionRequest"; break;
                case "ConsultarEstatusComprobantePendientePorCancelar3":
                case "ResponderPeticionPendienteCancelacionCFDi3": esperado = "CFDiCancelacionNuevoEsquemaRequest"; break;
            }
            if (esperado == null)
                throw new ErrorServicio("CFDi-0002", "La operacion " + operacion + " no existe en la version " + version);
            if (tipo != esperado)
                throw new ErrorServicio("CFDi-0002", "La operacion " + operacion + " version " + version + " espera " + esperado + " y se recibio " + tipo);

            switch (operacion)
            {
                case "ValidarCFDi":
                    Validar(Texto(datos, Contrato, "Comprobante"), version == 1 ? new[] { "3.2" } : version == 2 ? new[] { "3.3" } : new[] { "3.3", "4.0" }, cuenta, false);
                    return Resultado("CFDiResponse");
                case "Timbrar":
                    return Timbrar(Texto(datos, Contrato, "Comprobante"), cuenta);
                case "Cancelar":
                    if (version == 1)
                    {
                        Comprobante c = Buscar(datos, cuenta);
                        string estatus = Cancelar(c);
                        return Extra(estatus != "Cancelado previamente", estatus);
                    }
                    ValidarCertificado(Bytes(datos, "PFX"), Texto(datos, Contrato, "PasswordPFX"), true, cuenta);
                    return CancelarVarios(Guids(datos, "UUIDs"), cuenta);
                case "ObtenerVersionImpresa":
                    {
                        Comprobante c = Buscar(datos, cuenta);
                        if (Texto(datos, Contrato, "Data") != "Factura")
                            return Extra(false, "Tipo de documento no soportado: " + Texto(datos, Contrato, "Data"));
                        return Extra(true, Convert.ToBase64String(VersionImpresa(c)));
                    }
                case "ReenviarComprobanteElectronicos":
                    return Reenviar(Buscar(datos, cuenta), Texto(datos, Contrato, "Data"));
                case "ConsultarEstatusComprobantePendientePorCancelar":
                    {
                        ValidarCertificado(Bytes(datos, "CERT"), null, false, cuenta);
                        List<Guid> uuids = Guids(datos, "UUIDs");
                        return Cancelacion(uuids, uuids.Select(u => comprobantes.ContainsKey(u) && (comprobantes[u].RfcEmisor == cuenta.Rfc || comprobantes[u].RfcReceptor == cuenta.Rfc)
                            ? comprobantes[u].Estatus : "No encontrado").ToList());
                    }
                case "PeticionCancelacionCFDiPendiente":
                    {
                        if (Texto(datos, Contrato, "RFC") != cuenta.Rfc)
                            throw new ErrorServicio("CFDi-0004", "El RFC no corresponde al usuario");
                        List<Guid> pendientes = comprobantes.Values.Where(c => c.RfcReceptor == cuenta.Rfc && c.Estatus == "En proceso").Select(c => c.UUID).ToList();
                        return Cancelacion(pendientes, pendientes.Select(u => "Pendiente").ToList());
                    }
                default:
                    return Responder(datos, cuenta);
            }
        }

        Cuenta Autenticar(string usuario, string contraseñaB64)
        {
            Cuenta cuenta;
            string contraseña;
            try { contraseña = Encoding.UTF8.GetString(Convert.FromBase64String(contraseñaB64 ?? "")); }
            catch (FormatException) { contraseña = null; }
            if (usuario == null || !cuentas.TryGetValue(usuario, out cuenta) || cuenta.Contraseña != contraseña)
                throw new ErrorServicio("CFDi-0001", "Usuario o contraseña incorrectos");
            return cuenta;
        }

        static string Texto(XElement padre, XNamespace ns, string nombre)
        {
            XElement e = padre.Element(ns + nombre);
            return e == null || (string)e.Attribute(Xsi + "nil") == "true" ? null : e.Value;
        }

        static byte[] Bytes(XElement datos, string nombre)
        {
            string texto = Texto(datos, Contrato, nombre);
            return string.IsNullOrEmpty(texto) ? null : Convert.FromBase64String(texto);
        }

        static List<Guid> Guids(XElement datos, string nombre)
        {
            XElement e = datos.Element(Contrato + nombre);
            return e == null ? new List<Guid>() : e.Elements(Arreglos + "guid").Select(g => new Guid(g.Value)).ToList();
        }

        static string Atributo(XElement e, string nombre)
        {
            XAttribute a = e == null ? null : e.Attributes().FirstOrDefault(x => string.Equals(x.Name.LocalName, nombre, StringComparison.OrdinalIgnoreCase));
            return a == null ? null : a.Value;
        }

        static decimal Importe(XElement e, string nombre)
        {
            string valor = Atributo(e, nombre);
            return valor == null ? 0m : decimal.Parse(valor, CultureInfo.InvariantCulture);
        }

        /// <summary>Revisa el comprobante: version, emisor, receptor, importes y (al timbrar) sello y certificado.</summary>
        static XDocument Validar(string xml, string[] versiones, Cuenta cuenta, bool sellado)
        {
            XDocument doc;
            try { doc = XDocument.Parse(xml ?? ""); }
            catch (Exception ex) { throw new ErrorServicio("CFDi-0101", "El comprobante no es XML valido: " + ex.Message); }
            XElement raiz = doc.Root;
            XNamespace cfdi = raiz.Name.Namespace;
            if (raiz.Name.LocalName != "Comprobante")
                throw new ErrorServicio("CFDi-0101", "El elemento raiz no es Comprobante");
            if (!versiones.Contains(Atributo(raiz, "Version")))
                throw new ErrorServicio("CFDi-0103", "Version de comprobante " + Atributo(raiz, "Version") + " no admitida (" + string.Join(", ", versiones) + ")");
            if (Atributo(raiz.Element(cfdi + "Emisor"), "Rfc") != cuenta.Rfc)
                throw new ErrorServicio("CFDi-0104", "El RFC del emisor no corresponde al usuario");
            string receptor = Atributo(raiz.Element(cfdi + "Receptor"), "Rfc");
            if (receptor == null || !Regex.IsMatch(receptor, "^[A-ZÑ&]{3,4}[0-9]{6}[A-Z0-9]{3}$"))
                throw new ErrorServicio("CFDi-0105", "RFC del receptor invalido: " + receptor);
            List<XElement> conceptos = raiz.Elements(cfdi + "Conceptos").Elements(cfdi + "Concepto").ToList();
            if (conceptos.Count == 0)
                throw new ErrorServicio("CFDi-0106", "El comprobante no tiene conceptos");
            decimal suma = 0m;
            foreach (XElement concepto in conceptos)
            {
                decimal importe = Importe(concepto, "Importe");
                if (Math.Abs(Math.Round(Importe(concepto, "Cantidad") * Importe(concepto, "ValorUnitario"), 2) - importe) > 0.01m)
                    throw new ErrorServicio("CFDi-0107", "El importe del concepto " + Atributo(concepto, "Descripcion") + " no es Cantidad por ValorUnitario");
                suma += importe;
            }
            if (suma != Importe(raiz, "SubTotal"))
                throw new ErrorServicio("CFDi-0108", "El SubTotal " + Importe(raiz, "SubTotal") + " no es la suma de los conceptos " + suma);
            XElement impuestos = raiz.Element(cfdi + "Impuestos");
            decimal total = suma - Importe(raiz, "Descuento") + Importe(impuestos, "TotalImpuestosTrasladados") - Importe(impuestos, "TotalImpuestosRetenidos");
            if (total != Importe(raiz, "Total"))
                throw new ErrorServicio("CFDi-0109", "El Total " + Importe(raiz, "Total") + " no cuadra; se esperaba " + total);
            if (sellado)
            {
                X509Certificate2 certificado;
                RSA llave;
                try
                {
                    certificado = new X509Certificate2(Convert.FromBase64String(Atributo(raiz, "Certificado") ?? ""));
                    llave = (RSA)certificado.PublicKey.Key;
                }
                catch (Exception) { throw new ErrorServicio("CFDi-0110", "El comprobante no trae un certificado valido"); }
                // El sello es la firma RSA SHA-256 de la cadena original; aqui la cadena se reduce a los datos
                // que este servicio revisa: ||Version|Serie|Folio|Rfc del emisor|Rfc del receptor|SubTotal|Total||
                string cadena = "||" + string.Join("|", Atributo(raiz, "Version"), Atributo(raiz, "Serie"), Atributo(raiz, "Folio"),
                    cuenta.Rfc, receptor, Atributo(raiz, "SubTotal"), Atributo(raiz, "Total")) + "||";
                bool valido;
                try { valido = llave.VerifyData(Encoding.UTF8.GetBytes(cadena), Convert.FromBase64String(Atributo(raiz, "Sello") ?? ""), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1); }
                catch (Exception) { valido = false; }
                if (!valido)
                    throw new ErrorServicio("CFDi-0111", "El sello no corresponde a la cadena original y al certificado");
                if (!certificado.Subject.Contains(cuenta.Rfc))
                    throw new ErrorServicio("CFDi-0112", "El certificado no es del emisor " + cuenta.Rfc);
            }
            return doc;
        }

        XElement Timbrar(string xml, Cuenta cuenta)
        {
            XDocument doc = Validar(xml, new[] { "3.3", "4.0" }, cuenta, true);
            XElement raiz = doc.Root;
            string folio = Atributo(raiz, "Serie") + Atributo(raiz, "Folio");
            if (comprobantes.Values.Any(c => c.RfcEmisor == cuenta.Rfc && c.Folio == folio))
                throw new ErrorServicio("CFDi-0301", "El folio " + folio + " ya fue timbrado");
            Comprobante nuevo = new Comprobante
            {
                UUID = Guid.NewGuid(),
                RfcEmisor = cuenta.Rfc,
                RfcReceptor = Atributo(raiz.Element(raiz.Name.Namespace + "Receptor"), "Rfc"),
                Folio = folio,
                Total = Importe(raiz, "Total"),
                Estatus = "Vigente"
            };
            XElement complemento = raiz.Element(raiz.Name.Namespace + "Complemento");
            if (complemento == null)
                raiz.Add(complemento = new XElement(raiz.Name.Namespace + "Complemento"));
            // The SAT TimbreFiscalDigital 1.1 complement also requires RfcProvCertif,
            // NoCertificadoSAT and SelloSAT, which a certified stamping provider fills in; this
            // stub writes only Version, UUID, FechaTimbrado and SelloCFD. The stamped XML
            // therefore carries a timbre that does not meet that schema.
            complemento.Add(new XElement(Tfd + "TimbreFiscalDigital", new XAttribute(XNamespace.Xmlns + "tfd", Tfd),
                new XAttribute("Version", "1.1"), new XAttribute("UUID", nuevo.UUID.ToString().ToUpperInvariant()),
                new XAttribute("FechaTimbrado", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")), new XAttribute("SelloCFD", Atributo(raiz, "Sello"))));
            nuevo.Xml = doc.ToString(SaveOptions.DisableFormatting);
            comprobantes[nuevo.UUID] = nuevo;
            return Resultado("CFDiTimbradoResponse", new XElement(Contrato + "ComprobanteID", nuevo.UUID), new XElement(Contrato + "XMLTimbrado", nuevo.Xml));
        }

        /// <summary>Comprobante de un CFDiExtraRequest: debe existir, ser del emisor y traer su folio.</summary>
        Comprobante Buscar(XElement datos, Cuenta cuenta)
        {
            Comprobante c;
            if (!comprobantes.TryGetValue(new Guid(Texto(datos, Contrato, "ComprobanteID")), out c) || c.RfcEmisor != cuenta.Rfc)
                throw new ErrorServicio("CFDi-0102", "Folio no encontrado");
            if (Texto(datos, Contrato, "RFCEmisor") != cuenta.Rfc)
                throw new ErrorServicio("CFDi-0104", "El RFC del emisor no corresponde al usuario");
            if (Texto(datos, Contrato, "FolioComprobante") != c.Folio)
                throw new ErrorServicio("CFDi-0102", "Folio no encontrado: el comprobante tiene el folio " + c.Folio);
            return c;
        }

        /// <summary>Si el receptor tiene cuenta aqui debe aceptar: queda en proceso y pendiente para el.</summary>
        string Cancelar(Comprobante c)
        {
            if (c.Estatus == "Cancelado" || c.Estatus == "En proceso")
                return "Cancelado previamente";
            // Here only one thing decides whether the receptor must accept: whether its RFC has an
            // account in this stub. Under the SAT cancellation scheme, the comprobante's amount,
            // type and age decide it. A request the receptor leaves unanswered counts as accepted
            // after a set term. In this stub the comprobante stays "En proceso" until
            // ResponderPeticionPendienteCancelacionCFDi answers it.
            c.Estatus = cuentas.Values.Any(x => x.Rfc == c.RfcReceptor) ? "En proceso" : "Cancelado";
            return c.Estatus;
        }

        XElement CancelarVarios(List<Guid> uuids, Cuenta cuenta)
        {
            if (uuids.Count == 0)
                throw new ErrorServicio("CFDi-0201", "No se indicaron UUIDs a cancelar");
            return Cancelacion(uuids, uuids.Select(u => comprobantes.ContainsKey(u) && comprobantes[u].RfcEmisor == cuenta.Rfc
                ? Cancelar(comprobantes[u]) : "No encontrado").ToList());
        }

        /// <summary>El certificado (o PFX con su contraseña) debe abrir y ser del RFC de la cuenta.</summary>
        static void ValidarCertificado(byte[] datos, string contraseña, bool pfx, Cuenta cuenta)
        {
            X509Certificate2 certificado;
            try
            {
                certificado = pfx ? new X509Certificate2(datos, contraseña) : new X509Certificate2(datos);
                certificado.Subject.ToString();
            }
            catch (Exception) { throw new ErrorServicio("CFDi-0202", pfx ? "El PFX no abre con la contraseña dada" : "El certificado no es valido"); }
            if (pfx && !certificado.HasPrivateKey)
                throw new ErrorServicio("CFDi-0202", "El PFX no trae la llave privada");
            if (!certificado.Subject.Contains(cuenta.Rfc))
                throw new ErrorServicio("CFDi-0203", "El certificado no es del RFC " + cuenta.Rfc);
        }

        XElement Responder(XElement datos, Cuenta cuenta)
        {
            ValidarCertificado(Bytes(datos, "CERT"), null, false, cuenta);
            List<Guid> uuids = Guids(datos, "UUIDs");
            XElement r = datos.Element(Contrato + "UUIDRespuestas");
            List<string> respuestas = r == null ? new List<string>() : r.Elements(Arreglos + "string").Select(s => s.Value).ToList();
            if (uuids.Count == 0 || uuids.Count != respuestas.Count)
                throw new ErrorServicio("CFDi-0204", "Cada UUID necesita su respuesta (Aceptacion o Rechazo)");
            List<string> estatus = new List<string>();
            for (int i = 0; i < uuids.Count; i++)
            {
                Comprobante c;
                if (!comprobantes.TryGetValue(uuids[i], out c) || c.RfcReceptor != cuenta.Rfc || c.Estatus != "En proceso")
                    estatus.Add("Sin peticion pendiente");
                else if (respuestas[i] == "Aceptacion")
                    estatus.Add(c.Estatus = "Cancelado");
                else if (respuestas[i] == "Rechazo")
                    estatus.Add(c.Estatus = "Vigente");
                else
                    estatus.Add("Respuesta invalida: " + respuestas[i]);
            }
            return Cancelacion(uuids, estatus);
        }

        XElement Reenviar(Comprobante c, string correo)
        {
            if (correo == null || !Regex.IsMatch(correo, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                return Extra(false, "Correo invalido: " + correo);
            Directory.CreateDirectory(Buzon);
            string limite = "----" + c.UUID.ToString("N");
            StringBuilder eml = new StringBuilder();
            eml.Append("To: " + correo + "\r\nFrom: timbrado@127.0.0.1\r\nSubject: CFDi " + c.Folio + " " + c.UUID + "\r\n");
            eml.Append("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + limite + "\"\r\n\r\n");
            eml.Append("--" + limite + "\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nSe reenvia el comprobante " + c.Folio + " de " + c.RfcEmisor + ".\r\n");
            Adjuntar(eml, limite, "application/xml", c.Folio + ".xml", Encoding.UTF8.GetBytes(c.Xml));
            Adjuntar(eml, limite, "application/pdf", c.Folio + ".pdf", VersionImpresa(c));
            eml.Append("--" + limite + "--\r\n");
            File.WriteAllText(Path.Combine(Buzon, c.UUID + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".eml"), eml.ToString());
            return Extra(true, "Enviado a " + correo);
        }

        static void Adjuntar(StringBuilder eml, string limite, string tipo, string nombre, byte[] datos)
        {
            eml.Append("--" + limite + "\r\nContent-Type: " + tipo + "; name=\"" + nombre + "\"\r\nContent-Transfer-Encoding: base64\r\n");
            eml.Append("Content-Disposition: attachment; filename=\"" + nombre + "\"\r\n\r\n");
            eml.Append(Convert.ToBase64String(datos, Base64FormattingOptions.InsertLineBreaks) + "\r\n");
        }

        /// <summary>Version impresa: un PDF de una pagina con los datos del comprobante.</summary>
        static byte[] VersionImpresa(Comprobante c)
        {
            string[] lineas = { "Factura " + c.Folio, "Emisor: " + c.RfcEmisor, "Receptor: " + c.RfcReceptor,
                                "UUID: " + c.UUID.ToString().ToUpperInvariant(), "Total: " + c.Total.ToString("0.00", CultureInfo.InvariantCulture), "Estatus: " + c.Estatus };
            StringBuilder texto = new StringBuilder("BT /F1 12 Tf 50 780 Td 16 TL\n");
            foreach (string linea in lineas)
                texto.Append("(" + linea.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '\n");
            texto.Append("ET");
            string[] objetos = {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + texto.Length + " >>\nstream\n" + texto + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> posiciones = new List<int>();
            for (int i = 0; i < objetos.Length; i++)
            {
                posiciones.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objetos.Length + 1) + "\n0000000000 65535 f \n");
            foreach (int p in posiciones)
                pdf.Append(p.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objetos.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
