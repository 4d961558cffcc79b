/*
 * Loads one article's pricing data into properties that only this class can set.
 * DefinicionArticulo opens a single connection and reads the article row. It then uses the row's
 * currency code to fetch the exchange rate from tblMonedas, and its two tax codes to read each
 * tax's rate and flags from tblImpuestos. NULL date columns pass through Fecha, which turns them
 * into DateTime.MinValue. When no article is found the method returns false before setting
 * anything, so values from an earlier call stay.
 */
using System;
using System.Data;
using System.Data.Common;
using PS_Folios;

namespace PS_PoliticasPrecios
{
    /// <summary>
    /// Datos de un artículo para calcular su precio (antes parte del COM PS_PoliticasPrecios), escrito
    /// desde sus llamadas en 007. Las columnas son las que EvsaNor.clsDevuelvePrecios lee para los mismos
    /// símbolos: MU = PTO_MAR, FUCA = FEC_UCO, FAA = FEC_ING, FUCP = FEC_UCP.
    /// </summary>
    public class clsArticulo
    {
        public string CodigoPrincipalArticulo { get; private set; }
        public string Descripcion1Articulo { get; private set; }
        public decimal TipoDeCambio { get; private set; }
        public decimal MargenDeUtilidad { get; private set; }
        public decimal PorcentajeImpuesto1 { get; private set; }
        public decimal PorcentajeImpuesto2 { get; private set; }
        public int CodigoDeMoneda { get; private set; }
        public int CodigoImpuesto1 { get; private set; }
        public int CodigoImpuesto2 { get; private set; }
        public bool Impuesto1Gravable { get; private set; }
        public bool Impuesto1Integrado { get; private set; }
        public bool Impuesto2Integrado { get; private set; }
        /// <summary>El artículo genera puntos cuando no los restringe (REST_PTOS = 0).</summary>
        public bool ArticuloGeneraPuntos { get; private set; }
        public DateTime FechaDeUltimaCompra { get; private set; }
        public DateTime FechaDeAlta { get; private set; }
        public DateTime FechaDeCambioDePrecio { get; private set; }

        /// <summary>Lee el artículo sCodigo (tblCatArticulos, su moneda y sus impuestos); false si no existe.</summary>
        public bool DefinicionArticulo(string sCadenaConexion, ref string sCodigo)
        {
            // The using block closes the connection on every exit, including the early false.
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                DataTable art = Conexion.Tabla(cn, "SELECT COD1_ART, DES1_ART, COD_MON, PTO_MAR, COD_IMP, IMP2_ART, REST_PTOS, FEC_UCO, FEC_ING, FEC_UCP FROM tblCatArticulos WHERE COD1_ART = ?", sCodigo);
                if (art.Rows.Count == 0) return false;
                DataRow r = art.Rows[0];
                CodigoPrincipalArticulo = r["COD1_ART"].ToString();
                Descripcion1Articulo = r["DES1_ART"].ToString();
                // These conversions do not accept NULL: a NULL currency, margin or tax code throws
                // instead of returning false.
                CodigoDeMoneda = Convert.ToInt32(r["COD_MON"]);
                MargenDeUtilidad = Convert.ToDecimal(r["PTO_MAR"]);
                CodigoImpuesto1 = Convert.ToInt32(r["COD_IMP"]);
                CodigoImpuesto2 = Convert.ToInt32(r["IMP2_ART"]);
                // NULL is tested first so that it never reaches Convert. NULL or 0 means the
                // article earns points; any other value means it does not.
                ArticuloGeneraPuntos = r["REST_PTOS"] == DBNull.Value || Convert.ToInt32(r["REST_PTOS"]) == 0;
                FechaDeUltimaCompra = Fecha(r["FEC_UCO"]);
                FechaDeAlta = Fecha(r["FEC_ING"]);
                FechaDeCambioDePrecio = Fecha(r["FEC_UCP"]);
                object tc = Conexion.Valor(cn, "SELECT TIP_CAM FROM tblMonedas WHERE COD_MON = ?", CodigoDeMoneda);
                // With no currency row or a NULL rate, the rate is 1, so amounts keep their value.
                TipoDeCambio = tc == null || tc == DBNull.Value ? 1 : Convert.ToDecimal(tc);
                DataTable imp = Conexion.Tabla(cn, "SELECT POR_IMP, GRAVA_IMP, INTEGRA_IMP FROM tblImpuestos WHERE COD_IMP = ?", CodigoImpuesto1);
                // A missing tax row gives 0 % and both flags false. A row with POR_IMP 16 and
                // GRAVA_IMP 1 gives 16 and Impuesto1Gravable true.
                PorcentajeImpuesto1 = imp.Rows.Count == 0 ? 0 : Convert.ToDecimal(imp.Rows[0]["POR_IMP"]);
                Impuesto1Gravable = imp.Rows.Count > 0 && Convert.ToInt32(imp.Rows[0]["GRAVA_IMP"]) != 0;
                Impuesto1Integrado = imp.Rows.Count > 0 && Convert.ToInt32(imp.Rows[0]["INTEGRA_IMP"]) != 0;
                // The second tax reuses imp and sets only its percentage and its integrated flag,
                // with the same missing-row rule.
                imp = Conexion.Tabla(cn, "SELECT POR_IMP, GRAVA_IMP, INTEGRA_IMP FROM tblImpuestos WHERE COD_IMP = ?", CodigoImpuesto2);
                PorcentajeImpuesto2 = imp.Rows.Count == 0 ? 0 : Convert.ToDecimal(imp.Rows[0]["POR_IMP"]);
                Impuesto2Integrado = imp.Rows.Count > 0 && Convert.ToInt32(imp.Rows[0]["INTEGRA_IMP"]) != 0;
                return true;
            }
        }

        static DateTime Fecha(object valor)
        {
            return valor == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(valor);
        }
    }

    /// <summary>
    /// Adds no members, so it behaves exactly as clsArticulo.
    /// </summary>
    public class clsArticuloClass : clsArticulo
    {
    }
}
