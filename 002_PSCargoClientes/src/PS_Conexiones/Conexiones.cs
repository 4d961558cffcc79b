using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Microsoft.Win32;
using PS_VariablesGlobales;

namespace PS_Conexiones
{
    /// <summary>
    /// Opens connections and runs SQL text through a DbProviderFactory picked from a driver code: 2
    /// OleDb, 3 SqlClient, 4 Odbc.
    /// </summary>
    public static class Conexiones
    {
        /// <summary>
        /// Establece una conexión con la base de datos del sistema, en caso de no poder establecer la conexión cnxBaseDeDatos será equivalente a null
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de conexión que se utilizará en la conexión</param>
        public static DbConnection Conexion(string sCadenaDeConexion)
        {
            DbConnection cnxBaseDeDatos;
            byte bytManejadorBD = 0;
            bytManejadorBD = DevuelveManejadorBaseDeDatos(sCadenaDeConexion);
            cnxBaseDeDatos = Conexion(sCadenaDeConexion, bytManejadorBD);
            return cnxBaseDeDatos;
        }

        /// <summary>
        /// Establece una conexión con la base de datos del sistema, en caso de no poder establecer la conexión cnxBaseDeDatos será equivalente a null
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de conexión que se utilizará en la conexión</param>
        /// <param name="bytManejadorBDEmpresas">Manejador de la base de datos</param>
        public static DbConnection Conexion(string sCadenaDeConexion, byte bytManejadorBDEmpresas)
        {
            DbConnection cnxBaseDeDatos = null;
            DbProviderFactory fabricaConexiones = null;

            // A code of 0 means unknown, so it is inferred from the prefix of the connection
            // string.
            if (bytManejadorBDEmpresas == 0)
            {
                bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(sCadenaDeConexion);
            }
            if (bytManejadorBDEmpresas == 3)
            {   //SQL
                string sNuevaCadena = "";
                string sServer = "";
                string sDataBase = "";
                string sUser = "";
                string sPass = "";

                // Rebuilds the SqlClient string by position: field 5 holds the server after a
                // 13-character prefix, fields 4 and 3 are kept whole apart from their first
                // character, and the password is everything after the first '=' in field 1. Any
                // change to the field order in the incoming string breaks this.
                string[] datosCadena = sCadenaDeConexion.Split(';');
                if (datosCadena.Length >= 6)
                {
                    sServer = datosCadena[5].Substring(13, datosCadena[5].Length - 13);
                    sDataBase = datosCadena[4].Substring(1);
                    sUser = datosCadena[3].Substring(1);
                    string[] s1 = datosCadena[1].Split(new Char[] { '=' });
                    sPass = datosCadena[1].Substring(s1[0].Length + 1);
                    sNuevaCadena = "Server=" + sServer + ";" + sDataBase + ";Persist Security Info=False;" + sUser + ";Password=" + sPass + ";";
                }
                else
                {
                    // With fewer than six fields (a trusted string) the caller's server and database
                    // are kept; only the OLE DB provider, which SqlClient does not take, is dropped.
                    DbConnectionStringBuilder cadenaSql = new DbConnectionStringBuilder();
                    cadenaSql.ConnectionString = sCadenaDeConexion;
                    cadenaSql.Remove("Provider");
                    sNuevaCadena = cadenaSql.ConnectionString;
                }

                sCadenaDeConexion = sNuevaCadena;
            }

            try
            {
                // An unknown code gives an empty invariant name, which GetFactory rejects; that
                // lands in the catch like any open failure.
                fabricaConexiones = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBDEmpresas));
                cnxBaseDeDatos = fabricaConexiones.CreateConnection();
                cnxBaseDeDatos.ConnectionString = sCadenaDeConexion;
                cnxBaseDeDatos.Open();
            }
            catch (Exception ex)
            {
                // On any failure the caller gets null and the exception text is kept in
                // sMensajeDeError; callers that use the result directly will then fail on a null
                // connection.
                if (cnxBaseDeDatos != null)
                {
                    cnxBaseDeDatos = null;
                }
                sMensajeDeError = ex.ToString();
            }
            // Recorded even when the open failed; for code 3 this is the rebuilt string, not the
            // one passed in.
            sCadenaDeConexionGlobal = sCadenaDeConexion;
            return cnxBaseDeDatos;
        }

        /// <summary>
        /// Toma la cadena de conexión y devuelve el código del manejador.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de conexión que se le envía para devolver el código del manejador</param>
        /// <returns>Devuelve el código del manejador de la base de datos</returns>
        public static byte DevuelveManejadorBaseDeDatos(string sCadenaDeConexion)
        {
            byte bytManejadorBaseDatos = 0;
            // Anything not starting with the Jet or DSN prefixes is treated as SqlClient.
            if (sCadenaDeConexion.StartsWith("Provider=Microsoft.Jet.OLEDB"))
            {
                bytManejadorBaseDatos = 2;
            }
            else
            {
                if (sCadenaDeConexion.StartsWith("DSN="))
                {
                    bytManejadorBaseDatos = 4;
                }
                else
                {
                    bytManejadorBaseDatos = 3;
                }
            }
            return bytManejadorBaseDatos;
        }

        /// <summary>
        /// Toma el código del manejador que se le pasa en la variable bytManejadorBaseDeDatos y devuelve el nombre del manejador utilizado.
        /// </summary>
        /// <param name="bytManejadorBaseDeDatos">Código del manejador de la base de datos</param>
        /// <returns>Devuelve el nombre del manejador de la base de datos</returns>
        public static string ManejadorSeleccionado(byte bytManejadorBaseDeDatos)
        {
            string sManejadorBaseDatos = "";
            switch (bytManejadorBaseDeDatos)
            {
                case 2:
                    sManejadorBaseDatos = "System.Data.OleDb";
                    break;
                case 3:
                    sManejadorBaseDatos = "System.Data.SqlClient";
                    break;
                case 4:
                    sManejadorBaseDatos = "System.Data.Odbc";
                    break;
            }
            return sManejadorBaseDatos;
        }

        /// <summary>
        /// Proporciona un Obj. tipo DataReader al realizar una consulta a base de datos
        /// </summary>
        /// <param name="cnxBaseDatos">Conexion a una base de datos.</param>
        /// <param name="sSentencia">Sentencia a ejecutar.</param>
        /// <returns>DbDataReader datos de la consulta.</returns>
        public static DbDataReader DevuelveDataReader(DbConnection cnxBaseDatos, string sSentencia)
        {
            DbDataReader iDataReader;
            DbProviderFactory fabricaConexiones = null;
            byte bytManejadorBaseDatos = 0;
            // The provider is inferred again from the open connection's string, which for
            // SqlClient is the rebuilt one starting with "Server=" and so maps back to 3.
            bytManejadorBaseDatos = DevuelveManejadorBaseDeDatos(cnxBaseDatos.ConnectionString);
            DbCommand Select;
            fabricaConexiones = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBaseDatos));
            Select = fabricaConexiones.CreateCommand();
            Select.CommandText = sSentencia;
            Select.Connection = cnxBaseDatos;
            iDataReader = Select.ExecuteReader();
            // The reader is returned still open on the connection; the caller must close it before
            // running another command on that connection.
            Select.Dispose();
            return iDataReader;
        }

        /// <summary>
        /// Proporciona un Obj. tipo DataTable al realizar una consulta a base de datos
        /// </summary>
        /// <param name="cnxBaseDatos">Conexion a una base de datos.</param>
        /// <param name="sSentencia">Sentencia a ejecutar.</param>
        /// <returns>DataTable datos de la consulta</returns>
        public static DataTable DevuelveDataTable(DbConnection cnxBaseDatos, string sSentencia)
        {
            DbDataAdapter dtaAdaptadorTabla;
            DataTable dtbTablaDatos;
            DbProviderFactory fabricaConexiones = null;
            byte bytManejadorBaseDatos = 0;
            bytManejadorBaseDatos = DevuelveManejadorBaseDeDatos(cnxBaseDatos.ConnectionString);
            DbCommand Select;
            fabricaConexiones = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBaseDatos));
            Select = fabricaConexiones.CreateCommand();
            Select.CommandText = sSentencia;
            Select.Connection = cnxBaseDatos;
            dtaAdaptadorTabla = fabricaConexiones.CreateDataAdapter();
            dtaAdaptadorTabla.SelectCommand = Select;
            dtbTablaDatos = new DataTable();
            // Fill opens and closes the connection itself only when it was closed beforehand; an
            // already open one stays open.
            dtaAdaptadorTabla.Fill(dtbTablaDatos);
            Select.Dispose();
            return dtbTablaDatos;
        }

        /// <summary>
        /// Proporciona como texto el último valor de la primera columna devuelto al realizar una consulta a base de datos
        /// </summary>
        /// <param name="cnxBaseDatos">Conexion a una base de datos.</param>
        /// <param name="sSentencia">Sentencia a ejecutar.</param>
        /// <returns>String que devuelve la consulta</returns>
        public static string DevuelveValorConSentencia(DbConnection cnxBaseDatos, string sSentencia)
        {
            DbCommand consulta = cnxBaseDatos.CreateCommand();
            consulta.CommandText = sSentencia;
            DbDataReader LectorDatos = consulta.ExecuteReader();
            string sValorDeRetorno = "";
            string sDatos = "";
            if (LectorDatos.HasRows)
            {
                // Reads every row and keeps the last one; with no rows the result is an empty
                // string.
                while (LectorDatos.Read())
                {
                    sDatos = LectorDatos.GetValue(0).ToString();
                }
                sValorDeRetorno = sDatos;
            }
            LectorDatos.Close();
            LectorDatos.Dispose();
            consulta.Dispose();
            return sValorDeRetorno;
        }

        /// <summary>
        /// Ejecuta una sentencia sql, ya sea Insert, Update o Delete e indica si se ejecutó correctamente
        /// </summary>
        /// <param name="cnxBaseDatos">Conexión a una base de datos.</param>
        /// <param name="sSentencia">Sentencia a ejecutar.</param>
        /// <returns>Booleano</returns>
        public static bool EjecutaSentencia(DbConnection cnxBaseDatos, string sSentencia)
        {
            int iRegistroAfectados = 0;
            bool booResultado = EjecutaSentencia(cnxBaseDatos, sSentencia, ref iRegistroAfectados);
            return booResultado;
        }

        /// <summary>
        /// Ejecuta un sentencia sql, ya sea Insert, Update o Delete y devuelve el numero de registros que se realizaron
        /// </summary>
        /// <param name="cnxBaseDatos">Conexión a una base de datos.</param>
        /// <param name="sSentencia">Sentencia a ejecutar.</param>
        /// <param name="iRegistrosAfectados">Integer por referencia para devolver el número de registros afectados</param>
        /// <returns>Booleano</returns>
        public static bool EjecutaSentencia(DbConnection cnxBaseDatos, string sSentencia, ref int iRegistrosAfectados)
        {
            bool booResultado = false;
            // An empty statement runs nothing and returns false.
            if (sSentencia != "")
            {
                DbCommand cmdConsulta = cnxBaseDatos.CreateCommand();
                cmdConsulta.CommandText = sSentencia;
                try
                {
                    // ExecuteReader is used for non-queries as well; RecordsAffected is read
                    // before the reader is closed.
                    DbDataReader drdLector = cmdConsulta.ExecuteReader();
                    iRegistrosAfectados = drdLector.RecordsAffected;
                    booResultado = true;
                    drdLector.Close();
                    drdLector.Dispose();
                }
                catch (Exception ex)
                {
                    // Errors are never thrown to the caller: the result is false, the count 0, and
                    // the text goes into sMensajeDeError.
                    iRegistrosAfectados = 0;
                    booResultado = false;
                    sMensajeDeError = ex.ToString();
                }
                cmdConsulta.Dispose();
            }
            return booResultado;
        }

        public static string sCadenaDeConexionGlobal = "";
        public static string sMensajeDeError = "";
    }
}
