namespace PS_ArchivosTexto
{
    /// <summary>
    /// La lectura del INI es la de EvsaNor.ComponentesNetGeneral.LeerArchivoINI (kernel32, "(error)" si
    /// no está la clave); aquélla recibe la carpeta y le agrega DELFIN.INI, aquí llega la ruta completa.
    /// </summary>
    static class ArchivosTexto
    {
        public static string LeerArchivoINI(string sSeccion, string sClave, string sRutaArchivo)
        {
            int i = sRutaArchivo.LastIndexOfAny(new[] { '\\', '/' });
            return EvsaNor.ComponentesNetGeneral.LeerArchivoINI(sSeccion, sClave, i < 0 ? "." : sRutaArchivo.Substring(0, i));
        }
    }
}
