/*
 * Sends one SOAP 1.1 call per Invoca. The name/value pairs become children of a request element
 * named after the operation, the envelope is posted to Url with a SOAPAction built from the prefix
 * and the operation, and the body's matching Response element is returned. Derived proxies pass
 * their settings URL and action prefix to the constructor, then read the answer through one of the
 * Resultado overloads.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace BrivaRex
{
    /// <summary>
    /// Base de los proxies de los servicios web (Multicom y ServicioTAE), cuyas referencias web no están en el
    /// código: arma el sobre SOAP 1.1 (document/literal, espacio http://tempuri.org/), lo envía por POST a Url
    /// y devuelve el elemento &lt;operación&gt;Response de la respuesta. Un Fault llega como excepción.
    /// </summary>
    public class ClienteSoap
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace tempuri = "http://tempuri.org/";
        /// <summary>
        /// Joined with the operation name to form the quoted SOAPAction header.
        /// </summary>
        private string prefijoAccion;

        public string Url { get; set; }
        public int Timeout { get; set; }

        protected ClienteSoap(string url, string prefijoAccion)
        {
            Url = url;
            // Milliseconds: 100000 is 100 seconds. Callers may change it before calling Invoca.
            Timeout = 100000;
            this.prefijoAccion = prefijoAccion;
        }

        // Parámetros en pares nombre, valor; los null no se envían (campos ...Specified en falso).
        protected XElement Invoca(string operacion, params object[] parametros)
        {
            XElement solicitud = new XElement(tempuri + operacion);
            // Walks the parameters in steps of two: the even slots are element names and the odd
            // slots are their values, so ("idEmpresa", "5") gives one child whose text is 5.
            for (int i = 0; i < parametros.Length; i += 2)
            {
                object valor = parametros[i + 1];
                // A null value adds no element, which is how derived proxies drop optional fields.
                // Bools go out as true/false and other values in invariant culture, so 12.5m is
                // sent as 12.5 whatever the local separator.
                if (valor != null)
                    solicitud.Add(new XElement(tempuri + (string)parametros[i], valor is bool ? XmlConvert.ToString((bool)valor) : Convert.ToString(valor, CultureInfo.InvariantCulture)));
            }
            byte[] datos = Encoding.UTF8.GetBytes(new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap), new XElement(soap + "Body", solicitud))).ToString(SaveOptions.DisableFormatting));

            HttpWebRequest peticion = (HttpWebRequest)WebRequest.Create(Url);
            peticion.Method = "POST";
            peticion.ContentType = "text/xml; charset=utf-8";
            peticion.Headers.Add("SOAPAction", "\"" + prefijoAccion + operacion + "\"");
            peticion.Timeout = Timeout;
            using (Stream s = peticion.GetRequestStream())
                s.Write(datos, 0, datos.Length);

            XDocument respuesta;
            try
            {
                using (WebResponse r = peticion.GetResponse())
                    respuesta = XDocument.Load(r.GetResponseStream());
            }
            catch (WebException ex)
            {
                // A server fault can arrive as an HTTP error with an XML body, and only that body
                // is read. Any other failure rethrows the original WebException.
                if (ex.Response == null || !ex.Response.ContentType.StartsWith("text/xml"))
                    throw;
                using (WebResponse r = ex.Response)
                    respuesta = XDocument.Load(r.GetResponseStream());
            }
            XElement cuerpo = respuesta.Root.Element(soap + "Body");
            XElement falla = cuerpo.Element(soap + "Fault");
            // The fault text becomes a plain Exception message.
            if (falla != null)
                throw new Exception((string)falla.Element("faultstring"));
            return cuerpo.Element(tempuri + (operacion + "Response"));
        }

        protected static string Resultado(XElement respuesta, string operacion)
        {
            // Casting a missing element gives null, so an absent result reads as null instead of
            // throwing.
            return (string)respuesta.Element(tempuri + (operacion + "Result"));
        }

        protected static void Resultado(XElement respuesta, string operacion, out bool resultado, out bool especificado)
        {
            XElement r = respuesta.Element(tempuri + (operacion + "Result"));
            // Specified is false when the response has no result element, and the result is then
            // false as well.
            especificado = r != null;
            resultado = especificado && XmlConvert.ToBoolean(r.Value);
        }
    }
}
