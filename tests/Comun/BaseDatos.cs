using System;
using System.Data.Odbc;

namespace Pruebas.Comun
{
    /// <summary>Ayuda de las pruebas para poner y leer sus filas en una base por su DSN (Empresa, AC, DP...).</summary>
    public static class BaseDatos
    {
        public static void Ejecuta(string dsn, params string[] sentencias)
        {
            using (OdbcConnection cn = new OdbcConnection("DSN=" + dsn))
            {
                cn.Open();
                foreach (string s in sentencias)
                    using (OdbcCommand cmd = new OdbcCommand(s, cn)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>El primer valor de la consulta, como texto ("" si no hay).</summary>
        public static string Valor(string dsn, string sentencia)
        {
            using (OdbcConnection cn = new OdbcConnection("DSN=" + dsn))
            {
                cn.Open();
                using (OdbcCommand cmd = new OdbcCommand(sentencia, cn)) return Convert.ToString(cmd.ExecuteScalar());
            }
        }
    }
}
