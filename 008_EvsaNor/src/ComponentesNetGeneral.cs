using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Security.Cryptography;
using System.IO;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using Ionic.Zip;
using LansaNixDLL;
using System.Data.Common;
using System.Data;
using System.Collections;

namespace EvsaNor
{
    /// <summary>
    /// Utilerias generales de acceso a datos y archivos
    /// </summary>    
    public class ComponentesNetGeneral
    {
        /// <summary>
        /// Variables compartidas entre los metodos
        /// </summary>
        public static int contador, id, caso;        
        /// <summary>
        /// Several methods write their results into these statics as well as returning them, so a
        /// later call overwrites what an earlier one left. For example, IncrementaId and
        /// ObtieneIntIdParaComboBox both set id.
        /// </summary>
        public static string dato, seleccion, numero, datoconsultado, idBusqueda;        

        /// <summary>
        /// Reservado para la prueba de conexion; no realiza ninguna operacion
        /// </summary>
        /// <param name="CadenaDeConexion">cadena de conexion</param>
        /// <param name="operacion">operacion solicitada</param>
        public void AbreCierraPruebaConexion(string CadenaDeConexion, int operacion)
        {
        }

        /// <summary>
        /// OBTIENE EL DSN DE LA EMPRESA
        /// </summary>
        /// <param name="DSN">DATA SOURCE NAME</param>
        /// <param name="valor">NUMERO DE EMPRESA</param>
        /// <param name="AppPath">RUTA DE LA BASE DE DATOS</param>
        /// <param name="tipoconexion">DELFIN 32 O 64</param>
        /// <returns>DSN</returns>       
        public static string ObtieneDSN(string DSN, string valor, string AppPath, string tipoconexion)
        {
            DbConnection Conexion = DbProviderFactories.GetFactory(ManejadorSeleccionado(DevuelveManejadorBaseDeDatos(System.Configuration.ConfigurationManager.AppSettings["Delfin"]))).CreateConnection();
            Conexion.ConnectionString = System.Configuration.ConfigurationManager.AppSettings["Delfin"];
            string sentencia;
            // The column name comes from tipoconexion, and valor is pasted as a literal, so it
            // must be a valid NUM_EMP number.
            sentencia = "SELECT " + tipoconexion + " FROM tblEmpresas WHERE NUM_EMP = " + valor;
            DbCommand comando = Conexion.CreateCommand();
            comando.CommandText = sentencia;
            Conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            // With several rows the last one wins. With none, the DSN passed in is returned
            // unchanged.
            while (lectura.Read())
            {
                // A NULL column turns into "" through DBNull.ToString.
                DSN = (lectura.GetValue(0)).ToString();
            }
            Conexion.Close();
            return DSN;
        }

        /// <summary>
        /// Metodo que obtiene los DSN de MySQL del usuario
        /// </summary>
        /// <returns>RETORNA LISTA CON EL ID DE LOS DSN</returns>        
        public static SortedList ObtieneDSNs()
        {
            SortedList arrayDSN = new SortedList();

            RegistryKey rkCU = Registry.CurrentUser;
            RegistryKey rksw = rkCU.OpenSubKey("Software", false);
            if (rksw != null)
            {
                RegistryKey rkodbc = rksw.OpenSubKey("ODBC", false);
                if (rkodbc != null)
                {
                    RegistryKey rkodbcc = rkodbc.OpenSubKey("ODBC.INI", false);
                    if (rkodbcc != null)
                    {
                        RegistryKey rkodbccds = rkodbcc.OpenSubKey("ODBC Data Sources", false);
                        if (rkodbccds != null)
                        {
                            //Se recorren todos los dsn del equipo 
                            string[] c = rkodbccds.GetValueNames();
                            foreach (string clave in c)
                            {
                                // Only DSNs whose driver path passes mysql(clave) are listed,
                                // keyed by DSN name. Registry value names are unique, so
                                // SortedList.Add does not meet a duplicate key.
                                if (mysql(clave))
                                {
                                    arrayDSN.Add(clave, DataSourceType.User);
                                }
                            }
                        }
                        // Close sits outside the null check above, so the empty catch absorbs the
                        // exception when the data source key was not found.
                        try
                        {
                            rkodbccds.Close();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return arrayDSN;
        }

        /// <summary>
        /// Metodo que verifica si hay contenido en la Tabla de Datos
        /// </summary>
        /// <param name="sentencia">sentencia de SQL para llenar tabla</param>
        /// <param name="conexion">conexion a la tabla que se desea llenar</param>
        /// <param name="tabla">tabla en cuestion</param>
        /// <param name="TablaDeDatos">tabla que se desea verificar su contenido</param>
        /// <returns>retorna una tabla de datos con o vacia</returns>        
        public static DataTable VerificaContenidoTablaDeDatos(string sentencia, DbConnection conexion, string tabla, DataTable TablaDeDatos)
        {
            string muestreo;
            string sql = "SELECT COUNT( * ) FROM " + tabla;
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = sql;
            // conexion must arrive closed, because Open throws InvalidOperationException on an
            // open connection. It is closed again before the fill so the adapter can open it
            // itself.
            conexion.Open();
            DbDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                muestreo = (resultado.GetValue(0)).ToString();
                ComponentesNetGeneral.contador = System.Convert.ToInt32(muestreo);
            }
            conexion.Close();
            // On zero the caller's table is returned as it came in. Otherwise it is replaced by a
            // freshly filled one.
            if (ComponentesNetGeneral.contador == 0)
            {
                System.Windows.Forms.MessageBox.Show("No Hay Datos En La Tabla " + tabla);
                return TablaDeDatos;
            }
            else
            {
                #region LLENADO DE TABLA
                TablaDeDatos = ObtieneDatosParaDataTable(sentencia, conexion);
                #endregion
                return TablaDeDatos;
            }
        }

        /// <summary>
        /// Devuelve la consulta de una determinada tabla
        /// </summary>
        /// <param name="sentencia">Consulta a Realizar</param>
        /// <param name="conexion">Cadena de Conexion</param>
        /// <returns>Tipo DataTable</returns>
        public static DataTable ObtieneDatosParaDataTable(string sentencia, DbConnection conexion)
        {
            DbProviderFactory factory = null;
            byte Manejadorconexion = 0;
            // The factory is chosen from the connection string prefix, not from the runtime type
            // of conexion, so the two must agree for the command to accept this connection.
            Manejadorconexion = DevuelveManejadorBaseDeDatos(conexion.ConnectionString);
            factory = DbProviderFactories.GetFactory(ManejadorSeleccionado(Manejadorconexion));

            DbCommand cmd = factory.CreateCommand();
            cmd.CommandText = sentencia;
            cmd.Connection = conexion;
            DbDataAdapter adapter = factory.CreateDataAdapter();
            adapter.SelectCommand = cmd;
            DataTable table = new DataTable();
            // Fill opens a closed connection and closes it again afterwards, so conexion is left
            // in the state it arrived in.
            adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// Obtiene el codigo de la columna inicial en el combo box
        /// </summary>
        /// <param name="buscado">campo buscado</param>
        /// <param name="tabla">tabla de la B.D.</param>
        /// <param name="condicion">condicion para buscar</param>
        /// <param name="valor">valor de la condicion</param>
        /// <param name="conexion">cadena de conexion</param>
        /// <returns>devuelve codigo de la columna inicial del combo box en int</returns>        
        public static int ObtieneIntIdParaComboBox(string buscado, string tabla, string condicion, string valor, DbConnection conexion)
        {
            string comandosql;
            DbCommand comando = conexion.CreateCommand();
            // Only valor is bound as a parameter. buscado, tabla and condicion are pasted in as
            // SQL text, so they must be valid identifiers.
            comandosql = "SELECT " + buscado + " FROM " + tabla + " WHERE " + condicion + " = " + AgregaParametroValor(comando, valor);
            comando.CommandText = comandosql;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            // id is reset to 0, so no matching row returns 0. With several rows the last one wins.
            // A NULL value reads as "", which Convert.ToInt32 rejects with FormatException.
            id = 0;
            while (lectura.Read())
            {
                numero = (lectura.GetValue(0)).ToString();
                id = System.Convert.ToInt32(numero);
            }
            conexion.Close();
            return id;
        }

        /// <summary>
        /// Obtiene el codigo de la columna inicial en el combo box
        /// </summary>
        /// <param name="buscado">campo buscado</param>
        /// <param name="tabla">tabla de la B.D.</param>
        /// <param name="condicion">condicion para buscar</param>
        /// <param name="valor">valor de la condicion</param>
        /// <param name="conexion">cadena de conexion</param>
        /// <returns>devuelve codigo de la columna inicial del combo box en string</returns>        
        public static string ObtieneStringIdParaComboBox(string buscado, string tabla, string condicion, string valor, DbConnection conexion)
        {
            string comandosql;
            DbCommand comando = conexion.CreateCommand();
            comandosql = "SELECT " + buscado + " FROM " + tabla + " WHERE " + condicion + " = " + AgregaParametroValor(comando, valor);
            comando.CommandText = comandosql;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            numero = "";
            while (lectura.Read())
            {
                numero = (lectura.GetValue(0)).ToString();
            }
            conexion.Close();
            return numero;
        }

        /// <summary>
        /// Obtiene el dato de la columna inicial en el combo box
        /// </summary>
        /// <param name="buscado">campo buscado</param>
        /// <param name="tabla">tabla de la B.D.</param>
        /// <param name="condicion">condicion para buscar</param>
        /// <param name="valor">valor de la condicion</param>
        /// <param name="conexion">cadena de conexion</param>
        /// <returns>devuelve dato de la columna inicial del combo box en string</returns>        
        public static string ObtieneDatoParaComboBox(string buscado, string tabla, string condicion, string valor, DbConnection conexion)
        {
            string comandosql;
            DbCommand comando = conexion.CreateCommand();
            comandosql = "SELECT " + buscado + " FROM " + tabla + " WHERE " + condicion + " = " + AgregaParametroValor(comando, valor);
            comando.CommandText = comandosql;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            dato = "";
            while (lectura.Read())
            {
                dato = (lectura.GetValue(0)).ToString();
            }
            conexion.Close();
            return dato;
        }        

        /// <summary>
        /// Sentencia mediante la cual se incrementa el ID de una tabla determinada
        /// </summary>
        /// <param name="tabla">Tabla de la BD</param>
        /// <param name="parametroid">ID incrementado en Tabla</param>
        /// <param name="conexion">conexion a la BD</param>
        /// <returns></returns>        
        public static int IncrementaId(string tabla, string parametroid, DbConnection conexion)
        {
            string cadena;
            cadena = "SELECT MAX(" + parametroid + ")  FROM " + tabla;
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = cadena;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            while (lectura.Read())
            {
                // An empty table gives NULL for MAX, which is read as 0, so the first id handed
                // out is 1.
                id = lectura.IsDBNull(0) ? 0 : System.Convert.ToInt32(lectura.GetValue(0));
            }
            conexion.Close();
            // The result is one above the current maximum, so a MAX of 41 returns 42.
            id = id + 1;
            return id;
        }

        /// <summary>
        /// Para devolver la sentencia que devuelve todos los campos de un tbl
        /// </summary>
        /// <param name="tabla">Tabla de la BD</param>        
        /// <returns></returns>        
        public static string SentenciaQueTraeTodoLosDatostbl(string tabla)
        {
            seleccion = "SELECT * FROM " + tabla;
            return seleccion;
        }

        /// <summary>
        /// metodo para buscar el archivo de la base de datos del ADO
        /// </summary>
        /// <param name="filtro">extensión del filtro que desee buscar</param>
        /// <param name="ruta">ruta en donde se encuentra el archivo</param>
        /// <param name="cuadroDeTexto">recibe el cuadro de texto donde se va a depositar el path</param>        
        public static void BuscarArchivo(int filtro, int ruta, System.Windows.Forms.TextBox cuadroDeTexto)
        {
            // filtro must be 0 to 2 and ruta 0 or 1. Other values throw IndexOutOfRangeException.
            string[] s = new string[3];
            string[] ss = new string[2];
            s[0] = "Todos los Archivos| *.*";
            s[1] = "Archivo de Texto| *.txt";
            // The image entry carries a second "all files" option after the image extensions.
            s[2] = "Archivos de Imagen |*.gif;*.jpg;*.jpeg;*.jpe;*.jfif;*.png;*.bmp;*.dib;*.wmf;*.art;*.ico" + "| Todos los Archivos | *.* ";
            ss[0] = "c:\\";
            // A bare "\\" means the root of the current drive.
            ss[1] = "\\";

            OpenFileDialog buscar = new OpenFileDialog();
            buscar.Title = "Elegir el archivo deseado";
            buscar.InitialDirectory = ss[ruta];
            buscar.Filter = s[filtro];
            buscar.RestoreDirectory = true;
            if (buscar.ShowDialog() == DialogResult.OK)
            {
                cuadroDeTexto.Text = buscar.FileName;
            }
        }

        /// <summary>
        /// Muestra y busca archivos en carpetas
        /// </summary>
        /// <param name="cuadroDeTexto"></param>        
        public static void BuscarCarpeta(TextBox cuadroDeTexto)
        {
            FolderBrowserDialog buscarCarpeta = new FolderBrowserDialog();
            if (buscarCarpeta.ShowDialog() == DialogResult.OK)
            {
                cuadroDeTexto.Text = buscarCarpeta.SelectedPath;
            }
        }

        /// <summary>
        /// Metodo para contar el número de registros de una tabla con una determinada condición
        /// </summary>
        /// <param name="valor">valor que se busca en la condicion</param>
        /// <param name="tabla">tabla de la BD</param>
        /// <param name="valorbuscado">valorbuscado en la tabla</param>
        /// <param name="condicion">condicion de busqueda</param>
        /// <param name="conexion">direccion donde se encuentra ubicada la base de datos y le nombre de la tabla</param>
        /// <returns>regrese el total de registros en base a la condición, de no encontrar el registro devuelve 0</returns>        
        public static int CuentaRegistroEnUnaColumna(string valor, string tabla, string valorbuscado, string condicion, DbConnection conexion)
        {
            DbCommand comando = conexion.CreateCommand();
            // COUNT on a column skips rows where that column is NULL.
            comando.CommandText = "SELECT COUNT(" + valorbuscado + ") FROM " + tabla + " WHERE " + condicion + "= " + AgregaParametroValor(comando, valor);
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            while (lectura.Read())
            {
                seleccion = (lectura.GetValue(0)).ToString();
            }
            conexion.Close();
            caso = Convert.ToInt32(seleccion);
            return caso;
        }

        /// <summary>
        /// metodo para reemplazar una cadena
        /// </summary>
        /// <param name="cadenaOriginal">cadena original</param>
        /// <param name="cadenaBuscada">cadena a buscar</param>
        /// <param name="cadenaReemplazante">cadena remplazante</param>
        /// <returns>regrese una cadena con los remplazos</returns>        
        public static string ReemplazarCadena(string cadenaOriginal, string cadenaBuscada, string cadenaReemplazante)
        {
            string resultado = cadenaOriginal;
            // String.Replace throws on a null or empty cadenaBuscada.
            resultado = resultado.Replace(cadenaBuscada, cadenaReemplazante);
            return resultado;
        }

        
        /// <summary>
        /// Obtiene registros a cuenta con varias condiciones
        /// </summary>
        /// <param name="sentencia">la sentencia que cuenta los registros con la condiciones</param>
        /// <param name="conexion">direccion del archivo que se enlaza a la hoja de calculo</param>
        /// <returns>regrese el total de registros en base a la condición, de no encontrar el registro devuelve 0</returns>        
        public static int CuentaRegistroConVariasCondiciones(string sentencia, DbConnection conexion)
        {
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = sentencia;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            while (lectura.Read())
            {
                seleccion = (lectura.GetValue(0)).ToString();
            }
            conexion.Close();
            // The statement must return at least one row. The first column of the last row is
            // converted.
            caso = Convert.ToInt32(seleccion);
            return caso;
        }

        /// <summary>
        /// Metodo para obtener la información a través de OLE DB
        /// </summary>
        /// <param name="sentencia">sentencia de la consulta de las condiciones</param>
        /// <param name="conexion">dirección del archivo a enlazar</param>
        /// <returns>metodo donde por cada registro encontrado en base al select, cargue la tabla de solo los campos seleccionados por el usuario y regresarlos en un tipo de dato DataTable</returns>        
        public static DataTable ObtieneDatosParaDataTableDelfin(string sentencia, DbConnection conexion)
        {
            DbProviderFactory factory = null;
            factory = DbProviderFactories.GetFactory(ManejadorSeleccionado(DevuelveManejadorBaseDeDatos(conexion.ConnectionString)));

            DbCommand cmd = factory.CreateCommand();
            cmd.CommandText = sentencia;
            cmd.Connection = conexion;
            DbDataAdapter adapter = factory.CreateDataAdapter();
            adapter.SelectCommand = cmd;
            DataTable table = new DataTable();
            adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// Función para validar el usuario y la contraseña ingresada.
        /// </summary>
        /// <param name="usuario">Nombre del usuario</param>
        /// <param name="contrasena">Contraseña del Usuario</param>
        /// <param name="conexion">utilisamemos el OLE DB para enlazar el Password y el Usuario, tomandolos de la tabla de usuarios.</param>
        /// <returns>regresa verdadero si es correcta la información y false en caso de que exista algún error</returns>        
        public static bool ValidarUsuarioYContrasena(string usuario, string contrasena, DbConnection conexion)
        {
            //variables
            string sentencia, pass;
            SqlConnection Conexion2 = null;
            bool esOdbc = false;

            //atando la sentencia
            sentencia = "SELECT COD_USU, PASS1_USU, ESTATUS, TIP_USU FROM tblusuarios WHERE COD_USU=";

            //buscando el formato de la conexion
            DbProviderFactory factory = null;
            // The provider is detected by substring anywhere in the string, and the order matters.
            // A string holding "DSN=" goes ODBC even if it also holds "Password=". This is a
            // looser rule than DevuelveManejadorBaseDeDatos, which only looks at the prefix.
            if (conexion.ConnectionString.IndexOf("DSN=") >= 0)
            {
                factory = DbProviderFactories.GetFactory("System.Data.Odbc");
                esOdbc = true;
            }
            else if (conexion.ConnectionString.IndexOf("Password=") >= 0)
            {
                factory = DbProviderFactories.GetFactory("System.Data.SqlClient");
                // Parsing through DbConnectionStringBuilder and removing the Provider keyword lets
                // an OLE DB style string be reused, because SqlConnection rejects that keyword.
                DbConnectionStringBuilder cadenaSql = new DbConnectionStringBuilder();
                cadenaSql.ConnectionString = conexion.ConnectionString;
                cadenaSql.Remove("Provider");
                Conexion2 = new SqlConnection(cadenaSql.ConnectionString);
            }
            else if (conexion.ConnectionString.IndexOf("Pwd=") >= 0)
            {
                factory = DbProviderFactories.GetFactory("System.Data.SqlClient");
                // Only the text from "Pwd=" onward is kept. "Server=s;Uid=u;Pwd=p" becomes
                // "Pwd=p".
                Conexion2 = new SqlConnection(conexion.ConnectionString.Substring(conexion.ConnectionString.IndexOf("Pwd=")));
            }
            else
            {
                factory = DbProviderFactories.GetFactory("System.Data.SqlClient");
                Conexion2 = new SqlConnection(conexion.ConnectionString);
            }

            DbCommand cmd = factory.CreateCommand();
            // ODBC binds parameters by position with "?", while SqlClient binds by the name
            // "@usuario" set below.
            cmd.CommandText = sentencia + (esOdbc ? "?" : "@usuario");
            DbParameter parametro = cmd.CreateParameter();
            parametro.ParameterName = "@usuario";
            parametro.Value = usuario ?? "";
            cmd.Parameters.Add(parametro);
            if (esOdbc)
                cmd.Connection = conexion;
            else
                cmd.Connection = Conexion2;
            DbDataAdapter adapter = factory.CreateDataAdapter();
            adapter.SelectCommand = cmd;
            DataTable table = new DataTable();
            adapter.Fill(table);
            //verificacion del usuario ingregado
            if (table.Rows.Count == 0)
            {
                MessageBox.Show("El usuario no existe");
                return false;
            }
            //verificacion de de contraseña
            pass = Base64Decode(table.Rows[0]["PASS1_USU"].ToString());
            if (pass != contrasena)
            {
                MessageBox.Show("Contraseña incorrecta");
                return false;
            }
            // These ESTATUS and TIP_USU values are tested only after the password matches, so a
            // wrong password always reports "Contraseña incorrecta" first.
            if (System.Convert.ToInt32(table.Rows[0]["ESTATUS"]) == 9 || System.Convert.ToInt32(table.Rows[0]["TIP_USU"]) == 4 || System.Convert.ToInt32(table.Rows[0]["TIP_USU"]) == 5)
            {
                MessageBox.Show("El usuario no tiene acceso a la aplicación");
                return false;
            }
            else
                return true;
        }
        
        /// <summary>
        /// invoca a la función que lee el archivo del INI de DELFIN BASE
        /// </summary>
        /// <param name="encabezado">tabla donde se ubicarán los datos</param>
        /// <param name="campo">campo específico de la tabla</param>
        /// <param name="Path">path donde se encuentra el archivo</param>
        /// <returns>regrese la lectura del archivo</returns>
        public static string LeerArchivoINI(string encabezado, string campo, string Path)
        {
            string cadena = "                                                                                                                                                                                                                                                                ";
            int bufferDeLectura = 0;
            string NombreDelArchivo = "";
            string retornaValorEnString = "";
            cadena = Environment.GetFolderPath(Environment.SpecialFolder.System);
            StringBuilder almacenaCadena = new StringBuilder(cadena);
            //Se requiere para operaciones de Win32
            almacenaCadena.EnsureCapacity(255);
            NombreDelArchivo = Path + "\\DELFIN.INI";
            // The size of 255 matches the capacity ensured above, and the returned count excludes
            // the terminating null. A missing key yields the default "(error)", which is 7
            // characters.
            bufferDeLectura = GetPrivateProfileString(encabezado, campo, "(error)", almacenaCadena, 255, NombreDelArchivo);
            cadena = almacenaCadena.ToString();
            // The buffer was seeded with other text, so it is cut to the length the API reports.
            retornaValorEnString = cadena.Substring(0, bufferDeLectura);
            return retornaValorEnString;
        }

        /// <summary>
        /// Invoca la función que se encarga de escribir en el archivo del INI
        /// </summary>
        /// <param name="encabezado">tabla donde se ubicarán los datos</param>
        /// <param name="campo">campo específico de la tabla</param>
        /// <param name="valor">valor que será escrito en la variable dentro del INI</param>  
        /// <param name="Path">path donde se encuentra el archivo</param>
        public static void EscribirArchivoINI(string encabezado, string campo, string valor, string Path)
        {
            string NombreDelArchivo = "";
            NombreDelArchivo = Path + "\\DELFIN.INI";
            // With a null valor, WritePrivateProfileString deletes the key, and with a null campo
            // it deletes the whole section. The return value is ignored.
            WritePrivateProfileString(encabezado, campo, valor, NombreDelArchivo);
        }

        #region INTERFACES PARA DLL DEL INI
        /// <summary>
        /// Without a CharSet these bind to the ANSI ("A") entry points.
        /// </summary>
        [DllImport("kernel32")]  //Vincula la libreria kernel32  
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]  //Vincula la libreria kernel32  
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("user32")]
        public static extern int WinHelp(int hwnd, string lpHelpFile, int wCommand, int dwData);
        #endregion
        
        /// <summary>
        /// Devuelve la consulta de una determinada tabla en O.L.E.
        /// </summary>
        /// <param name="buscado">columna del campo que se buscara, id el la columna</param>
        /// <param name="tabla">tabla donde esta el campo que se buscará</param>
        /// <param name="condicion">condición a evaluar</param>
        /// <param name="valor">valor de la condición</param>
        /// <param name="conexion">conexion a la BD</param>
        /// <returns>dato encontrado en string</returns>
        public static string ObtieneDatoOLE(string buscado, string tabla, string condicion, int valor, DbConnection conexion)
        {
            string comandosql;
            comandosql = "SELECT " + buscado + " FROM " + tabla + " WHERE " + condicion + " = " + valor;
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = comandosql;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            dato = "";
            while (lectura.Read())
            {
                dato = (lectura.GetValue(0)).ToString().ToString();
            }
            conexion.Close();
            return dato;
        }

        /// <summary>
        /// Metodo para buscar registros en OLE
        /// </summary>
        /// <param name="sentencia">sentencia que cuenta los registros en base a la condición</param>
        /// <param name="conexion">conexión a la tabla</param>
        /// <returns>regresa el total de registros en string</returns>
        public static string CuentaRegistrosOLE(string sentencia, DbConnection conexion)
        {
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = sentencia;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            while (lectura.Read())
            {
                // With no rows, dato keeps whatever an earlier call left in it.
                dato = (lectura.GetValue(0)).ToString();
            }
            conexion.Close();
            return dato;
        }

        
        /// <summary>
        /// Metodo para recuperar un dato con una sentencia de SQL
        /// </summary>
        /// <param name="sentencia">sentencia de SQL</param>
        /// <param name="conexion">conexion de la BD</param>
        /// <returns></returns>
        public static string BuscaRegistroConVariasCondiciones(string sentencia, DbConnection conexion)
        {
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = sentencia;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            // Reset so an empty result returns "". Calling Close a second time on a closed
            // connection does nothing.
            datoconsultado = "";
            if (lectura.HasRows == true)
            {
                while (lectura.Read())
                {
                    seleccion = (lectura.GetValue(0)).ToString();
                }
                conexion.Close();
                datoconsultado = seleccion;
            }
            conexion.Close();
            return datoconsultado;
        }

        /// <summary>
        /// Metodo para recuperar un dato con una sentencia de SQL En OLE DB.
        /// </summary>
        /// <param name="sentencia">sentencia de SQL</param>
        /// <param name="conexion">conexion de la BD</param>
        /// <returns></returns>
        public static string BuscaRegistroConVariasCondicionesOLE(string sentencia, DbConnection conexion)
        {
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = sentencia;
            conexion.Open();
            DbDataReader lectura = comando.ExecuteReader();
            datoconsultado = "";
            if (lectura.HasRows == true)
            {
                while (lectura.Read())
                {
                    seleccion = (lectura.GetValue(0)).ToString();
                }
                conexion.Close();
                datoconsultado = seleccion;
            }
            conexion.Close();
            return datoconsultado;
        }

        /// <summary>
        /// Metodo para validar la clave de registro de ZCONFIG_VENTAS
        /// </summary>
        /// <param name="clave">parámetro que se ingresa</param>
        /// <returns></returns>
        public static bool ValidaClaveDeRegistro(string clave)
        {
            string registropersonal = "";
            //Se buscan los registros en el registro
            RegistryKey local = Registry.LocalMachine;
            // The key is opened writable, so the process needs write access to this HKLM key, not
            // just read access.
            RegistryKey registro = local.OpenSubKey("Software\\ZConfig\\Signature", true);
            //se convierte a string el valor que tiene el registro
            string auxiliarregistropersonal = System.Convert.ToString(registro.GetValue("TrackID"));
            if (auxiliarregistropersonal.Length == 0)
            {
                MessageBox.Show("La clave no es válida");
            }
            else
            {
                // The loop takes two-character pairs at positions 8, 6, 4, 2 and 0, reads each as
                // a decimal number and appends it as a character. "6566676869" yields "EDCBA".
                // TrackID needs at least 10 digits: shorter text throws
                // ArgumentOutOfRangeException, and non-digits throw FormatException.
                for (int destracking = 9; destracking >= 1; destracking -= 2)
                {
                    registropersonal = registropersonal + (char)System.Convert.ToInt32(auxiliarregistropersonal.Substring(destracking - 1, 2));
                }
            }
            if (clave == registropersonal)
                return true;
            else
                return false;

        }

        #region COMPRIMIR ARCHIVOS

        /// <summary>
        /// Comprime un archivo
        /// </summary>
        /// <param name="carpeta">path de donde quieres que se comprima</param>
        /// <param name="nombre">NOMBRE DEL ARCHIVO A COMPRIMIR</param>
        /// <param name="nombrezip">nOMBRE DEL ARCHIVO f COMPRIMIDO</param>
        public static void ComprimeArchivo(string carpeta, string nombre, string nombrezip)
        {
            ZipFile compresor = new ZipFile();
            // The empty directory name puts the entry at the root of the archive.
            compresor.AddFile(carpeta + "\\" + nombre, "");
            compresor.Save(carpeta + "\\" + nombrezip + ".zip");
        }

        /// <summary>
        /// Busca la opción del ODBC8 en los DSN existentes en el sistema
        /// </summary>
        /// <param name="clave"></param>
        /// <returns>regresa un true si esta el DSN de MySQL</returns>
        public static bool mysql(string clave)
        {
            bool control = false;
            //se busca la ruta de ODBC del equipo
            RegistryKey local = Registry.CurrentUser;
            // The DSN subkey is opened writable, so write access to it under HKCU is required.
            RegistryKey registro = local.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\" + clave, true);
            //se convierte a string el valor que tiene el registro
            string driver = System.Convert.ToString(registro.GetValue("Driver"));
            string linea1 = driver;
            // A driver path counts as this kind of DSN when any component longer than six
            // characters starts with "myodbc", matched case-sensitively. "...\myodbc8w.dll"
            // matches, and a component of exactly "myodbc" does not.
            string[] arreglodriver = linea1.Split('\\');
            int contador;
            // The loop does not stop at the first match. The result only records whether any
            // component matched.
            for (contador = (arreglodriver.Length); contador > 0; contador--)
            {
                if (arreglodriver[contador - 1].Length > 6 && arreglodriver[contador - 1].Substring(0, 6) == "myodbc")
                {
                    control = true;
                }
            }
            return control;
        }

        /// <summary>
        /// Returns the index of the first row whose field, compared as text, equals valorBuscado.
        /// With no match it returns Rows.Count, so three rows with no match give 3.
        /// </summary>
        public static int ObtienePosicionEnTabla(DataTable tablaDeDatos, string campoABuscar, string valorBuscado)
        {
            int posicion = 0;
            for (int i = 0; i < tablaDeDatos.Rows.Count; i++)
            {
                if (tablaDeDatos.Rows[i][campoABuscar].ToString() == valorBuscado)
                    return posicion;
                posicion++;
            }
            return posicion;
        }

        #endregion

        #region DESCOMPRIMIR ARCHIVOS
        /// <summary>
        /// Descomprime un archivo
        /// </summary>
        /// <param name="archivo">nombre del archivo a descomprimir</param>
        /// <param name="path">path donde se guardarán los archivos descomprimidos</param>        
        public static void Descomprime(string archivo, string path)
        {
            // path and archivo are joined without a separator, so path must end with one, as in
            // "C:\tmp\" + "a.zip".
            ZipFile sourceZip = ZipFile.Read(path + archivo);
            {
                // here, we extract every entry, but we could extract based on entry name, size, date, etc. 
                string raiz = Path.GetFullPath(Path.Combine(path, ".")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

                foreach (ZipEntry ZEntry in sourceZip)
                {
                    // Each entry name is resolved against the extraction root, and entries that
                    // resolve outside it (for example "..\x") are skipped.
                    string destino = Path.GetFullPath(Path.Combine(raiz, ZEntry.FileName));
                    // raiz ends with a separator, so a sibling folder such as C:\datos2 does not
                    // pass as inside C:\datos. The comparison ignores case, as Windows paths do.
                    if (!destino.StartsWith(raiz, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // Método "Extract", pasándole dos parámetros, el nombre del fichero extraído y la   
                    // acción que tendrá lugar cuando exista el archivo anterior, en este caso sobreescritura   
                    ZEntry.Extract(path, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }

        #endregion

        /// <summary>
        /// invoca un formulario donde se busca el contenido de la sentencia
        /// </summary>
        /// <param name="sentencia">sentencia de SQL</param>
        /// <param name="conexion">conexion de la bd</param>
        /// <returns></returns>        
        public static string CuadroBusqueda(string sentencia, DbConnection conexion)
        {
            FrmBusqueda formulario = new FrmBusqueda(sentencia, conexion);
            formulario.ShowDialog();
            // idBusqueda is not reset before the dialog, so the value returned is whatever the
            // shared field holds once the dialog closes.
            return idBusqueda;
        }

        /// <summary>
        /// formula de oferta
        /// </summary>
        /// <param name="Formula">formula de oferta</param>
        /// <param name="Tabla">informacion al cual se le aplica la formula</param>
        /// <param name="Conexion">cadena de conexion a la BD</param>
        /// <returns></returns>
        public static DataTable AplicarFormulaDeOferta(string Formula, DataTable Tabla, DbConnection Conexion)
        {
            LansaNixClass Expre = new LansaNixClass();
            DataTable aux_tabla, Aux2_Tabla, MemTable;
            double Imp1, PreCalculado, Fecha2, Comision, FecACam, FacACam;
            string Error, DescriCad, vNombreExpresion;
            int iIDImp1, iIDImp2;
            short Contador, Cadena;
            int Lista;
            string Expresion;
            DateTime vFecha;
            DataRow MiRenglon;
            #region ESTRUCTURA TABLA DE OFERTAS
            // Columns added by name alone are typed string, so every value below is stored as
            // text.
            MemTable = new DataTable();
            MemTable.Columns.Add("CVE_OFR");
            MemTable.Columns.Add("COD1_ART");
            MemTable.Columns.Add("COD_UND");
            MemTable.Columns.Add("PRE_ACTUAL");
            MemTable.Columns.Add("PRE_OFERTA");
            MemTable.Columns.Add("PRE_OFEIMP");
            MemTable.Columns.Add("IMPTO_IMP");
            #endregion
            #region LLENO LAS VARIABLES PRIMERO
            // These four are passed by ref to EvalEvaluar and are set once before the loop.
            // Whatever the evaluator writes back carries into every later row's evaluation.
            Expresion = Formula; //Cuidado, si necesita el CMD_VLECADENA, recuerda necesita pasarlo como adreess, de lo contrario, No funciona.
            Contador = 0; //Lo mismo el CMD_VLECADENA, necesita Address Operator
            Cadena = 0; //Lo mismo el CMD_VLECADENA, necesita Address Operator
            Error = ""; //Lo mismo el CMD_VLECADENA, necesita Address Operator
            #endregion
            for (int i = 0; i < Tabla.Rows.Count; i++)
            {                
                #region INSTANCIO VARIABLES
                int iNumRow;
                #endregion
                string[] strConsultaDeArticulo = new string[5];
                strConsultaDeArticulo[0] = "SELECT CVE_OFR,IMPTO_IMP,COD_IMP,IMP2_ART,COS_UCO,EQV_UND,tblCatArticulos.COD1_ART,DES1_ART,COD_UND,PTO_MAR,COD_MON,FEC_UCO,FEC_UCP,FEC_ING,PRE_UND,PRE_IVA,COS_PRO,COS_REP FROM tblCatArticulos INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART WHERE tblCatArticulos.COD1_ART='";
                strConsultaDeArticulo[1] = Tabla.Rows[i]["COD1_ART"].ToString();
                strConsultaDeArticulo[2] = "' AND tblUndCosPreArt.COD_UND='";
                strConsultaDeArticulo[3] = Tabla.Rows[i]["COD_UND"].ToString();
                strConsultaDeArticulo[4] = "';";
                aux_tabla = ObtieneDatosParaDataTable(string.Join("", strConsultaDeArticulo), Conexion);
                for (iNumRow = 0; iNumRow < aux_tabla.Rows.Count; iNumRow++)
                {
                    //SE OBTIENE ARTICULO PARA COMPARAR SU TIPO
                    PreCalculado = 0;
                    Imp1 = 0;
                    // PreCalculado is the article's IMPTO_IMP. When it is above zero, the PL
                    // symbol takes PRE_IVA instead of PRE_UND.
                    PreCalculado = PreCalculado + Convert.ToDouble(aux_tabla.Rows[iNumRow]["IMPTO_IMP"].ToString());
                    if (PreCalculado > 0)
                        funcionOferta("PL", aux_tabla.Rows[iNumRow]["PRE_IVA"].ToString(), Expre);
                    else
                        funcionOferta("PL", aux_tabla.Rows[iNumRow]["PRE_UND"].ToString(), Expre);
                    funcionOferta("PI", aux_tabla.Rows[iNumRow]["PRE_IVA"].ToString(), Expre);
                    funcionOferta("CP", aux_tabla.Rows[iNumRow]["COS_PRO"].ToString(), Expre);
                    funcionOferta("CR", aux_tabla.Rows[iNumRow]["COS_REP"].ToString(), Expre);
                    iIDImp1 = Convert.ToInt32(aux_tabla.Rows[iNumRow]["COD_IMP"].ToString());
                    iIDImp2 = Convert.ToInt32(aux_tabla.Rows[iNumRow]["IMP2_ART"].ToString());
                    funcionOferta("MU", aux_tabla.Rows[iNumRow]["PTO_MAR"].ToString(), Expre);
                    funcionOferta("MB", aux_tabla.Rows[iNumRow]["COD_MON"].ToString(), Expre);
                    funcionOferta("CUC", aux_tabla.Rows[iNumRow]["COS_UCO"].ToString(), Expre);
                    // The DataRow indexer returns DBNull rather than null, so the empty-string
                    // test is what catches missing dates. A missing date is passed as OLE date 0,
                    // and 1900-01-01 would be 2.
                    if (aux_tabla.Rows[iNumRow]["FEC_UCO"] != null && aux_tabla.Rows[iNumRow]["FEC_UCO"].ToString() != "")
                    { 
                        vFecha = Convert.ToDateTime(aux_tabla.Rows[iNumRow]["FEC_UCO"].ToString());
                        Fecha2 = vFecha.ToOADate();
                    }
                    else
                    {
                        Fecha2 = 0;
                    }                    
                    funcionOferta("FUCA", Convert.ToString(Fecha2), Expre);
                    if (aux_tabla.Rows[iNumRow]["FEC_UCP"] != null && aux_tabla.Rows[iNumRow]["FEC_UCP"].ToString() != "")
                    {
                        vFecha = Convert.ToDateTime(aux_tabla.Rows[iNumRow]["FEC_UCP"].ToString());
                        Fecha2 = vFecha.ToOADate();
                    }
                    else
                    {
                        Fecha2 = 0;
                    }                    
                    funcionOferta("FUCP", Convert.ToString(Fecha2), Expre);                    
                    if (aux_tabla.Rows[iNumRow]["FEC_ING"] != null && aux_tabla.Rows[iNumRow]["FEC_ING"].ToString() != "")
                    {
                        vFecha = Convert.ToDateTime(aux_tabla.Rows[iNumRow]["FEC_ING"].ToString());
                        Fecha2 = vFecha.ToOADate();
                    }
                    else
                    {
                        Fecha2 = 0;
                    }
                    funcionOferta("FAA", Convert.ToString(Fecha2), Expre);                    
                    FacACam = 0;
                    FecACam = 0;
                    Lista = 0;
                    #region PORCENTAJES DE IMPUESTOS
                    Aux2_Tabla = ObtieneDatosParaDataTable("SELECT POR_IMP,GRAVA_IMP FROM tblImpuestos WHERE COD_IMP=" + iIDImp1 + ";", Conexion);
                    if (Aux2_Tabla.Rows.Count > 0)
                    {
                        funcionOferta("I1", Aux2_Tabla.Rows[0]["POR_IMP"].ToString(), Expre);
                        // POR_IMP is a percentage, so 16 becomes 0.16. Lista only matters as zero
                        // or non-zero below.
                        FacACam = Convert.ToDouble(Aux2_Tabla.Rows[0]["POR_IMP"].ToString()) / 100;
                        Lista = Convert.ToInt16(Aux2_Tabla.Rows[0]["GRAVA_IMP"].ToString());
                    }
                    else
                    {
                        funcionOferta("I1", "0", Expre);
                    }
                    Aux2_Tabla = ObtieneDatosParaDataTable("SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP=" + iIDImp2 + ";", Conexion);
                    if (Aux2_Tabla.Rows.Count > 0)
                    {
                        funcionOferta("I2", Aux2_Tabla.Rows[0]["POR_IMP"].ToString(), Expre);
                        FecACam = Convert.ToDouble(Aux2_Tabla.Rows[0]["POR_IMP"].ToString()) / 100;
                    }
                    else
                    {
                        funcionOferta("I2", "0", Expre);
                    }
                    #endregion
                    DescriCad = Expre.EvalEvaluar(ref Expresion, ref Contador, ref Cadena, ref Error);
                    // A row is added only when the evaluator reports no error and Cadena is not
                    // C_NULO. Otherwise this article/unit produces no output row.
                    if (Error == "" && Cadena != Expre.C_NULO)
                    {
                        if (Convert.ToDouble(DescriCad) != 0)
                        {
                            Imp1 = Convert.ToDouble(string.Format("{0:##0.0000}", DescriCad));
                            // PreCalculado is taken off before the tax is removed and added back
                            // afterwards. For example, a result of 126 with PreCalculado 10,
                            // FacACam 0.16 and FecACam 0 gives 116/1.16 = 100, then 110, with
                            // Comision 16.
                            Imp1 = Imp1 - PreCalculado;
                            if (PreCalculado > 0) //Cuando si tiene IVA
                            {
                                Comision = Convert.ToDouble(DescriCad);
                                if (FacACam + FecACam > 0)
                                {
                                    if (Lista == 0 || FecACam == 0)
                                    {
                                        Imp1 = Imp1 / (1 + FacACam + FecACam);
                                    }
                                    else
                                    {
                                        // The two rates are removed one after the other instead of
                                        // summed. With a remainder of 127.6, FecACam 0.1 and
                                        // FacACam 0.16, this gives 127.6/1.1 = 116, then 116/1.16
                                        // = 100.
                                        Imp1 = Imp1 / (1 + FecACam);
                                        Imp1 = Imp1 / (1 + FacACam);
                                    }
                                }
                                Imp1 = Imp1 + PreCalculado;
                                Comision = Comision - Imp1;

                            }
                            else //Cuando no tiene iva
                            {
                                if (Lista == 0 || FecACam == 0)
                                {
                                    // The rates are summed. Imp1 100 with FacACam 0.16 and FecACam
                                    // 0 gives Comision 16.
                                    Comision = Imp1 * (FacACam + FecACam);
                                }
                                else
                                {
                                    Comision = Imp1 * FacACam;
                                    // The second rate is applied on top of the first. Imp1 100,
                                    // FacACam 0.16 and FecACam 0.1 give 16, then 16 + 116 × 0.1 =
                                    // 27.6.
                                    Comision = Comision + ((Imp1 + Comision) * FecACam);
                                }
                                Imp1 = Imp1 + PreCalculado;
                            }

                        }
                        else
                        {
                            // A formula result of exactly zero yields a zero offer price and zero
                            // tax.
                            Comision = 0;
                            Imp1 = 0;
                        }

                        vNombreExpresion = aux_tabla.Rows[iNumRow]["COD_UND"].ToString();
                        BuscaRegistroConVariasCondiciones("SELECT DES_UND FROM tblCatUnidades WHERE COD_UND='" + vNombreExpresion + "';", Conexion);
                        #region LLENO LA TABLA EN MEMORIA
                        MiRenglon = MemTable.NewRow();
                        MiRenglon["CVE_OFR"] = Tabla.Rows[i]["CVE_OFR"].ToString();
                        MiRenglon["COD1_ART"] = Tabla.Rows[i]["COD1_ART"].ToString();
                        MiRenglon["COD_UND"] = Tabla.Rows[i]["COD_UND"].ToString();
                        // PRE_ACTUAL comes from price list 1 and is "" when that article/unit has
                        // no price row.
                        MiRenglon["PRE_ACTUAL"] = string.Format("{0:##0.0000}", BuscaRegistroConVariasCondiciones(@"SELECT PRE_ART FROM tblPrecios WHERE (COD1_ART ='" + Tabla.Rows[i]["COD1_ART"].ToString() + "') AND (COD_UND ='" + Tabla.Rows[i]["COD_UND"].ToString() + "') AND (COD_LISTA = 1)", Conexion));
                        MiRenglon["PRE_OFERTA"] = string.Format("{0:##0.0000}", Imp1);
                        // PRE_OFEIMP is the offer price with its tax amount added.
                        MiRenglon["PRE_OFEIMP"] = string.Format("{0:##0.0000}", Imp1 + Comision);
                        MiRenglon["IMPTO_IMP"] = aux_tabla.Rows[0]["IMPTO_IMP"].ToString();
                        MemTable.Rows.Add(MiRenglon);
                        #endregion
                    }
                }
            }
            return MemTable;
        }

        /// <summary>
        ///  Le aplica el simbolo a la formula
        /// </summary>
        /// <param name="x">simbolo 1</param>
        /// <param name="y">simbolo 2</param>
        /// <param name="Formulario">formulario donde lo aplicara</param>
        private static void funcionOferta(string x, string y, LansaNixClass Formulario)
        {
            // x and y are passed by ref, but any rewrite the evaluator makes lands only in these
            // parameter copies, not in the caller's strings.
            Formulario.EvalModificarSimbolo(ref x, ref y);
        }

        /// <summary>
        /// Agrega el valor de la condicion como parametro del comando
        /// </summary>
        /// <param name="comando">comando al que se agrega el parametro</param>
        /// <param name="valor">valor de la condicion</param>
        /// <returns>marcador del parametro para la sentencia</returns>
        private static string AgregaParametroValor(DbCommand comando, string valor)
        {
            // The name is always "@valor", so this must be called at most once per command. OleDb
            // and Odbc bind by position and get "?". Other providers bind by name, so "@valor" is
            // returned to match.
            DbParameter parametro = comando.CreateParameter();
            parametro.ParameterName = "@valor";
            parametro.Value = valor ?? "";
            comando.Parameters.Add(parametro);
            return (comando is OleDbCommand || comando is OdbcCommand) ? "?" : "@valor";
        }

        /// <summary>
        /// clase utilizada en decisiones para ejecutar sentencias sql en las BD
        /// </summary>
        /// <param name="cadena">cadena sql</param>
        /// <param name="conexion">conexion a la base de datos</param>
        public static void FunicionEjecucion(string cadena, DbConnection conexion)
        {
            // An empty string runs nothing. The reader is never read, and its results are dropped
            // when the connection closes.
            if (cadena != "")
            {
                DbCommand comando = conexion.CreateCommand();
                comando.CommandText = cadena;
                conexion.Open();
                comando.ExecuteReader();
                conexion.Close();
            }
        }
        
        /// <summary>
        /// busqueda del manejador de la base de datos
        /// </summary>
        /// <param name="sCadenaDeConexion">cadena de conexion</param>
        /// <returns>manejador</returns>
        private static byte DevuelveManejadorBaseDeDatos(string sCadenaDeConexion)
        {
            // Detection uses a case-sensitive prefix only. "Provider=Microsoft.Jet.OLEDB" gives 2
            // (OleDb) and "DSN=" gives 4 (Odbc). Anything else, including "dsn=" or a leading
            // space, gives 3 (SqlClient).
            byte bytManejadorConexion = 0;
            //Si la cadena de conexion comienza con "Provider=Microsoft.Jet.OLEDB" se sabe que es una de Access
            if (sCadenaDeConexion.StartsWith("Provider=Microsoft.Jet.OLEDB"))
                bytManejadorConexion = 2;
            //Si la cadena de conexion comienza con "DSN=" se sabe que es ODBC
            else if (sCadenaDeConexion.StartsWith("DSN="))
                bytManejadorConexion = 4;
            //Si no la cadena de conexion comienza de cualquier otra forma, se sabe que es SQLClient
            else
                bytManejadorConexion = 3;
            return bytManejadorConexion;
        }

        /// <summary>
        /// buscar el manejador dependiendo de la base de datos de la empresa en cuestion
        /// </summary>
        /// <param name="bytManejadorBaseDeDatos">manejador seleccionado, enviado por el metodo de arriba</param>
        /// <returns></returns>
        private static string ManejadorSeleccionado(byte bytManejadorBaseDeDatos)
        {
            // Codes other than 2, 3 or 4 return "", and GetFactory rejects that with
            // ArgumentException. DevuelveManejadorBaseDeDatos only produces these three.
            string strManejadorBaseDeDatos = "";
            switch (bytManejadorBaseDeDatos)
            {
                //Si es OLEDB asignar a la variable "strManejadorBaseDeDatos" el texto 
                case 2:
                    strManejadorBaseDeDatos = "System.Data.OleDb";
                    break;
                //Si es SQLClient asignar a la variable "strManejadorBaseDeDatos" el texto 
                case 3:
                    strManejadorBaseDeDatos = "System.Data.SqlClient";
                    break;
                //Si es ODBC asignar a la variable "strManejadorBaseDeDatos" el texto 
                case 4:
                    strManejadorBaseDeDatos = "System.Data.Odbc";
                    break;
            }
            return strManejadorBaseDeDatos;
        }

        /// <summary>
        /// Decodificador
        /// </summary>
        /// <param name="str">entrada de content a decodificar</param>
        /// <returns></returns>
        private static string Base64Decode(string str)
        {
            // Invalid Base64 throws FormatException before any decryption is attempted.
            byte[] toDecodeByte = Convert.FromBase64String(str);
            return Encoding.UTF8.GetString(Decrypt(toDecodeByte));
        }

        /// <summary>
        /// Se invoca internamente para la decodificacion
        /// </summary>
        /// <param name="data">se le entrega el array de bytes</param>
        /// <returns>regresa el array de bytes validados</returns>
        private static byte[] Decrypt(byte[] data)
        {
            //key para poder decodificar
            return Decrypt(data, "ENCRYPTION_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// Se encarga de validar el byte
        /// </summary>
        /// <param name="data">Bytes a codificar</param>
        /// <param name="keyRSA">Key para codificar</param>
        /// <returns></returns>
        private static byte[] Decrypt(byte[] data, string keyRSA)
        {
            // The key and IV are both cut from one SHA-512 hash of the ASCII key text. The key is
            // the first KeySize/8 bytes (24 at the TripleDES default of 192 bits), and the IV is
            // hash bytes 1 to 8, which overlap the key. Encrypt(byte[], string) derives them the
            // same way, so a change to either derivation must be made in both or stored values
            // stop decrypting.
            SHA512Managed HashProvider = new SHA512Managed();
            byte[] MD5DataHash = null;
            CryptoStream decoStream = null;
            byte[] init = new byte[8];
            byte[] inputBytes = data;
            int i = 0;
            int ii = 0;
            try
            {
                //inicializo el proveedor
                TripleDES CryptoProvider = TripleDES.Create();

                //valido que sean bytes las key
                MD5DataHash = HashProvider.ComputeHash(System.Text.Encoding.ASCII.GetBytes(keyRSA));
                HashProvider.Clear();

                //de los bytes obtenemos la variable divisible de nuestro algoritmo
                byte[] Key = new byte[CryptoProvider.KeySize / 8];
                for (i = 0; i < (CryptoProvider.KeySize / 8); i++)
                    Key[i] = MD5DataHash[i];

                //añadimos un número de bytes para que nunca pueda ser igual la estructura
                for (ii = 0; ii < 8; ii++)
                    init[ii] = MD5DataHash[ii + 1];

                //paso la key al proveedor
                CryptoProvider.Key = Key;
                CryptoProvider.IV = init;

                //ligo al proveedor el canal
                MemoryStream DataStream = new MemoryStream();
                decoStream = new CryptoStream(DataStream, CryptoProvider.CreateDecryptor(), CryptoStreamMode.Write);

                //escribo la entrada
                decoStream.Write(inputBytes, 0, inputBytes.Length);
                // FlushFinalBlock processes the last block and strips the PKCS7 padding that is
                // the SymmetricAlgorithm default. With the wrong key or corrupt data it throws
                // CryptographicException, which the catch below turns into null.
                decoStream.FlushFinalBlock();
                decoStream.Close();

                //regreso los bytes decodificados
                byte[] outputBytes = DataStream.ToArray();
                return outputBytes;
            }
            catch (Exception)
            {
                // Any failure comes back as null rather than an exception, and Base64Decode hands
                // that null straight to Encoding.GetString.
                return null;
            }
        }

        //encodificador
        public string Base64Encode(string str)
        {
            // A null result from Encrypt makes ToBase64String throw ArgumentNullException.
            return Convert.ToBase64String(Encrypt(str));
        }

        /// <summary>
        /// invoca el codificador
        /// </summary>
        /// <param name="data">dato a codificar</param>
        /// <returns>regresa el dato codificado</returns>
        private byte[] Encrypt(string data)
        {
            // This key text must match the one in Decrypt(byte[]) so that
            // ValidarUsuarioYContrasena can read back what is written here.
            byte[] ba = Encrypt(Encoding.UTF8.GetBytes(data), "ENCRYPTION_KEY_PLACEHOLDER");

            return ba;
        }

        /// <summary>
        /// realiza la codiifcacion
        /// </summary>
        /// <param name="data">array de byte que recibira</param>
        /// <param name="keyRSA">key de entrada</param>
        /// <returns>array de bytes codificados</returns>
        private byte[] Encrypt(byte[] data, string keyRSA)
        {
            SHA512Managed HashProvider = new SHA512Managed();
            byte[] MD5DataHash = null;
            CryptoStream encoStream = null;
            byte[] init = new byte[8];
            byte[] inputBytes = data;
            int i = 0;
            int ii = 0;
            try
            {
                TripleDES CryptoProvider = TripleDES.Create();
                MD5DataHash = HashProvider.ComputeHash(System.Text.Encoding.ASCII.GetBytes(keyRSA));
                HashProvider.Clear();
                byte[] Key = new byte[CryptoProvider.KeySize / 8];
                for (i = 0; i < (CryptoProvider.KeySize / 8); i++)
                    Key[i] = MD5DataHash[i];
                for (ii = 0; ii < 8; ii++)
                    init[ii] = MD5DataHash[ii + 1];

                CryptoProvider.Key = Key;
                CryptoProvider.IV = init;

                MemoryStream DataStream = new MemoryStream();
                // The output is padded to a multiple of 8 bytes. A 5-byte input gives 8 bytes (12
                // Base64 characters), and an 8-byte input gives 16.
                encoStream = new CryptoStream(DataStream, CryptoProvider.CreateEncryptor(), CryptoStreamMode.Write);

                encoStream.Write(inputBytes, 0, inputBytes.Length);
                encoStream.FlushFinalBlock();
                encoStream.Close();

                byte[] outputBytes = DataStream.ToArray();
                return outputBytes;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
