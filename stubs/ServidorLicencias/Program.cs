// Sustituto del servidor de licencias en línea (CertService.svc, contrato http://tempuri.org/IService)
// que llama 009 BrameLor.Validacion.ValidaLicencia, y de la página de consulta de IP pública.
// Es un servidor de licencias que no se puede tener: RECHAZA SIEMPRE (Codigo distinto de "0" y un
// mensaje). No genera claves ni deja pasar ninguna validación.
//   mono bin/ServidorLicencias.exe [puerto]     (puerto 8731 si no se da; solo 127.0.0.1)
// Cada solicitud recibida se escribe en la salida estándar, una línea por solicitud.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace ServidorLicencias
{
    static class Program
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace tempuri = "http://tempuri.org/";

        static void Main(string[] args)
        {
            string puerto = args.Length > 0 ? args[0] : "8731";
            HttpListener servidor = new HttpListener();
            servidor.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
            servidor.Start();
            Console.WriteLine("Escuchando en http://127.0.0.1:" + puerto + "/");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext ctx = servidor.GetContext();
                try { Atiende(ctx); }
                catch (Exception ex) { Console.WriteLine("ERROR " + ex.Message); Console.Out.Flush(); }
                ctx.Response.Close();
            }
        }

        static void Atiende(HttpListenerContext ctx)
        {
            string ruta = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod == "GET" && ruta == "/checkip")
            {
                // Como la página pública: devuelve la dirección desde la que llega la consulta.
                string ip = ctx.Request.RemoteEndPoint.Address.ToString();
                Console.WriteLine("checkip " + ip);
                Escribe(ctx, "text/html", "<html><head><title>Current IP Check</title></head><body>Current IP Address: " + ip + "</body></html>", 200);
                return;
            }
            string cuerpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string accion = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
            if (ctx.Request.HttpMethod != "POST" || !ruta.EndsWith("/CertService.svc"))
            {
                Escribe(ctx, "text/plain", "No encontrado", 404);
                return;
            }
            XElement operacion = null;
            foreach (XElement e in XDocument.Parse(cuerpo).Root.Element(soap + "Body").Elements())
                operacion = e;
            string nombre = operacion.Name.LocalName;
            Console.WriteLine(nombre + " " + accion);
            if (nombre != "ValidaLicencia")
            {
                Falla(ctx, "Operación no disponible en el sustituto: " + nombre);
                return;
            }
            // El único parámetro, json, trae los datos de la licencia.
            JObject solicitud = JObject.Parse((string)operacion.Element(tempuri + "json"));
            foreach (JProperty p in solicitud.Properties())
                Console.WriteLine("  " + p.Name + "=" + p.Value);
            JObject respuesta = new JObject();
            respuesta["Codigo"] = "1";
            respuesta["Mensaje"] = "Licencia " + (string)solicitud["Licencia"] + " de " + (string)solicitud["Rfc"] + " no válida: el servidor de licencias no está disponible (sustituto local).";
            Console.WriteLine("  -> Codigo=1");
            Console.Out.Flush();
            XDocument sobre = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap),
                new XElement(soap + "Body", new XElement(tempuri + "ValidaLicenciaResponse",
                    new XElement(tempuri + "ValidaLicenciaResult", respuesta.ToString(Newtonsoft.Json.Formatting.None))))));
            Escribe(ctx, "text/xml; charset=utf-8", sobre.ToString(SaveOptions.DisableFormatting), 200);
        }

        static void Falla(HttpListenerContext ctx, string texto)
        {
            XDocument sobre = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap),
                new XElement(soap + "Body", new XElement(soap + "Fault",
                    new XElement("faultcode", "s:Client"), new XElement("faultstring", texto)))));
            Console.Out.Flush();
            Escribe(ctx, "text/xml; charset=utf-8", sobre.ToString(SaveOptions.DisableFormatting), 500);
        }

        static void Escribe(HttpListenerContext ctx, string tipo, string texto, int estado)
        {
            byte[] datos = Encoding.UTF8.GetBytes(texto);
            ctx.Response.StatusCode = estado;
            ctx.Response.ContentType = tipo;
            ctx.Response.ContentLength64 = datos.Length;
            ctx.Response.OutputStream.Write(datos, 0, datos.Length);
        }
    }
}
