// Sustituto de los servidores del proveedor de tiempo aire y pago de servicios que usa 017 BrivaRex:
//  - Multicom wsTransaction(xml) en /Service.asmx y /wsTransactions.asmx (variante h2h, todo en <RESPUESTA>):
//    SOLICITARTRANSACCION, REVERSARTRANSACCION, CONSULTARTRANSACCION, SALDO, MACADDRESS (01 alta,
//    02 cambio, 03 baja), SOLICITARPAGOSERVICIO, CONSULTARPAGOSERVICIO;
//  - el servicio propio ServicioTAE (contrato IServicioTAE) en /ServicioTAE.svc y /TAE/ServicioTAE.svc:
//    Empresas, Empresas861, RecargaMulticom, ReversoMulticom, solicitaSaldoMulticom,
//    RegistroMacAddressMulticom, EliminarAddressMulticom, ModificaAddressMulticom, GuardaMovimiento.
// Lee las solicitudes XML y contesta con lo que guarda en memoria: cuentas (punto de venta, contraseña,
// saldo, MAC registradas), movimientos, y el catálogo de compañías y montos. Los códigos de rechazo son
// los de Multicom (05 saldo insuficiente, 16 producto no disponible, 17 movimiento no encontrado, ...).
//   mono bin/Multicom.exe [puerto]     (puerto 8732 si no se da; solo 127.0.0.1)
// Cuenta inicial: punto de venta PV001, contraseña 1234, saldo 1000.00, sin MAC registradas.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Multicom
{
    class Cuenta { public string Password; public decimal Saldo; public List<string> Macs = new List<string>(); }

    class Movimiento
    {
        public string PuntoVenta, FolioCaja, Referencia, Producto, Autorizacion;
        public decimal Monto;
        public bool Pago, Reversado;
    }

    static class Program
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace tempuri = "http://tempuri.org/";
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        static Dictionary<string, Cuenta> cuentas = new Dictionary<string, Cuenta>();
        static List<Movimiento> movimientos = new List<Movimiento>();
        static List<string> guardados = new List<string>();
        static int autorizaciones = 0;
        // Catálogo de compañías (Id, Nombre, Color) y sus montos (IdProducto, MontoMX, MontoUSA).
        static XElement catalogo = new XElement("Empresas",
            new XElement("Empresa", new XAttribute("Id", "1"), new XAttribute("Nombre", "TELCEL"), new XAttribute("Color", "Azul"),
                Monto("TEL20", "1", "20", "1.5"), Monto("TEL50", "1", "50", "3"), Monto("TEL100", "1", "100", "6"), Monto("INT20", "1", "20", "1.5")),
            new XElement("Empresa", new XAttribute("Id", "2"), new XAttribute("Nombre", "MOVISTAR"), new XAttribute("Color", "Verde"),
                Monto("MOV30", "2", "30", "2"), Monto("MOV100", "2", "100", "6")));
        // Servicios que se pueden pagar (producto y nombre).
        static Dictionary<string, string> servicios = new Dictionary<string, string> { { "CFE", "Comisión Federal de Electricidad" }, { "TELMEX", "Teléfonos de México" }, { "AGUA", "Agua potable" } };
        static Dictionary<string, string> descripciones = new Dictionary<string, string> {
            { "00", "TRANSACCION EXITOSA." }, { "01", "TELEFONO INVALIDO REVISAR TELEFONIA." }, { "05", "SALDO INSUFICIENTE." },
            { "12", "DATOS INCORRECTOS, CADENA MAL FORMADA." }, { "14", "USUARIO BLOQUEADO / SUSPENDIDO." },
            { "15", "REINTENTO NO VALIDO, ESPERAR 5 MINUTOS PARA REINTENTOS." }, { "16", "PRODUCTO NO DISPONIBLE." },
            { "17", "MOVIMIENTO NO ENCONTRADO." }, { "18", "MOVIMIENTO YA REVERSADO." }, { "19", "MOVIMIENTO NO AUTORIZADO." } };

        static XElement Monto(string id, string carrier, string mx, string usa)
        {
            return new XElement("Monto", new XAttribute("IdProducto", id), new XAttribute("IdCarrier", carrier), new XAttribute("MontoMX", mx), new XAttribute("MontoUSA", usa));
        }

        static void Main(string[] args)
        {
            string puerto = args.Length > 0 ? args[0] : "8732";
            cuentas["PV001"] = new Cuenta { Password = "1234", Saldo = 1000m };
            HttpListener servidor = new HttpListener();
            servidor.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
            servidor.Start();
            Console.WriteLine("Escuchando en http://127.0.0.1:" + puerto + "/");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext ctx = servidor.GetContext();
                string texto;
                int estado = 200;
                try { texto = Atiende(ctx); }
                catch (Exception ex)
                {
                    estado = 500;
                    texto = Sobre(new XElement(soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", ex.Message)));
                }
                Console.Out.Flush();
                byte[] datos = Encoding.UTF8.GetBytes(texto);
                ctx.Response.StatusCode = estado;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = datos.Length;
                ctx.Response.OutputStream.Write(datos, 0, datos.Length);
                ctx.Response.Close();
            }
        }

        static string Sobre(XElement contenido)
        {
            return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap), new XElement(soap + "Body", contenido))).ToString(SaveOptions.DisableFormatting);
        }

        static string Atiende(HttpListenerContext ctx)
        {
            string ruta = ctx.Request.Url.AbsolutePath;
            string cuerpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            XElement op = XDocument.Parse(cuerpo).Root.Element(soap + "Body").Elements().First();
            string nombre = op.Name.LocalName;
            Func<string, string> p = n => (string)op.Element(tempuri + n) ?? "";
            Console.WriteLine(ruta + " " + nombre);
            string resultado;
            if (ruta.EndsWith(".asmx") && nombre == "wsTransaction")
            {
                Console.WriteLine("  " + p("xml"));
                resultado = Transaccion(XDocument.Parse(p("xml")).Root, ruta.EndsWith("/wsTransactions.asmx")).ToString(SaveOptions.DisableFormatting);
            }
            else if (ruta.EndsWith("ServicioTAE.svc"))
                resultado = ServicioTAE(nombre, p);
            else
                throw new Exception("Operación desconocida: " + ruta + " " + nombre);
            Console.WriteLine("  -> " + resultado);
            return Sobre(new XElement(tempuri + (nombre + "Response"), new XElement(tempuri + (nombre + "Result"), resultado)));
        }

        // Las solicitudes XML de wsTransaction. La respuesta va en <Respuesta> (Service.asmx) o <RESPUESTA>
        // (wsTransactions.asmx, y en Service.asmx las de saldo, MAC y consulta de transacción).
        static XElement Transaccion(XElement x, bool h2h)
        {
            Func<string, string> v = n => (string)x.Element(n) ?? "";
            string pv = v("PuntoVenta");
            string codigo, folio = "";
            Movimiento m;
            switch (x.Name.LocalName)
            {
                case "SOLICITARTRANSACCION":
                    codigo = Recarga(pv, v("Password"), v("Producto"), v("Telefono"), v("Folio"), v("Mac_Address"), out folio);
                    return Respuesta(h2h, codigo, folio);
                case "REVERSARTRANSACCION":
                    codigo = Reverso(pv, v("Password"), v("Folio"), out folio);
                    return Respuesta(h2h, codigo, folio);
                case "CONSULTARTRANSACCION":
                    m = Busca(pv, v("FolioCaja"), false, v("Telefono"));
                    codigo = Autentica(pv, v("Password")) ?? (m == null ? "17" : m.Reversado ? "18" : "00");
                    return Respuesta(true, codigo, m == null ? "" : m.Autorizacion);
                case "SOLICITARPAGOSERVICIO":
                    codigo = Pago(pv, v("Password"), v("Producto"), v("Monto"), v("Referencia"), v("Folio"), out folio);
                    return Respuesta(h2h, codigo, folio);
                case "CONSULTARPAGOSERVICIO":
                    m = Busca(pv, v("FolioCaja"), true, v("Referencia"));
                    codigo = Autentica(pv, v("Password")) ?? (m == null ? "17" : "00");
                    return Respuesta(h2h, codigo, m == null ? "" : m.Autorizacion);
                case "SALDO":
                    // Sin <Password> (Service.asmx) solo se pide que exista el punto de venta.
                    codigo = x.Element("Password") == null ? (cuentas.ContainsKey(pv) ? null : "14") : Autentica(pv, v("Password"));
                    if (codigo != null)
                        return Respuesta(h2h, codigo, "");
                    return new XElement("RESPUESTA", new XElement("PuntoVenta", pv), new XElement("Tipo", v("Tipo")),
                        new XElement("Saldo", cuentas[pv].Saldo.ToString("0.00", inv)), new XElement("Confirmacion", "00"));
                case "MACADDRESS":
                    codigo = Mac(pv, v("Password"), v("Accion"), v("MacAddressActual"), v("MacAddressNueva")) ? "00" : "19";
                    return new XElement("RESPUESTA", new XElement("PuntoVenta", pv), new XElement("Accion", v("Accion")),
                        new XElement("Confirmacion", codigo), new XElement("Descripcion", descripciones[codigo]));
            }
            return Respuesta(h2h, "12", "");
        }

        static XElement Respuesta(bool h2h, string codigo, string folio)
        {
            return new XElement(h2h ? "RESPUESTA" : "Respuesta", new XElement("Confirmacion", codigo), new XElement("Descripcion", descripciones[codigo]), new XElement("Folio", folio));
        }

        static string ServicioTAE(string nombre, Func<string, string> p)
        {
            bool hecho;
            string folio, codigo;
            switch (nombre)
            {
                case "Empresas":
                case "Empresas861":
                    return catalogo.ToString(SaveOptions.DisableFormatting);
                case "RecargaMulticom":
                    codigo = Recarga(p("usuario"), p("password"), p("idmonto"), p("telefono"), p("numTransaccion"), p("mac"), out folio);
                    return RespuestaTAE(codigo, folio);
                case "ReversoMulticom":
                    codigo = Reverso(p("usuario"), p("password"), p("numTransaccion"), out folio);
                    return RespuestaTAE(codigo, folio);
                case "solicitaSaldoMulticom":
                    return Autentica(p("usuario"), p("password")) == null ? cuentas[p("usuario")].Saldo.ToString("0.00", inv) : "-1";
                case "RegistroMacAddressMulticom":
                    hecho = Mac(p("usuario"), p("password"), "01", p("mac"), "");
                    return hecho ? "true" : "false";
                case "EliminarAddressMulticom":
                    hecho = Mac(p("usuario"), p("password"), "03", p("mac"), "");
                    return hecho ? "true" : "false";
                case "ModificaAddressMulticom":
                    hecho = Mac(p("usuario"), p("password"), "02", p("macVieja"), p("macNueva"));
                    return hecho ? "true" : "false";
                case "GuardaMovimiento":
                    guardados.Add(string.Join("|", "folio fechahora idCarrier idProducto codRespuesta telefono autorizacion monto tipo caja idProveedor usuario".Split(' ').Select(p)));
                    Console.WriteLine("  guardado " + guardados.Last());
                    return "true";
            }
            throw new Exception("Operación desconocida: " + nombre);
        }

        static string RespuestaTAE(string codigo, string folio)
        {
            return new XElement("TAE", new XElement("RespuestaRecarga", new XElement("Folio", folio), new XElement("Confirmacion", codigo),
                new XElement("Descripcion", descripciones[codigo]))).ToString(SaveOptions.DisableFormatting);
        }

        // null si el punto de venta existe y la contraseña es la suya; si no, el código de rechazo.
        static string Autentica(string pv, string password)
        {
            Cuenta c;
            return cuentas.TryGetValue(pv, out c) && c.Password == password ? null : "14";
        }

        // El movimiento del punto de venta con ese folio de caja (y esa referencia o teléfono, si se da).
        static Movimiento Busca(string pv, string folioCaja, bool pago, string referencia = null)
        {
            return movimientos.FirstOrDefault(m => m.PuntoVenta == pv && m.FolioCaja == folioCaja && m.Pago == pago && (referencia == null || m.Referencia == referencia));
        }

        static string Recarga(string pv, string password, string producto, string telefono, string folioCaja, string mac, out string folio)
        {
            folio = "";
            string codigo = Autentica(pv, password);
            if (codigo != null) return codigo;
            if (!cuentas[pv].Macs.Contains(mac)) return "19";
            XElement monto = catalogo.Descendants("Monto").FirstOrDefault(e => (string)e.Attribute("IdProducto") == producto);
            if (monto == null) return "16";
            if (telefono.Length != 10 || !telefono.All(char.IsDigit)) return "01";
            return Cobra(pv, folioCaja, telefono, producto, decimal.Parse((string)monto.Attribute("MontoMX"), inv), false, out folio);
        }

        static string Pago(string pv, string password, string producto, string monto, string referencia, string folioCaja, out string folio)
        {
            folio = "";
            decimal importe;
            string codigo = Autentica(pv, password);
            if (codigo != null) return codigo;
            if (!servicios.ContainsKey(producto)) return "16";
            if (referencia == "" || !decimal.TryParse(monto, NumberStyles.Number, inv, out importe) || importe <= 0) return "12";
            return Cobra(pv, folioCaja, referencia, producto, importe, true, out folio);
        }

        static string Cobra(string pv, string folioCaja, string referencia, string producto, decimal importe, bool pago, out string folio)
        {
            folio = "";
            if (Busca(pv, folioCaja, pago) != null) return "15";
            if (cuentas[pv].Saldo < importe) return "05";
            cuentas[pv].Saldo -= importe;
            folio = (++autorizaciones).ToString("000000");
            movimientos.Add(new Movimiento { PuntoVenta = pv, FolioCaja = folioCaja, Referencia = referencia, Producto = producto, Monto = importe, Pago = pago, Autorizacion = folio });
            return "00";
        }

        static string Reverso(string pv, string password, string folioCaja, out string folio)
        {
            folio = "";
            string codigo = Autentica(pv, password);
            if (codigo != null) return codigo;
            Movimiento m = Busca(pv, folioCaja, false);
            if (m == null) return "17";
            folio = m.Autorizacion;
            if (m.Reversado) return "18";
            m.Reversado = true;
            cuentas[pv].Saldo += m.Monto;
            return "00";
        }

        // Acción 01 alta, 02 cambio (actual por nueva), 03 baja de la MAC del punto de venta.
        static bool Mac(string pv, string password, string accion, string actual, string nueva)
        {
            if (Autentica(pv, password) != null || actual == "") return false;
            List<string> macs = cuentas[pv].Macs;
            switch (accion)
            {
                case "01":
                    if (!macs.Contains(actual)) macs.Add(actual);
                    return true;
                case "02":
                    if (nueva == "" || !macs.Remove(actual)) return false;
                    macs.Add(nueva);
                    return true;
                case "03":
                    return macs.Remove(actual);
            }
            return false;
        }
    }
}
