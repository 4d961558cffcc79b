using System;
using System.Data;
using System.Data.Common;


namespace PS_Conexiones
{
    static class Conexiones
    {
        /// <summary>
        /// This holds the string from the last Conexion call, after the SQL rewrite, whether or not
        /// it opened.
        /// </summary>
        public static string sCadenaDeConexionGlobal = "";
        /// <summary>
        /// This holds the last error text. Successful calls never clear it.
        /// </summary>
        public static string sMensajeDeError = "";

        /// <summary>
        /// Conexión utilizada para todas las bases de datos del sistema
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de conexión</param>
        public static DbConnection Conexion(string sCadenaDeConexion)
        {
            byte bytManejadorBDEmpresas = 0;

            bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(sCadenaDeConexion);

            return Conexion(sCadenaDeConexion, bytManejadorBDEmpresas);
        }

        /// <summary>
        /// Conexión utilizada para todas las bases de datos del sistema
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de conexión</param>
        /// <param name="bytManejadorBDEmpresas">Motor de Datos</param>
        public static DbConnection Conexion(string sCadenaDeConexion, byte bytManejadorBDEmpresas)
        {
            string sServer = "";
            string sBaseDatos = "";
            string sUsuario = "";
            string[] sServidor;
            string sPassword;

            DbConnection cnxBaseDatos = null;
            DbProviderFactory dbFactory = null;

            // Zero means "not given", so the engine is taken from the provider prefix.
            if (bytManejadorBDEmpresas == 0)
                bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(sCadenaDeConexion);

            // For SQL the string is rebuilt from positional fields. At least six ';'-separated
            // parts are needed, and part 1 must hold the password.
            if (bytManejadorBDEmpresas == 3)
            {
                string[] sExpultado;

                sExpultado = sCadenaDeConexion.Split(';');

                if (sExpultado.Length >= 6)
                {
                    // Part 5 must be at least 13 characters long or Substring throws; this runs
                    // before the try block, so the exception reaches the caller.
                    sBaseDatos = sExpultado[5].Substring(13, sExpultado[5].Length - 13);
                    sServer = sExpultado[4].Substring(1);
                    sUsuario = sExpultado[3].Substring(1);
                    sServidor = sExpultado[1].Split('=');
                    // The password is everything after the first '=' of part 1, so an '=' inside
                    // it survives: "Pwd=a=b" splits to "Pwd","a","b", and Substring(3 + 1) gives
                    // "a=b".
                    sPassword = sExpultado[1].Substring(sServidor[0].Length + 1);

                    sCadenaDeConexion = "Server=" + sBaseDatos + ";" + sServer + ";Persist Security Info=False;" + sUsuario + ";Password=" + sPassword + ";";
                }
                else
                {
                    // With fewer than six parts (a trusted string) the caller's server and database
                    // are kept; only the OLE DB provider, which SqlClient does not take, is dropped.
                    DbConnectionStringBuilder cadenaSql = new DbConnectionStringBuilder();
                    cadenaSql.ConnectionString = sCadenaDeConexion;
                    cadenaSql.Remove("Provider");
                    sCadenaDeConexion = cadenaSql.ConnectionString;
                }
            }
            // Any failure to get the provider or open the connection ends in a null return and the
            // text in sMensajeDeError. Callers must check for null.
            try
            {
                // An unknown engine code maps to "", and GetFactory then throws, which the catch
                // below handles.
                dbFactory = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBDEmpresas));
                cnxBaseDatos = dbFactory.CreateConnection();
                cnxBaseDatos.ConnectionString = sCadenaDeConexion; 
                cnxBaseDatos.Open();                
            }

            catch (Exception Ex)
            {
                if (cnxBaseDatos != null) cnxBaseDatos = null;
                sMensajeDeError = Ex.ToString();
            }

            // This is set even when opening failed, and it holds the rebuilt string, not the one
            // passed in.
            sCadenaDeConexionGlobal = sCadenaDeConexion;
            return cnxBaseDatos;
        }

        /// <summary>
        /// Regresa el Motor de Datos basandose en el Provider de la Cadena de Conexión.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de conexión</param>
        public static byte DevuelveManejadorBaseDeDatos(string sCadenaDeConexion)
        {
            byte bytManejadorBaseDeDatos = 0;

            // The prefix match is case-sensitive. Anything that is neither Jet OLE DB nor DSN, an
            // empty string included, is treated as SQL (3).
            if (sCadenaDeConexion.StartsWith("Provider=Microsoft.Jet.OLEDB"))
                bytManejadorBaseDeDatos = 2; //Access OLE DB
            else if (sCadenaDeConexion.StartsWith("DSN="))
                bytManejadorBaseDeDatos = 4; //Access ODBC
            else
                bytManejadorBaseDeDatos = 3; //SQL

            return bytManejadorBaseDeDatos;
        }

        /// <summary>
        /// Regresa la cadena que se utiliza normalmente para crear el Proveedor para el Motor de Datos que se usará.
        /// </summary>
        /// <param name="bytManejadorBaseDeDatos">Byte que se obtiene de la funcion DevuelveManejadorBaseDeDatos.</param>
        public static string ManejadorSeleccionado(byte bytManejadorBaseDeDatos)
        {
            // An unknown code returns "".
            string sManejador = "";

            switch (bytManejadorBaseDeDatos)
            {
                case 2: //Access OLE DB
                    sManejador = "System.Data.OleDb";
                    break;
                case 3: //SQL
                    sManejador = "System.Data.SqlClient";
                    break;
                case 4: //Access ODBC
                    sManejador = "System.Data.Odbc";
                    break;
            }

            return sManejador;
        }

        /// <summary>
        /// Regresa un DataReader con la consulta realizada.
        /// </summary>
        /// <param name="cnxBaseDatos">Nombre del Objeto Conexión.</param>
        /// <param name="sSentencia">Nombre de la Sentencia para realizar la consulta.</param>
        public static DbDataReader DevuelveDataReader(DbConnection cnxBaseDatos, string sSentencia)
        {
            DbDataReader daBaseDatos;

            DbProviderFactory dbFactory = null;
           
            byte bytManejadorBDEmpresas = 0;

            // The factory is chosen again from the connection's own string, so this works with any
            // connection made by Conexion.
            bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(cnxBaseDatos.ConnectionString);

            dbFactory = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBDEmpresas));

            DbCommand cmdBaseDatos = dbFactory.CreateCommand();
            cmdBaseDatos.CommandText = sSentencia;
            cmdBaseDatos.Connection = cnxBaseDatos;

            // The reader outlives the disposed command. The caller owns it and must close it
            // before the connection runs another command.
            daBaseDatos = cmdBaseDatos.ExecuteReader();
            cmdBaseDatos.Dispose();
            return daBaseDatos;

        }

        /// <summary>
        /// Regresa un DataTable con el resultado realizado desde un objeto de Conexión.
        /// </summary>
        /// <param name="cnxBaseDatos">Nombre del Objeto Conexión.</param>
        /// <param name="sSentencia">Nombre de la Sentencia para realizar el resultado.</param>
        public static DataTable DevuelveDataTable(DbConnection cnxBaseDatos, string sSentencia)
        {
            DbDataAdapter daBaseDatos;
            DataTable dtbtDatosBase;
            DbProviderFactory dbFactory = null;

            byte bytManejadorBDEmpresas = 0;

            bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(cnxBaseDatos.ConnectionString);
            dbFactory = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBDEmpresas));

            DbCommand cmdBaseDatos = dbFactory.CreateCommand();
            cmdBaseDatos.CommandText = sSentencia;
            cmdBaseDatos.Connection = cnxBaseDatos;

            daBaseDatos = dbFactory.CreateDataAdapter();
            daBaseDatos.SelectCommand = cmdBaseDatos;

            dtbtDatosBase = new DataTable();
            daBaseDatos.Fill(dtbtDatosBase);

            cmdBaseDatos.Dispose();
            return dtbtDatosBase;
        }

        /// <summary>
        /// Regresa un valor con la primera columna del primer registro de un SELECT
        /// </summary>
        /// <param name="cnxBaseDatos">DbConnecion (conexion a base de datos)</param>
        /// <param name="sSentencia">sentencia dbcommand</param>
        public static string DevuelveValorConSentencia(DbConnection cnxBaseDatos, string sSentencia)
        {
            DbCommand cmdBaseDatos = cnxBaseDatos.CreateCommand();
            cmdBaseDatos.CommandText = sSentencia;
            DbDataReader drConsultaSQL = cmdBaseDatos.ExecuteReader();
            string sValorRegresado;
            string sCadenaAux = "";
            sValorRegresado = "";
            if (drConsultaSQL.HasRows)
            {
                // Every row is read and only the last one's first column is kept. No rows gives
                // "", and a DBNull value also gives "".
                while (drConsultaSQL.Read())
                {
                    sValorRegresado = drConsultaSQL.GetValue(0).ToString();
                }
                sCadenaAux = sValorRegresado;
            }
            drConsultaSQL.Close();
            drConsultaSQL.Dispose();
            cmdBaseDatos.Dispose();
            return sCadenaAux;
        }

        /// <summary>
        /// Regresa un valor indicando si la ejecución de una sentencia para actualizar o insertar datos pudo realizarse o no. 
        /// La sentencia solo aplica para actualizar o insertar.
        /// </summary>
        /// <param name="cnxBaseDatos">Nombre del Objeto Conexión.</param>
        /// <param name="sSentencia">Nombre de la Sentencia para realizar la consulta.</param>
        public static bool EjecutaSentencia(DbConnection cnxBaseDatos, string sSentencia)
        {
            // The affected-row count is discarded.
            int x = 0;
            bool continuar = EjecutaSentencia(cnxBaseDatos, sSentencia, ref x);

            return continuar;
        }

        /// <summary>
        /// Regresa un valor indicando si la ejecución de una sentencia para actualizar o insertar datos pudo realizarse o no. 
        /// La sentencia solo aplica para actualizar o insertar.
        /// </summary>
        /// <param name="cnxBaseDatos">Nombre del Objeto Conexión.</param>
        /// <param name="sSentencia">Nombre de la Sentencia para realizar la consulta.</param>
        public static bool EjecutaSentencia(DbConnection cnxBaseDatos, string sSentencia, ref int iRegistrosAfectados)
        {
            // An empty statement returns false and leaves sMensajeDeError and the count untouched.
            if (sSentencia != "")
            {
                DbCommand dbCommand = cnxBaseDatos.CreateCommand();
                dbCommand.CommandText = sSentencia;

                try
                {
                    DbDataReader dbDataReader = dbCommand.ExecuteReader();
                    iRegistrosAfectados = dbDataReader.RecordsAffected;
                    dbDataReader.Close();
                    dbDataReader.Dispose();

                    return true;
                }

                catch (Exception ex)
                {
                    // Any exception yields false with a count of 0, and the full exception text
                    // goes to sMensajeDeError.
                    iRegistrosAfectados = 0;
                    sMensajeDeError = ex.ToString();
                    return false;
                }
                finally
                {
                    dbCommand.Dispose();
                }
            }
            return false;
        }
    }
}
