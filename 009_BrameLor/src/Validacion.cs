/*
 * Sends a license check to a remote SOAP service and reports the result back through ref
 * parameters. The caller's values, plus this machine's public IP when it can be found, are
 * serialized to JSON and passed to the generated ServiceClient's ValidaLicencia operation. The
 * JSON reply is read by vRespuesta, and its code and message are written back. The class is
 * exposed to COM so that non-.NET callers can use it.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;

using System.Runtime.InteropServices;
using Newtonsoft.Json;


namespace BrameLor
{

    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Validacion
    {
        /// <summary>
        /// The endpoint URL is read from application settings once for each instance.
        /// </summary>
        string urlEndPoint = Properties.Settings.Default.UrlServicioLicencias;

        public bool ValidaLicencia(ref string licencia, ref string uso,ref string nombreEmpresa,ref string nombreComercial, ref string rfc,
            ref string correo, ref string mensaje, ref string codigo)
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            bool resp = false;

            // Both limits are 524288 bytes (512 KB), so replies up to that size are accepted.
            binding.MaxReceivedMessageSize = 524288;
            binding.ReaderQuotas.MaxStringContentLength = 524288;
            
            EndpointAddress address = new EndpointAddress(urlEndPoint);
            
            Servicio.ServiceClient consumir = new Servicio.ServiceClient(binding, address);

            string json = "";
            string resul = "";

            // The call may take up to one minute. A longer wait raises TimeoutException, which is
            // handled below.
            consumir.InnerChannel.OperationTimeout = new TimeSpan(0, 1, 0);

            vLicencia objJson = new vLicencia();
            objJson.Licencia = licencia;
            objJson.Uso = uso;
            objJson.NombreEmpresa = nombreEmpresa;
            objJson.NombreComercial = nombreComercial;
            objJson.Rfc = rfc;
            objJson.Correo = correo;

            // If the IP lookup fails, the check still runs and Ip is sent as an empty string.
            try
            {
                objJson.Ip = ipPublica();
            }
            catch
            {
                objJson.Ip = "";
            }

            json = JsonConvert.SerializeObject(objJson);
            
            try
            {
                resul = consumir.ValidaLicencia(json);

                vRespuesta jsonResp = new vRespuesta(resul);

                mensaje = jsonResp.Mensaje;
                codigo = jsonResp.Codigo;

                // Only code "0" gives true. Any other code, including null, gives false.
                if (codigo == "0")
                {
                    resp = true;
                }
                else
                {
                    resp = false;
                }
            }
            catch (TimeoutException ex)
            {
                mensaje = "Time out, intentelo después." ;
                codigo = "9999";
                resp = true;
            }
            catch (Exception ex)
            {
                mensaje = "Error en la respuesta del servidor.";
                codigo = "9999";
                resp = false;
            }
            
            return resp;
        }

        static string ipPublica()
        {
            string url = Properties.Settings.Default.UrlIpPublica;
            string result, resul, sinBody;

            var webClient = new WebClient();
            
            result = webClient.DownloadString(url);
            resul = result.TrimStart("<html><head><title>Current IP Check</title></head><body>Current IP Address: ".ToCharArray());
            sinBody = resul.Replace("</body>", "");
            
            return sinBody.Replace("</html>", "");
        }
    }

    class vRespuesta
    {
        public string Codigo { get; set; }
        public string Mensaje { get; set; }

        public vRespuesta() { }

        /// <summary>
        /// If the reply deserializes to null, reading it throws, and ValidaLicencia's general catch
        /// then reports code 9999.
        /// </summary>
        public vRespuesta(string json)
        {
            vRespuesta jsonLic = JsonConvert.DeserializeObject<vRespuesta>(json);

            Codigo = jsonLic.Codigo;
            Mensaje = jsonLic.Mensaje;
        }
    }

    /// <summary>
    /// Newtonsoft uses these property names as the JSON keys sent to the service.
    /// </summary>
    class vLicencia
    {

        public string Licencia { get; set; }
        public string Uso { get; set; }
        public string NombreEmpresa { get; set; }
        public string NombreComercial { get; set; }
        public string Rfc { get; set; }
        public string Correo { get; set; }
        public string Ip { get; set; }
    }
}
