using System;
using System.Configuration;
using System.IO;
using System.Text;

namespace IxveRa
{
    /// <summary>
    /// Sends raw text (ESC/POS commands included) to the printer. There is no Windows spooler here:
    /// each job is appended to the file named by the ArchivoImpresora setting of the program's
    /// .config (relative to the program's folder), one byte per character as the spooler gets it.
    /// With no setting or no printer name nothing prints and false is returned.
    /// </summary>
    public class RawPrinterHelper
    {
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            string archivo = Ajuste("ArchivoImpresora");
            if (string.IsNullOrEmpty(archivo) || string.IsNullOrEmpty(szPrinterName))
                return false;
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(szString);
            using (FileStream fs = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, archivo), FileMode.Append, FileAccess.Write, FileShare.Read))
                fs.Write(bytes, 0, bytes.Length);
            return true;
        }

        // Read from the AppDomain's own .config file: once System.Web.Services is loaded, Mono answers
        // ConfigurationManager.AppSettings from the entry program's file instead.
        static string Ajuste(string clave)
        {
            ExeConfigurationFileMap mapa = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            KeyValueConfigurationElement valor = ConfigurationManager.OpenMappedExeConfiguration(mapa, ConfigurationUserLevel.None).AppSettings.Settings[clave];
            return valor == null ? null : valor.Value;
        }
    }
}
