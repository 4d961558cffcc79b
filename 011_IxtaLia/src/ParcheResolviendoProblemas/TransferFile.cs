using System.IO;

namespace IxtaLia.ParcheResolviendoProblemas
{
    /// <summary>
    /// Lee el archivo que se sube al servicio de transferencia (escrita desde su llamada en DP_CreaXML).
    /// </summary>
    public class TransferFile
    {
        /// <summary>
        /// Devuelve los bytes de carpeta + nombre; la carpeta ya trae su separador al final.
        /// </summary>
        public byte[] ReadBinaryFile(string carpeta, string nombre)
        {
            return File.ReadAllBytes(carpeta + nombre);
        }
    }
}
