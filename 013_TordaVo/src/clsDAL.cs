/*
 * Static data access over ODBC for packages, interchangeables, modifiers, selectable lists and
 * order modifiers. Conexion reads the connection string once and hands out a new closed connection
 * on each call. Reads go through Consulta into a DataTable. Writes go through Ejecuta, which runs
 * one or more (SQL, values...) arrays in a single transaction and reports success as a bool.
 * Numero turns blank text into NULL, and each "?" placeholder is filled from the values in the
 * order they are listed.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Linq;

namespace TordaVo
{
    /// <summary>
    /// Capa de acceso a datos de los modificadores (base de la empresa por ODBC).
    /// La cadena de conexión es el ajuste "Conexion" de TordaVo.dll.config.
    /// </summary>
    public static class clsDAL
    {
        /// <summary>
        /// Null until the first call to Conexion, then holds the same string for the rest of the
        /// process.
        /// </summary>
        private static string strConexion;

        /// <summary>
        /// Conexión (cerrada) a la base de la empresa.
        /// </summary>
        internal static OdbcConnection Conexion()
        {
            // Only the first call reads the configuration. If the "Conexion" key is missing,
            // Settings returns null and reading Value throws NullReferenceException.
            if (strConexion == null)
            {
                // Passing the assembly location opens that DLL's own ".config" file, not the
                // configuration of the host executable.
                Configuration cfg = ConfigurationManager.OpenExeConfiguration(typeof(clsDAL).Assembly.Location);
                strConexion = cfg.AppSettings.Settings["Conexion"].Value;
            }
            // A new connection is returned on every call, and the caller must dispose it.
            return new OdbcConnection(strConexion);
        }

        /// <summary>
        /// Consulta con parámetros (?) en el orden dado.
        /// </summary>
        private static DataTable Consulta(string strSql, params object[] valores)
        {
            // The connection stays closed here. DbDataAdapter.Fill opens it and closes it again,
            // and the using block disposes it.
            using (OdbcConnection cnn = Conexion())
            {
                DataTable tbl = new DataTable();
                // OdbcDataAdapter needs an OdbcCommand, so the command from Comando is cast. Any
                // other command type throws InvalidCastException.
                new OdbcDataAdapter((OdbcCommand)PS_Folios.Conexion.Comando(cnn, strSql, valores)).Fill(tbl);
                return tbl;
            }
        }

        /// <summary>
        /// Ejecuta varias sentencias (sentencia, valores...) en una transacción.
        /// </summary>
        private static bool Ejecuta(params object[][] sentencias)
        {
            // Each inner array holds the SQL at index 0 and that statement's parameter values
            // after it, for example { "DELETE ... WHERE COD_LISTA = ?", 5m }.
            using (OdbcConnection cnn = Conexion())
            {
                cnn.Open();
                // One transaction covers every statement, so the batch is applied entirely or not
                // at all.
                OdbcTransaction trn = cnn.BeginTransaction();
                try
                {
                    foreach (object[] sentencia in sentencias)
                    {
                        // Skip(1) leaves only the values, and they are bound to the "?" marks in
                        // order.
                        DbCommand cmd = PS_Folios.Conexion.Comando(cnn, (string)sentencia[0], sentencia.Skip(1).ToArray());
                        // ADO.NET does not attach the pending transaction to a command by itself,
                        // so it is set on each command before it runs.
                        cmd.Transaction = trn;
                        cmd.ExecuteNonQuery();
                    }
                    // An empty batch commits an empty transaction and still returns true.
                    trn.Commit();
                    return true;
                }
                catch (Exception)
                {
                    // Any failure, such as a constraint violation or a bad parameter, undoes the
                    // earlier statements of the batch. The caller only sees false, with no
                    // exception detail.
                    trn.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// Valor numérico de la cadena, o NULL si viene vacía.
        /// </summary>
        private static object Numero(string strValor)
        {
            // null, "" and whitespace such as "  " all become DBNull.Value, which is stored as SQL
            // NULL.
            if (strValor == null || strValor.Trim() == string.Empty) return DBNull.Value;
            // Convert.ToDecimal uses the current culture, so "12.5" may parse differently by
            // region. Non-numeric text throws FormatException. Callers evaluate Numero before
            // Ejecuta, so that exception reaches them instead of becoming false.
            return Convert.ToDecimal(strValor);
        }

        public static DataTable ExecuteSearchQuery(string strSql)
        {
            // The SQL runs exactly as given, with no parameters.
            return Consulta(strSql);
        }

        public static DataTable GetTblEncPaquetesDescripcionYCosto(string strCod1Paq)
        {
            // The EQV_UND = 1 test sits in the join, so a package with no matching cost row is
            // still returned, with COS_PRO as NULL.
            return Consulta("SELECT tblEncPaquetes.DES1_PAQ, tblUndCosPreArt.COS_PRO FROM tblEncPaquetes " +
                "LEFT JOIN tblUndCosPreArt ON tblUndCosPreArt.COD1_ART = tblEncPaquetes.COD1_PAQ AND tblUndCosPreArt.EQV_UND = 1 " +
                "WHERE tblEncPaquetes.COD1_PAQ = ?", strCod1Paq);
        }

        /// <summary>
        /// Intercambiables de un componente: COD_INT, nombre, costo adicional, unidad.
        /// </summary>
        public static DataTable GetTblIntercambiablesLista(string strCodPaq, string strCodArt)
        {
            return Consulta("SELECT tblIntercambiables.COD_INT, tblCatArticulos.DES1_ART, tblIntercambiables.COSTO_ADI, tblIntercambiables.COD_UND " +
                "FROM tblIntercambiables LEFT JOIN tblCatArticulos ON tblCatArticulos.COD1_ART = tblIntercambiables.COD_INT " +
                "WHERE tblIntercambiables.COD_PAQ = ? AND tblIntercambiables.COD_ART = ? ORDER BY tblIntercambiables.COD_INT", strCodPaq, strCodArt);
        }

        public static bool SetTblIntercambiablesLista(string strCodPaq, string strCodArt, string strCodInt, string strCosAdi, string strUnidad)
        {
            return Ejecuta(new object[] { "INSERT INTO tblIntercambiables (COD_PAQ, COD_ART, COD_INT, COSTO_ADI, COD_UND) VALUES (?, ?, ?, ?, ?)",
                strCodPaq, strCodArt, strCodInt, Numero(strCosAdi), strUnidad });
        }

        public static bool DelTblIntercambiablesLista(string strCodPaq, string strCodArt, string strCodInt)
        {
            return Ejecuta(new object[] { "DELETE FROM tblIntercambiables WHERE COD_PAQ = ? AND COD_ART = ? AND COD_INT = ?", strCodPaq, strCodArt, strCodInt });
        }

        public static bool DelTblIntercambiablesListaCompleta(string strCodPaq, string strCodArt)
        {
            return Ejecuta(new object[] { "DELETE FROM tblIntercambiables WHERE COD_PAQ = ? AND COD_ART = ?", strCodPaq, strCodArt });
        }

        /// <summary>
        /// Modificadores del paquete del modo dado (nombre o clave del modo): código, nombre, costo adicional,
        /// cantidad máxima, cantidad del ingrediente y unidad. En modo Opcional son todos los opcionales del
        /// paquete; en los otros, solo el componente strCodArt.
        /// </summary>
        public static DataTable GetTblModificadoresParaAgregar(string strCodPaq, string strCodArt, string strModoOperacion)
        {
            // Enum.Parse accepts a member name such as "Opcional" or its numeric text. Any other
            // value throws ArgumentException. The byte cast matches the value compared against
            // TIPO_MOD.
            byte modo = (byte)(modosOperacion)Enum.Parse(typeof(modosOperacion), strModoOperacion);
            // The OR branch decides the scope. When modo is Opcional, TIPO_MOD = Opcional is
            // always true, so every optional row of the package matches whatever strCodArt is. For
            // other modes, only the row whose COD_ART equals strCodArt matches.
            return Consulta("SELECT tblModificadores.COD_ART, tblCatArticulos.DES1_ART, tblModificadores.COSTO_ADI, tblModificadores.CANT_MAX, " +
                "tblRenPaquetes.CAN_ART, tblRenPaquetes.COD_UND FROM tblModificadores " +
                "LEFT JOIN tblCatArticulos ON tblCatArticulos.COD1_ART = tblModificadores.COD_ART " +
                "LEFT JOIN tblRenPaquetes ON tblRenPaquetes.COD1_PAQ = tblModificadores.COD_PAQ AND tblRenPaquetes.COD1_ART = tblModificadores.COD_ART " +
                "WHERE tblModificadores.COD_PAQ = ? AND tblModificadores.TIPO_MOD = ? AND (tblModificadores.COD_ART = ? OR tblModificadores.TIPO_MOD = ?) " +
                "ORDER BY tblModificadores.ORDEN_MOD", strCodPaq, modo, strCodArt, (byte)modosOperacion.Opcional);
        }

        /// <summary>
        /// Intercambiables de un componente para escoger (sin los que son seleccionables del paquete):
        /// código, nombre, costo, cantidad del ingrediente y unidad.
        /// </summary>
        public static DataTable GetTblModificadoresParaAgregarIntercambiables(string strCodPaq, string strCodArt)
        {
            // strCodPaq is passed twice because each "?" is bound in order, once for the outer
            // filter and once for the NOT IN subquery. That subquery drops interchangeables
            // already registered as Seleccionable modifiers of the package.
            return Consulta("SELECT tblIntercambiables.COD_INT, tblCatArticulos.DES1_ART, tblIntercambiables.COSTO_ADI, tblRenPaquetes.CAN_ART, tblIntercambiables.COD_UND " +
                "FROM tblIntercambiables LEFT JOIN tblCatArticulos ON tblCatArticulos.COD1_ART = tblIntercambiables.COD_INT " +
                "LEFT JOIN tblRenPaquetes ON tblRenPaquetes.COD1_PAQ = tblIntercambiables.COD_PAQ AND tblRenPaquetes.COD1_ART = tblIntercambiables.COD_ART " +
                "WHERE tblIntercambiables.COD_PAQ = ? AND tblIntercambiables.COD_ART = ? " +
                "AND tblIntercambiables.COD_INT NOT IN (SELECT COD_ART FROM tblModificadores WHERE COD_PAQ = ? AND TIPO_MOD = ?) " +
                "ORDER BY tblIntercambiables.COD_INT", strCodPaq, strCodArt, strCodPaq, (byte)modosOperacion.Seleccionable);
        }

        /// <summary>
        /// Ingredientes de una lista seleccionable: código, nombre, costo, cantidad (una porción) y unidad mínima.
        /// </summary>
        public static DataTable GetTblModificadoresParaAgregarSeleccionables(string strCodLista)
        {
            // Numero makes a blank strCodLista NULL. "COD_LISTA = NULL" matches no rows, so the
            // result is an empty table. COSTO and CANT_ING are constant columns set to 0 and 1.
            return Consulta("SELECT tblListasSeleccionables.COD_ART, tblCatArticulos.DES1_ART, 0 AS COSTO, 1 AS CANT_ING, tblUndCosPreArt.COD_UND " +
                "FROM tblListasSeleccionables LEFT JOIN tblCatArticulos ON tblCatArticulos.COD1_ART = tblListasSeleccionables.COD_ART " +
                "LEFT JOIN tblUndCosPreArt ON tblUndCosPreArt.COD1_ART = tblListasSeleccionables.COD_ART AND tblUndCosPreArt.EQV_UND = 1 " +
                "WHERE tblListasSeleccionables.COD_LISTA = ? ORDER BY tblListasSeleccionables.COD_ART", Numero(strCodLista));
        }

        /// <summary>
        /// Componentes del paquete con su modificador: COD_ART, nombre, TIPO_MOD, COSTO_ADI, nombre de la lista,
        /// CANT_MAX, LISTA y ORDEN_MOD.
        /// </summary>
        public static DataTable GetTblModificadoresParaEdicion(string strCodPaq)
        {
            // The LEFT JOIN on tblModificadores keeps components that have no modifier, with NULL
            // in TIPO_MOD and the other modifier columns.
            return Consulta("SELECT tblRenPaquetes.COD1_ART, tblCatArticulos.DES1_ART, tblModificadores.TIPO_MOD, tblModificadores.COSTO_ADI, " +
                "tblListasSeleccNombre.NOM_LISTA, tblModificadores.CANT_MAX, tblModificadores.LISTA, tblModificadores.ORDEN_MOD FROM tblRenPaquetes " +
                "LEFT JOIN tblCatArticulos ON tblCatArticulos.COD1_ART = tblRenPaquetes.COD1_ART " +
                "LEFT JOIN tblModificadores ON tblModificadores.COD_PAQ = tblRenPaquetes.COD1_PAQ AND tblModificadores.COD_ART = tblRenPaquetes.COD1_ART " +
                "LEFT JOIN tblListasSeleccNombre ON tblListasSeleccNombre.COD_LISTA = tblModificadores.LISTA " +
                "WHERE tblRenPaquetes.COD1_PAQ = ? ORDER BY tblModificadores.ORDEN_MOD, tblRenPaquetes.COD1_ART", strCodPaq);
        }

        /// <summary>
        /// Reemplaza los modificadores del paquete; los renglones sin modificador (TIPO_MOD "0" o vacío) no se guardan.
        /// </summary>
        public static bool SetTblModificadoresParaEdicion(string strCodPaq, DataTable dtblModificadores)
        {
            System.Collections.Generic.List<object[]> sentencias = new System.Collections.Generic.List<object[]>();
            // The delete comes first in the same batch, so the table ends up holding only the rows
            // inserted below. If any insert fails, the previous modifiers remain.
            sentencias.Add(new object[] { "DELETE FROM tblModificadores WHERE COD_PAQ = ?", strCodPaq });
            foreach (DataRow renglon in dtblModificadores.Rows)
            {
                string strTipo = renglon["TIPO_MOD"].ToString();
                // A row whose TIPO_MOD is "0" or blank is left out, so its component ends up with
                // no modifier. An empty table therefore only deletes.
                if (strTipo == "0" || strTipo == string.Empty) continue;
                // The numeric cells go through Numero here, before Ejecuta runs. Non-numeric text
                // throws out of this method rather than returning false.
                sentencias.Add(new object[] { "INSERT INTO tblModificadores (COD_PAQ, COD_ART, TIPO_MOD, COSTO_ADI, LISTA, CANT_MAX, ORDEN_MOD) VALUES (?, ?, ?, ?, ?, ?, ?)",
                    strCodPaq, renglon["COD_ART"].ToString(), Numero(strTipo), Numero(renglon["COSTO_ADI"].ToString()), Numero(renglon["LISTA"].ToString()),
                    Numero(renglon["CANT_MAX"].ToString()), Numero(renglon["ORDEN_MOD"].ToString()) });
            }
            return Ejecuta(sentencias.ToArray());
        }

        public static bool GrabaModifComanda(string strNoMesa, string strNoComanda, string strNoCuenta, string strNoFolio, string strCod1Art, string strMesaAdj,
            string strRenglon, string strIngrediente, string strModificable, string strCantIng, string strUM_Ing)
        {
            // The values follow the column list (FOLIO first), not the order of the method
            // parameters. Blank numeric arguments are stored as NULL.
            return Ejecuta(new object[] { "INSERT INTO tblModifComanda (FOLIO, COD_MESA, NUM_COM, NUM_CTA, MESA_ADJ, NUM_REN, COD1_ART, INGREDIENTE, MODIFICABLE, CANT_ING, UND_ING) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                strNoFolio, strNoMesa, Numero(strNoComanda), Numero(strNoCuenta), strMesaAdj, Numero(strRenglon), strCod1Art, strIngrediente,
                Numero(strModificable), Numero(strCantIng), strUM_Ing });
        }

        /// <summary>
        /// Borra los modificadores grabados de la mesa, comanda, cuenta y folio (strTipo: "1" al fallar la grabación).
        /// </summary>
        public static bool BorraDatosModifComanda(string strNoMesa, string strNoComanda, string strNoCuenta, string strNoFolio, string strTipo)
        {
            // NUM_COM and NUM_CTA are compared as numbers. A blank value becomes NULL and matches
            // nothing, so no rows are deleted and the result is still true.
            return Ejecuta(new object[] { "DELETE FROM tblModifComanda WHERE COD_MESA = ? AND NUM_COM = ? AND NUM_CTA = ? AND FOLIO = ?",
                strNoMesa, Numero(strNoComanda), Numero(strNoCuenta), strNoFolio });
        }

        /// <summary>
        /// Artículo del catálogo: código y nombre.
        /// </summary>
        public static DataTable GetTblCatArticulosParaAgregarLista(string strCodArt)
        {
            return Consulta("SELECT COD1_ART, DES1_ART FROM tblCatArticulos WHERE COD1_ART = ?", strCodArt);
        }

        /// <summary>
        /// Siguiente clave de lista seleccionable (la mayor más 1).
        /// </summary>
        public static string GetIngredienteMaxCodLista()
        {
            // COALESCE makes an empty table return 1. With a current maximum of 7, the result is
            // "8".
            return Consulta("SELECT COALESCE(MAX(COD_LISTA), 0) + 1 FROM tblListasSeleccNombre").Rows[0][0].ToString();
        }

        public static DataTable GetTblListasSeleccionablesNombre(string strCodLista)
        {
            return Consulta("SELECT NOM_LISTA FROM tblListasSeleccNombre WHERE COD_LISTA = ?", Numero(strCodLista));
        }

        /// <summary>
        /// Ingredientes de la lista: código y nombre.
        /// </summary>
        public static DataTable GetTblListasSeleccionablesParaAgregarLista(string strCodLista)
        {
            return Consulta("SELECT tblListasSeleccionables.COD_ART, tblCatArticulos.DES1_ART FROM tblListasSeleccionables " +
                "LEFT JOIN tblCatArticulos ON tblCatArticulos.COD1_ART = tblListasSeleccionables.COD_ART " +
                "WHERE tblListasSeleccionables.COD_LISTA = ? ORDER BY tblListasSeleccionables.COD_ART", Numero(strCodLista));
        }

        /// <summary>
        /// Reemplaza nombre e ingredientes (columna 0: código) de la lista.
        /// </summary>
        public static bool SetIngredientesAgregadosLista(string strCodLista, string strNomLista, DataTable dtblIngredientes)
        {
            System.Collections.Generic.List<object[]> sentencias = new System.Collections.Generic.List<object[]>();
            // The ingredient rows are deleted before the name row, then both are inserted again,
            // all in one transaction. The list is therefore fully replaced or left as it was.
            sentencias.Add(new object[] { "DELETE FROM tblListasSeleccionables WHERE COD_LISTA = ?", Numero(strCodLista) });
            sentencias.Add(new object[] { "DELETE FROM tblListasSeleccNombre WHERE COD_LISTA = ?", Numero(strCodLista) });
            sentencias.Add(new object[] { "INSERT INTO tblListasSeleccNombre (COD_LISTA, NOM_LISTA) VALUES (?, ?)", Numero(strCodLista), strNomLista });
            foreach (DataRow renglon in dtblIngredientes.Rows)
            {
                // Only column 0 of each row is read, as text.
                sentencias.Add(new object[] { "INSERT INTO tblListasSeleccionables (COD_LISTA, COD_ART) VALUES (?, ?)", Numero(strCodLista), renglon[0].ToString() });
            }
            return Ejecuta(sentencias.ToArray());
        }

        public static bool DelTblListasSeleccionables(string strCodLista)
        {
            // The same order as SetIngredientesAgregadosLista: ingredients first, then the name,
            // in one transaction.
            return Ejecuta(new object[] { "DELETE FROM tblListasSeleccionables WHERE COD_LISTA = ?", Numero(strCodLista) },
                new object[] { "DELETE FROM tblListasSeleccNombre WHERE COD_LISTA = ?", Numero(strCodLista) });
        }

        /// <summary>
        /// El código si el artículo ya es un modificador (intercambiable o ingrediente de una lista seleccionable).
        /// </summary>
        public static DataTable EsModificador(string strCodigo)
        {
            // UNION removes duplicates, so at most one row comes back. An empty table means the
            // article is neither an interchangeable nor a list ingredient.
            return Consulta("SELECT COD_INT FROM tblIntercambiables WHERE COD_INT = ? UNION SELECT COD_ART FROM tblListasSeleccionables WHERE COD_ART = ?",
                strCodigo, strCodigo);
        }
    }
}
