// Sustituto de StarMicronics.StarIO (controlador de las impresoras portátiles Star), que aquí no se
// tiene. Solo los miembros que llama 003 IxveRa (CreaTicket.EnvioImpresora): el "puerto" es un archivo
// nombrado por el ajuste ArchivoPuertoStar del .config del programa (ruta relativa a la carpeta del
// programa); WritePort le agrega los bytes tal cual. Sin el ajuste, GetPort lanza PortException como
// con un puerto que no abre.
using System;
using System.Configuration;
using System.IO;

namespace StarMicronics.StarIO
{
    public interface IPort
    {
        uint WritePort(byte[] writeBuffer, uint offset, uint size);
    }

    public class PortException : Exception
    {
        public PortException(string message) : base(message) { }
    }

    public class StarPrinterStatus
    {
    }

    public class Factory
    {
        public static readonly Factory I = new Factory();

        public IPort GetPort(string portName, string portSettings, int timeoutMillis)
        {
            // Del .config del AppDomain (Mono responde AppSettings desde el del programa de entrada
            // una vez cargado System.Web.Services).
            ExeConfigurationFileMap mapa = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            KeyValueConfigurationElement ajuste = ConfigurationManager.OpenMappedExeConfiguration(mapa, ConfigurationUserLevel.None).AppSettings.Settings["ArchivoPuertoStar"];
            string archivo = ajuste == null ? null : ajuste.Value;
            if (string.IsNullOrEmpty(archivo))
                throw new PortException("No se pudo abrir el puerto " + portName);
            return new PuertoArchivo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, archivo));
        }

        public void ReleasePort(IPort port)
        {
            ((PuertoArchivo)port).Cerrar();
        }

        class PuertoArchivo : IPort
        {
            FileStream flujo;

            public PuertoArchivo(string ruta)
            {
                try { flujo = new FileStream(ruta, FileMode.Append, FileAccess.Write, FileShare.Read); }
                catch (IOException e) { throw new PortException(e.Message); }
            }

            public uint WritePort(byte[] writeBuffer, uint offset, uint size)
            {
                flujo.Write(writeBuffer, (int)offset, (int)size);
                return size;
            }

            public void Cerrar()
            {
                flujo.Dispose();
            }
        }
    }
}
