using System;
using System.Collections.Generic;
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

        /// <summary>El primer valor de la consulta, con su tipo (null si no hay).</summary>
        public static object Escalar(string dsn, string sentencia)
        {
            using (OdbcConnection cn = new OdbcConnection("DSN=" + dsn))
            {
                cn.Open();
                using (OdbcCommand cmd = new OdbcCommand(sentencia, cn)) return cmd.ExecuteScalar();
            }
        }

        /// <summary>El primer valor de la consulta, como texto ("" si no hay).</summary>
        public static string Valor(string dsn, string sentencia)
        {
            return Convert.ToString(Escalar(dsn, sentencia));
        }

        /// <summary>Corre un guion: sentencias separadas por ';', sin sus líneas de comentario ('--').</summary>
        public static void Guion(string dsn, string sql)
        {
            List<string> sentencias = new List<string>();
            foreach (string s in sql.Split(';'))
            {
                string sentencia = string.Join("\n", Array.FindAll(s.Split('\n'), l => !l.TrimStart().StartsWith("--"))).Trim();
                if (sentencia != "") sentencias.Add(sentencia);
            }
            Ejecuta(dsn, sentencias.ToArray());
        }
    }
}
