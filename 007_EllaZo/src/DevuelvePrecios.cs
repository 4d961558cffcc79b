/*
 * Works out the selling price of one article line for a client, unit, price list and quantity, and
 * keeps the results in static fields that the parameterless accessors read. DevuelvePrecio drives
 * the work. It loads the article, checks its warehouse types, reads the unit price row and feeds
 * values into the DelfinDll evaluator's symbols. Then, depending on ValidarArticulo, it runs the
 * list price, client discount, volume price and offer steps before a clsPrecios recalculation. The
 * client and offer helpers read tax settings that DevuelvePrecio has stored in the static fields
 * first. Each call overwrites the results of the previous one.
 */
using System;
using PS_PoliticasPrecios;
using PS_ValidarArticulo;
using PS_Conexiones;
using LansaNixDLL;
using PS_Formatos;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;

namespace EllaZo
{
    /// <summary>
    /// Every member is static, so the fields below form one shared result slot: DevuelvePrecio
    /// fills it and the accessor methods read it.
    /// </summary>
    class DevuelvePrecios
    {
        /// <summary>
        /// Tax settings copied from the article definition on each DevuelvePrecio call. The client
        /// discount and offer calculations read them to decide whether the two percentages are
        /// added together (flag false or second percentage zero) or applied one after the other.
        /// </summary>
        private static bool bImpuestoGravable;
        private static bool bImpuesto1EsIntegrado;
        private static bool bImpuesto2EsIntegrado;
        private static bool bArticuloGeneraPuntos;
        /// <summary>
        /// Set from the outcome of the offer search and reset to false at the start of every
        /// DevuelvePrecio call, so it stays false when the offer step is skipped or the call ends
        /// early.
        /// </summary>
        private static bool bArticuloEstaOfertado;

        /// <summary>
        /// Currency code from the article definition, replaced by 1 when the article's profit
        /// margin is zero; also loaded into the evaluator as symbol MB.
        /// </summary>
        private static int iCodigoMonedaArticulo;
        private static int iCodigoImpuesto1;
        private static int iCodigoImpuesto2;

        /// <summary>
        /// Quantity passed to the latest DevuelvePrecio call. It is stored before any check, so it
        /// is set even when the call ends with an error code.
        /// </summary>
        private static decimal cCantidadArticulo;
        /// <summary>
        /// Price with tax read from the unit row after exchange-rate conversion, before the list
        /// price, client discount, volume price or offer is applied; zeroed at the start of each
        /// call.
        /// </summary>
        private static decimal cPrecioAntesOferta;
        /// <summary>
        /// Final prices, written only when a DevuelvePrecio run reaches the clsPrecios
        /// recalculation. The early exits with codes 1 to 5 leave the values of the previous call
        /// in place.
        /// </summary>
        private static decimal cPrecioConImpuesto;
        private static decimal cPrecioSinImpuesto;
        /// <summary>
        /// Per-amount tax, taken from IMPTO_IMP times the exchange rate. The client and offer
        /// calculations subtract it before applying the percentages and add it back afterwards, and
        /// the final recalculation then overwrites it.
        /// </summary>
        private static decimal cImpuestoPorImporte;
        /// <summary>
        /// Percentage by which the chosen price with tax lies below the unit row's original price
        /// with tax; clamped so it is never negative.
        /// </summary>
        private static decimal cDescuentoAplicado;
        /// <summary>
        /// Client discount reported to callers. It keeps the value from DevuelvePrecioDelCliente
        /// only when an offer or volume price exists but is not lower than the list-and-client
        /// price; in every other outcome it is zero.
        /// </summary>
        private static decimal cDescuentoDelCliente;
        private static decimal cPorcentajeImpuesto1;
        private static decimal cPorcentajeImpuesto2;
        /// <summary>
        /// Exchange rate from the article definition; every price read from the price tables is
        /// multiplied by it.
        /// </summary>
        private static decimal cTipoDeCambioArticulo;

        private static string sCodigo1Articulo;
        private static string sDescripcion1Articulo;
        /// <summary>
        /// Unit the price refers to: either the requested unit or, when none was requested, the
        /// COD_UND of the unit row that was found.
        /// </summary>
        private static string sUnidadActual;
        private static string sCodigoOferta;

        /// <summary>
        /// The accessors below only return the values left by the most recent DevuelvePrecio call,
        /// so they are meaningful only after it returns.
        /// </summary>
        public static bool Impuesto1Gravable()
        {
            return bImpuestoGravable;
        }
        public static bool ArticuloEstaOfertado()
        {
            return bArticuloEstaOfertado;
        }
        public static int CodigoMonedaArticulo()
        {
            return iCodigoMonedaArticulo;
        }
        public static decimal CantidadDelArticulo()
        {
            return cCantidadArticulo;
        }
        public static decimal PrecioAntesDeOferta()
        {
            return cPrecioAntesOferta;
        }
        public static decimal PrecioConImpuestos()
        {
            return cPrecioConImpuesto;
        }
        public static decimal PrecioSinImpuestos()
        {
            return cPrecioSinImpuesto;
        }
        public static decimal ImpuestoEnImporte()
        {
            return cImpuestoPorImporte;
        }
        public static decimal DescuentoAplicadoAlPrecio()
        {
            return cDescuentoAplicado;
        }
        public static decimal DescuentoDelCliente()
        {
            return cDescuentoDelCliente;
        }
        public static decimal PorcentajeImpuesto1()
        {
            return cPorcentajeImpuesto1;
        }
        public static decimal PorcentajeImpuesto2()
        {
            return cPorcentajeImpuesto2;
        }
        public static decimal TipoDeCambioArticulo()
        {
            return cTipoDeCambioArticulo;
        }

        public static string Codigo1Articulo()
        {
            return sCodigo1Articulo;
        }
        public static string Descripcion1Articulo()
        {
            return sDescripcion1Articulo;
        }
        public static string UnidadActual()
        {
            return sUnidadActual;
        }
        /// <summary>
        /// Key of the offer that gave the lowest price in the latest offer search, or empty when no
        /// offer produced a price.
        /// </summary>
        public static string OfertaAplicada()
        {
            return sCodigoOferta;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside the quoted SQL literals built below,
        /// e.g. a'b becomes a''b; null is returned unchanged.
        /// </summary>
        private static string EscaparTexto(string sValor)
        {
            if (sValor == null)
            {
                return sValor;
            }
            return sValor.Replace("'", "''");
        }

        /// <summary>
        /// Computes the price of one article line and stores it in the static fields. Return codes:
        /// 0 success; 1 article not found or connection closed; 2 no qualifying warehouse type; 3
        /// no unit row when no unit was requested; 4 requested unit has no row; 5 the offer step
        /// reports failure. Message boxes appear for codes 1, 2 and 4. bSumarCantidad reports
        /// whether Partidas already held lines of the same article and unit.
        /// </summary>
        public static byte DevuelvePrecio(ref string sCodigoDelClienteActual,
                                            string sCodigoDelArticuloActual,
                                            decimal cCantidadDelArticulo,
                                            string sUnidadSalida,
                                            int iCodLista, 
                                            ref LansaNix DelfinDll, 
                                            ref string sCadenaConexion, 
                                            byte MotorDeDatos,
                                            Array Partidas,
                                            ref bool bSumarCantidad)
        {
            bool bExisteArticulo;
            bool bEstaEnAlmacen;
            byte iRegresarRetorno = 0;
            decimal cPrecioSinImp = 0;
            decimal cPrecioConImp = 0;
            decimal cDescuentoArt = 0;
            decimal cPrecioOriginalConImp = 0;
            decimal cPrecioDeOferta;
            decimal cPrecioSinOferta;
            decimal cPrecioConOferta;
            decimal cPrecioConImpSinOferta;
            decimal cPrecioDeLista;
            decimal cPrecioConImpDeLista;
            decimal cPrecioFinal;
            decimal cPrecioConImpFinal;
            decimal cImporteImp;
            decimal cCantArticulo;
            double dValorFecha;
            DateTime dFechaDeVencimientoDeListaPrecio;
            DateTime dFechaDeUltimaCompra;
            DateTime dFechaDeAlta;
            string sEquivalencia = "";
            string sCodigoPrincipal="";
            DataTable dtDatos = new DataTable();
            DataTable dtDatos2 = new DataTable();

            // Clears the per-call results first, so a failing call cannot report the offer or
            // discount values of a previous article.
            cPrecioAntesOferta = 0;
            cDescuentoAplicado = 0;
            cDescuentoDelCliente = 0;
            bArticuloEstaOfertado = false;
            cCantidadArticulo = cCantidadDelArticulo;

            // An empty client becomes PUBLIC. Because the parameter is passed by reference, the
            // caller's variable changes too. PUBLIC makes the client discount step and the
            // client-group offer check skip.
            if (sCodigoDelClienteActual.Length == 0)
            {
                sCodigoDelClienteActual = "PUBLIC";
            }
            
            clsArticulos objArticulo = new clsArticulos();
            // Resolves the code as entered into the article's main code, which all later article
            // lookups use. The code as entered is still used as COD_BARRAS in the unit query and
            // in the final recalculation.
            sCodigoPrincipal = objArticulo.CodigoPrincipalDelArticulo(sCadenaConexion, sCodigoDelArticuloActual, false, false);
            objArticulo = null;

            PS_PoliticasPrecios.clsArticulo objArt = new PS_PoliticasPrecios.clsArticulo();
            // Copied into a local because DefinicionArticulo takes the code by reference, so
            // nothing it writes back reaches sCodigoPrincipal.
            string sCodigoBuscar = sCodigoPrincipal;
            bExisteArticulo = objArt.DefinicionArticulo(sCadenaConexion, ref sCodigoBuscar);
            sCodigo1Articulo = objArt.CodigoPrincipalArticulo;
            sDescripcion1Articulo = objArt.Descripcion1Articulo;
            cTipoDeCambioArticulo = objArt.TipoDeCambio;
            iCodigoMonedaArticulo = objArt.CodigoDeMoneda;
            
            // The profit margin is kept in cImporteImp and later loaded as symbol MU. When it is
            // zero, the currency code is forced to 1, which changes both the MB symbol and the
            // CodigoMonedaArticulo result.
            cImporteImp = objArt.MargenDeUtilidad;
            if (cImporteImp == 0)
            {
                iCodigoMonedaArticulo = 1;
            }

            
            // Tax data must be in the static fields before the helpers run, because
            // DevuelvePrecioDelCliente and the offer step read it from there rather than from
            // parameters.
            iCodigoImpuesto1 = objArt.CodigoImpuesto1;
            iCodigoImpuesto2 = objArt.CodigoImpuesto2;
            cPorcentajeImpuesto1 = objArt.PorcentajeImpuesto1;
            cPorcentajeImpuesto2 = objArt.PorcentajeImpuesto2;
            bImpuestoGravable = objArt.Impuesto1Gravable;
            bImpuesto1EsIntegrado = objArt.Impuesto1Integrado;
            bImpuesto2EsIntegrado = objArt.Impuesto2Integrado;
            bArticuloGeneraPuntos = objArt.ArticuloGeneraPuntos;
            dFechaDeUltimaCompra = objArt.FechaDeUltimaCompra;
            dFechaDeAlta = objArt.FechaDeAlta;
            dFechaDeVencimientoDeListaPrecio = objArt.FechaDeCambioDePrecio;
            objArt = null;

            // A missing article only sets code 1; control then falls through the else to the
            // Escape label, so no price field is updated.
            if (bExisteArticulo == false)
            {
                MessageBox.Show("Artículo no Encontrado", "ARTÍCULOS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                iRegresarRetorno = 1;
            }
            else
            {
                bEstaEnAlmacen = false;
                DbConnection conexionDB = null;

                // A connection that comes back closed ends the call with code 1.
                conexionDB = Conexiones.Conexion(sCadenaConexion, MotorDeDatos);
                if (conexionDB.State == ConnectionState.Closed)
                {
                    MessageBox.Show("No se pudo realizar la conexión con la base de datos", "ARTÍCULOS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    iRegresarRetorno = 1;
                }
                else
                {
                    // Reads every warehouse type of the article. The article qualifies when any
                    // row has COD_TIP 1 or a value above 3, or when it has no rows at all. For
                    // example, types 2 and 3 only give code 2, while types 2 and 4 pass.
                    dtDatos = Conexiones.DevuelveDataTable(conexionDB, "SELECT COD_TIP FROM tblArtTiposAlmacen WHERE COD1_ART= '" + EscaparTexto(sCodigoPrincipal) + "'");
                    if (dtDatos.Rows.Count != 0)
                    {
                        for (int i = 0; i < dtDatos.Rows.Count; i++)
                        {
                            if (System.Convert.ToInt32(dtDatos.Rows[i]["COD_TIP"].ToString()) == 1 || System.Convert.ToInt32(dtDatos.Rows[i]["COD_TIP"].ToString()) > 3)
                            {
                                bEstaEnAlmacen = true;
                            }
                        }
                    }
                    else
                    {
                        bEstaEnAlmacen = true;
                    }
                    dtDatos.Clear();

                    if (bEstaEnAlmacen == false)
                    {
                        MessageBox.Show("El Artículo no pertenece al almacén", "Artículos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
                        // Returns immediately instead of going to Escape. The article fields set
                        // above stay filled, while the price fields keep their earlier values.
                        return 2;
                    }

                    // Loads the tax percentages, margin and currency into the DelfinDll
                    // evaluator's symbols. The offer formulas are evaluated later on the same
                    // instance, after these values are in place.
                    string sSimboloI1 = "I1";
                    string sSimboloI2 = "I2";
                    string sSimboloMU = "MU";
                    string sSimboloMB = "MB";

                    string sValorI1 = Convert.ToString(cPorcentajeImpuesto1);
                    string sValorI2 = Convert.ToString(cPorcentajeImpuesto2);
                    string sValorMU = Convert.ToString(cImporteImp);
                    string sValorMB = Convert.ToString(iCodigoMonedaArticulo);

                    DelfinDll.EvalModificarSimbolo(ref sSimboloI1, ref sValorI1);
                    DelfinDll.EvalModificarSimbolo(ref sSimboloI2, ref sValorI2);
                    DelfinDll.EvalModificarSimbolo(ref sSimboloMU, ref sValorMU);
                    DelfinDll.EvalModificarSimbolo(ref sSimboloMB, ref sValorMB);
                    // Dates reach the evaluator as OLE Automation day numbers, converted to text
                    // in the current culture's number format.
                    dValorFecha = dFechaDeUltimaCompra.ToOADate();
                    string sSimboloFUCA = "FUCA";
                    string sValorDate = Convert.ToString(dValorFecha);
                    DelfinDll.EvalModificarSimbolo(ref sSimboloFUCA, ref sValorDate);
                    dValorFecha = dFechaDeAlta.ToOADate();
                    string sSimboloFAA = "FAA";
                    sValorDate = Convert.ToString(dValorFecha);
                    DelfinDll.EvalModificarSimbolo(ref sSimboloFAA, ref sValorDate);

                    dValorFecha = dFechaDeVencimientoDeListaPrecio.ToOADate();
                    string sSimboloFUCP = "FUCP";
                    sValorDate = Convert.ToString(dValorFecha);
                    DelfinDll.EvalModificarSimbolo(ref sSimboloFUCP, ref sValorDate);
                    
                    // With no unit requested, the row is first looked up by a barcode equal to the
                    // code as entered, taking the smallest EQV_UND. If the barcode matches
                    // nothing, the main code's base unit row (EQV_UND = 1) is used. If that is
                    // missing too, the call ends with code 3 and no message.
                    if (sUnidadSalida.Trim().Length == 0)
                    {
                        dtDatos2 = Conexiones.DevuelveDataTable(conexionDB, "SELECT PRE_UND,PRE_IVA,COD_UND,EQV_UND,COS_PRO,COS_UCO,COS_REP,IMPTO_IMP FROM tblUndCosPreArt WHERE (COD_BARRAS='" + EscaparTexto(sCodigoDelArticuloActual) + "') ORDER BY EQV_UND;");
                        if (dtDatos2.Rows.Count == 0)
                        {
                            dtDatos2.Clear();
                            dtDatos2 = Conexiones.DevuelveDataTable(conexionDB, "SELECT PRE_UND,PRE_IVA,COD_UND,EQV_UND,COS_PRO,COS_UCO,COS_REP,IMPTO_IMP FROM tblUndCosPreArt WHERE ((COD1_ART='" + EscaparTexto(sCodigoPrincipal) + "') AND EQV_UND=1);");
                            if (dtDatos2.Rows.Count == 0)
                            {
                                iRegresarRetorno = 3;
                                dtDatos2.Clear();
                                goto Escape;
                            }
                        }
                    }
                    else
                    {
                        // A requested unit must have its own row for the main code; otherwise a
                        // message is shown and the call ends with code 4.
                        dtDatos2 = Conexiones.DevuelveDataTable(conexionDB, "SELECT PRE_UND,PRE_IVA,COD_UND,EQV_UND,COS_PRO,COS_UCO,COS_REP,IMPTO_IMP FROM tblUndCosPreArt WHERE ((COD1_ART='" + EscaparTexto(sCodigoPrincipal) + "') AND COD_UND='" + EscaparTexto(sUnidadSalida) + "');");
                        if (dtDatos2.Rows.Count == 0)
                        {
                            MessageBox.Show("Unidad inventariable no definida", "UNIDADES", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            iRegresarRetorno = 4;
                            dtDatos2.Clear();
                            goto Escape;
                        }
                    }

                    // Only the first row is used. Prices and the per-amount tax are converted with
                    // the exchange rate, e.g. PRE_UND 10 at rate 20 gives 200. The price with tax
                    // is saved both as the base for the discount percentage and as the price
                    // before offer.
                    cPrecioSinImp = Convert.ToDecimal(dtDatos2.Rows[0]["PRE_UND"].ToString()) * cTipoDeCambioArticulo;
                    cPrecioConImp = Convert.ToDecimal(dtDatos2.Rows[0]["PRE_IVA"].ToString()) * cTipoDeCambioArticulo;
                    cImpuestoPorImporte = Convert.ToDecimal(dtDatos2.Rows[0]["IMPTO_IMP"].ToString()) * cTipoDeCambioArticulo;
                    cPrecioOriginalConImp = cPrecioConImp;
                    cPrecioAntesOferta = cPrecioConImp;

                    // When no unit was requested, the unit of the row found becomes the unit for
                    // the list, volume, offer and Partidas lookups.
                    if (sUnidadSalida.Length == 0)
                    {
                        sUnidadSalida = dtDatos2.Rows[0]["COD_UND"].ToString();
                    }

                    string sSimboloPL = "PL";

                    // Symbol PL receives the price with tax when the article carries a per-amount
                    // tax, and the price without tax otherwise; PI always receives the price with
                    // tax.
                    if (cImpuestoPorImporte > 0)
                    {
                        string sValorPL = Convert.ToString(cPrecioConImp);
                        DelfinDll.EvalModificarSimbolo(ref sSimboloPL, ref sValorPL);
                    }
                    else
                    {
                        string sValorPL = Convert.ToString(cPrecioSinImp);
                        DelfinDll.EvalModificarSimbolo(ref sSimboloPL, ref sValorPL);
                    }
                    string sSimboloPI = "PI";
                    string sValorPI = Convert.ToString(cPrecioConImp);
                    DelfinDll.EvalModificarSimbolo(ref sSimboloPI, ref sValorPI);
                    
                    // The three cost columns go to the evaluator as the stored text, with no
                    // exchange-rate conversion, unlike the prices above.
                    if (dtDatos2.Rows[0]["COS_PRO"].ToString() != "" || dtDatos2.Rows[0]["COS_PRO"] != null)
                    {
                        string sSimboloCP = "CP";
                        string sValorCP = dtDatos2.Rows[0]["COS_PRO"].ToString();
                        DelfinDll.EvalModificarSimbolo(ref sSimboloCP, ref sValorCP);
                    }
                    if (dtDatos2.Rows[0]["COS_REP"].ToString() != "" || dtDatos2.Rows[0]["COS_REP"] != null)
                    {
                        string sSimboloCR = "CR";
                        string sValorCR = dtDatos2.Rows[0]["COS_REP"].ToString();
                        DelfinDll.EvalModificarSimbolo(ref sSimboloCR, ref sValorCR);
                    }
                    if (dtDatos2.Rows[0]["COS_UCO"].ToString() != "" || dtDatos2.Rows[0]["COS_UCO"] != null)
                    {
                        string sSimboloCUC = "CUC";
                        string sValorCUC = dtDatos2.Rows[0]["COS_UCO"].ToString();
                        DelfinDll.EvalModificarSimbolo(ref sSimboloCUC, ref sValorCUC);
                    }
                    // EQV_UND is kept so the offer step can match tblOfertasUni rows whose COD_UND
                    // equals either this value or the unit code.
                    sEquivalencia = dtDatos2.Rows[0]["EQV_UND"].ToString().Trim();
                    dtDatos2.Clear();
                    sUnidadActual = sUnidadSalida;

                    // The list, client, volume and offer steps below run only when ValidarArticulo
                    // returns false for PSEsDeVenta. Otherwise the unit row prices go straight to
                    // the final recalculation.
                    clsArticulos objValidar = new clsArticulos();
                    //Si el artículo no es de venta o es un servicio no debe de tomar en cuenta los precios por lista y no debe de verificar si tiene ofertas.
                    if (objValidar.ValidarArticulo(sCadenaConexion, sCodigoPrincipal, PSValidacionDeArticulo.PSEsDeVenta, false, false) == false)
                    {
                        // The list price starts from the unit row prices, so when no list row
                        // exists the unit prices carry through unchanged.
                        cPrecioDeLista = cPrecioSinImp;
                        cPrecioConImpDeLista = cPrecioConImp;

                        DevuelvePrecioDeLista(conexionDB, sCodigoPrincipal, sUnidadSalida, iCodLista, ref cPrecioDeLista, ref cPrecioConImpDeLista, cTipoDeCambioArticulo);

                        // The client step works on these copies, leaving the list result available
                        // for later comparison.
                        cPrecioSinOferta = cPrecioDeLista;
                        cPrecioConImpSinOferta = cPrecioConImpDeLista;

                        cDescuentoArt = new decimal(0);
                        // cDescuentoArt is reset to zero first because DevuelvePrecioDelCliente
                        // leaves it untouched when the client is PUBLIC, has no row, or has no
                        // positive discount.
                        DevuelvePrecioDelCliente(conexionDB, ref DelfinDll, sCodigoDelClienteActual, ref cPrecioSinOferta, ref cPrecioConImpSinOferta, ref cDescuentoArt);

                        // Quantity of this article and unit already present in Partidas. It feeds
                        // the offer's quantity limit, while the volume tiers below use only the
                        // current line's quantity.
                        cCantArticulo = SumarCantidad(sCadenaConexion, sCodigoPrincipal, sUnidadSalida, Partidas, ref bSumarCantidad);

                        decimal cPrecioPorCantidad = new decimal(0);
                        decimal cPrecioConImpPorCantidad = new decimal(0);
                        // Volume prices apply only to lines of more than one unit. Rows arrive in
                        // descending CAN_VOL, so the last row holds the smallest threshold. If the
                        // quantity reaches it, that row is the starting price, and the loop moves
                        // to any reached tier with a lower PRE_IVA. Example, tiers 10 at 90 and 5
                        // at 95: quantity 12 ends at 90, 7 stays at 95, and 3 gets no volume
                        // price.
                        if (cCantidadDelArticulo > 1)
                        {
                            dtDatos2 = Conexiones.DevuelveDataTable(conexionDB, "SELECT PRE_ART,PRE_IVA,CAN_VOL FROM tblPrecVolum WHERE COD1_ART='" + EscaparTexto(sCodigoPrincipal) + "' AND COD_UND='" + EscaparTexto(sUnidadSalida) + "' ORDER BY CAN_VOL DESC;");
                            if (dtDatos2.Rows.Count > 0 && cCantidadDelArticulo >= System.Convert.ToDecimal(dtDatos2.Rows[dtDatos2.Rows.Count - 1]["CAN_VOL"].ToString()))
                            {
                                cPrecioPorCantidad = System.Convert.ToDecimal(dtDatos2.Rows[dtDatos2.Rows.Count - 1]["PRE_ART"].ToString()) * cTipoDeCambioArticulo;
                                cPrecioConImpPorCantidad = System.Convert.ToDecimal(dtDatos2.Rows[dtDatos2.Rows.Count - 1]["PRE_IVA"].ToString()) * cTipoDeCambioArticulo;
                                for (int iCont = 0; iCont < dtDatos2.Rows.Count; iCont++)
                                {
                                    if (cCantidadDelArticulo >= System.Convert.ToDecimal(dtDatos2.Rows[iCont]["CAN_VOL"].ToString()) && cPrecioConImpPorCantidad > (System.Convert.ToDecimal(dtDatos2.Rows[iCont]["PRE_IVA"].ToString()) * cTipoDeCambioArticulo))
                                    {
                                        cPrecioPorCantidad = System.Convert.ToDecimal(dtDatos2.Rows[iCont]["PRE_ART"].ToString()) * cTipoDeCambioArticulo;
                                        cPrecioConImpPorCantidad = System.Convert.ToDecimal(dtDatos2.Rows[iCont]["PRE_IVA"].ToString()) * cTipoDeCambioArticulo;
                                    }
                                }
                            }
                        }

                        
                        // The offer search receives the unit row prices, but it returns zero
                        // prices when no offer applies.
                        cPrecioDeOferta = cPrecioSinImp;
                        cPrecioConOferta = cPrecioConImp;
                        if (!DevuelvePrecioDeOferta(conexionDB, MotorDeDatos, DelfinDll, sCodigoDelClienteActual, sCodigoPrincipal, cCantidadDelArticulo, sUnidadSalida, sEquivalencia, cCantArticulo, ref cPrecioDeOferta, ref cPrecioConOferta))
                        {
                            iRegresarRetorno = 5;
                            goto Escape;
                        }
                        // Merges offer and volume prices. A positive volume price replaces a
                        // positive offer price only if it is lower. With no offer, the volume
                        // price takes its place, even when it is zero. Comparisons use prices
                        // without tax, and the matching price with tax always moves together with
                        // the chosen price.
                        if (cPrecioDeOferta > 0)
                        {
                            if (cPrecioPorCantidad < cPrecioDeOferta && cPrecioPorCantidad > 0)
                            {
                                cPrecioDeOferta = cPrecioPorCantidad;
                                cPrecioConOferta = cPrecioConImpPorCantidad;
                            }
                        }
                        else
                        {
                            cPrecioDeOferta = cPrecioPorCantidad;
                            cPrecioConOferta = cPrecioConImpPorCantidad;
                        }

                        // The offer-or-volume price wins only when it is positive and below the
                        // list-and-client price; otherwise the list-and-client price is chosen
                        // together with the client discount.
                        if (cPrecioDeOferta > 0 && cPrecioDeOferta < cPrecioSinOferta)
                        {
                            cPrecioFinal = cPrecioDeOferta;
                            cPrecioConImpFinal = cPrecioConOferta;
                        }
                        else
                        {
                            cPrecioFinal = cPrecioSinOferta;
                            cPrecioConImpFinal = cPrecioConImpSinOferta;
                            cDescuentoDelCliente = cDescuentoArt;
                        }

                        // Picks what is stored. With no offer or volume price, it takes the
                        // list-and-client price and reports zero discount. With list code 1 or
                        // lower and no client discount, it takes the offer-or-volume price
                        // directly, without comparing it to the list price. Otherwise it takes the
                        // winner chosen above.
                        if (cPrecioDeOferta == 0)
                        {
                            cPrecioSinImp = cPrecioSinOferta;
                            cPrecioConImp = cPrecioConImpSinOferta;
                            cDescuentoDelCliente = new decimal(0);
                        }
                        else if (iCodLista <= 1 && cDescuentoArt == 0)
                        {
                            cPrecioSinImp = cPrecioDeOferta;
                            cPrecioConImp = cPrecioConOferta;
                            cDescuentoDelCliente = new decimal(0);
                        }
                        else
                        {
                            cPrecioSinImp = cPrecioFinal;
                            cPrecioConImp = cPrecioConImpFinal;
                        }

                        // Discount relative to the original price with tax: 200 reduced to 150
                        // gives (200 - 150) * 100 / 200 = 25. It is skipped for a zero original to
                        // avoid dividing by zero, and a price increase is clamped to 0.
                        if (cPrecioOriginalConImp != new decimal(0))
                        {
                            cDescuentoAplicado = (cPrecioOriginalConImp - cPrecioConImp) * 100 / cPrecioOriginalConImp;
                        }
                        if (cDescuentoAplicado < 0)
                        {
                            cDescuentoAplicado = 0;
                        }
                    }

                    // Final recalculation through clsPrecios, called with the code as entered
                    // rather than the main code. Its outputs become the values the accessors
                    // return, including a replaced per-amount tax.
                    PS_PoliticasPrecios.clsPrecios objCalcular = new PS_PoliticasPrecios.clsPrecios();
                    objCalcular.RecalcularPrecioPorParametros(sCadenaConexion, sCodigoDelArticuloActual, cPrecioSinImp, cPrecioConImp, cImpuestoPorImporte);
                    cPrecioSinImpuesto = objCalcular.PrecioSinImpuesto;
                    cPrecioConImpuesto = objCalcular.PrecioConImpuesto;
                    cImpuestoPorImporte = objCalcular.ImpuestoEnImporte;
                }
            }
        // Shared exit for success and for codes 1, 3, 4 and 5; it drops the table references
        // before returning the code.
        Escape:
            dtDatos = null;
            dtDatos2 = null;

            return iRegresarRetorno;
        }

        /// <summary>
        /// Applies the client's discount percentage from tblCatClientes to the prices passed by
        /// reference and loads the client's discount, balance and dates into evaluator symbols.
        /// Empty or PUBLIC clients return with nothing changed. The ref parameters
        /// cPrecioSinImpuesto, cPrecioConImpuesto and cDescuentoDelCliente hide the static fields
        /// of the same names. cImpuestoPorImporte, the tax percentages and bImpuestoGravable are
        /// the static fields, so DevuelvePrecio must set them first.
        /// </summary>
        public static void DevuelvePrecioDelCliente(DbConnection conexionDB, ref LansaNix DelfinDll, string sCodigoDelCliente, ref decimal cPrecioSinImpuesto, ref decimal cPrecioConImpuesto, ref decimal cDescuentoDelCliente)
        {
            decimal precioSinImpuesto = 0;
            decimal precioConImpuesto = 0;
            double dValorFecha = 0;
            DataTable dtDatos = new DataTable();

            if (sCodigoDelCliente.Trim().Length == 0 || sCodigoDelCliente == "PUBLIC")
            {
                return;                
            }

            // The incoming prices are kept in locals so the discount is computed from them while
            // the ref parameters are being overwritten.
            precioSinImpuesto = cPrecioSinImpuesto;
            precioConImpuesto = cPrecioConImpuesto;

            // Only the first row for the client code is used; with no row, the prices and symbols
            // stay as they were.
            dtDatos = Conexiones.DevuelveDataTable(conexionDB, "SELECT POR_DES,SAL_CLI,FEC_ING,FEC_UVEN,FEC_UPAG FROM tblCatClientes WHERE COD_CLI='" + EscaparTexto(sCodigoDelCliente) + "';");

            if (dtDatos.Rows.Count != 0)
            {
                // Empty text is checked before conversion. A zero or negative discount leaves the
                // prices unchanged and does not touch the ref discount.
                if (dtDatos.Rows[0]["POR_DES"].ToString() != "" && Convert.ToDouble(dtDatos.Rows[0]["POR_DES"].ToString()) > 0)
                {
                    cDescuentoDelCliente = System.Convert.ToDecimal(dtDatos.Rows[0]["POR_DES"].ToString());
                    /*Se dividio cPorcentajeImpuesto1 o 2 entre 100, por que el cPrecioConImpuesto es
                    resultado de una operación donde se multiplico el precio de lista por su descuento
                    y esto entre 100 (que seria la división entre 100, ya no es necesario debido a que
                    cuando se modifica la fecha de modificación también ya se modificó por el descuento
                    más una division entre 100.*/
                    if (cDescuentoDelCliente > 0)
                    {
                        // With a per-amount tax, the discount comes off the price with tax and the
                        // base price is rebuilt backwards: subtract the fixed tax, then divide out
                        // the percentages. Example: 121 with 10% off gives 108.9; minus a tax of 5
                        // gives 103.9; divided by 1.16 for 16% gives about 89.57.
                        if (cImpuestoPorImporte > 0)
                        {
                            cPrecioConImpuesto = precioConImpuesto - (precioConImpuesto * (cDescuentoDelCliente / 100));
                            cPrecioSinImpuesto = cPrecioConImpuesto - cImpuestoPorImporte;
                            if (cPorcentajeImpuesto1 + cPorcentajeImpuesto2 > 0)
                            {
                                // The percentages are added when bImpuestoGravable is false or the
                                // second percentage is zero, and applied one after the other
                                // otherwise. Dividing by 1.16 and then by 1.08 equals dividing by
                                // 1.2528.
                                if (bImpuestoGravable == false || cPorcentajeImpuesto2 == 0)
                                {
                                    cPrecioSinImpuesto = cPrecioSinImpuesto / (1 + ((cPorcentajeImpuesto1 + cPorcentajeImpuesto2) / 100));
                                }
                                else
                                {
                                    cPrecioSinImpuesto = cPrecioSinImpuesto / (1 + (cPorcentajeImpuesto1 / 100));
                                    cPrecioSinImpuesto = cPrecioSinImpuesto / (1 + (cPorcentajeImpuesto2 / 100));
                                }
                            }
                        }
                        else
                        {
                            // Without a per-amount tax, the discount comes off the price without
                            // tax and the tax is rebuilt forwards. Example: 100 with 10% off gives
                            // 90; 16% alone gives 104.4, while 16% and 8% compounded give 90 *
                            // 1.16 * 1.08 = 112.752.
                            cPrecioSinImpuesto = precioSinImpuesto - (precioSinImpuesto * (cDescuentoDelCliente / 100));
                            if (bImpuestoGravable == false || cPorcentajeImpuesto2 == 0)
                            {
                                cPrecioConImpuesto = cPrecioSinImpuesto * (1 + ((cPorcentajeImpuesto1 + cPorcentajeImpuesto2) / 100));
                            }
                            else
                            {
                                cPrecioConImpuesto = cPrecioSinImpuesto * (1 + (cPorcentajeImpuesto1 / 100));
                                cPrecioConImpuesto = cPrecioConImpuesto * (1 + (cPorcentajeImpuesto2 / 100));
                            }
                        }
                    }
                }
                string sSimboloDC, sValorDC;
                string sSimboloSA, sValorSA;

                // Symbols DC and SA receive the discount and balance columns as their stored text.
                if (dtDatos.Rows[0]["POR_DES"] != null || dtDatos.Rows[0]["POR_DES"].ToString() != "")
                {
                    sSimboloDC = "DC";
                    sValorDC = dtDatos.Rows[0]["POR_DES"].ToString();
                    DelfinDll.EvalModificarSimbolo(ref sSimboloDC, ref sValorDC);
                }
                else
                {
                    sSimboloDC = "DC";
                    sValorDC = "0";
                    DelfinDll.EvalModificarSimbolo(ref sSimboloDC, ref sValorDC);
                }
                if (dtDatos.Rows[0]["SAL_CLI"] != null || dtDatos.Rows[0]["SAL_CLI"].ToString() != "")
                {
                    sSimboloSA = "SA";
                    sValorSA = dtDatos.Rows[0]["SAL_CLI"].ToString();
                    DelfinDll.EvalModificarSimbolo(ref sSimboloSA, ref sValorSA);
                }
                else
                {
                    sSimboloSA = "SA";
                    sValorSA = "0";
                    DelfinDll.EvalModificarSimbolo(ref sSimboloSA, ref sValorSA);
                }

                // Each client date becomes an OLE Automation number for its symbol (FAC, FUCC,
                // FUPC). A null or empty column sends 0 instead.
                if (dtDatos.Rows[0]["FEC_ING"] != null && dtDatos.Rows[0]["FEC_ING"].ToString() != "")
                {
                    DateTime dt = System.Convert.ToDateTime(dtDatos.Rows[0]["FEC_ING"]);
                    dValorFecha = dt.ToOADate();
                }
                else
                {
                    dValorFecha = 0;
                }
                string sSimboloFAC;
                string sValorFC;

                sSimboloFAC = "FAC";
                sValorFC = dValorFecha.ToString();
                DelfinDll.EvalModificarSimbolo(ref sSimboloFAC, ref sValorFC);

                if (dtDatos.Rows[0]["FEC_UVEN"] != null && dtDatos.Rows[0]["FEC_UVEN"].ToString() != "")
                {
                    DateTime dt = System.Convert.ToDateTime(dtDatos.Rows[0]["FEC_UVEN"]);
                    dValorFecha = dt.ToOADate();
                }
                else
                {
                    dValorFecha = 0;
                }
                string sSimboloFUCC;
                sSimboloFUCC = "FUCC";
                sValorFC = dValorFecha.ToString();
                DelfinDll.EvalModificarSimbolo(ref sSimboloFUCC, ref sValorFC);

                if (dtDatos.Rows[0]["FEC_UPAG"] != null && dtDatos.Rows[0]["FEC_UPAG"].ToString() != "")
                {
                    dValorFecha = System.Convert.ToDateTime(dtDatos.Rows[0]["FEC_UPAG"]).ToOADate();
                }
                else
                {
                    dValorFecha = 0;
                }
                string sSimboloFUPC;

                sSimboloFUPC = "FUPC";
                sValorFC = dValorFecha.ToString();
                DelfinDll.EvalModificarSimbolo(ref sSimboloFUPC, ref sValorFC);
            }
        }

        /// <summary>
        /// Replaces the prices with the tblPrecios row for the article, unit and list code,
        /// converted with the exchange rate. With list code 1 or lower, the list can only lower the
        /// price: base 100 with list 90 gives 90, but list 110 keeps 100. A list code above 1
        /// applies even when higher, so list 110 gives 110. With no row, the prices stay as passed
        /// in. The comparison uses prices without tax.
        /// </summary>
        private static void DevuelvePrecioDeLista(DbConnection conexionDB,
                                                    string sCodigoArticuloLista,
                                                    string sUnidadLista,
                                                    int iCodigoListaPrecios,
                                                    ref decimal cPrecioSinImpuesto,
                                                    ref decimal cPrecioConImpuesto, 
                                                    decimal cTipoDeCambio)
        {
            DataTable dtDatos = new DataTable();

            // The list code is an int and goes into the query unquoted; the text values are
            // escaped.
            dtDatos = Conexiones.DevuelveDataTable(conexionDB, "SELECT PRE_ART,PRE_IVA FROM tblPrecios WHERE COD1_ART='" + EscaparTexto(sCodigoArticuloLista) +
                                                            "' AND COD_UND='" + EscaparTexto(sUnidadLista) +
                                                            "' AND COD_LISTA=" + iCodigoListaPrecios + ";");
            if (dtDatos.Rows.Count != 0)
            {
                if (cPrecioSinImpuesto >= System.Convert.ToDecimal(dtDatos.Rows[0]["PRE_ART"].ToString())*cTipoDeCambio)
                {
                    cPrecioSinImpuesto = System.Convert.ToDecimal(dtDatos.Rows[0]["PRE_ART"].ToString())*cTipoDeCambio;
                    cPrecioConImpuesto = System.Convert.ToDecimal(dtDatos.Rows[0]["PRE_IVA"].ToString())*cTipoDeCambio;
                }
                else
                    if (iCodigoListaPrecios > 1)
                    {
                        cPrecioSinImpuesto = System.Convert.ToDecimal(dtDatos.Rows[0]["PRE_ART"].ToString())*cTipoDeCambio;
                        cPrecioConImpuesto = System.Convert.ToDecimal(dtDatos.Rows[0]["PRE_IVA"].ToString())*cTipoDeCambio;
                    }
            }
        }

        /// <summary>
        /// Sobrecarga de función DevuelvePrecioDeOferta para que pueda ser llamada por otro método.
        /// </summary>
        /// <param name="conexionDB">Conexión de base de datos.</param>
        /// <param name="ManejadorBD">Manejador de base de datos.</param>
        /// <param name="DelfinDll">Fórmulas SP.</param>
        /// <param name="sCodigoDelCliente">Código de cliente.</param>
        /// <param name="sCodigoDeArticulo">Código de articulo.</param>
        /// <param name="cCantidadDelArticulo">Cantidad de artículos.</param>
        /// <param name="sUnidadDelArticulo">Unidad del artículo.</param>
        /// <param name="sEquivalenciaDeUnidad">Equivalencia de la unidad del artículo.</param>
        /// <param name="cCantidadTotalOferta">Total de cantidad permitido de la oferta.</param>
        /// <param name="cPrecioSinImpuestoOferta">Precio sin impuestos.</param>
        /// <param name="cPrecioConImpuestoOferta">Precio con impuestos.</param>
        private static bool DevuelvePrecioDeOferta(DbConnection conexionDB, byte ManejadorBD, LansaNix DelfinDll,
                                                string sCodigoDelCliente,
                                                string sCodigoDeArticulo,
                                                decimal cCantidadDelArticulo,
                                                string sUnidadDelArticulo,
                                                string sEquivalenciaDeUnidad,
                                                decimal cCantidadTotalOferta,
                                                ref decimal cPrecioSinImpuestoOferta,
                                                ref decimal cPrecioConImpuestoOferta)
        {
            // Passes an empty offer key, which makes the search consider every qualifying offer of
            // the article.
            bool bDevuelvePrecioDeOferta = false;
            bDevuelvePrecioDeOferta = DevuelvePrecioDeOferta(conexionDB, ManejadorBD, DelfinDll,
                                                            sCodigoDelCliente,
                                                            sCodigoDeArticulo,
                                                            cCantidadDelArticulo,
                                                            sUnidadDelArticulo,
                                                            sEquivalenciaDeUnidad,
                                                            cCantidadTotalOferta,
                                                            ref  cPrecioSinImpuestoOferta,
                                                            ref  cPrecioConImpuestoOferta, "");
            return bDevuelvePrecioDeOferta;
        }

        /// <summary>
        /// Sobrecarga de función DevuelvePrecioDeOferta para buscar un artículo en especial.
        /// </summary>
        /// <param name="conexionDB">Conexión de base de datos.</param>
        /// <param name="ManejadorBD">Manejador de base de datos.</param>
        /// <param name="DelfinDll">Fórmulas SP.</param>
        /// <param name="sCodigoDelCliente">Código de cliente.</param>
        /// <param name="sCodigoDeArticulo">Código de articulo.</param>
        /// <param name="cCantidadDelArticulo">Cantidad de artículos.</param>
        /// <param name="sUnidadDelArticulo">Unidad del artículo.</param>
        /// <param name="sEquivalenciaDeUnidad">Equivalencia de la unidad del artículo.</param>
        /// <param name="cCantidadTotalOferta">Total de cantidad permitido de la oferta.</param>
        /// <param name="cPrecioSinImpuestoOferta">Precio sin impuestos.</param>
        /// <param name="cPrecioConImpuestoOferta">Precio con impuestos.</param>
        /// <param name="sCodigoDeOferta">Código de oferta.</param>
        private static bool DevuelvePrecioDeOferta(DbConnection conexionDB, byte ManejadorBD, LansaNix DelfinDll,
                                                string sCodigoDelCliente,
                                                string sCodigoDeArticulo,
                                                decimal cCantidadDelArticulo,
                                                string sUnidadDelArticulo,
                                                string sEquivalenciaDeUnidad,
                                                decimal cCantidadTotalOferta,
                                                ref decimal cPrecioSinImpuestoOferta,
                                                ref decimal cPrecioConImpuestoOferta,
                                                string sCodigoDeOferta)
        {
            // Finds the active offers of the article that are valid for today's weekday, date
            // range and time window. Each offer's formula is evaluated through DelfinDll, and the
            // lowest resulting price without tax is kept. The method also sets sCodigoOferta and
            // bArticuloEstaOfertado from the outcome.
            bool bBandera;
            bool bDevuelvePrecioDeOferta = false;

            short iPrimero = 0;
            short iPila = 0;

            DateTime dtFechaActual;
            dtFechaActual = new DateTime();

            decimal cPrecioLocal;
            decimal cPrecioConImpLocal;
            decimal cPrecioSinImpLocal;
            decimal cPrecioConImpLocalCalc;
            decimal cCantidadMaximaPermitida;

            string sFormulaBuscar;
            string sResultado;
            string sPrecioEvaluado;
            string sCliPTerror;
            string sFechaConFormato;
            string sHoraConFormato;
            string sFechaHoraJunto;
            string sFormulaBuscar1 = "";
            string sPto = "";

            // The incoming prices live on only in locals and the outputs are zeroed, so callers
            // get zero prices when no offer qualifies.
            cPrecioLocal = cPrecioSinImpuestoOferta;
            cPrecioConImpLocal = cPrecioConImpuestoOferta;
            cPrecioSinImpuestoOferta = new decimal(0);
            cPrecioConImpuestoOferta = new decimal(0);
            cPrecioSinImpLocal = new decimal(0);
            cPrecioConImpLocalCalc = new decimal(0);
            bBandera = true;
            bDevuelvePrecioDeOferta = false;
            sCodigoOferta = "";
            // Today's date without time drives the weekday and date-range checks, while the
            // current time is formatted separately for the time window.
            dtFechaActual = DateTime.Now.Date;
            sCliPTerror = "";
            if (sCodigoDelCliente.Length == 0)
            {
                sCodigoDelCliente = "PUBLIC";
            }

            DataTable dtDatosOferta = new DataTable();

            bool Evaluado2 = true;

            // A non-empty offer key narrows the join to that one offer. The same variable is later
            // reused to hold each row's offer key.
            if (sCodigoDeOferta.Length > 0)
            {
                sCliPTerror = " AND (tblOfertas.CVE_OFR='" + EscaparTexto(sCodigoDeOferta) + "')";
            }
            else
            {
                sCliPTerror = "";
            }

            // Date and time literals come from Formatos for the given engine. The combined value
            // drops the last character of the date text and the first character of the time text,
            // so if each is wrapped in delimiters they merge into one delimited date-time literal.
            sFechaConFormato = Formatos.GenerarFecha(dtFechaActual, ManejadorBD);
            sHoraConFormato = Formatos.GenerarHora(System.DateTime.Now, ManejadorBD);
            sFechaHoraJunto = sFechaConFormato.Substring(0, sFechaConFormato.Length - 1) + " " + sHoraConFormato.Substring(1);

            // Base query: offers linked to the article in tblListaDeOfertas, flagged active in
            // OFR_ACT, and with both PROM_CANT columns zero.
            sFormulaBuscar = "SELECT DISTINCT tblOfertas.CVE_OFR,ACT_DOM,ACT_LUN,ACT_MAR,ACT_MIE,ACT_JUE,ACT_VIE,ACT_SAB,FOR_OFR,FEC_INI,FEC_FIN,HORA_INI,HORA_FIN,ART_INI,ART_FIN " +
                                " FROM tblListaDeOfertas INNER JOIN tblOfertas ON tblListaDeOfertas.COD1_ART='" + EscaparTexto(sCodigoDeArticulo) +
                                "' AND tblListaDeOfertas.CVE_OFR=tblOfertas.CVE_OFR AND tblOfertas.OFR_ACT<>0 AND (tblOfertas.PROM_CANT1=0 AND tblOfertas.PROM_CANT2=0)" + sCliPTerror;

            // Engine 4 gets a MySQL-style filter (DAYOFWEEK, CONCAT, DATE_ADD); any other engine
            // gets a SQL Server-style filter (DATEPART, CONVERT style 108, DATEADD). Both keep
            // offers whose flag for today's weekday is set, with weekday 1 matched to ACT_DOM. The
            // FEC_INI to FEC_FIN range must cover today, and the time window must hold the current
            // moment.
            if (ManejadorBD != 4)
            {
                // Time window: when HORA_FIN is after HORA_INI, the window lies within today.
                // Otherwise it crosses midnight, and the current moment counts if it is at or
                // after HORA_INI (window ending tomorrow) or before HORA_FIN (window started
                // yesterday). Example: 22:00 to 02:00 matches at 23:00 through the first case and
                // at 01:00 through the second.
                sFormulaBuscar = sFormulaBuscar + " WHERE ((DATEPART(dw," + sFechaConFormato + ") = 1 AND ACT_DOM <> 0) OR " +
                                                    " (DATEPART(dw," + sFechaConFormato + ") = 2 AND ACT_LUN <> 0) OR " +
                                                    " (DATEPART(dw," + sFechaConFormato + ") = 3 AND ACT_MAR <> 0) OR " +
                                                    " (DATEPART(dw," + sFechaConFormato + ") = 4 AND ACT_MIE <> 0) OR " +
                                                    " (DATEPART(dw," + sFechaConFormato + ") = 5 AND ACT_JUE <> 0) OR " +
                                                    " (DATEPART(dw," + sFechaConFormato + ") = 6 AND ACT_VIE <> 0) OR " +
                                                    " (DATEPART(dw," + sFechaConFormato + ") = 7 AND ACT_SAB <> 0)) AND (" +
                                                    sFechaConFormato + " BETWEEN FEC_INI AND FEC_FIN)  AND ((HORA_FIN > HORA_INI AND " +
                                                    " (" + sFechaHoraJunto + " BETWEEN ( CAST(" + sFechaConFormato + " AS VARCHAR) + CAST(' ' AS VARCHAR) + CONVERT(VARCHAR,HORA_INI,108) ) AND " +
                                                    " ( CAST(" + sFechaConFormato + " AS VARCHAR) +  CAST(' ' AS VARCHAR) + CONVERT(VARCHAR,HORA_FIN,108) ))) OR " +
                                                    " (HORA_FIN <= HORA_INI AND ((" + sHoraConFormato + " >= HORA_INI AND (" +
                                                    sFechaHoraJunto + " BETWEEN ( CAST(" + sFechaConFormato + " AS VARCHAR) + CAST(' ' AS VARCHAR) + CONVERT(VARCHAR,HORA_INI,108) ) AND " +
                                                    " ( CAST( CONVERT(DATE, DATEADD(d,1," + sFechaConFormato + ")) AS VARCHAR) + CAST(' ' AS VARCHAR) + CONVERT(VARCHAR,HORA_FIN,108) ))) OR (" +
                                                    sHoraConFormato + " < HORA_FIN AND (" +
                                                    sFechaHoraJunto + " BETWEEN ( CAST( CONVERT(DATE, DATEADD(d,-1," + sFechaConFormato + ")) AS VARCHAR) +  CAST(' ' AS VARCHAR) + CONVERT(VARCHAR,HORA_INI,108) ) AND " +
                                                    " ( CAST(" + sFechaConFormato + " AS VARCHAR) + CAST(' ' AS VARCHAR) + CONVERT(VARCHAR,HORA_FIN,108) ))))))";
            }
            else
            {
                // Same rules as the other branch, with the times joined by CONCAT and the
                // neighbouring days computed by DATE_ADD.
                sFormulaBuscar = sFormulaBuscar + " WHERE ((DAYOFWEEK(" + sFechaConFormato + ") = 1 AND ACT_DOM <> 0) OR " +
                                                    " (DAYOFWEEK(" + sFechaConFormato + ") = 2 AND ACT_LUN <> 0) OR " +
                                                    " (DAYOFWEEK(" + sFechaConFormato + ") = 3 AND ACT_MAR <> 0) OR " +
                                                    " (DAYOFWEEK(" + sFechaConFormato + ") = 4 AND ACT_MIE <> 0) OR " +
                                                    " (DAYOFWEEK(" + sFechaConFormato + ") = 5 AND ACT_JUE <> 0) OR " +
                                                    " (DAYOFWEEK(" + sFechaConFormato + ") = 6 AND ACT_VIE <> 0) OR " +
                                                    " (DAYOFWEEK(" + sFechaConFormato + ") = 7 AND ACT_SAB <> 0)) AND (" +
                                                    sFechaConFormato + " BETWEEN FEC_INI AND FEC_FIN)  AND ((HORA_FIN > HORA_INI AND " +
                                                    " (" + sFechaHoraJunto + " BETWEEN CONCAT(" + sFechaConFormato + ",' ', HORA_INI) AND CONCAT(" + sFechaConFormato + ",' ',HORA_FIN) " +
                                                    " )) OR (HORA_FIN <= HORA_INI AND ((" + sHoraConFormato + " >= HORA_INI AND (" +
                                                    sFechaHoraJunto + " BETWEEN CONCAT(" + sFechaConFormato + ", ' ', HORA_INI) AND CONCAT( DATE_ADD(" + sFechaConFormato + ", INTERVAL 1 DAY),' ', HORA_FIN ))) OR (" +
                                                    sHoraConFormato + " < HORA_FIN AND (" + sFechaHoraJunto + " BETWEEN CONCAT(DATE_ADD(" + sFechaConFormato + ", INTERVAL -1 DAY),' ', HORA_INI) AND CONCAT(" +
                                                    sFechaConFormato + ",' ', HORA_FIN ))))))";
            }
            dtDatosOferta = Conexiones.DevuelveDataTable(conexionDB, sFormulaBuscar);
            if (dtDatosOferta.Rows.Count != 0)
            {
                // Each matching offer is judged on its own. A rejection jumps to the Escape label
                // at the end of the loop body, which only resets iPrimero and moves on to the next
                // offer.
                for (int x = 0; x < dtDatosOferta.Rows.Count; x++)
                {
                    sResultado = dtDatosOferta.Rows[x]["FOR_OFR"].ToString();
                    sCliPTerror = dtDatosOferta.Rows[x]["CVE_OFR"].ToString();

                    // Client-group restrictions are checked only for named clients, so PUBLIC
                    // sales see every offer that passes the other filters.
                    if (sCodigoDelCliente != "PUBLIC")
                    {
                        //Nos servira para saber si la oferta aun es valida para ese cliente.
                        if (VerificarOfertaParaCliente(conexionDB, sCliPTerror, sCodigoDelCliente) == false)
                        {
                            goto Escape;
                        }
                    }
                    // Reads the unit limit for this offer, matching COD_UND against either the
                    // equivalence value or the unit code. When the result is null or empty, the
                    // offer is skipped without evaluation, so an offer needs a tblOfertasUni row
                    // for the unit.
                    sFormulaBuscar1 = Conexiones.DevuelveValorConSentencia(conexionDB, "SELECT CANT_LIM FROM tblOfertasUni WHERE (CVE_OFR='" + EscaparTexto(sCliPTerror) +
                                                                                    "') AND (COD_UND='" + EscaparTexto(sEquivalenciaDeUnidad) + "' OR COD_UND='" + EscaparTexto(sUnidadDelArticulo) + "');"
                                                                                    );
                    if (sFormulaBuscar1 != null && sFormulaBuscar1 != "")
                    {
                        // cCantidadTotalOferta is the quantity already on the sale for this
                        // article and unit. A positive CANT_LIM rejects the offer when that
                        // quantity already reaches the limit, or when adding this line would pass
                        // it. Example: limit 10, 8 already sold, a line of 3 makes 11, so the
                        // offer is skipped, with a message because the line exceeds one unit. A
                        // limit of 0 or less means no limit.
                        cCantidadMaximaPermitida = cCantidadTotalOferta + cCantidadDelArticulo;
                        if (Convert.ToInt32(sFormulaBuscar1) > 0)
                        {
                            if (cCantidadTotalOferta < Convert.ToInt32(sFormulaBuscar1))
                            {
                                if (cCantidadMaximaPermitida > Convert.ToInt32(sFormulaBuscar1))
                                {
                                    if (cCantidadDelArticulo > 1)
                                    {
                                        MessageBox.Show("Se ha excedido el número de artículos permitidos para la oferta " + sCliPTerror, "ARTÍCULOS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    }
                                    goto Escape;
                                }
                            }
                            else
                            {
                                goto Escape;
                            }
                        }

                        // String tokens in the formula become OLE Automation numbers before
                        // evaluation. A string that does not parse as a date makes ConvFecha
                        // return an empty formula.
                        sFormulaBuscar = ConvFecha(sResultado, DelfinDll);
                        sPrecioEvaluado = DelfinDll.EvalEvaluar(ref sFormulaBuscar, ref iPrimero, ref iPila, ref sPto);
                        // A result is used only when sPto comes back empty and iPila differs from
                        // DelfinDll.C_NULO; otherwise this offer contributes nothing.
                        if (sPto == "")
                        {
                            if (iPila != (short)DelfinDll.C_NULO)
                            {
                                // The evaluated text is taken as the price without tax. The price
                                // with tax is derived by removing the per-amount tax, applying the
                                // percentages (added or compounded as in the client discount),
                                // then adding the tax back. Example: 100 at 16% with no fixed tax
                                // gives 116; with a fixed tax of 5 it gives 95 * 1.16 + 5 = 115.2.
                                cPrecioLocal = System.Convert.ToDecimal(string.Format("{0:##0.0000}", sPrecioEvaluado));
                                if (bImpuestoGravable == false || cPorcentajeImpuesto2 == 0)
                                {
                                    cPrecioConImpLocal = (cPrecioLocal - cImpuestoPorImporte) * (1 + ((cPorcentajeImpuesto1 + cPorcentajeImpuesto2) / 100));
                                }
                                else
                                {
                                    cPrecioConImpLocal = (cPrecioLocal - cImpuestoPorImporte) * (1 + (cPorcentajeImpuesto1 / 100));
                                    cPrecioConImpLocal = cPrecioConImpLocal * (1 + (cPorcentajeImpuesto2 / 100));
                                }
                                cPrecioConImpLocal = cPrecioConImpLocal + cImpuestoPorImporte;
                                bDevuelvePrecioDeOferta = true;
                                // The first usable offer sets the baseline. Later offers replace
                                // it only when their price without tax is strictly lower, so on a
                                // tie the earlier row's key stays in sCodigoOferta.
                                if (bBandera)
                                {
                                    cPrecioSinImpLocal = cPrecioLocal;
                                    cPrecioConImpLocalCalc = cPrecioConImpLocal;
                                    bBandera = false;
                                    sCodigoOferta = sCliPTerror;
                                }
                                else if (cPrecioLocal < cPrecioSinImpLocal)
                                {
                                    cPrecioSinImpLocal = cPrecioLocal;
                                    cPrecioConImpLocalCalc = cPrecioConImpLocal;
                                    sCodigoOferta = sCliPTerror;
                                }
                            }
                        }
                    }
                Escape:
                    iPrimero = 0;
                }
            }
            // The outputs are filled only when some offer produced a price; otherwise they keep
            // the zero set on entry.
            if (bDevuelvePrecioDeOferta == true)
            {
                cPrecioSinImpuestoOferta = cPrecioSinImpLocal;
                cPrecioConImpuestoOferta = cPrecioConImpLocalCalc;
            }
            else
            {
                sCodigoOferta = "";
            }
            dtDatosOferta = null;
            // Records whether an offer applied, for ArticuloEstaOfertado.
            bArticuloEstaOfertado = bDevuelvePrecioDeOferta;
            return Evaluado2;
        }

        /// <summary>
        /// Metodo para saber si una oferta es para un cliente en especial.
        /// </summary>
        /// <param name="conexionDB">Conexión de base de datos.</param>
        /// <param name="sOferta">Código de oferta.</param>
        /// <param name="sCliente">Código de cliente.</param>
        private static bool VerificarOfertaParaCliente(DbConnection conexionDB, string sOferta, string sCliente)
        {
            // An offer with no client groups (no CAT_AGR = 1 rows in tblOfertasAgr) is open to
            // every client. An offer with groups applies only when the client belongs to one of
            // them through tblGpoClientes. The counts come back as text: a group count of "0",
            // empty or null means no groups, while the membership count must be neither null nor
            // "0".
            bool bOferta = false;
            string sTotAgr;
            string sTotCli;

            sTotAgr = Conexiones.DevuelveValorConSentencia(conexionDB, "SELECT COUNT(COD_AGR) AS TOTAGR FROM tblOfertasAgr WHERE CVE_OFR='" + EscaparTexto(sOferta) + "' AND CAT_AGR=1;");
            if (sTotAgr != null && sTotAgr != "0" && sTotAgr != "")
            {
                sTotCli = Conexiones.DevuelveValorConSentencia(conexionDB, "SELECT COUNT(COD_CLI) AS TOTCLI FROM tblOfertasAgr INNER JOIN tblGpoClientes ON tblOfertasAgr.COD_AGR=tblGpoClientes.COD_AGR AND CVE_OFR='" + EscaparTexto(sOferta) + "' AND tblOfertasAgr.CAT_AGR=1 AND tblGpoClientes.COD_CLI='" + EscaparTexto(sCliente) + "';");
                if (sTotCli != null && sTotCli != "0")
                {
                    bOferta = true;
                }
            }
            else
            {
                bOferta = true;
            }
            return bOferta;
        }
        /// <summary>
        /// Rebuilds a formula token by token through the DelfinDll lexer. Each string token is
        /// replaced by the OLE Automation number of the date it holds, and other tokens' text is
        /// copied as is, each token preceded by a space. Reading stops at the token equal to
        /// character 13. Any string token that does not parse as a date makes the whole result
        /// empty.
        /// </summary>
        private static string ConvFecha(string sFormu, LansaNix DelfinDll)
        {
            string sFormu1 = "";
            DateTime dt;
            dt = new DateTime();
            double dValorFecha = 0;

            // EvalInitLex must run before the loop, which reads EvalToken and EvalContenido after
            // each EvalGetToken call.
            DelfinDll.EvalInitLex(ref sFormu);

            char chLinea = Convert.ToChar(13);

            do
            {
                DelfinDll.EvalGetToken();

                // The terminating token is not copied; the loop condition tests the same token to
                // stop.
                if (DelfinDll.EvalToken != chLinea)
                {
                    if (DelfinDll.EvalToken == DelfinDll.C_STRING)
                    {
                        try
                        {
                            dt = System.Convert.ToDateTime(DelfinDll.EvalContenido);
                        }
                        catch (Exception)
                        {
                            return "";
                        }
                        
                        dValorFecha = dt.ToOADate();
                        sFormu1 = sFormu1 + " " + dValorFecha.ToString();
                    }
                    else
                    {
                        sFormu1 = sFormu1 + " " + DelfinDll.EvalContenido;
                    }
                }
            } while (DelfinDll.EvalToken != chLinea);
            return sFormu1;
        }

        /// <summary>
        /// Sums the quantities of the Partidas lines whose code and unit match the article, and
        /// sets bSumarCantidad when at least one line matches. Partidas is two-dimensional: first
        /// index 0 holds the code, 1 the quantity and 2 the unit, and the second index runs over
        /// lines. Example: lines (A,2,PZA), (A,3,CJA), (A,1,PZA) give 3 for A in PZA.
        /// </summary>
        private static decimal SumarCantidad(string sCadenaConexion, string CodigoArt, string UnidadArt, Array ArrayPartidas, ref bool bSumarCantidad)
        {
            decimal cCant = 0;
            decimal cCantAux = 0;
            string sUnidadBuscar = "";

            clsArticulos objArticulo = new clsArticulos();
            // The code is resolved to its main code so it compares with the codes stored in
            // Partidas.
            CodigoArt = objArticulo.CodigoPrincipalDelArticulo(sCadenaConexion, CodigoArt, false, false);
            objArticulo = null;

            bSumarCantidad = false;

            for (int i = 0; i < ArrayPartidas.GetLength(1); i++)
            {
                // The first line with an empty code or quantity ends the scan, so lines after a
                // blank slot are never counted.
                if (ArrayPartidas.GetValue(0, i).ToString().Length == 0 || ArrayPartidas.GetValue(1, i).ToString().Length == 0)
                {
                    break;
                }

                // The quantity is converted before the code is compared, so every scanned line
                // must hold a numeric quantity, even lines for other articles.
                cCantAux = System.Convert.ToDecimal(ArrayPartidas.GetValue(1, i));

                if (ArrayPartidas.GetValue(0, i).ToString() == CodigoArt)
                {
                    sUnidadBuscar = ArrayPartidas.GetValue(2, i).ToString();
                    if (UnidadArt == sUnidadBuscar)
                    {
                        cCant += cCantAux;
                        bSumarCantidad = true;
                    }
                }
            }
            return cCant;
        }

    }
}
