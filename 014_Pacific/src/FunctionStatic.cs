using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Pacific
{
    public static class FunctionStatic
    {
        /// <summary>
        /// Folio general del tipo de movimiento (PS_Folios) en la base de la empresa.
        /// </summary>
        public static string RegresaFolioGrl(bool actualiza, string concepto, string appPath, short companyId, string conexionDelfinEmpresas)
        {
            DataBase database = new DataBase(appPath, companyId, conexionDelfinEmpresas);
            return new PS_Folios.clsFoliosClass().RegresaFolioGrl(actualiza, concepto, database.ConnectionString);
        }

        /// <summary>
        /// Valor de la clave en la sección de Delfin.ini de la carpeta; "" si no está.
        /// </summary>
        public static object ReadIni(string seccion, string clave, string carpeta)
        {
            StringBuilder valor = new StringBuilder(255);
            int largo = GetPrivateProfileString(seccion, clave, "", valor, 255, carpeta + "\\Delfin.ini");
            return valor.ToString().Substring(0, largo);
        }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
    }
}
