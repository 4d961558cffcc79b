/*
 * Holds static state shared by the whole process: an entry flag, a database handler code, the
 * connection string, the code chosen in the search dialog, and a second connection string.
 * InicializarVariables resets them all to false, zero or empty.
 */
using System.Data.SqlClient;

namespace PS_VariablesGlobales
{
    public static class Globales
    {
        public static void InicializarVariables()
        {
            bIngresar = false;
            bytManejadorBD = 0;
            sCadenaDeConexionBD = "";
            sCodigoSeleccionado = "";
            sConexionConsultorio = "";
        }
        public static bool bIngresar = false;            
        public static byte bytManejadorBD = 0;
        public static string sCadenaDeConexionBD = "";
        public static string sCodigoSeleccionado = "";
        /// <summary>
        /// Conexión a la base del consultorio (tblEmpresas.CONX_CONSULTORIO); vacía cuando no hay.
        /// </summary>
        public static string sConexionConsultorio = "";
    }
}
