/*
 * Opens database connections and runs SQL text through ADO.NET provider factories, choosing the
 * provider from a numeric code worked out from the start of the connection string. Conexion
 * classifies the string with DevuelveManejadorBaseDeDatos and rebuilds code-3 strings.
 * ManejadorSeleccionado then turns the code into the provider name that DbProviderFactories needs.
 * The static fields are shared state: the last connection string used, a second string built for
 * codes 3 and 4, the code in tipoBD, and the text of the last caught exception. The query helpers
 * classify each connection again from its ConnectionString.
 */
using System;
using System.Data;
using System.Data.Common;

namespace MonComandas
{
    static class ConectarBD
    {
        /// <summary>
        /// Written by every Conexion call, even when creating the connection fails. It holds the
        /// string after any code-3 rebuild.
        /// </summary>
        public static string sCadenaDeConexionGlobal = "";
        /// <summary>
        /// Written only for code 4 and for the six-field code-3 path; any other call leaves the
        /// earlier value in place.
        /// </summary>
        public static string sCadenaDeConexionGlobalADO = "";
        public static string sMensajeDeError = "";
        /// <summary>
        /// Only ever set to 3 or 4 and never reset, so code 2 or the Windows-authentication
        /// fallback keeps whatever an earlier call stored.
        /// </summary>
        public static int tipoBD = 0;

        public static System.Data.Common.DbConnection Conexion(string sCadenaDeConexion)
        {
            System.Data.Common.DbConnection cnxBaseDatos;

            byte bytManejadorBaseDeDatos = 0;

            // For example, "DSN=Ventas" yields 4, which selects the Odbc factory in the overload
            // below.
            bytManejadorBaseDeDatos = DevuelveManejadorBaseDeDatos(sCadenaDeConexion);
            cnxBaseDatos = Conexion(sCadenaDeConexion, bytManejadorBaseDeDatos);
            return cnxBaseDatos;
        }

        /// <summary>
        /// Passing 0 makes the method classify the string itself. On a factory failure it returns
        /// null and leaves the exception text in sMensajeDeError.
        /// </summary>
        public static System.Data.Common.DbConnection Conexion(string sCadenaDeConexion, byte bytManejadorBDEmpresas)
        {
            DbConnection cnxBaseDatos = null;
            DbProviderFactory fabricaBaseDeDatos = null;

            if (bytManejadorBDEmpresas == 0)
            {
                bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(sCadenaDeConexion);
            }

            if (bytManejadorBDEmpresas == 3)
            {
                string nuevaCadenDeConexion = "";
                string servidor = "";
                string baseDatos = "";
                string password = "";
                string usuario = "";
                string copiaCadena = sCadenaDeConexion;

                string[] aCadena = copiaCadena.Split(new Char[] { ';' });
                // Fewer than six ';'-separated fields falls back to Windows authentication on the
                // string as given, which keeps its own server and database settings.
                if (aCadena.Length >= 6)
                {
                    // The server is field 5 minus its first 13 characters; a shorter field makes
                    // Substring throw. Fields 4 and 3 only lose their first character and are
                    // pasted in as they stand, so they must carry their own key and '='.
                    servidor = aCadena[5].Substring(13, aCadena[5].Length - 13);
                    baseDatos = aCadena[4].Substring(1);
                    usuario = aCadena[3].Substring(1);

                    // The password is everything after the first '=' of field 1, so an '=' inside
                    // the value survives: "Pwd=a=b" gives aCampo[0] "Pwd" of length 3 and
                    // Substring(4) "a=b".
                    string[] aCampo = aCadena[1].Split(new Char[] { '=' });
                    password = aCadena[1].Substring(aCampo[0].Length + 1);

                    var objCrypt = new PSRegistros.clsRegistros();
                    string passwordDesencriptado;

                    // The value returned by Desencriptar replaces the field's text in both strings
                    // built below.
                    passwordDesencriptado = objCrypt.Desencriptar(password);
                    password = passwordDesencriptado;

                    nuevaCadenDeConexion = "Server=" + servidor
                    + ";" + baseDatos
                    + ";Persist Security Info=False;" + usuario
                    + ";Password=" + password;

                    // This second string uses the same parts and ends the server name with a
                    // backslash.
                    sCadenaDeConexionGlobalADO = "Provider=SQLOLEDB.1; Password=" + password
                     + "; Persist Security Info=True;" + usuario
                     + ";" + baseDatos + "; Data Source=" + servidor + "\\";

                    tipoBD = 3;
                }
                else
                {
                    // Trailing ';' characters are trimmed first so the appended setting does not
                    // create an empty field.
                    nuevaCadenDeConexion = copiaCadena.TrimEnd(';')
                    + ";Trusted_Connection=Yes;";
                }

                sCadenaDeConexion = nuevaCadenDeConexion;
            }

            // ODBC strings are used unchanged and only copied into the shared field.
            if (bytManejadorBDEmpresas == 4)
            {
                sCadenaDeConexionGlobalADO = sCadenaDeConexion;
                tipoBD = 4;
            }

            try
            {
                // An unknown code makes ManejadorSeleccionado return "", so GetFactory throws and
                // the catch below yields null.
                fabricaBaseDeDatos = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBDEmpresas));
                cnxBaseDatos = fabricaBaseDeDatos.CreateConnection();
                cnxBaseDatos.ConnectionString = sCadenaDeConexion;
            }
            catch (System.Exception ex)
            {
                if ((cnxBaseDatos != null))
                {
                    cnxBaseDatos = null;
                }
                sMensajeDeError = ex.ToString();
            }

            sCadenaDeConexionGlobal = sCadenaDeConexion;

            return cnxBaseDatos;

        }

        /// <summary>
        /// The check is case-sensitive, so "dsn=" maps to 3. Any string matching neither prefix,
        /// including "", also maps to 3. A string rebuilt by Conexion starts with "Server=" and so
        /// classifies as 3 again.
        /// </summary>
        public static byte DevuelveManejadorBaseDeDatos(string sCadenaDeConexion)
        {
            byte bytManejadorBaseDeDatos = 0;

            if (sCadenaDeConexion.StartsWith("Provider=Microsoft.Jet.OLEDB"))
            {
                bytManejadorBaseDeDatos = 2;
            }
            else if (sCadenaDeConexion.StartsWith("DSN="))
            {
                bytManejadorBaseDeDatos = 4;
            }
            else
            {
                bytManejadorBaseDeDatos = 3;
            }

            return bytManejadorBaseDeDatos;
        }

        /// <summary>
        /// Codes other than 2, 3 and 4 return "".
        /// </summary>
        public static string ManejadorSeleccionado(byte bytManejadorBaseDeDatos)
        {
            string sManejadorASeleccionar = "";

            switch (bytManejadorBaseDeDatos)
            {
                case 2:
                    {
                        sManejadorASeleccionar = "System.Data.OleDb";
                        break;
                    }
                case 3:
                    {
                        sManejadorASeleccionar = "System.Data.SqlClient";
                        break;
                    }
                case 4:
                    {
                        sManejadorASeleccionar = "System.Data.Odbc";
                        break;
                    }
            }
            return sManejadorASeleccionar;
        }

        public static System.Data.Common.DbDataReader DevuelveDataReader(System.Data.Common.DbConnection cnxBaseDatos, string sSentencia)
        {
            System.Data.Common.DbDataReader datDataReader;
            System.Data.Common.DbProviderFactory factoriaDeBaseDeDatos = null;

            byte bytManejadorBaseDeDatos = 0;

            // The factory is chosen again from the connection's current string rather than from
            // tipoBD.
            bytManejadorBaseDeDatos = DevuelveManejadorBaseDeDatos(cnxBaseDatos.ConnectionString);
            factoriaDeBaseDeDatos = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBaseDeDatos));
            System.Data.Common.DbCommand objComando = factoriaDeBaseDeDatos.CreateCommand();
            objComando.CommandText = sSentencia;
            objComando.Connection = cnxBaseDatos;
            // ExecuteReader needs an already open connection. The reader is handed back unclosed
            // and the connection stays in use until the caller closes it.
            datDataReader = objComando.ExecuteReader();
            return datDataReader;
        }

        public static System.Data.DataTable DevuelveDataTable(System.Data.Common.DbConnection cnxBaseDatos, string sSentencia)
        {
            System.Data.Common.DbDataAdapter datAdaptador;
            System.Data.DataTable datTabla;
            System.Data.Common.DbProviderFactory factoriaDeBaseDeDatos = null;

            byte bytManejadorBaseDeDatos = 0;

            bytManejadorBaseDeDatos = DevuelveManejadorBaseDeDatos(cnxBaseDatos.ConnectionString);
            factoriaDeBaseDeDatos = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBaseDeDatos));
            DbCommand objComando = factoriaDeBaseDeDatos.CreateCommand();
            objComando.CommandText = sSentencia;
            objComando.Connection = cnxBaseDatos;
            datAdaptador = factoriaDeBaseDeDatos.CreateDataAdapter();
            datAdaptador.SelectCommand = objComando;
            datTabla = new System.Data.DataTable();
            // Fill opens a closed connection itself and closes it again afterwards, so the caller
            // does not have to open it.
            datAdaptador.Fill(datTabla);
            return datTabla;
        }

        public static string DevuelveValorConSentencia(System.Data.Common.DbConnection cnxBaseDatos, string sSentencia)
        {
            string sValor = "";

            System.Data.Common.DbCommand objCommand = cnxBaseDatos.CreateCommand();
            objCommand.CommandText = sSentencia;

            // The connection must be closed on entry, because opening one that is already open
            // throws.
            cnxBaseDatos.Open();
            DbDataReader odrContenidoBD = objCommand.ExecuteReader();
            string sCodigo;

            sCodigo = "";
            if (odrContenidoBD.HasRows == true)
            {

                // All rows are read, and only the first column of the last row is kept. No rows
                // gives "", and a DBNull value also becomes "".
                while (odrContenidoBD.Read())
                {
                    sCodigo = odrContenidoBD.GetValue(0).ToString();
                }
                sValor = sCodigo;
            }

            cnxBaseDatos.Close();

            return sValor;
        }

        public static bool EjecutaSentencia(System.Data.Common.DbConnection cnxBaseDatos, string sSentencia)
        {
            int registrosAfectados = 0;
            // The affected-row count is dropped; only success or failure is returned.
            bool bResultado = EjecutaSentencia(cnxBaseDatos, sSentencia, ref registrosAfectados);
            return bResultado;
        }

        public static bool EjecutaSentencia(System.Data.Common.DbConnection cnxBaseDatos, string sSentencia, ref int iRegistrosAfectados)
        {
            bool bResultado = false;
            // An empty statement returns false without touching the connection or sMensajeDeError.
            if (sSentencia != "")
            {
                System.Data.Common.DbCommand objComando = cnxBaseDatos.CreateCommand();
                objComando.CommandText = sSentencia;
                try
                {
                    cnxBaseDatos.Open();
                    System.Data.Common.DbDataReader datDR = objComando.ExecuteReader();
                    // The count comes from the reader, and for a plain SELECT ADO.NET reports -1
                    // here.
                    iRegistrosAfectados = datDR.RecordsAffected;
                    bResultado = true;
                    cnxBaseDatos.Close();
                }
                catch (System.Exception ex)
                {
                    // On any exception the count is zeroed, the text is kept for the caller, and
                    // the connection is closed.
                    iRegistrosAfectados = 0;
                    bResultado = false;
                    sMensajeDeError = ex.ToString();
                    cnxBaseDatos.Close();
                }
            }
            return bResultado;
        }
    }
}
