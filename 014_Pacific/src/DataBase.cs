using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using PS_Folios;

namespace Pacific
{
    /// <summary>
    /// La base de la empresa companyId: su cadena (CONEXION) y su manejador (MOTORDEDATOS) salen de
    /// tblEmpresas de Delfin. Con conexionDelfinEmpresas vacía, Delfin es la del ajuste "Delfin" del
    /// programa anfitrión (antes Delfin.mdb en appPath).
    /// </summary>
    public class DataBase
    {
        public string ConnectionString = "";
        public byte ProviderNumber;

        public DataBase(string appPath, short companyId, string conexionDelfinEmpresas)
        {
            if (conexionDelfinEmpresas == "")
                conexionDelfinEmpresas = ConfigurationManager.AppSettings["Delfin"];
            using (DbConnection delfin = Crea(conexionDelfinEmpresas, Proveedor(conexionDelfinEmpresas)))
            {
                delfin.Open();
                using (DbDataReader lector = Conexion.Comando(delfin, "SELECT CONEXION, MOTORDEDATOS FROM tblEmpresas WHERE NUM_EMP = ?", companyId).ExecuteReader())
                {
                    if (lector.Read())
                    {
                        ConnectionString = lector["CONEXION"].ToString();
                        ProviderNumber = Convert.ToByte(lector["MOTORDEDATOS"]);
                    }
                }
            }
        }

        private static byte Proveedor(string cadena)
        {
            if (cadena.StartsWith("Provider=Microsoft.Jet.OLEDB")) return 2;
            if (cadena.StartsWith("DSN=")) return 4;
            return 3;
        }

        private static DbConnection Crea(string cadena, byte proveedor)
        {
            string nombre = proveedor == 2 ? "System.Data.OleDb" : proveedor == 4 ? "System.Data.Odbc" : "System.Data.SqlClient";
            DbConnection conexion = DbProviderFactories.GetFactory(nombre).CreateConnection();
            conexion.ConnectionString = cadena;
            return conexion;
        }

        /// <summary>
        /// A new, closed connection to the company database.
        /// </summary>
        public DbConnection CreateDBConnection()
        {
            return Crea(ConnectionString, ProviderNumber);
        }

        public DbDataReader ExecuteReader(string sentencia, DbConnection conexion)
        {
            return Conexion.Comando(conexion, sentencia).ExecuteReader();
        }

        /// <summary>
        /// Runs one statement on its own connection; a failure is thrown to the caller.
        /// </summary>
        public void ExecuteCommand(string sentencia)
        {
            using (DbConnection conexion = CreateDBConnection())
            {
                conexion.Open();
                Conexion.Ejecuta(conexion, sentencia);
            }
        }

        /// <summary>
        /// La consulta con sus valores como parámetros "?", en su propia conexión.
        /// </summary>
        internal DataTable Tabla(string sentencia, params object[] valores)
        {
            using (DbConnection conexion = CreateDBConnection())
            {
                conexion.Open();
                return Conexion.Tabla(conexion, sentencia, valores);
            }
        }
    }
}
