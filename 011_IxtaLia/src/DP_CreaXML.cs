/*
 * Keeps process-wide static state for a partial class: DataTables grouped by document kind, a
 * reading connection, path and name strings, and web-service clients for file transfer. It also
 * reads the public IP by scraping a configured page, and declares Win32 imports to find a window
 * by caption and post a close message to it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using IxtaLia.ParcheResolviendoProblemas;
using PSRegistros;

namespace IxtaLia
{
    internal partial class DP_CreaXML
    {
        /// <summary>
        /// Static, so every caller shares one table per field; whichever code assigns last wins.
        /// </summary>
        public static DataTable DatosGeneralesNV;
        public static DataTable PartidasNV;
        public static DataTable PagosNV;
        public static DataTable PreguntaNV;
        public static DataTable DatosGeneralesFact;
        public static DataTable FacturasPartidas;
        public static DataTable NotasPorFactura;
        public static DataTable FacturaDescripcion;
        public static DataTable DatosGeneralesPedido;
        public static DataTable PartidasPedido;
        public static DataTable OperacionesDeCaja;
        public static DataTable Cartera;
        public static DataTable DocumentosAfectadosC;
        public static DataTable DatosGeneralesAlmacen;
        public static DataTable RenglonAlmancen;
        public static DataTable Devoluciones;
        public static DataTable RenDevoluciones;
        /// <summary>
        /// Starts null; it must be assigned before use.
        /// </summary>
        public static DbConnection conexionlectura = null;
        public static int cuenta1 = 0;
        public static string ruta = "";
        public static string nombre = "";
        public static string nombreEmpresa = "";
        public static string sAlmacen = "";
        public static string url = "";
        //Servicio web de transferencia y lector del archivo que se le sube
        public static Tranferencia.Service obtiene = new Tranferencia.Service();
        public static TransferFile transferencia = new TransferFile();

        /// <summary>
        /// IP pública de la dependencia, de la página de consulta del ajuste UrlIpPublica
        /// ("... Current IP Address: x.x.x.x</body></html>").
        /// </summary>
        public static string ipPublica()
        {
            // Downloads the page synchronously; a missing UrlIpPublica setting or a network
            // failure reaches the caller as an exception.
            string pagina = new System.Net.WebClient().DownloadString(System.Configuration.ConfigurationManager.AppSettings["UrlIpPublica"]);
            string ip = pagina.Substring(pagina.IndexOf("Current IP Address:") + "Current IP Address:".Length);
            return ip.Substring(0, ip.IndexOf('<')).Trim();
        }
        private const uint WM_CLOSE = 0x0010;
        /// <summary>
        /// Pass IntPtr.Zero as the class name to match by exact title only; returns IntPtr.Zero
        /// when no window matches.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);
        /// <summary>
        /// Posts to the window's queue and returns without waiting for it to close.
        /// </summary>
        [DllImport("user32.Dll", EntryPoint = "PostMessage")]
        private static extern int PostMessage(IntPtr hWnd, UInt32 msg, int wParam, int lParam);
    }
}
