// Sustituto del servicio web de transferencia de paquetes entre la administración central (006 BribeVio,
// AC_Service) y las dependencias (011 IxtaLia, Service): un servidor SOAP (HttpListener, solo 127.0.0.1)
// con DarClick (¿está corriendo el servicio?), UploadFile (guarda el archivo recibido) y DownloadFile
// (devuelve un archivo guardado), en cualquier ruta que termine en .asmx (p. ej. /RobotWS/AC_Service.asmx),
// y GET /checkip, la página de IP pública que consulta la dependencia (011).
//   mono bin/ServidorTransferencia.exe [puerto] [carpeta]   (8711 y bin/Transferencia si no se dan)
// Cada solicitud se escribe en la salida estándar, una línea por solicitud.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ServidorTransferencia
{
    /// <summary>
    /// Runs a loop that answers one HTTP request at a time on 127.0.0.1. GET /checkip returns an
    /// HTML page with the caller's address, and any other path not ending in .asmx, or any method
    /// other than POST, gets a 404. A POST to a .asmx path is read as a SOAP envelope, and the last
    /// element in its Body names the operation. DarClick returns the machine name and time,
    /// UploadFile writes the base64 field f to the folder under the bare file name, and
    /// DownloadFile returns a stored file as base64. An error raised while handling a request
    /// becomes a SOAP Fault with status 500, and each response is then closed.
    /// </summary>
    static class Program
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace tempuri = "http://tempuri.org/";
        static string carpeta;

        static void Main(string[] args)
        {
            string puerto = args.Length > 0 ? args[0] : "8711";
            carpeta = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Transferencia");
            Directory.CreateDirectory(carpeta);
            HttpListener servidor = new HttpListener();
            servidor.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
            servidor.Start();
            Console.WriteLine("Escuchando en http://127.0.0.1:" + puerto + "/ (archivos en " + carpeta + ")");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext ctx = servidor.GetContext();
                try { Atiende(ctx); }
                catch (Exception ex) { Console.WriteLine("ERROR " + ex.Message); Console.Out.Flush(); Falla(ctx, ex.Message); }
                ctx.Response.Close();
            }
        }

        static void Atiende(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod == "GET" && ctx.Request.Url.AbsolutePath == "/checkip")
            {
                // Página de IP pública (ipPublica de 011): la dirección de quien pregunta.
                Console.WriteLine("checkip " + ctx.Request.RemoteEndPoint.Address);
                Console.Out.Flush();
                Escribe(ctx, "text/html", "<html><head><title>Current IP Check</title></head><body>Current IP Address: " + ctx.Request.RemoteEndPoint.Address + "</body></html>", 200);
                return;
            }
            if (ctx.Request.HttpMethod != "POST" || !ctx.Request.Url.AbsolutePath.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
            {
                Escribe(ctx, "text/plain", "No encontrado", 404);
                return;
            }
            string cuerpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            XElement operacion = null;
            foreach (XElement e in XDocument.Parse(cuerpo).Root.Element(soap + "Body").Elements())
                operacion = e;
            string nombre = operacion.Name.LocalName;
            XNamespace ns = operacion.Name.Namespace;
            Console.WriteLine(nombre + " " + ctx.Request.Url.AbsolutePath);
            Console.Out.Flush();
            string resultado;
            switch (nombre)
            {
                case "DarClick":
                    resultado = "Servicio de transferencia corriendo en " + Environment.MachineName + " (" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ")";
                    break;
                case "UploadFile":
                    string nombreSubido = Path.GetFileName((string)operacion.Element(ns + "fileName"));
                    File.WriteAllBytes(Path.Combine(carpeta, nombreSubido), Convert.FromBase64String((string)operacion.Element(ns + "f") ?? ""));
                    resultado = "OK";
                    break;
                case "DownloadFile":
                    string nombreBajado = Path.Combine(carpeta, Path.GetFileName((string)operacion.Element(ns + "fileName")));
                    if (!File.Exists(nombreBajado))
                        throw new FileNotFoundException("No existe el archivo " + Path.GetFileName(nombreBajado));
                    resultado = Convert.ToBase64String(File.ReadAllBytes(nombreBajado));
                    break;
                default:
                    throw new InvalidOperationException("Operación desconocida: " + nombre);
            }
            XDocument respuesta = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", new XElement(ns + (nombre + "Response"), new XElement(ns + (nombre + "Result"), resultado)))));
            Escribe(ctx, "text/xml; charset=utf-8", respuesta.ToString(), 200);
        }

        static void Falla(HttpListenerContext ctx, string mensaje)
        {
            XDocument falla = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", new XElement(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", mensaje)))));
            try { Escribe(ctx, "text/xml; charset=utf-8", falla.ToString(), 500); } catch { }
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
