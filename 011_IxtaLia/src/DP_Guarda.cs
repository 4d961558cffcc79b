/*
 * Marks exported records as sent and runs SQL text against shared, application-wide connections.
 * GuardaCambios, GuardaCambios1 and GuardaPaqueteEnAdministrador each open their connection, run
 * the given statement and close the connection in a finally block, so the connection must be
 * closed when they are called. CambiaEstadoDeEnvio reads one flag per category from tbldp_config
 * and, for each enabled category, sets ENVIADO = 1 on every row of the matching table, one
 * statement per row. Cash movements go through MarcaMovimientoDeCaja instead. The static lista
 * collects number/answer pairs added by LlenaLista.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IxtaLia
{
    class DP_Guarda
    {
        /// <summary>
        /// Pair of strings stored in lista; the constructor only copies both arguments into the
        /// fields.
        /// </summary>
        public struct saveDatos
        {
            public string number;
            public string answer;

            public saveDatos(string number, string answer)
            {
                this.number = number;
                this.answer = answer;
            }
        }

        /// <summary>
        /// Static and unassigned here, so it must be set before GuardaPaqueteEnAdministrador runs,
        /// or CreateCommand throws NullReferenceException.
        /// </summary>
        public static DbConnection conexionadministrador;

        /// <summary>
        /// Shared by every caller for the life of the process; entries are only appended here,
        /// never removed.
        /// </summary>
        public static List<saveDatos> lista = new List<saveDatos>();

        public static void GuardaCambios(string cadena)
        {
            DbCommand comando = DP_General.conexionGlobal.CreateCommand();

            comando.CommandText = cadena;

            DP_General.conexionGlobal.Open();

            try
            {
                // The statement runs when the reader is created; no result rows are read.
                comando.ExecuteReader();
            }
            finally
            {
                DP_General.conexionGlobal.Close();
            }
        }

        public static void GuardaCambios1(string cadena)
        {
            DbCommand comando = DP_General.conexionGlobal1.CreateCommand();

            comando.CommandText = cadena;

            DP_General.conexionGlobal1.Open();

            try
            {
                // Same steps as GuardaCambios, but on conexionGlobal1, the connection all ENVIADO
                // updates in CambiaEstadoDeEnvio go through.
                comando.ExecuteReader();
            }
            finally
            {
                DP_General.conexionGlobal1.Close();
            }
        }

        public static void LlenaLista(string numer, string respuesta)
        {
            lista.Add(new saveDatos(numer, respuesta));
        }

        public static void GuardaPaqueteEnAdministrador(string cadena)
        {
            DbCommand comando = conexionadministrador.CreateCommand();

            comando.CommandText = cadena;

            conexionadministrador.Open();

            try
            {
                comando.ExecuteReader();
            }
            finally
            {
                conexionadministrador.Close();
            }

        }

        public static string consutaEstatusDependencia(string idSucursal) 
        {
            // The branch id is placed inside quotes in the text, and the result is whatever
            // DP_Consulta.consultaAC returns for that query.
            return (DP_Consulta.consultaAC("SELECT Estatus FROM tblac_dependencias WHERE Id_Sucursal='" + idSucursal + "'"));
        }

        /// <summary>
        /// Marca como enviado el movimiento de caja tal como se leyó para el paquete. tblAuxCaja no tiene llave: cada
        /// columna va con su valor (como parámetro) o IS NULL, así entra también el que no tiene REF_DOC.
        /// </summary>
        static void MarcaMovimientoDeCaja(DataRow movimiento)
        {
            // condiciones and valores grow together, so the n-th "?" lines up with the n-th value:
            // a row with FOLIO = 7 and a null REF_DOC gives "FOLIO = ? AND REF_DOC IS NULL" with
            // values [7].
            List<string> condiciones = new List<string>();
            List<object> valores = new List<object>();
            foreach (DataColumn columna in movimiento.Table.Columns)
            {
                if (movimiento.IsNull(columna))
                {
                    condiciones.Add(columna.ColumnName + " IS NULL");
                    continue;
                }
                condiciones.Add(columna.ColumnName + " = ?");
                valores.Add(movimiento[columna]);
            }
            // The connection is opened here and closed in finally; Ejecuta receives it already
            // open.
            DP_General.conexionGlobal1.Open();
            try { PS_Folios.Conexion.Ejecuta(DP_General.conexionGlobal1, "UPDATE tblAuxCaja SET ENVIADO = 1 WHERE " + string.Join(" AND ", condiciones), valores.ToArray()); }
            finally { DP_General.conexionGlobal1.Close(); }
        }

        public static void CambiaEstadoDeEnvio(DataTable NVE, DataTable FAC, DataTable Pedidos, DataTable AuxCaja, DataTable Cargosabono, DataTable Almacen, DataTable DEV)
        {

            // Each category is gated by its own config read; any result other than exactly "1"
            // skips that category's table entirely.
            if (DP_Consulta.consulta("SELECT ENVIAR_NVE FROM tbldp_config") == "1")
            {
                for (int i = 0; i < NVE.Rows.Count; i++)
                {
                    DP_Guarda.GuardaCambios1("UPDATE tblGralventas SET ENVIADO = 1 WHERE REF_DOC ='" + NVE.Rows[i]["REF_DOC"].ToString() + "'");
                }
            }
            if (DP_Consulta.consulta("SELECT Enviar_FAC FROM tbldp_config") == "1")
            {
                for (int i = 0; i < FAC.Rows.Count; i++)
                {
                    DP_Guarda.GuardaCambios1("UPDATE tblFacturasEnc SET ENVIADO = 1 WHERE FOLIO_FAC='" + FAC.Rows[i]["FOLIO_FAC"].ToString() + "'");
                }
            }
            if (DP_Consulta.consulta("SELECT Enviar_PED FROM tbldp_config") == "1")
            {
                for (int i = 0; i < Pedidos.Rows.Count; i++)
                {
                    DP_Guarda.GuardaCambios1("UPDATE tblEncPedidos SET ENVIADO = 1 WHERE FOL_PED='" + Pedidos.Rows[i]["FOL_PED"].ToString() + "'");
                }
            }
            if (DP_Consulta.consulta("SELECT Enviar_CAJ FROM tbldp_config") == "1")
            {
                for (int i = 0; i < AuxCaja.Rows.Count; i++)
                {
                    // Passes the whole row, because matching needs every column's value rather
                    // than a single key.
                    MarcaMovimientoDeCaja(AuxCaja.Rows[i]);
                }
            }
            if (DP_Consulta.consulta("SELECT Enviar_CXC FROM tbldp_config") == "1")
            {
                for (int i = 0; i < Cargosabono.Rows.Count; i++)
                {
                    // Charges and payments are matched on two columns, FOL_DOC and COD_CON, so
                    // only the document with that concept is marked.
                    DP_Guarda.GuardaCambios1("UPDATE tblEncCargosAbonos SET ENVIADO = 1 WHERE FOL_DOC='" + Cargosabono.Rows[i]["FOL_DOC"].ToString() + "' AND COD_CON='" + Cargosabono.Rows[i]["COD_CON"].ToString() + "'");
                }
            }
            if (DP_Consulta.consulta("SELECT Enviar_ALM FROM tbldp_config") == "1")
            {
                for (int i = 0; i < Almacen.Rows.Count; i++)
                {
                    DP_Guarda.GuardaCambios1("UPDATE tblGralAlmacen SET ENVIADO = 1 WHERE REF_MOV='" + Almacen.Rows[i]["REF_MOV"].ToString() + "'");
                }
            }
            // DEV is the only table checked for null; every other table must be non-null whenever
            // its flag is "1", or Rows throws.
            if (DP_Consulta.consulta("SELECT Enviar_DEV FROM tbldp_config") == "1" && DEV != null)
            {
                for (int i = 0; i < DEV.Rows.Count; i++)
                {
                    DP_Guarda.GuardaCambios1("UPDATE tblEncDevolucion SET ENVIADO = 1 WHERE FOL_DEV='" + DEV.Rows[i]["FOL_DEV"].ToString() + "'");
                }
            }
        }

    }
}
