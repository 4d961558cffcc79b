/*
 * Turns DateTime values into date and time literals for SQL text, using the driver code that
 * Conexiones maps from the connection string: 2 is the OLE DB code, 3 is SqlClient and 4 is ODBC.
 * It also holds small character and string helpers.
 */
using System;
using System.Text;
using PS_VariablesGlobales;

namespace PS_Formatos
{
    public class Formatos
    {
        /// <summary>
        /// "0#" pads month and day to two digits, so month 3 becomes 03. Code 2 wraps the date in #
        /// with slashes, code 4 uses dashes, and code 3 or any other value gives the undelimited
        /// yyyyMMdd form in quotes.
        /// </summary>
        public static string GenerarFecha(DateTime dtFecha, byte bytManejador)
        {
            string sFecha = "";
            switch (bytManejador)
            {
                case 2:
                    sFecha = "#" + dtFecha.Year.ToString("0#") + "/" + dtFecha.Month.ToString("0#") + "/" + dtFecha.Day.ToString("0#") + "#";
                    break;
                case 3:
                    sFecha = "'" + dtFecha.Year.ToString("0#") + dtFecha.Month.ToString("0#") + dtFecha.Day.ToString("0#") + "'";
                    break;
                case 4:
                    sFecha = "'" + dtFecha.Year.ToString("0#") + "-" + dtFecha.Month.ToString("0#") + "-" + dtFecha.Day.ToString("0#") + "'";
                    break;
                default:
                    sFecha = "'" + dtFecha.Year.ToString("0#") + dtFecha.Month.ToString("0#") + dtFecha.Day.ToString("0#") + "'";
                    break;
            }
            return sFecha;
        }

        /// <summary>
        /// Only code 2 uses # delimiters, and Hour gives a 24-hour value.
        /// </summary>
        public static string GenerarHora(DateTime dtHora, byte bytManejador)
        {
            string sHora = "";
            switch (bytManejador)
            {
                case 2:
                    sHora = "#" + dtHora.Hour.ToString("0#") + ":" + dtHora.Minute.ToString("0#") + ":" + dtHora.Second.ToString("0#") + "#";
                    break;
                default:
                    sHora = "'" + dtHora.Hour.ToString("0#") + ":" + dtHora.Minute.ToString("0#") + ":" + dtHora.Second.ToString("0#") + "'";
                    break;
            }
            return sHora;
        }

        /// <summary>
        /// Returns the first byte; a character outside ASCII becomes 63, and an empty string
        /// throws.
        /// </summary>
        public static int Asc(string s)
        {
            return Encoding.ASCII.GetBytes(s)[0];
        }

        /// <summary>
        /// Throws OverflowException for values below 0 or above 65535.
        /// </summary>
        public static char Chr(int c)
        {
            return Convert.ToChar(c);
        }

        /// <summary>
        /// Reverses UTF-16 code units, so a surrogate pair ends up in reversed order.
        /// </summary>
        public static string InvertirCadena(string sCadenaOriginal)
        {
            char[] array = sCadenaOriginal.ToCharArray();
            Array.Reverse(array);
            return (new string(array));
        }

        public static string ReemplazarCadena(string sCadenaOriginal, string sCadenaBuscada, string sCadenaNueva)
        {
            string sCadenaRetorno = sCadenaOriginal;
            sCadenaRetorno = sCadenaRetorno.Replace(sCadenaBuscada, sCadenaNueva);
            return sCadenaRetorno;
        }
    }
}
