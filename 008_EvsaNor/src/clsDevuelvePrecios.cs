/*
 * Works out the price of one item for one client against one of two data sources: an ODBC
 * connection (engine 4) or an Access file through OLE DB (engine 2). DevuelvePrecio loads the
 * item, its taxes and its unit, and passes these values to the DelfinDll formula evaluator. It
 * then tries to lower the catalog price with a price list (DevuelvePrecioDeLista), the client's
 * discount (DevuelvePrecioDelCliente), volume tiers and active offers (DevuelvePrecioDeOferta,
 * ConvFecha, AplicaAlDia). The chosen price goes to PS_PoliticasPrecios for the final figures.
 * Results and tax settings live in private static fields that the accessor methods read and that
 * the helpers also read, so DevuelvePrecio must run first and every caller in the process shares
 * one set of values.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace EvsaNor
{
    public class clsDevuelvePrecios
    {
        #region Variables Públicas

        /// <summary>
        /// Set from GRAVA_IMP of the item's first tax code, where any nonzero value makes it true.
        /// When it is true and the second rate is nonzero, the client and offer helpers apply the
        /// two rates one after the other. Otherwise they add the two rates and apply them once.
        /// </summary>
        private static bool bImpuestoGravable;
        /// <summary>
        /// Reset to false at the start of each DevuelvePrecio call. DevuelvePrecioDeOferta sets it
        /// to whether any offer formula produced a price, even when that price later loses to the
        /// volume or client price. Items found in tblMontosTA skip the offer step, so for them it
        /// stays false.
        /// </summary>
        private static bool bArticuloEstaOfertado;
        /// <summary>
        /// COD_MON of the item. A stored 0 is reported as 1, but the exchange rate was already
        /// looked up with code 0.
        /// </summary>
        private static int iCodigoMonedaArticulo;

        /// <summary>
        /// The quantity exactly as passed to DevuelvePrecio. It is stored before any check, so it
        /// is set even when the item is not found.
        /// </summary>
        private static decimal cCantidadArticulo;
        /// <summary>
        /// Catalog price with tax of the chosen unit, multiplied by the exchange rate. It is reset
        /// to 0 at the start, so it stays 0 when the call returns before the unit row is read.
        /// </summary>
        private static decimal cPrecioAntesOferta;
        /// <summary>
        /// With cPrecioSinImpuesto, set only at the very end from PS_PoliticasPrecios. Any call
        /// that ends with a code other than 0 leaves the previous item's value here.
        /// </summary>
        private static decimal cPrecioConImpuesto;
        private static decimal cPrecioSinImpuesto;
        /// <summary>
        /// Fixed tax amount per unit (IMPTO_IMP times the exchange rate). A value above 0 makes the
        /// client helper discount the price with tax and subtract this amount. The offer helper
        /// subtracts it before applying rates and adds it back after. The last step replaces it
        /// with the amount returned by PS_PoliticasPrecios.
        /// </summary>
        private static decimal cImpuestoPorImporte;
        /// <summary>
        /// Percentage below the catalog price with tax that the final list price ends up at, never
        /// negative. It is reset to 0 at the start of each call.
        /// </summary>
        private static decimal cDescuentoAplicado;
        /// <summary>
        /// Not reset at the start of DevuelvePrecio. It is set to the client's discount when the
        /// client price wins, and set to 0 when no offer or volume price exists. It is also set to
        /// 0 when the offer price is used for a list of 1 or less without a client discount. In any
        /// other case it keeps its previous value.
        /// </summary>
        private static decimal cDescuentoDelCliente;
        /// <summary>
        /// Rates in percent, e.g. 16 means 16%. A rate of 0 adds nothing. When the two rates sum to
        /// 0, the client helper leaves the price without tax as the fixed-tax step left it.
        /// </summary>
        private static decimal cPorcentajeImpuesto1;
        private static decimal cPorcentajeImpuesto2;
        /// <summary>
        /// TIP_CAM of the item's currency. Every price, volume tier, list price and fixed tax read
        /// from the database is multiplied by it before use.
        /// </summary>
        private static decimal cTipoDeCambioArticulo;

        private static string sCodigo1Articulo;
        private static string sDescripcion1Articulo;
        /// <summary>
        /// Unit actually priced. When the caller passes no unit, this is the COD_UND of the item's
        /// base unit row (EQV_UND = 1).
        /// </summary>
        private static string sUnidadActual;

        /// <summary>
        /// These accessors only read the static fields. They reflect the last DevuelvePrecio call
        /// in the process, not a particular item, so read them right after the call they belong to.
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

        #endregion

        #region Devuelve Precio

        /// <summary>
        /// Returns 0 when a price was computed, 1 when the item code is not in tblCatArticulos, and
        /// 2 when its warehouse types do not allow it. It returns 3 when no unit was given and the
        /// base unit row is missing, 4 when the given unit has no row, and 5 when the offer
        /// quantity limit is exceeded. The price and tax results are then read through the accessor
        /// methods.
        /// </summary>
        public static Byte DevuelvePrecio(ref string sCodigoDelClienteActual, string sCodigoDelArticuloActual, decimal cCantidadDelArticulo, 
            string sUnidadSalida, int iCodLista, Boolean bVerBascula, ref LansaNixDLL.LansaNix DelfinDll,
            ref string sCadenaConexion, ref bool bChecador, int MotorDeDatos)
        {
            bool bArtEnBD;
            bool bTipoDeAlmacenCorrecto;

            // Stays 0 through the full pricing path, so the final return reports success.
            Byte iEncontro = 0;
            decimal cPrecioSinImp = 0;
            decimal cPrecioConImp;
            decimal cOperador1;
            decimal cOperador2;

            decimal cSalMinCliente = 0;
            decimal cDescuentoCliente = 0;
            decimal cPrecioListaSinImpuesto;
            decimal cPrecioListaConImpuesto;
            decimal cPrecioClienteSinImpuesto;
            decimal cPrecioClienteConImpuesto;

            decimal cPrecioListaSinImpuestoOferta;
            decimal cPrecioListaConImpuestoOferta;

            decimal cPrecioVolumen, cPrecioVolumenConImpuesto;
            decimal cPrecioOferta, cPrecioOfertaConImpuesto;

            decimal cPrecioMediaDocena;

            double d;
            DateTime dFechaUltimoCosto, dFechaUltimoCompra, dFechaIngreso;

            string sEquivalencia;

            DataTable rsRegistro = new DataTable();
            DataTable rstTemp = new DataTable();
            DataTable rstArEspeciales = new DataTable();

            // Only these per-call outputs are cleared here. The tax, currency and final-price
            // fields keep the previous call's values until they are overwritten further down.
            cPrecioAntesOferta = 0;
            cDescuentoAplicado = 0;
            bArticuloEstaOfertado = false;
            cCantidadArticulo = cCantidadDelArticulo;

            //*** Si está vacío el registro del cliente, le ponemos cliente público ***
            if (sCodigoDelClienteActual.Length == 0)
            {
                // The parameter is passed by ref, so the caller's variable also becomes C_PUBLIC.
                // The client helper treats that code as "no client discount". A null code throws
                // here, because Length is read first.
                sCodigoDelClienteActual = "C_PUBLIC";
            }
            
            //*** Verificar la conexión ***
            System.Data.Common.DbConnection conexionMy = null;
            OleDbConnection conexionAcc = null;
            // Each case only creates the connection object with its connection string. Nothing
            // here opens it. The queries below exist only for engines 4 and 2, each written twice
            // against the matching connection.
            switch (MotorDeDatos)
            {
                case 4:     // Alternativa TCP para MySQL Server "Connector/ODBC"
                    conexionMy = ConexionMySQL(sCadenaConexion);
                    break;

                case 3:     // Alternativa TCP para SQL Server
                    conexionMy = ConexionSQLServer(sCadenaConexion);
                    break;

                case 2:     // OLE DB + ACCESS
                    conexionAcc = ConexionAccess(sCadenaConexion);
                    break;
            }

            int iQtyDataRows = 0;
            // Item codes are embedded in the SQL text after EscapaComillas doubles single quotes.
            // A code like AB'1 is sent as 'AB''1'.
            if (MotorDeDatos == 4)
            {
                iQtyDataRows = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatArticulos WHERE COD1_ART = '" + EscapaComillas(sCodigoDelArticuloActual) + "'", conexionMy);
            }

            if (MotorDeDatos == 2)
            {
                iQtyDataRows = Convert.ToInt32(ComponentesNetGeneral.CuentaRegistrosOLE("SELECT COUNT(*) FROM tblCatArticulos WHERE COD1_ART = '" + EscapaComillas(sCodigoDelArticuloActual) + "'", conexionAcc));
            }
            

            // iQtyDataRows counts rows with this exact COD1_ART. Any count above 0 counts as
            // found, and the first row is used below.
            if (iQtyDataRows == 0)
            {
                bArtEnBD = false;
            }
            else
            {
                bArtEnBD = true;
            }

            //*** Si no se encontró el artículo en la BD ***
            if (!bArtEnBD)
            {
                // bChecador silences only this message. The messages for a wrong warehouse, an
                // undefined unit and an exceeded offer limit are shown regardless of it.
                if (!bChecador)
                {
                    MessageBox.Show("Artículo no Encontrado", "ARTÍCULOS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Code 1 returns before any item, tax or price field is touched, apart from the
                // resets at the start.
                iEncontro = 1;
                return iEncontro;
            }

            //*** Obtener los datos del artículo ***
            rsRegistro = new DataTable();

            string sTCambio = "";
            if (MotorDeDatos == 4)
            {
                // The currency's TIP_CAM is looked up with the COD_MON from the item row. Rows[0]
                // exists here because the count above was not 0.
                rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatArticulos WHERE COD1_ART= '" + EscapaComillas(sCodigoDelArticuloActual) + "'", conexionMy);
                sTCambio = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT TIP_CAM FROM tblMonedas WHERE COD_MON = " + Convert.ToInt32(rsRegistro.Rows[0]["COD_MON"].ToString()), conexionMy);
            }

            if (MotorDeDatos == 2)
            {
                rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT * FROM tblCatArticulos WHERE COD1_ART= '" + EscapaComillas(sCodigoDelArticuloActual) + "'", conexionAcc);
                sTCambio = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT TIP_CAM FROM tblMonedas WHERE COD_MON = " + Convert.ToInt32(rsRegistro.Rows[0]["COD_MON"].ToString()), conexionAcc);
            }

                sCodigo1Articulo = rsRegistro.Rows[0]["COD1_ART"].ToString();
            sDescripcion1Articulo = rsRegistro.Rows[0]["DES1_ART"].ToString();

            // TIP_CAM text is parsed with the current culture's number format, like every
            // Convert.ToDecimal of a column's text in this file.
            cTipoDeCambioArticulo = Convert.ToDecimal(sTCambio);
            iCodigoMonedaArticulo = Convert.ToInt32(rsRegistro.Rows[0]["COD_MON"].ToString());
            // PTO_MAR is read here only to be passed later to the evaluator as symbol MU.
            cPrecioMediaDocena = Convert.ToDecimal(rsRegistro.Rows[0]["PTO_MAR"].ToString());

            if (rsRegistro.Rows[0]["COD_MON"].ToString() == "0")
            {
                iCodigoMonedaArticulo = 1;
            }

            if (MotorDeDatos == 4)
            {
                // The first rate comes from the tax code COD_IMP and the second from IMP2_ART.
                // Both are percentages in tblImpuestos, and GRAVA_IMP is taken from the first code
                // only.
                cPorcentajeImpuesto1 = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP =" + Convert.ToInt32(rsRegistro.Rows[0]["COD_IMP"].ToString()), conexionMy));
                cPorcentajeImpuesto2 = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP =" + Convert.ToInt32(rsRegistro.Rows[0]["IMP2_ART"].ToString()), conexionMy));
                int iResultado = Convert.ToInt32(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT GRAVA_IMP FROM tblImpuestos WHERE COD_IMP =" + Convert.ToInt32(rsRegistro.Rows[0]["COD_IMP"].ToString()), conexionMy));
                if (iResultado == 0)
                {
                    bImpuestoGravable = false;
                }
                else
                {
                    bImpuestoGravable = true;
                }
            }

            if (MotorDeDatos == 2)
            {
                cPorcentajeImpuesto1 = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondicionesOLE("SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP =" + Convert.ToInt32(rsRegistro.Rows[0]["COD_IMP"].ToString()), conexionAcc));
                cPorcentajeImpuesto2 = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondicionesOLE("SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP =" + Convert.ToInt32(rsRegistro.Rows[0]["IMP2_ART"].ToString()), conexionAcc));
                int iResultado = Convert.ToInt32(ComponentesNetGeneral.BuscaRegistroConVariasCondicionesOLE("SELECT GRAVA_IMP FROM tblImpuestos WHERE COD_IMP =" + Convert.ToInt32(rsRegistro.Rows[0]["COD_IMP"].ToString()), conexionAcc));
                if (iResultado == 0)
                {
                    bImpuestoGravable = false;
                }
                else
                {
                    bImpuestoGravable = true;
                }
            }

            //*** Sustitución de fechas de delfinDLL.ocx ***
            dFechaUltimoCosto = Convert.ToDateTime(rsRegistro.Rows[0]["FEC_UCO"].ToString());
            // FEC_UCO, FEC_ING and FEC_UCP must hold parseable dates. A DBNull column gives an
            // empty text, and Convert.ToDateTime throws on it before any price is computed.
            dFechaIngreso = Convert.ToDateTime(rsRegistro.Rows[0]["FEC_ING"].ToString());
            dFechaUltimoCompra = Convert.ToDateTime(rsRegistro.Rows[0]["FEC_UCP"].ToString());

            {
                //*** Se determina si es correcto el tipo de almacen
                bTipoDeAlmacenCorrecto = false;
                // Warehouse rule: with no rows in tblArtTiposAlmacen the item is allowed.
                // Otherwise at least one COD_TIP must be 1 or above 3. For example, rows 2 and 3
                // reject the item, while rows 2 and 5 allow it.
                rstArEspeciales = new DataTable();
                
                if (MotorDeDatos == 4)
                {
                    rstArEspeciales = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP FROM tblArtTiposAlmacen WHERE COD1_ART= '" + EscapaComillas(sCodigoDelArticuloActual) + "'", conexionMy);
                }

                if (MotorDeDatos == 2)
                {
                    rstArEspeciales = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT COD_TIP FROM tblArtTiposAlmacen WHERE COD1_ART= '" + EscapaComillas(sCodigoDelArticuloActual) + "'", conexionAcc);
                }

                if (rstArEspeciales.Rows.Count != 0)
                {
                    for (int k = 0; k < rstArEspeciales.Rows.Count; k++)
                    {
                        if (Convert.ToInt32(rstArEspeciales.Rows[k]["COD_TIP"].ToString()) == 1 || Convert.ToInt32(rstArEspeciales.Rows[k]["COD_TIP"].ToString()) > 3)
                        {
                            bTipoDeAlmacenCorrecto = true;
                        }
                    }
                }
                else
                {
                    bTipoDeAlmacenCorrecto = true;
                }

                // Code 2 does not return early. It skips the whole pricing block and reaches the
                // final return, so the price fields keep the previous item's values.
                if (!bTipoDeAlmacenCorrecto)
                {
                    MessageBox.Show("El Artículo no pertenece al almacén", "Artículos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    iEncontro = 2;
                }
                else
                {
                    //Crear Variables de Delfin
                    string sCobroPrecioI1 = "I1";
                    // Tax rates, PTO_MAR and the currency code are converted to text with the
                    // current culture and passed as name/value pairs (I1, I2, MU, MB). This
                    // happens before any offer formula is evaluated in DevuelvePrecioDeOferta.
                    string sCobroPrecioI2 = "I2";
                    string sCobroPrecioMU = "MU";
                    string sCobroPrecioMB = "MB";
                    string sValor1 = System.Convert.ToString(cPorcentajeImpuesto1);
                    string sValor2 = System.Convert.ToString(cPorcentajeImpuesto2);
                    string sValor3 = System.Convert.ToString(cPrecioMediaDocena);
                    string sValor4 = System.Convert.ToString(iCodigoMonedaArticulo);

                    //*** Evalua con el contenido formulas en las variables ***
                    DelfinDll.EvalModificarSimbolo(ref sCobroPrecioI1, ref sValor1);
                    DelfinDll.EvalModificarSimbolo(ref sCobroPrecioI2, ref sValor2);
                    DelfinDll.EvalModificarSimbolo(ref sCobroPrecioMU, ref sValor3);
                    DelfinDll.EvalModificarSimbolo(ref sCobroPrecioMB, ref sValor4);

                    // Dates are passed to the evaluator as OLE Automation day numbers in text,
                    // under the names FUCA, FUCP and FAA.
                    d = dFechaUltimoCosto.ToOADate();
                    string sDesfasa = "FUCA";
                    string sValor5 = System.Convert.ToString(d);
                    DelfinDll.EvalModificarSimbolo(ref sDesfasa, ref sValor5);

                    d = dFechaUltimoCompra.ToOADate();
                    sDesfasa = "FUCP";
                    sValor5 = System.Convert.ToString(d);
                    DelfinDll.EvalModificarSimbolo(ref sDesfasa, ref sValor5);

                    d = dFechaIngreso.ToOADate();
                    sDesfasa = "FAA";
                    sValor5 = System.Convert.ToString(d);
                    DelfinDll.EvalModificarSimbolo(ref sDesfasa, ref sValor5);

                    //*** Seleccionando la unidad de salida adecuada
                    if (sUnidadSalida.Trim().Length == 0)
                    {
                        // With no unit given, the row whose EQV_UND is 1 is used. With a unit, the
                        // row for that COD_UND is used. Both queries read the same columns, so the
                        // code after them does not care which branch ran.
                        if (MotorDeDatos == 4)
                        {
                            rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT PRE_UND,PRE_IVA,COD_UND,EQV_UND,COS_PRO,COS_UCO,COS_REP,IMPTO_IMP FROM tblUndCosPreArt WHERE ((COD1_ART='" +
                                                                EscapaComillas(sCodigoDelArticuloActual) + "') AND EQV_UND=1);", conexionMy);
                        }

                        if (MotorDeDatos == 2)
                        {
                            rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT PRE_UND,PRE_IVA,COD_UND,EQV_UND,COS_PRO,COS_UCO,COS_REP,IMPTO_IMP FROM tblUndCosPreArt WHERE ((COD1_ART='" +
                                                                         EscapaComillas(sCodigoDelArticuloActual) + "') AND EQV_UND=1);", conexionAcc);
                        }

                        if (rsRegistro.Rows.Count == 0)
                        {
                            // Code 3 is returned without a message, even when the caller is not in
                            // checker mode.
                            iEncontro = 3; //Falta la unidad inventariable
                            return iEncontro;
                        }

                    }
                    else
                    {
                        if (MotorDeDatos == 4)
                        {
                            rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT PRE_UND,PRE_IVA,COD_UND,EQV_UND,COS_PRO,COS_UCO,COS_REP,IMPTO_IMP FROM tblUndCosPreArt WHERE ((COD1_ART='"
                                                                                  + EscapaComillas(sCodigoDelArticuloActual) + "') AND COD_UND='" + EscapaComillas(sUnidadSalida) + "');" , conexionMy);
                        }

                        if (MotorDeDatos == 2)
                        {
                            rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT PRE_UND,PRE_IVA,COD_UND,EQV_UND,COS_PRO,COS_UCO,COS_REP,IMPTO_IMP FROM tblUndCosPreArt WHERE ((COD1_ART='"
                                                                                        + EscapaComillas(sCodigoDelArticuloActual) + "') AND COD_UND='" + EscapaComillas(sUnidadSalida) + "');", conexionAcc);
                        }

                        if (rsRegistro.Rows.Count == 0)
                        {
                            MessageBox.Show("Unidad inventariable no definida", "UNIDADES", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Code 4 returns after the message. The tax fields were already
                            // updated for this item, but the price fields still hold the previous
                            // item's values.
                            iEncontro = 4;
                            return iEncontro;

                        }
                    }
                    //*** Cargar los precios del artículo ***
                    cPrecioListaSinImpuesto = Convert.ToDecimal(rsRegistro.Rows[0]["PRE_UND"].ToString());
                    // Catalog prices are stored in the item's currency. For example, PRE_UND 10
                    // with TIP_CAM 20 gives 200.
                    cPrecioListaSinImpuesto = cPrecioListaSinImpuesto * cTipoDeCambioArticulo;
                    cPrecioListaConImpuesto = Convert.ToDecimal(rsRegistro.Rows[0]["PRE_IVA"].ToString());
                    cPrecioListaConImpuesto = cPrecioListaConImpuesto * cTipoDeCambioArticulo;

                    // IMPTO_IMP is a fixed amount per unit, also converted with the exchange rate.
                    // It is kept in the static field because both helpers read it.
                    cImpuestoPorImporte = Convert.ToDecimal(rsRegistro.Rows[0]["IMPTO_IMP"].ToString());
                    cImpuestoPorImporte = cImpuestoPorImporte * cTipoDeCambioArticulo;

                    // cSalMinCliente keeps the catalog price with tax as the base for the discount
                    // percentage at the end, before any list, client, volume or offer price
                    // replaces it.
                    cSalMinCliente = cPrecioListaConImpuesto;
                    cPrecioAntesOferta = cPrecioListaConImpuesto;

                    // Only an empty unit is replaced with the unit row's COD_UND. The volume and
                    // offer queries then use that code.
                    if (sUnidadSalida.Length == 0)
                    {
                        sUnidadSalida = rsRegistro.Rows[0]["COD_UND"].ToString();
                    }
                    //************************************************
                    //*** Determinando el precio sin e impuesto del ***
                    //*** articulo                                  ***
                    //************************************************
               
                    //Variables de Dellfin
                    string sPreVarI = "PL";
                    string sValor1I;

                    // PL carries the price with tax when the item has a fixed tax amount, and the
                    // price without tax otherwise. PI always carries the price with tax.
                    if (cImpuestoPorImporte > 0)
                        sValor1I = System.Convert.ToString(cPrecioListaConImpuesto);
                    else
                        sValor1I = System.Convert.ToString(cPrecioListaSinImpuesto);

                    DelfinDll.EvalModificarSimbolo(ref sPreVarI, ref sValor1I);

                    //Variables de Dellfin
                    string sPreVarII = "PI";
                    string sValor1II = System.Convert.ToString(cPrecioListaConImpuesto);
                    DelfinDll.EvalModificarSimbolo(ref sPreVarII, ref sValor1II);

                    //*** Cargar costos ***
                    if (rsRegistro.Rows[0]["COS_PRO"].ToString() != "" || rsRegistro.Rows[0]["COS_PRO"] != null)
                    {
                        //Variables de Dellfin
                        string sCosteBasI = "CP";
                        // Costs are passed as raw column text, under the names CP, CR and CUC,
                        // without the exchange-rate conversion applied to prices.
                        string sValorBasI = rsRegistro.Rows[0]["COS_PRO"].ToString();
                        DelfinDll.EvalModificarSimbolo(ref sCosteBasI, ref sValorBasI);
                    }
                    if (rsRegistro.Rows[0]["COS_REP"].ToString() != "" || rsRegistro.Rows[0]["COS_REP"] != null)
                    {
                        //Variables de Dellfin
                        string sCosteBasI = "CR";
                        string sValorBasI = rsRegistro.Rows[0]["COS_REP"].ToString();
                        DelfinDll.EvalModificarSimbolo(ref sCosteBasI, ref sValorBasI);
                    }
                    if (rsRegistro.Rows[0]["COS_UCO"].ToString() != "" || rsRegistro.Rows[0]["COS_UCO"] != null)
                    {
                        //Variables de Dellfin
                        string sCosteBasI = "CUC";
                        string sValorBasI = rsRegistro.Rows[0]["COS_UCO"].ToString();
                        DelfinDll.EvalModificarSimbolo(ref sCosteBasI, ref sValorBasI);
                    }
                    // The trimmed EQV_UND text is used by the offer helper to choose which offer
                    // unit rows apply.
                    sEquivalencia = rsRegistro.Rows[0]["EQV_UND"].ToString().Trim(); //Unidad inventariable

                    // Recorded before the pricing branch, so air-time items also report the unit
                    // they were priced in.
                    sUnidadActual = sUnidadSalida;

                    //*** calcula el precio del articulo en la lista de precios del articulo ***
                    if (!ArticuloEsTiempoAire(conexionMy, conexionAcc, MotorDeDatos, sCodigoDelArticuloActual))
                    {
                        // Items with a row in tblMontosTA skip the list, client, volume and offer
                        // steps. Their catalog prices go straight to the final recalculation, and
                        // the discount applied stays 0.
                        cPrecioListaSinImpuestoOferta = cPrecioListaSinImpuesto;
                        cPrecioListaConImpuestoOferta = cPrecioListaConImpuesto;

                        // The copies start at the catalog price. DevuelvePrecioDeLista replaces
                        // them only under its own rules, so with no list row the catalog price
                        // carries on.
                        DevuelvePrecioDeLista(conexionMy, conexionAcc, MotorDeDatos, sCodigoDelArticuloActual, sUnidadSalida, iCodLista, ref cPrecioListaSinImpuestoOferta, ref cPrecioListaConImpuestoOferta, cTipoDeCambioArticulo);
                        // The client step starts from the list result. It leaves the prices alone
                        // for C_PUBLIC or a client without a positive POR_DES.
                        cPrecioClienteSinImpuesto = cPrecioListaSinImpuestoOferta;
                        cPrecioClienteConImpuesto = cPrecioListaConImpuestoOferta;

                        //*** calcula el precio para cada cliente aplicando el su descuento ***
                        DevuelvePrecioDelCliente(conexionMy, conexionAcc, MotorDeDatos, ref DelfinDll, sCodigoDelClienteActual, ref cPrecioClienteSinImpuesto, ref cPrecioClienteConImpuesto, ref cDescuentoCliente);

                        //****************************************
                        //*** calcula los precios de volumen   ***
                        cPrecioVolumen = 0;
                        // Volume prices stay 0 unless the quantity is above 1. A 0 here means "no
                        // volume price" in the comparisons below.
                        cPrecioVolumenConImpuesto = 0;
                        cOperador1 = cCantidadDelArticulo;
                        if (cOperador1 > 1)
                        {
                            if (MotorDeDatos == 4)
                            {
                                rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT PRE_ART,PRE_IVA,CAN_VOL FROM tblPrecVolum WHERE COD1_ART='"
                                                                                      + EscapaComillas(sCodigoDelArticuloActual) + "' AND COD_UND='"
                                                                                      + EscapaComillas(sUnidadSalida) + "' ORDER BY CAN_VOL DESC;", conexionMy);
                            }

                            if (MotorDeDatos == 2)
                            {
                                rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT PRE_ART,PRE_IVA,CAN_VOL FROM tblPrecVolum WHERE COD1_ART='"
                                                                                              + EscapaComillas(sCodigoDelArticuloActual) + "' AND COD_UND='"
                                                                                              + EscapaComillas(sUnidadSalida) + "' ORDER BY CAN_VOL DESC;", conexionAcc);
                            }

                            if (rsRegistro.Rows.Count != 0)
                            {
                                // The quantity must reach the smallest tier (the last row). Each
                                // tier it reaches replaces the price if its price before tax is
                                // lower.
                                if (cOperador1 >= Convert.ToDecimal(rsRegistro.Rows[rsRegistro.Rows.Count - 1]["CAN_VOL"].ToString()))
                                {
                                    cPrecioVolumen = Convert.ToDecimal(rsRegistro.Rows[rsRegistro.Rows.Count - 1]["PRE_ART"].ToString());
                                    cPrecioVolumen = cPrecioVolumen * cTipoDeCambioArticulo;
                                    cPrecioVolumenConImpuesto = Convert.ToDecimal(rsRegistro.Rows[rsRegistro.Rows.Count - 1]["PRE_IVA"].ToString());
                                    cPrecioVolumenConImpuesto = cPrecioVolumenConImpuesto * cTipoDeCambioArticulo;
                                    // Example with tiers 12 at 8, 6 at 9 and 3 at 9.5 (already in
                                    // the item's currency) and a quantity of 7. The start is the 3
                                    // tier at 9.5. Tier 12 is not reached, tier 6 lowers the price
                                    // to 9, and tier 3 does not lower it further, so the result is
                                    // 9.
                                    for (int k = 0; k < rsRegistro.Rows.Count; k++)
                                    {
                                        cOperador1 = cCantidadDelArticulo;
                                        cOperador2 = Convert.ToDecimal(rsRegistro.Rows[k]["CAN_VOL"].ToString());
                                        if (cOperador1 >= cOperador2)
                                        {
                                            cOperador1 = cPrecioVolumen;
                                            cOperador2 = Convert.ToDecimal(rsRegistro.Rows[k]["PRE_ART"].ToString());
                                            cOperador2 = cOperador2 * cTipoDeCambioArticulo;
                                            if (cOperador1 > cOperador2)
                                            {
                                                cPrecioVolumen = Convert.ToDecimal(rsRegistro.Rows[k]["PRE_ART"].ToString());
                                                cPrecioVolumen = cPrecioVolumen * cTipoDeCambioArticulo;
                                                cPrecioVolumenConImpuesto = Convert.ToDecimal(rsRegistro.Rows[k]["PRE_IVA"].ToString());
                                                cPrecioVolumenConImpuesto = cPrecioVolumenConImpuesto * cTipoDeCambioArticulo;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //****************************************
                        //*** Precios de Ofertas               ***
                        cPrecioOferta = cPrecioListaSinImpuesto;
                        // These start values are only the input to DevuelvePrecioDeOferta. It
                        // resets them to 0 and sets them only when an offer formula gives a price.
                        cPrecioOfertaConImpuesto = cPrecioListaConImpuesto;

                        // DevuelvePrecioDeOferta returns false only after showing the
                        // quantity-limit message. The call then returns 5, and the static price
                        // fields keep the previous values.
                        if (!DevuelvePrecioDeOferta(conexionMy, conexionAcc, MotorDeDatos, DelfinDll, sCodigoDelArticuloActual, cCantidadDelArticulo, sUnidadSalida, sEquivalencia, 0, ref cPrecioOferta, ref cPrecioOfertaConImpuesto))
                        {
                            iEncontro = 5; // La búsqueda de ofertas fue cancelada por el usuario
                            return iEncontro;
                        }

                        // Example: offer 90 and volume 85 gives 85. Offer 90 and volume 0 keeps
                        // 90. With no offer (0), the volume price is used, even when it is also 0.
                        if(cPrecioOferta > 0)
                        {
                            if (cPrecioVolumen < cPrecioOferta && cPrecioVolumen > 0)
                            {
                                cPrecioOferta = cPrecioVolumen;
                                cPrecioOfertaConImpuesto = cPrecioVolumenConImpuesto;
                            }
                        }
                        else
                        {
                            cPrecioOferta = cPrecioVolumen;
                            cPrecioOfertaConImpuesto = cPrecioVolumenConImpuesto;
                        }

                        // The offer or volume price wins only when it is above 0 and below the
                        // client price, both compared without tax. Otherwise the client price wins
                        // and its discount is recorded.
                        if(cPrecioOferta > 0 && cPrecioOferta < cPrecioClienteSinImpuesto)
                        {
                            cPrecioSinImp = cPrecioOferta;
                            cPrecioConImp = cPrecioOfertaConImpuesto;
                        }
                        else
                        {
                            cPrecioSinImp = cPrecioClienteSinImpuesto;
                            cPrecioConImp = cPrecioClienteConImpuesto;
                            cDescuentoDelCliente = cDescuentoCliente;
                        }
                        
                        // The chosen price is written back into the list-price variables, which
                        // are what the final recalculation receives. With no offer or volume
                        // price, the client price is used and the recorded client discount is
                        // cleared.
                        if (cPrecioOferta == 0)
                        {
                            cPrecioListaSinImpuesto = cPrecioClienteSinImpuesto;
                            cPrecioListaConImpuesto = cPrecioClienteConImpuesto;
                            cDescuentoDelCliente = 0;
                        }
                        else if (iCodLista <= 1 && cDescuentoCliente == 0)
                        {
                            cPrecioListaSinImpuesto = cPrecioOferta;
                            cPrecioListaConImpuesto = cPrecioOfertaConImpuesto;
                            cDescuentoDelCliente = 0;
                        }
                        else
                        {
                            cPrecioListaSinImpuesto = cPrecioSinImp;
                            cPrecioListaConImpuesto = cPrecioConImp;
                        }

                        //*** Calcula descuento requerido para quedar igual a la lista con descuento ***
                        cOperador1 = cSalMinCliente;
                        // Example: catalog 116 with tax, final 104.4. The difference is 11.6, and
                        // 100 times 11.6 divided by 116 gives 10, so the discount applied is 10.
                        if (cOperador1 != 0)
                        {
                            // When the catalog price is 0, cDescuentoAplicado stays at the 0 set
                            // at the start of the call.
                            cDescuentoAplicado = (cSalMinCliente - cPrecioListaConImpuesto);
                            cOperador1 = 100 * cDescuentoAplicado;
                            cDescuentoAplicado = (cOperador1 / cSalMinCliente);
                        }

                        // A final price above the catalog price, for example from a higher list
                        // price, would give a negative percentage, so it is reported as 0.
                        if (cDescuentoAplicado < 0)
                        {
                            cDescuentoAplicado = 0;
                        }
                    }

                    // Runs for every item that passed the warehouse check, air-time items
                    // included. Its three results replace the price and fixed-tax fields read by
                    // the accessors, so cImpuestoPorImporte after the call is its value, not
                    // IMPTO_IMP.
                    PS_PoliticasPrecios.clsPrecios objeto = new PS_PoliticasPrecios.clsPreciosClass();
                    objeto.RecalcularPrecioPorParametros(sCadenaConexion, sCodigoDelArticuloActual, cPrecioListaSinImpuesto, cPrecioListaConImpuesto, cImpuestoPorImporte, -1, -1);
                    cPrecioSinImpuesto = objeto.PrecioSinImpuesto;
                    cPrecioConImpuesto = objeto.PrecioConImpuesto;
                    cImpuestoPorImporte = objeto.ImpuestoEnImporte;
                }
            }
            rsRegistro = null;
            rstTemp = null;

            return iEncontro;
        }


        #endregion

        #region Devuelve Precio Del Cliente
        /// <summary>
        /// Reads cImpuestoPorImporte, the two rates and bImpuestoGravable from the static fields,
        /// so they must hold the current item's values. DevuelvePrecio sets them before calling
        /// this. The ref prices go in as list prices and come back discounted, and also pass the
        /// client's data to the evaluator.
        /// </summary>
        public static void DevuelvePrecioDelCliente(System.Data.Common.DbConnection conexionMy, OleDbConnection conexionAcc, int MotorDeDatos, ref LansaNixDLL.LansaNix DelfinDll, string sCodigoDelCliente, ref decimal cPrecioSinImpuesto,
                          ref decimal cPrecioConImpuesto, ref decimal cDescuentoDelCliente)
        {

            decimal cOperador1;
            decimal cPrecioListaSinImpuesto;
            decimal cPrecioListaConImpuesto;

            double d;
            string sOracion;

            DataTable rstSQL = new DataTable();

            // For a blank or C_PUBLIC code, nothing changes and no client symbols (DC, SA, FAC,
            // FUCC, FUPC) are passed to the evaluator.
            if (sCodigoDelCliente.Trim().Length == 0 || sCodigoDelCliente == "C_PUBLIC") return;

            // The incoming prices are kept as the base. Whichever of the two is discounted, the
            // other is recomputed from it.
            cPrecioListaSinImpuesto = cPrecioSinImpuesto;
            cPrecioListaConImpuesto = cPrecioConImpuesto;

            if (MotorDeDatos == 4)
            { 
                rstSQL = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT POR_DES,SAL_CLI,FEC_ING,FEC_UVEN,FEC_UPAG FROM tblCatClientes WHERE COD_CLI='" +
                                                                    EscapaComillas(sCodigoDelCliente) + "';", conexionMy);
            }

            if (MotorDeDatos == 2)
            {
                rstSQL = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT POR_DES,SAL_CLI,FEC_ING,FEC_UVEN,FEC_UPAG FROM tblCatClientes WHERE COD_CLI='" +
                                                                            EscapaComillas(sCodigoDelCliente) + "';", conexionAcc);
            }

            if (rstSQL.Rows.Count != 0)
            {
                // POR_DES must be a positive number. An empty, zero or negative value leaves both
                // prices and the ref discount unchanged, though the symbols below are still
                // passed.
                if (rstSQL.Rows[0]["POR_DES"].ToString() != "" && Convert.ToDouble(rstSQL.Rows[0]["POR_DES"].ToString()) > 0)
                {
                    cDescuentoDelCliente = Convert.ToDecimal(rstSQL.Rows[0]["POR_DES"].ToString());
                    if (cDescuentoDelCliente > 0)
                    {
                        if (cImpuestoPorImporte > 0)
                        {
                            cPrecioConImpuesto = cPrecioListaConImpuesto;
                            // With a fixed tax amount, the discount is taken from the price with
                            // tax. Example: 116 with 10% gives 104.4. Taking off a fixed tax of
                            // 4.4 gives 100, and with a single rate of 25 the price without tax
                            // becomes 100 / 1.25 = 80.
                            cPrecioConImpuesto = cPrecioConImpuesto - (cPrecioConImpuesto * (cDescuentoDelCliente / 100));
                            cPrecioSinImpuesto = cPrecioConImpuesto - cImpuestoPorImporte;
                            if (cPorcentajeImpuesto1 + cPorcentajeImpuesto2 > 0)
                            {
                                if (!bImpuestoGravable || cPorcentajeImpuesto2 == 0)
                                {
                                    // This is the single-division case, for a non-compounding tax
                                    // or a second rate of 0.
                                    cPrecioSinImpuesto = cPrecioSinImpuesto / (1 + ((cPorcentajeImpuesto1 + cPorcentajeImpuesto2) / 100));
                                }
                                else
                                {
                                    // With compounding, the amount after the fixed tax was
                                    // removed is divided by each rate in turn.
                                    cOperador1 = cPrecioSinImpuesto / (1 + (cPorcentajeImpuesto1 / 100));
                                    cPrecioSinImpuesto = cOperador1 / (1 + (cPorcentajeImpuesto2 / 100));
                                }
                        
                            }
                        }
                        else
                        {
                            cPrecioSinImpuesto = cPrecioListaSinImpuesto;
                            // Without a fixed tax amount, the discount is taken from the price
                            // without tax and tax is added back. Example: 100 with 10% gives 90.
                            // With rates 16 and 8 added together, that is 90 × 1.24 = 111.6.
                            cPrecioSinImpuesto = cPrecioSinImpuesto - (cPrecioSinImpuesto * (cDescuentoDelCliente / 100));

                            if (!bImpuestoGravable || cPorcentajeImpuesto2 == 0)
                            {
                                cPrecioConImpuesto = cPrecioSinImpuesto * (1 + ((cPorcentajeImpuesto1 + cPorcentajeImpuesto2) / 100));
                            }
                            else
                            {
                                cOperador1 = cPrecioSinImpuesto * (1 + (cPorcentajeImpuesto1 / 100));
                                // Compounding example with the same numbers: 90 × 1.16 = 104.4,
                                // then 104.4 × 1.08 = 112.752.
                                cPrecioConImpuesto = cOperador1 * (1 + (cPorcentajeImpuesto2 / 100));
                            }
                        }

                    }
                }

                //********* Proceso con Delfin Dll *************
                //Crear Variables de Delfin
                if (rstSQL.Rows[0]["POR_DES"] != null && rstSQL.Rows[0]["POR_DES"].ToString() != "")
                {
                    // The raw POR_DES text is passed as DC even when it is not positive. With an
                    // empty value it is passed as 0.
                    string sCodDes = "DC";
                    string sValDes = rstSQL.Rows[0]["POR_DES"].ToString();
                    DelfinDll.EvalModificarSimbolo(ref sCodDes, ref sValDes);
                }
                else
                {
                    string sCodDes = "DC";
                    string sValDes = "0";
                    DelfinDll.EvalModificarSimbolo(ref sCodDes, ref sValDes);
                }

                if (rstSQL.Rows[0]["SAL_CLI"] != null && rstSQL.Rows[0]["SAL_CLI"].ToString() != "")
                {
                    // SA carries the client's SAL_CLI text, or 0 when it is empty.
                    string sSalCli = "SA";
                    string sValSalCli = rstSQL.Rows[0]["SAL_CLI"].ToString();
                    DelfinDll.EvalModificarSimbolo(ref sSalCli, ref sValSalCli);

                }
                else
                {
                    string sSalCli = "SA";
                    string sValSalCli = "0";
                    DelfinDll.EvalModificarSimbolo(ref sSalCli, ref sValSalCli);
                }

                if (rstSQL.Rows[0]["FEC_ING"] != null && rstSQL.Rows[0]["FEC_ING"].ToString() != "")
                {
                    // Client dates are passed as OLE Automation day numbers (FAC, FUCC, FUPC). An
                    // empty date gives 0.
                    DateTime dFecha = Convert.ToDateTime(rstSQL.Rows[0]["FEC_ING"]);
                    d = dFecha.ToOADate();

                }
                else
                {
                    d = 0;
                }
                sOracion = "FAC";
                string sValFac = d.ToString();
                DelfinDll.EvalModificarSimbolo(ref sOracion, ref sValFac);

                if (rstSQL.Rows[0]["FEC_UVEN"] != null && rstSQL.Rows[0]["FEC_UVEN"].ToString() != "")
                {
                    DateTime dFecha = Convert.ToDateTime(rstSQL.Rows[0]["FEC_UVEN"]);
                    d = dFecha.ToOADate();
                }
                else
                {
                    d = 0;
                }
                sOracion = "FUCC";
                sValFac = d.ToString();
                DelfinDll.EvalModificarSimbolo(ref sOracion, ref sValFac);

                if (rstSQL.Rows[0]["FEC_UPAG"] != null && rstSQL.Rows[0]["FEC_UPAG"].ToString() != "")
                {
                    d = Convert.ToDateTime(rstSQL.Rows[0]["FEC_UPAG"]).ToOADate();
                }
                else
                {
                    d = 0;
                }
                sOracion = "FUPC";
                sValFac = d.ToString();
                DelfinDll.EvalModificarSimbolo(ref sOracion, ref sValFac);
                //**********************************************

            }
        }
        #endregion

        #region Devuelve Precio De Lista
        /// <summary>
        /// Compares the list price of this item, unit and list code with the incoming price, both
        /// converted with the exchange rate.
        /// </summary>
        private static void DevuelvePrecioDeLista(System.Data.Common.DbConnection conexionMy, OleDbConnection conexionAcc, int MotorDeDatos, string sCodigoArticuloLista, string sUnidadLista,
                                                  int iCodigoListaPrecios, ref decimal cPrecioSinImpuesto, ref decimal cPrecioConImpuesto, decimal cTipoDeCambio)
        {
            DataTable rstSQL = new DataTable();

            if (MotorDeDatos == 4)
            {
                rstSQL = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT PRE_ART,PRE_IVA FROM tblPrecios WHERE COD1_ART='" +
                                                                         EscapaComillas(sCodigoArticuloLista) + "' AND COD_UND='" + EscapaComillas(sUnidadLista) + "' AND COD_LISTA=" + iCodigoListaPrecios + ";", conexionMy);
            }

            if (MotorDeDatos == 2)
            {
                rstSQL = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT PRE_ART,PRE_IVA FROM tblPrecios WHERE COD1_ART='" +
                                                                         EscapaComillas(sCodigoArticuloLista) + "' AND COD_UND='" + EscapaComillas(sUnidadLista) + "' AND COD_LISTA=" + iCodigoListaPrecios + ";", conexionAcc);
            }

            // With no matching row, the incoming prices are left as they are.
            if (rstSQL.Rows.Count != 0)
            {
                // Example with an incoming price of 100. A list price of 90 replaces it for any
                // list code. A list price of 110 replaces it only when the list code is above 1,
                // so lists 0 and 1 can only lower the price.
                if (cPrecioSinImpuesto >= Convert.ToDecimal(rstSQL.Rows[0]["PRE_ART"].ToString()) * cTipoDeCambio)
                {
                    cPrecioSinImpuesto = Convert.ToDecimal(rstSQL.Rows[0]["PRE_ART"].ToString()) * cTipoDeCambio;
                    cPrecioConImpuesto = Convert.ToDecimal(rstSQL.Rows[0]["PRE_IVA"].ToString()) * cTipoDeCambio;
                }
                else
                {
                    if (iCodigoListaPrecios > 1)
                    {
                        cPrecioSinImpuesto = Convert.ToDecimal(rstSQL.Rows[0]["PRE_ART"].ToString()) * cTipoDeCambio;
                        cPrecioConImpuesto = Convert.ToDecimal(rstSQL.Rows[0]["PRE_IVA"].ToString()) * cTipoDeCambio;
                    }
                }
            }
        }
        #endregion

        #region Devuelve Precio De Oferta

        /// <summary>
        /// Starts from no offer price: the ref prices are set to 0, and only the lowest price found
        /// among matching offers is written back. Returns false only after the quantity-limit
        /// message. Reads the tax fields set by DevuelvePrecio and writes bArticuloEstaOfertado on
        /// both return paths.
        /// </summary>
        private static bool DevuelvePrecioDeOferta(System.Data.Common.DbConnection conexionMy, OleDbConnection conexionAcc, int MotorDeDatos, LansaNixDLL.LansaNix DelfinDll, string sCodigoDeArticulo, decimal cCantidadDelArticulo, string sUnidadDelArticulo,
            string sEquivalenciaDeUnidad, decimal cCantidadTotalOferta, ref decimal cPrecioSinImpuestoOferta, ref decimal cPrecioConImpuestoOferta)
        {
            bool bEncontroPrecioSinImpuesto;
            bool bPrecioBase;
            bool bArticuloEnLaOferta;
            bool bCobrarArticulos;

            short Cargo = 0;
            short acum = 0;

            DateTime dHoraInicial, dHoraFinal, dOfertaInicial;

            decimal cPrecioSinImp, cPrecioConImp, cPrecioBaseOfertaSinImpuesto, cPrecioBaseOfertaConImpuesto;
            decimal cPrecioMenorConImpuesto, cPrecioMenorSinImpuesto;

            decimal cTotal;

            string sCodigoOferta;
            string sFormula;
            string AE = ""; // Se usa para verificar errores en las funciones con DelfinDll

            string[] UNDS = new string[0];

            DataTable rstOfertas = new DataTable();
            DataTable rstCodigoArticulos = new DataTable();

            // The incoming values are saved in these locals but not used further. The result
            // depends only on the offers found.
            cPrecioBaseOfertaSinImpuesto = cPrecioSinImpuestoOferta;
            cPrecioBaseOfertaConImpuesto = cPrecioConImpuestoOferta;

            cPrecioSinImpuestoOferta = 0;
            cPrecioConImpuestoOferta = 0;
            cPrecioMenorConImpuesto = 0;
            cPrecioMenorSinImpuesto = 0;

            // bPrecioBase makes the first offer price found the starting minimum. Later offers
            // replace it only when their price without tax is lower.
            bPrecioBase = true;
            bEncontroPrecioSinImpuesto = false;
            bCobrarArticulos = true;

            if (MotorDeDatos == 4)
            {
                // Only offers with a nonzero OFR_ACT are loaded. Each one is then checked for
                // hours, dates, item membership, weekday and unit.
                rstOfertas = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT ACT_DOM,ACT_LUN,ACT_MAR,ACT_MIE,ACT_JUE,ACT_VIE,ACT_SAB,FOR_OFR,FEC_INI,FEC_FIN,HORA_INI,HORA_FIN,ART_INI,ART_FIN,CVE_OFR FROM tblOfertas WHERE OFR_ACT<>0", conexionMy);
            }

            if (MotorDeDatos == 2)
            {
                rstOfertas = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT ACT_DOM,ACT_LUN,ACT_MAR,ACT_MIE,ACT_JUE,ACT_VIE,ACT_SAB,FOR_OFR,FEC_INI,FEC_FIN,HORA_INI,HORA_FIN,ART_INI,ART_FIN,CVE_OFR FROM tblOfertas WHERE OFR_ACT<>0", conexionAcc);
            }

            if (rstOfertas.Rows.Count != 0)
            {

                for (int i = 0; i < rstOfertas.Rows.Count; i++)
                {
                    //*** Checar horario de la oferta
                    if (rstOfertas.Rows[i]["HORA_INI"] == null || rstOfertas.Rows[i]["HORA_INI"].ToString() == "")
                    {
                        // DateTime.Parse of a bare time gives today's date at that time. A missing
                        // start or end time becomes midnight today.
                        dHoraInicial = DateTime.Parse("00:00:00");
                    }
                    else
                    {
                        dHoraInicial = DateTime.Parse(rstOfertas.Rows[i]["HORA_INI"].ToString());
                    }

                    if (rstOfertas.Rows[i]["HORA_FIN"] == null || rstOfertas.Rows[i]["HORA_FIN"].ToString() == "")
                    {
                        dHoraFinal = DateTime.Parse("00:00:00");
                    }
                    else
                    {
                        dHoraFinal = DateTime.Parse(rstOfertas.Rows[i]["HORA_FIN"].ToString());
                    }

                    dOfertaInicial = System.DateTime.Today;
                    // Overnight window example, 22:00 to 06:00. At 03:00, the offer is judged as
                    // having started yesterday and the window becomes 00:00–06:00 today. At 23:00,
                    // the window becomes 22:00–23:59:59. At 12:00, neither range contains the
                    // time, so the offer does not apply.
                    if (dHoraInicial > dHoraFinal)
                    {
                        if (DateTime.Now < dHoraFinal)
                        {
                            dOfertaInicial = System.DateTime.Today.AddDays(-1);
                            dHoraInicial = DateTime.Parse("00:00:00");
                        }
                        else
                        {
                            dHoraFinal = DateTime.Parse("23:59:59");
                        }
                    }

                    //*** Checar fechas de la oferta ***
                    bool bValorOferta = false;

                    // Without FEC_FIN, the offer is valid from FEC_INI on. With it, the reference
                    // day must lie between FEC_INI and FEC_FIN, inclusive. The reference day is
                    // yesterday in the early hours of an overnight offer.
                    if (rstOfertas.Rows[i]["FEC_FIN"] == null || rstOfertas.Rows[i]["FEC_FIN"].ToString() == "")
                    {
                        bValorOferta = true;
                    }

                    if (bValorOferta)
                    {
                        if (DateTime.Parse(rstOfertas.Rows[i]["FEC_INI"].ToString()) > dOfertaInicial)
                        {
                            bValorOferta = false;
                        }
                    }
                    else
                    {
                        if (DateTime.Parse(rstOfertas.Rows[i]["FEC_INI"].ToString()) <= dOfertaInicial && DateTime.Parse(rstOfertas.Rows[i]["FEC_FIN"].ToString()) >= dOfertaInicial)
                        { bValorOferta = true; }
                    }

                    // Both the time window and the date range must hold for the offer to be
                    // considered.
                    if (bValorOferta && dHoraInicial <= DateTime.Now && dHoraFinal >= DateTime.Now)
                    {
                        //*** aplicar la oferta ***

                        string sRangoIni = rstOfertas.Rows[i]["ART_INI"].ToString();
                        string sRangoFin = rstOfertas.Rows[i]["ART_FIN"].ToString();

                        sFormula = rstOfertas.Rows[i]["FOR_OFR"].ToString().Trim();
                        sCodigoOferta = rstOfertas.Rows[i]["CVE_OFR"].ToString();

                        //*** Verifica que el artículo esté en la lista ***
                        if (MotorDeDatos == 4)
                        {
                            // The item must be listed in tblListaDeOfertas under this offer's
                            // CVE_OFR.
                            rstCodigoArticulos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD1_ART FROM tblListaDeOfertas WHERE COD1_ART='" + EscapaComillas(sCodigoDeArticulo) + "' AND CVE_OFR='" + EscapaComillas(sCodigoOferta) + "';", conexionMy);
                        }

                        if (MotorDeDatos == 2)
                        {
                            rstCodigoArticulos = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT COD1_ART FROM tblListaDeOfertas WHERE COD1_ART='" + EscapaComillas(sCodigoDeArticulo) + "' AND CVE_OFR='" + EscapaComillas(sCodigoOferta) + "';", conexionAcc);
                        }

                        if (rstCodigoArticulos.Rows.Count != 0)
                        {
                            bArticuloEnLaOferta = true;
                        }
                        else
                        {
                            bArticuloEnLaOferta = false;
                        }

                        //*localiza el registro que coincida con la unidad capturada y en el caso de que la unidad sea mayor a la de la oferta busca por unidad de la oferta y la unidad de la oferta
                        if (bArticuloEnLaOferta && AplicaAlDia(rstOfertas, dOfertaInicial, i))
                        {
                            // The weekday check also uses the reference day, so the after-midnight
                            // part of an overnight offer follows the previous day's flag.
                            UNDS = new string[0];
                            char[] cUndEquivalencia = { '.' };
                            UNDS = sEquivalenciaDeUnidad.Split(cUndEquivalencia);

                            if (MotorDeDatos == 4)
                            {
                                // sEquivalenciaDeUnidad must have at least four characters, and
                                // its first four and the part before the first dot must parse as
                                // numbers. Example: 12.50 gives 12.5 > 12, so rows for unit 12.5
                                // or the sale unit are searched. For 1.000, 1.00 is not above 1,
                                // so units 1.00, 1 and the sale unit are searched.
                                if (Convert.ToDecimal(sEquivalenciaDeUnidad.Substring(0, 4)) > Convert.ToDecimal(UNDS[0]))
                                {
                                    rstCodigoArticulos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_UND,CANT_LIM FROM tblOfertasUni WHERE (CVE_OFR='" + EscapaComillas(sCodigoOferta) + "') AND (COD_UND='" + EscapaComillas(sEquivalenciaDeUnidad.Substring(0, 4)) + "' OR COD_UND='" + EscapaComillas(sUnidadDelArticulo) + "');", conexionMy);
                                }
                                else
                                {
                                    rstCodigoArticulos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_UND,CANT_LIM FROM tblOfertasUni WHERE (CVE_OFR='" + EscapaComillas(sCodigoOferta) + "') AND ((COD_UND='" + EscapaComillas(sEquivalenciaDeUnidad.Substring(0, 4)) + "' OR COD_UND ='" + EscapaComillas(UNDS[0].ToString()) + "') OR COD_UND='" + EscapaComillas(sUnidadDelArticulo) + "');", conexionMy);
                                }
                            }

                            if (MotorDeDatos == 2)
                            {
                                if (Convert.ToDecimal(sEquivalenciaDeUnidad.Substring(0, 4)) > Convert.ToDecimal(UNDS[0]))
                                {
                                    rstCodigoArticulos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_UND,CANT_LIM FROM tblOfertasUni WHERE (CVE_OFR='" + EscapaComillas(sCodigoOferta) + "') AND (COD_UND='" + EscapaComillas(sEquivalenciaDeUnidad.Substring(0, 4)) + "' OR COD_UND='" + EscapaComillas(sUnidadDelArticulo) + "');", conexionAcc);
                                }
                                else
                                {
                                    rstCodigoArticulos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_UND,CANT_LIM FROM tblOfertasUni WHERE (CVE_OFR='" + EscapaComillas(sCodigoOferta) + "') AND ((COD_UND='" + EscapaComillas(sEquivalenciaDeUnidad.Substring(0, 4)) + "' OR COD_UND ='" + EscapaComillas(UNDS[0].ToString()) + "') OR COD_UND='" + EscapaComillas(sUnidadDelArticulo) + "');", conexionAcc);
                                }                                                                                                        
                            }

                            if (rstCodigoArticulos.Rows.Count != 0)
                            {

                                // cCantidadTotalOferta is 0 from DevuelvePrecio, so the total
                                // checked against CANT_LIM is the quantity alone. Only the first
                                // matching unit row's limit is used.
                                decimal cAuxOfertas = cCantidadTotalOferta + cCantidadDelArticulo;
                                if (Convert.ToInt32(rstCodigoArticulos.Rows[0]["CANT_LIM"].ToString()) > 0)
                                {
                                    // A break here or below stops scanning the remaining offers.
                                    // The lowest price found before the break is still applied
                                    // after the loop.
                                    if (cCantidadTotalOferta >= Convert.ToDecimal(rstCodigoArticulos.Rows[0]["CANT_LIM"].ToString()))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        if (cAuxOfertas > Convert.ToDecimal(rstCodigoArticulos.Rows[0]["CANT_LIM"].ToString()))
                                        {
                                            if (cCantidadDelArticulo <= 1)
                                            {
                                                break; // Sale del For
                                            }
                                            else
                                            {
                                                // Example: CANT_LIM 3 and a quantity of 5 give 5 >
                                                // 3. The message is shown and false is returned,
                                                // which DevuelvePrecio turns into code 5.
                                                MessageBox.Show("Se ha excedido el número de artículos permitidos", "ARTÍCULOS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                bCobrarArticulos = false;
                                                rstOfertas = null;
                                                bArticuloEstaOfertado = bEncontroPrecioSinImpuesto;
                                                return bCobrarArticulos;
                                            }                                            
                                        }
                                    }
                                }

                                // Date literals in the formula are first rewritten as day numbers.
                                // The result is then evaluated by EvalEvaluar, using the symbols
                                // passed earlier in DevuelvePrecio and DevuelvePrecioDelCliente.
                                string sOperador1 = ConvFecha(sFormula, DelfinDll);
                                string sPrecioDeOferta = DelfinDll.EvalEvaluar(ref sOperador1, ref Cargo, ref acum, ref AE);

                                if (AE == "")
                                {
                                    // A price is taken only when no error text came back in AE and
                                    // the result is not C_NULO. Otherwise this offer is skipped.
                                    if (acum != DelfinDll.C_NULO)
                                    {
                                        cPrecioSinImp = Convert.ToDecimal(string.Format("{0:##0.0000}", sPrecioDeOferta));
                                        // The price with tax is derived from the formula's price
                                        // without tax. Example: 50 with a fixed tax of 2 and a
                                        // rate of 16 gives (50 − 2) × 1.16 + 2 = 57.68. With no
                                        // fixed tax, 50 × 1.16 = 58.
                                        if (!bImpuestoGravable || cPorcentajeImpuesto2 == 0)
                                        {
                                            cPrecioConImp = (cPrecioSinImp - cImpuestoPorImporte) * (1 + ((cPorcentajeImpuesto1 + cPorcentajeImpuesto2) / 100));
                                        }
                                        else
                                        {
                                            cTotal = (cPrecioSinImp - cImpuestoPorImporte) * (1 + (cPorcentajeImpuesto1 / 100));
                                            cPrecioConImp = cTotal * (1 + (cPorcentajeImpuesto2 / 100));
                                        }

                                        cPrecioConImp = cPrecioConImp + cImpuestoPorImporte;
                                        bEncontroPrecioSinImpuesto = true;

                                        if (bPrecioBase)
                                        {
                                            cPrecioMenorSinImpuesto = cPrecioSinImp;
                                            cPrecioMenorConImpuesto = cPrecioConImp;
                                            bPrecioBase = false;
                                        }
                                        else
                                        {
                                            if (cPrecioSinImp < cPrecioMenorSinImpuesto)
                                            {
                                                cPrecioMenorSinImpuesto = cPrecioSinImp;
                                                cPrecioMenorConImpuesto = cPrecioConImp;
                                            }
                                        }
                                    }
                                }
                            }  //*** Localiza la unidad
                        }  //*** artículo Correcta
                    } //*** Vigencia
                } //*** Siguiente registro de ofertas

                //*** Si el precio fue calculado toma los valores
                if (bEncontroPrecioSinImpuesto)
                {
                    // With no offer price found, the ref prices stay 0, which DevuelvePrecio reads
                    // as "no offer".
                    cPrecioSinImpuestoOferta = cPrecioMenorSinImpuesto;
                    cPrecioConImpuestoOferta = cPrecioMenorConImpuesto;
                }
            }

            rstOfertas = null;
            // Records whether any offer gave a price, whatever DevuelvePrecio later picks.
            bArticuloEstaOfertado = bEncontroPrecioSinImpuesto;
            return bCobrarArticulos;
        }
        #endregion

        #region Convierte Fechas
        /// <summary>
        /// Rebuilds the formula token by token, with a space before each token. String tokens are
        /// replaced by their date as an OLE Automation day number. A string that is not a date
        /// makes the whole result empty.
        /// </summary>
        private static string ConvFecha(string sFormu, LansaNixDLL.LansaNix DelfinDll)
        {
            string sOracion;
            DateTime fDate;
            double dFehaEnDouble;

            sOracion = "";

            // EvalInitLex loads the formula. Each EvalGetToken call then moves to the next token,
            // and EvalToken and EvalContenido describe it.
            DelfinDll.EvalInitLex(ref sFormu);
            // Character 13 is the token value that ends the loop. The terminating token is not
            // appended.
            char EVAL_ERQ = Convert.ToChar(13);

            do
            {

                DelfinDll.EvalGetToken();
                if (DelfinDll.EvalToken != EVAL_ERQ)
                {

                    if (DelfinDll.EvalToken == DelfinDll.C_STRING)
                    {

                        try
                        {
                            fDate = Convert.ToDateTime(DelfinDll.EvalContenido);
                        }
                        catch (Exception)
                        {
                            // Returning an empty text here means EvalEvaluar gets an empty formula
                            // for this offer.
                            return "";
                        }

                        dFehaEnDouble = fDate.ToOADate();
                        sOracion = sOracion + " " + dFehaEnDouble.ToString();
                    }
                    else
                    {
                        sOracion = sOracion + " " + DelfinDll.EvalContenido;
                    }
                }
            } while (DelfinDll.EvalToken != EVAL_ERQ);

            return sOracion;
        }
        #endregion

        /// <summary>
        /// Returns the ACT_ flag of row iRenglon (the offer being checked) for the weekday of the
        /// given date. DayOfWeek counts Sunday as 0, so the array runs from Sunday (DOM) to
        /// Saturday (SAB). Each flag must be an integer text.
        /// </summary>
        public static bool AplicaAlDia(DataTable rstRegistro, DateTime dFechaCompara, int iRenglon = 0)
        {

            // Each ACT_ column's text is parsed as a 16-bit integer, and any nonzero value means
            // active.
            bool[] Valores = new bool[7];

            Valores[0] = Convert.ToBoolean(Convert.ToInt16(rstRegistro.Rows[iRenglon]["ACT_DOM"].ToString()));
            Valores[1] = Convert.ToBoolean(Convert.ToInt16(rstRegistro.Rows[iRenglon]["ACT_LUN"].ToString()));
            Valores[2] = Convert.ToBoolean(Convert.ToInt16(rstRegistro.Rows[iRenglon]["ACT_MAR"].ToString()));
            Valores[3] = Convert.ToBoolean(Convert.ToInt16(rstRegistro.Rows[iRenglon]["ACT_MIE"].ToString()));
            Valores[4] = Convert.ToBoolean(Convert.ToInt16(rstRegistro.Rows[iRenglon]["ACT_JUE"].ToString()));
            Valores[5] = Convert.ToBoolean(Convert.ToInt16(rstRegistro.Rows[iRenglon]["ACT_VIE"].ToString()));
            Valores[6] = Convert.ToBoolean(Convert.ToInt16(rstRegistro.Rows[iRenglon]["ACT_SAB"].ToString()));

            // Example: a Wednesday gives DayOfWeek 3, which selects ACT_MIE.
            return Valores[Convert.ToInt32(dFechaCompara.DayOfWeek)];
        }

        /// <summary>
        /// Returns true when the code has a row in tblMontosTA. DevuelvePrecio then skips list,
        /// client, volume and offer pricing for it. For an engine other than 4 or 2, no query runs
        /// and the result is false.
        /// </summary>
        public static bool ArticuloEsTiempoAire(System.Data.Common.DbConnection conexionMy, OleDbConnection conexionAcc, int MotorDeDatos, string CodigoDelArticulo)
        {
            DataTable rsRegistro = new DataTable();

                if (MotorDeDatos == 4)
                {
                    rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT CLAVE_TA FROM tblMontosTA WHERE CLAVE_TA='" + EscapaComillas(CodigoDelArticulo) + "';", conexionMy);
                }

                if (MotorDeDatos == 2)
                {
                    rsRegistro = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT CLAVE_TA FROM tblMontosTA WHERE CLAVE_TA='" + EscapaComillas(CodigoDelArticulo) + "';", conexionAcc);
                }

                if (rsRegistro.Rows.Count != 0)
                {
                    return (true);
                }
                else
                {
                    return (false);
                }

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// O'Hara becomes O''Hara. Null is returned as null, and string concatenation then inserts
        /// nothing.
        /// </summary>
        private static string EscapaComillas(string sValor)
        {
            if (sValor == null)
            {
                return sValor;
            }

            return sValor.Replace("'", "''");
        }

        /// <summary>
        /// Builds an ODBC connection through the provider factory, with the connection string
        /// exactly as given. The object is returned without Open being called here.
        /// </summary>
        private static System.Data.Common.DbConnection ConexionMySQL(string cadenaConexion)
        {
            //Se declara la Cadena de conexión a la BD.
            string sCadenaDeConexionMyS = "";

            //Se realizan las conexiones a la base de datos.
            sCadenaDeConexionMyS = cadenaConexion;

            System.Data.Common.DbConnection conexionMy = null;
            System.Data.Common.DbProviderFactory objFactory = null;

            //Orientamos la conexión hacia ODBC y creamos la conexión
            objFactory = System.Data.Common.DbProviderFactories.GetFactory("System.Data.Odbc");
            conexionMy = objFactory.CreateConnection();
            conexionMy.ConnectionString = sCadenaDeConexionMyS;          

            return conexionMy;
        }

        /// <summary>
        /// Builds a SqlClient connection through the provider factory. The object is returned
        /// without Open being called here.
        /// </summary>
        private static System.Data.Common.DbConnection ConexionSQLServer(string cadenaConexion)
        {

            System.Data.Common.DbConnection conexionMy = null;
            System.Data.Common.DbProviderFactory objFactory = null;

            //Orientamos la conexión hacia SqlClient y creamos la conexión
            objFactory = System.Data.Common.DbProviderFactories.GetFactory("System.Data.SqlClient");
            conexionMy = objFactory.CreateConnection();


            // When Password= appears, only the text from its first occurrence to the end becomes
            // the connection string. The same happens with Pwd= when Password= is absent.
            // Otherwise the whole string is used. The search is case sensitive.
            if (cadenaConexion.IndexOf("Password=") >= 0)
            {
                conexionMy.ConnectionString = cadenaConexion.Substring(cadenaConexion.IndexOf("Password="));
            }
            else
            {
                if (cadenaConexion.IndexOf("Pwd=") >= 0)
                {
                    conexionMy.ConnectionString = cadenaConexion.Substring(cadenaConexion.IndexOf("Pwd="));
                }
                else
                {
               
                    //Si no tiene contraseña
                    conexionMy.ConnectionString = cadenaConexion;
                }
            }

            return conexionMy;
        }

        /// <summary>
        /// Builds a Jet OLE DB connection to Delfin.mdb in the application's startup folder,
        /// whatever text is passed in. The object is returned without Open being called here.
        /// </summary>
        private static OleDbConnection ConexionAccess(string cadenaConexion)
        {
            OleDbConnection conexionAcc = new OleDbConnection();
            conexionAcc.ConnectionString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\Delfin.mdb";

            return conexionAcc;
        }

    }
}
