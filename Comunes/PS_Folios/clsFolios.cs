using System;
using System.Data;
using System.Data.Common;

namespace PS_Folios
{
    /// <summary>
    /// Folios de los documentos (antes el COM PS_Folios), escrito desde sus llamadas (002, 006, 007, 008,
    /// 016). El folio de cada concepto está en tblConceptos.FOL_CON (COD_CON) y el folio general de cada
    /// tipo de movimiento en tblTipoConcepto.FOL_TIP (COD_TIP): el texto guardado es el siguiente folio
    /// por usar. Con bActualiza = false se devuelve sin tocarlo; con true se avanza (la parte numérica
    /// del final, conservando prefijo y ancho: A00099 → A00100) y se devuelve el nuevo.
    /// </summary>
    public class clsFolios
    {
        /// <summary>Folio del concepto. iIncremento: cuánto avanza (1 en todas las llamadas); el último
        /// parámetro lo pasan todas las llamadas en false y no cambia nada.</summary>
        public string GeneraFolio(bool bActualiza, string sConcepto, string sCadenaConexion, int iIncremento = 1, bool bOpcional = false)
        {
            return Folio("tblConceptos", "FOL_CON", "COD_CON", bActualiza, sConcepto, sCadenaConexion, iIncremento);
        }

        /// <summary>Folio general del tipo de movimiento.</summary>
        public string RegresaFolioGrl(bool bActualiza, string sTipoMovimiento, string sCadenaConexion)
        {
            return Folio("tblTipoConcepto", "FOL_TIP", "COD_TIP", bActualiza, sTipoMovimiento, sCadenaConexion, 1);
        }

        public string COMGeneraFolio(bool bActualiza, string sConcepto, string sCadenaConexion)
        {
            return GeneraFolio(bActualiza, sConcepto, sCadenaConexion, 1, false);
        }

        public string COMRegresaFolioGrl(bool bActualiza, string sTipoMovimiento, string sCadenaConexion)
        {
            return RegresaFolioGrl(bActualiza, sTipoMovimiento, sCadenaConexion);
        }

        static string Folio(string tabla, string columna, string clave, bool bActualiza, string sCodigo, string sCadenaConexion, int iIncremento)
        {
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                object actual = Conexion.Valor(cn, "SELECT " + columna + " FROM " + tabla + " WHERE " + clave + " = ?", sCodigo);
                if (actual == null || actual == DBNull.Value) return "";
                string sFolio = actual.ToString().Trim();
                if (!bActualiza) return sFolio;
                string sNuevo = Siguiente(sFolio, iIncremento);
                Conexion.Ejecuta(cn, "UPDATE " + tabla + " SET " + columna + " = ? WHERE " + clave + " = ?", sNuevo, sCodigo);
                return sNuevo;
            }
        }

        /// <summary>Avanza la parte numérica final del folio conservando el prefijo y el ancho.</summary>
        public static string Siguiente(string sFolio, int iIncremento)
        {
            int i = sFolio.Length;
            while (i > 0 && char.IsDigit(sFolio[i - 1])) i--;
            string prefijo = sFolio.Substring(0, i), numero = sFolio.Substring(i);
            long n = numero == "" ? 0 : long.Parse(numero);
            return prefijo + (n + iIncremento).ToString().PadLeft(numero.Length, '0');
        }
    }

    public class clsFoliosClass : clsFolios
    {
    }

    /// <summary>
    /// Conexión desde una cadena como la elige el código de las partes: "DSN=" va por ODBC,
    /// "Provider=Microsoft.Jet.OLEDB" por OleDb y lo demás por SqlClient. Valores como parámetros "?",
    /// en ese orden, sobre la conexión abierta que se recibe (la usan también 006, 007, 013 y 014).
    /// </summary>
    public static class Conexion
    {
        public static DbConnection Abre(string sCadena)
        {
            string proveedor = sCadena.StartsWith("DSN=", StringComparison.OrdinalIgnoreCase) ? "System.Data.Odbc"
                : sCadena.StartsWith("Provider=Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase) ? "System.Data.OleDb"
                : "System.Data.SqlClient";
            DbConnection cn = DbProviderFactories.GetFactory(proveedor).CreateConnection();
            cn.ConnectionString = sCadena;
            cn.Open();
            return cn;
        }

        public static DbCommand Comando(DbConnection cn, string sql, params object[] valores)
        {
            DbCommand cmd = cn.CreateCommand();
            cmd.CommandText = sql;
            foreach (object v in valores)
            {
                DbParameter p = cmd.CreateParameter();
                p.Value = v ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public static object Valor(DbConnection cn, string sql, params object[] valores)
        {
            using (DbCommand cmd = Comando(cn, sql, valores)) return cmd.ExecuteScalar();
        }

        public static int Ejecuta(DbConnection cn, string sql, params object[] valores)
        {
            using (DbCommand cmd = Comando(cn, sql, valores)) return cmd.ExecuteNonQuery();
        }

        public static DataTable Tabla(DbConnection cn, string sql, params object[] valores)
        {
            DataTable t = new DataTable();
            using (DbCommand cmd = Comando(cn, sql, valores))
            using (DbDataReader r = cmd.ExecuteReader()) t.Load(r);
            return t;
        }
    }
}
