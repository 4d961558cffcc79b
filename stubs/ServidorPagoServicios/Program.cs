// Sustituto del servidor de pago de servicios JalbeViaPDS (SOAP document/literal, contrato
// http://tempuri.org/IJalbeViaPDS) que llama 016 JalbeVia por su proxy WServicios1. No se puede tener
// el servicio real: este guarda sus propios datos en un archivo XML (usuarios del portal, cuentas de
// las cajas, empresas/carriers, referencias por carrier y proveedor, productos con su SKU, pagos y
// movimientos) y contesta cada llamada desde ellos; los pagos y movimientos que recibe se agregan al
// archivo.
//   mono bin/ServidorPagoServicios.exe [puerto] [archivo]
// Puerto 8733 si no se da (solo 127.0.0.1). Archivo: bin/ServidorPagoServicios.xml; si no existe se
// copia de ServidorPagoServicios.inicial.xml (los datos de ejemplo).
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ServidorPagoServicios
{
    static class Program
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace tempuri = "http://tempuri.org/";
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        static DataSet datos;
        static string archivo;

        static void Main(string[] args)
        {
            string puerto = args.Length > 0 ? args[0] : "8733";
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            archivo = args.Length > 1 ? args[1] : Path.Combine(carpeta, "ServidorPagoServicios.xml");
            if (!File.Exists(archivo))
                File.Copy(Path.Combine(carpeta, "ServidorPagoServicios.inicial.xml"), archivo);
            datos = Esquema();
            datos.ReadXml(archivo, XmlReadMode.IgnoreSchema);
            HttpListener servidor = new HttpListener();
            servidor.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
            servidor.Start();
            Console.WriteLine("Escuchando en http://127.0.0.1:" + puerto + "/ con " + archivo);
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext ctx = servidor.GetContext();
                try { Atiende(ctx); }
                catch (Exception ex)
                {
                    // Como un servicio SOAP: la falla llega al cliente como SoapException.
                    Console.WriteLine("ERROR " + ex.Message);
                    Console.Out.Flush();
                    Escribe(ctx, new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap), new XElement(soap + "Body",
                        new XElement(soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", ex.Message)))).ToString(), 500);
                }
                ctx.Response.Close();
            }
        }

        static DataSet Esquema()
        {
            DataSet ds = new DataSet("PagoServicios");
            Tabla(ds, "Usuarios", "Usuario", "Clave", "IdProveedor");
            Tabla(ds, "Cuentas", "Usuario", "Password");
            Tabla(ds, "Carriers", "Id", "Nombre");
            Tabla(ds, "Referencias", "IdCarrier", "IdProveedor", "MontoComision", "MontoCargo", "Referencia1", "Referencia2", "Referencia3", "LongReferencia1", "LongReferencia2", "LongReferencia3");
            Tabla(ds, "Productos", "IdCarrier", "SKU");
            Tabla(ds, "Pagos", "Folio", "FolioCaja", "Usuario", "SKU", "Importe", "Referencia", "Fecha", "Confirmacion");
            Tabla(ds, "Movimientos", "IdCarrier", "Usuario", "Tipo", "Folio", "Confirmacion", "Descripcion", "Fecha", "Total", "Referencia1", "Referencia2", "Referencia3", "Comision", "FolioLocal");
            return ds;
        }

        static void Tabla(DataSet ds, string nombre, params string[] columnas)
        {
            DataTable t = ds.Tables.Add(nombre);
            foreach (string c in columnas) t.Columns.Add(c, typeof(string));
        }

        static DataRow[] Filas(string tabla, string filtro, params object[] valores)
        {
            return datos.Tables[tabla].Select(string.Format(inv, filtro, valores.Select(v => "'" + v.ToString().Replace("'", "''") + "'").ToArray()));
        }

        static void Atiende(HttpListenerContext ctx)
        {
            string cuerpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            if (ctx.Request.HttpMethod != "POST" || !ctx.Request.Url.AbsolutePath.EndsWith("/JalbeViaPDS.svc"))
            {
                Escribe(ctx, "No encontrado", 404);
                return;
            }
            XElement op = XDocument.Parse(cuerpo).Root.Element(soap + "Body").Elements().First();
            Func<string, string> p = n => (string)op.Element(tempuri + n) ?? "";
            string nombre = op.Name.LocalName;
            Console.WriteLine(nombre);
            Console.Out.Flush();
            object resultado;
            switch (nombre)
            {
                case "Empresas":
                    Portal(p("usuario"), p("clave"));
                    resultado = new XElement("Empresas", datos.Tables["Carriers"].Rows.Cast<DataRow>()
                        .Select(r => new XElement("Empresa", new XAttribute("Id", r["Id"]), new XAttribute("Nombre", r["Nombre"])))).ToString(SaveOptions.DisableFormatting);
                    break;
                case "usuarioP":
                    resultado = Proveedor(p("usuario"));
                    break;
                case "ComisionPS":
                    DataRow[] refs = Filas("Referencias", "IdCarrier={0} AND IdProveedor={1}", p("idCarrier"), Proveedor(p("usuario")));
                    resultado = "$" + (refs.Length > 0 ? decimal.Parse(refs[0]["MontoComision"].ToString(), inv) : 0m).ToString("0.00", inv);
                    break;
                case "PSEReferencias":
                    DataTable tabla = datos.Tables["Referencias"].Clone();
                    tabla.TableName = "PSEReferencias";
                    foreach (DataRow r in Filas("Referencias", "IdCarrier={0}", p("idCarrier"))) tabla.ImportRow(r);
                    resultado = tabla;
                    break;
                case "ProductoPS":
                    Portal(p("usuario"), p("clave"));
                    resultado = new XElement("Productos", Filas("Productos", "IdCarrier={0}", p("idCarrier"))
                        .Select(r => new XElement("Dato", new XAttribute("SKU", r["SKU"])))).ToString(SaveOptions.DisableFormatting);
                    break;
                case "SolicitarPagoServicio":
                    resultado = Pago(p);
                    break;
                case "GuardaMovimiento":
                    datos.Tables["Movimientos"].Rows.Add(p("idCarrier"), p("usuario"), p("tipo"), p("folio"), p("confirmacion"), p("descripcion"),
                        p("fecha"), p("total"), p("referencia1"), p("referencia2"), p("referencia3"), p("comision"), p("folioLocal"));
                    datos.WriteXml(archivo);
                    resultado = "OK";
                    break;
                default:
                    throw new Falla("Operación desconocida: " + nombre);
            }
            Respuesta(ctx, nombre, resultado);
        }

        class Falla : Exception
        {
            public Falla(string mensaje) : base(mensaje) { }
        }

        static void Portal(string usuario, string clave)
        {
            if (Filas("Usuarios", "Usuario={0} AND Clave={1}", usuario, clave).Length == 0)
                throw new Falla("Usuario o clave del portal incorrectos.");
        }

        static int Proveedor(string usuario)
        {
            DataRow[] u = Filas("Usuarios", "Usuario={0}", usuario);
            if (u.Length == 0) throw new Falla("Usuario del portal no registrado.");
            return int.Parse(u[0]["IdProveedor"].ToString());
        }

        // Confirmación "00" con un folio de autorización nuevo, o el código de error de la lista del
        // cliente (clsFunciones.DescripCodigoRespuesta) sin folio.
        static string Pago(Func<string, string> p)
        {
            string codigo = "00";
            decimal importe;
            bool portal = Filas("Usuarios", "Usuario={0} AND Clave={1}", p("usuarioPS"), p("clavePS")).Length > 0;
            DataRow[] producto = Filas("Productos", "SKU={0}", p("sku"));
            DataRow[] refs = !portal || producto.Length == 0 ? new DataRow[0]
                : Filas("Referencias", "IdCarrier={0} AND IdProveedor={1}", producto[0]["IdCarrier"], Proveedor(p("usuarioPS")));
            if (!portal || Filas("Cuentas", "Usuario={0} AND Password={1}", p("usuario"), p("password")).Length == 0)
                codigo = "11";
            else if (producto.Length == 0 || refs.Length == 0)
                codigo = "28";
            else if (!decimal.TryParse(p("importe"), NumberStyles.Number, inv, out importe) || importe <= 0)
                codigo = "03";
            else if (p("referencia") == "" || p("referencia").Length > int.Parse(refs[0]["LongReferencia1"].ToString()))
                codigo = "11";
            else if (Filas("Pagos", "FolioCaja={0} AND Usuario={1}", p("folio"), p("usuario")).Length > 0)
                codigo = "12";
            string folio = "";
            if (codigo == "00")
            {
                folio = (datos.Tables["Pagos"].Rows.Count + 1).ToString("D8");
                datos.Tables["Pagos"].Rows.Add(folio, p("folio"), p("usuario"), p("sku"), p("importe"), p("referencia"), p("fecha"), codigo);
                datos.WriteXml(archivo);
            }
            string[] textos = { "TRANSACCION EXITOSA.", "MONTO NO VALIDO.", "DATOS INCORRECTOS.", "RECARGA DUPLICADA., REVISAR CORTE.", "PRODUCTO NO DISPONIBLE." };
            string descripcion = textos[Array.IndexOf(new[] { "00", "03", "11", "12", "28" }, codigo)];
            return new XElement("PDS", new XElement("Respuesta", new XElement("Folio", folio), new XElement("Confirmacion", codigo),
                new XElement("Descripcion", descripcion))).ToString(SaveOptions.DisableFormatting);
        }

        static void Respuesta(HttpListenerContext ctx, string nombre, object resultado)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("s", "Envelope", soap.NamespaceName);
                w.WriteStartElement("s", "Body", soap.NamespaceName);
                w.WriteStartElement(nombre + "Response", tempuri.NamespaceName);
                w.WriteStartElement(nombre + "Result", tempuri.NamespaceName);
                if (resultado is DataTable)
                    ((IXmlSerializable)resultado).WriteXml(w);
                else
                    w.WriteString(resultado.ToString());
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            Escribe(ctx, sb.ToString(), 200);
        }

        static void Escribe(HttpListenerContext ctx, string texto, int estado)
        {
            byte[] b = Encoding.UTF8.GetBytes(texto);
            ctx.Response.StatusCode = estado;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(b, 0, b.Length);
        }
    }
}
