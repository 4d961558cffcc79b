using System.Data;
using System.Data.Common;

namespace EllaZo
{
    /// <summary>
    /// Las consultas que 007 agrega (búsqueda de apartados, vista preliminar) llevan su valor como
    /// parámetro ("?" de ODBC) en la conexión abierta que reciben.
    /// </summary>
    static class Consultas
    {
        public static DataTable Tabla(DbConnection cnn, string sSentencia, object valor)
        {
            DataTable t = new DataTable();
            using (DbCommand cmd = cnn.CreateCommand())
            {
                cmd.CommandText = sSentencia;
                DbParameter p = cmd.CreateParameter();
                p.Value = valor;
                cmd.Parameters.Add(p);
                using (DbDataReader r = cmd.ExecuteReader())
                    t.Load(r);
            }
            return t;
        }

        /// <summary>La primera columna del primer renglón, "" si no hay.</summary>
        public static string Valor(DbConnection cnn, string sSentencia, object valor)
        {
            DataTable t = Tabla(cnn, sSentencia, valor);
            return t.Rows.Count == 0 ? "" : t.Rows[0][0].ToString();
        }
    }
}
