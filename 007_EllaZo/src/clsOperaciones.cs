using System;
using System.Text;
using PS_Folios;
using PS_Conexiones;
using PS_Mensajes;
using PS_FuncionesVB;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using PS_ValidarArticulo;
using PS_PoliticasPrecios;
using PS_CapturaPagos;
using System.Data.Common;
using ADODB;
using PS_Formatos;
using PSRegistros;

namespace EllaZo
{
    /// <summary>
    /// Holds no state besides objFolios and the two static folio fields, so an instance can be
    /// created per operation; every method opens and closes its own connections from
    /// Apartado.sCadenaConexion.
    /// </summary>
    class clsOperaciones
    {
        public enum EstatusMovimientoCartera: int
        {
            APLICADO = 1, CANCELADO = 2, NOAPLICADO = 3
        }

        /// <summary>
        /// Shared by every instance and written only by GuardaEncAbono, where they end up holding
        /// the folios of the header it wrote (or the last pair requested when it gave up).
        /// GrabaAbono and GrabaAbonoFinal declare locals with the same names, which hide these
        /// fields inside those methods.
        /// </summary>
        public static string sFolioDoc, sFolioGral;

        /// <summary>
        /// Every folio read and counter advance in this class goes through this instance. Each call
        /// gets the connection string rather than an open connection, so folio work does not depend
        /// on a connection held here.
        /// </summary>
        clsFolios objFolios = new clsFoliosClass();

        /// <summary>
        /// Doubles each single quote so a text value stays inside its quoted SQL literal, for
        /// example a'b becomes a''b. A null comes back as null, and string concatenation then
        /// writes it as an empty literal ''. Only values passed through here are changed; folios,
        /// codes and numbers are concatenated as they are.
        /// </summary>
        private static string EscapaTexto(string sValor)
        {
            if (sValor == null)
            {
                return sValor;
            }
            return sValor.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one tblApartadosEnc header and reports whether it was written. Each round tries
        /// the same folio pair up to 40 times and ignores exceptions; a failed round asks objFolios
        /// for a new pair, and after 30 failed rounds the method stops and returns false without
        /// moving the counters. SAL_DOC starts equal to TOT_DOC and TOT_PAG starts at 0, so the
        /// whole total begins as the open balance, and FOLIO_NVEN starts empty until GeneraNV fills
        /// it.
        /// </summary>
        public bool GuardaEncAbono(string REF_DOC, string FEC_DOC, string COD_CLI, decimal SUB_DOC, decimal IVA_DOC, decimal TOT_DOC, decimal TOT_PAG, Int16 STS_DOC, Int16 PLA_PAG, string FOL_GRL, string NOTA, string COD_USU, string FEC_VEN, string FEC_UPAG, decimal IMPTO_IMPTOT, decimal IMPTO_INT)
        {

            // bCiclo ends the outer loop; bFolioViejo marks the give-up case and alone decides the
            // return value.
            Boolean bCiclo = false, bFolioViejo = false;
            int iVeces = 0;

            // The first attempt uses the caller's folios, copied into the static fields so that
            // the retry rounds can replace them.
            sFolioDoc = REF_DOC;
            sFolioGral = FOL_GRL;

            DbConnection CONEXION;

            CONEXION = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            do
            {
                // Repeats the identical statement, so only transient failures can succeed on a
                // later pass; a folio that is already taken fails all 40 times.
                for (Int32 i = 0; i < 40; i++)
                {
                    try
                    {
                        int Rs = 0;
                        // EjecutaSentencia fills Rs through ref, and any nonzero value is taken as
                        // a written row.
                        Conexiones.EjecutaSentencia(CONEXION, "INSERT INTO tblApartadosEnc (REF_DOC,FOL_GRL,FEC_DOC,COD_CLI,SUB_DOC,IVA_DOC,TOT_DOC,TOT_PAG,SAL_DOC,STS_DOC,PLA_PAG,NOTA,COD_USU,FEC_VEN,FEC_UPAG,IMPTO_IMPTOT,IMPTO_INT,COD_CAJ,FOLIO_NVEN) VALUES ('" + EscapaTexto(sFolioDoc) + "', '" + EscapaTexto(sFolioGral) + "','" + EscapaTexto(FEC_DOC) + "','" + EscapaTexto(COD_CLI) + "'," + SUB_DOC + "," + IVA_DOC + "," + TOT_DOC + ",0," + TOT_DOC + "," + STS_DOC + "," + PLA_PAG + ",'" + EscapaTexto(NOTA) + "','" + EscapaTexto(COD_USU) + "','" + EscapaTexto(FEC_VEN) + "','" + EscapaTexto(FEC_UPAG) + "'," + IMPTO_IMPTOT + "," + IMPTO_INT + "," + System.Convert.ToInt16(Apartado.iNumCaja) + ",'');", ref Rs);

                        if (Rs != 0)
                        {
                            // Any value of 40 or more stops the for loop after this pass; 51 is
                            // just past the bound.
                            i = 51;
                            bCiclo = true;
                        }
                    }
                    catch
                    {

                    }
                }
                // Counts rounds, not single attempts: the 30-round limit below allows up to 30 ×
                // 40 = 1200 insert attempts.
                iVeces += 1;

                // A new folio pair is requested after every failed round; after a successful one the
                // folios stay those the header was written with. GeneraFolio and RegresaFolioGrl are
                // called with true here, so the counters move past the folio that failed, and once
                // more after a successful insert.
                if (bCiclo == false)
                {
                sFolioDoc = objFolios.GeneraFolio(true, "APAR", Apartado.sCadenaConexion, 1, false);
                sFolioGral = objFolios.RegresaFolioGrl(true, "APAR", Apartado.sCadenaConexion);
                }

                // Reached only after a round without success, because a successful round leaves
                // the loop on its own condition first. bFolioViejo then turns the result into
                // false.
                if (iVeces == 30)
                {
                    bFolioViejo = true;
                    bCiclo = true;
                }
            } while (bCiclo == false);

            // Closed before the counter calls, which do not use this connection.
            CONEXION.Close();

            // The APAR counters move past the written folio only when the header was written, so a
            // failed save does not reach that call.
            if (bFolioViejo == false)
            {
                objFolios.GeneraFolio(true, "APAR", Apartado.sCadenaConexion, 1, false);
                objFolios.RegresaFolioGrl(true, "APAR", Apartado.sCadenaConexion);

                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Inserts one tblApartadosRen row linked to its header by REF_DOC and FOL_GRL, so a
        /// document's lines are written with one call per line, using the folios GuardaEncAbono
        /// ended with. GrabaAbono and GeneraNV later read these rows by REF_DOC and COD1_ART.
        /// </summary>
        public void GuardaRenAbono(string REF_DOC, string COD1_ART, decimal CAN_ART, string COD_UND, decimal PCIO_VEN, decimal IMP1_ART, decimal IMP2_ART, decimal EQV_UND, string FOL_GRL, Int16 COD_MON, decimal IMP1_REG, decimal IMP2_REG, decimal TIP_CAM, Int16 COD1_IMP, Int16 COD2_IMP, decimal IMPTO_IMP, decimal POR_DES)
        {
            DbConnection CONEXION;

            CONEXION = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
            // Runs once with no retry and no folio check; the row is written under whatever
            // REF_DOC the caller passes.
            Conexiones.EjecutaSentencia(CONEXION, "INSERT INTO tblApartadosRen (REF_DOC, COD1_ART, CAN_ART, COD_UND, PCIO_VEN, IMP1_ART, IMP2_ART, EQV_UND, FOL_GRL, COD_MON, IMP1_REG, IMP2_REG, TIP_CAM, COD1_IMP, COD2_IMP, IMPTO_IMP, POR_DES) VALUES ('" + EscapaTexto(REF_DOC) + "', '" + EscapaTexto(COD1_ART) + "', " + CAN_ART + ", '" + EscapaTexto(COD_UND) + "', " + PCIO_VEN + ", " + IMP1_ART + ", " + IMP2_ART + ", " + EQV_UND + ", '" + EscapaTexto(FOL_GRL) + "', " + COD_MON + ", " + IMP1_REG + ", " + IMP2_REG + ", " + TIP_CAM + ", " + COD1_IMP + ", " + COD2_IMP + ", " + IMPTO_IMP + ", " + POR_DES + ");");
            CONEXION.Close();
        }

        #region ABONOS

        /// <summary>
        /// Records one payment against an Apartado header: inserts a payment header and row with a
        /// retried folio, lowers the header's balance, then writes one cash-auxiliary entry for
        /// each row of rstArregloPagos, the last row carrying the change. If no free folio pair is
        /// found, it shows a message and returns without writing payment rows or cash entries.
        /// </summary>
        public void GrabaAbono(Int32 iTipo, decimal AbonoRealizado, Int32 CodigoImpuesto, string sFechaDelAbono, string sNombreCliente, string FOL_DOCApartado, string FOL_REFApartado, decimal SaldoApartado, DataTable rstArregloPagos, decimal cTCCambio, decimal cTotCambio, decimal cTotCambioME, int iMonCambio, Int16 ManejadorBaseDatos, string sReferenciaPagoTC)
        {
            Int64 NumMov;

            int iFolio, iVeces, iVecesSigFolio;
            string sFolioDoc, sFolioGral, sConceptoCGC, sTipoDeMovimiento, sConceptoCEP, sSucursal;
            Decimal dblImporteIva, CTIMPORTE_TC;
            string sFecha, sHora;
            String sReferenciaNueva = "";
            Int32 iNumFrp, iMonedaPago, iOpMoneda;
            String sReferencia, sNumeroAutorizacion, sReferenciaTarjeta;
            Decimal dTipoDeCambio, CTIMPORTE_ME, sTotalAPagar, sImporteDelCargo, sPorcentajeCargo;
            Decimal Total_Pagado, Saldo_Movimiento = 0, CTIMPORTE_EXT, CTIMPORTE_MB, CTDIFERENCIA_TC;
            Int16 OP_MONEDA;
            Int32 iNumRenglon, iContadorPagos, iRegistrosDeArregloDePago;
            Decimal MontoPorImpuesto;
            Boolean bCaja, lHuboCambio, lDatosTerminoTC;
            // These stay empty and are passed unchanged to every GrabarAuxiliarDeCaja call; the
            // Int16 counters below are passed by ref and may be changed by the callee.
            String sNumeroTarjeta = "", sAutorizacionTarjeta = "", sNumeroLote = "", sOpcionPago = "", sImporteDeposito = "", nump2 = "";
            String sReferenciaDePago = "";
            DataTable rstFormasPago;
            Int16 iArticulosSinSistema = 0, iMontoSinSistema = 0;


            PS_FuncionesVB._clsAuxiliarDeCaja objAuxiliar = new PS_FuncionesVB.clsAuxiliarDeCajaClass();
            clsMensajesClass objMensajes = new clsMensajesClass();

            // VARIABLES PARA EL COBRO EN LINEA

            Boolean bPagosEnLinea;

            MontoPorImpuesto = Convert.ToDecimal(0);
            string sConsulta = "";

            // Generando Variables de fecha y Hora
            sFecha = DateTime.Now.ToString("yyyy-MM-dd");
            sHora = DateTime.Now.ToString("HH:mm:ss");

            DbConnection CONEXION;
            CONEXION = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            // Tax rate in percent; a missing row or empty result leaves MontoPorImpuesto at 0 and
            // so CTIMPORTE_TC at 0.
            sConsulta = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP=" + CodigoImpuesto + ";");
            if (sConsulta != null && sConsulta != "")
            {
                MontoPorImpuesto = Convert.ToDecimal(sConsulta);
            }

            iVeces = 0;
            iVecesSigFolio = 0;
            CTIMPORTE_TC = Convert.ToDecimal(0);
            if (MontoPorImpuesto > 0)
            {
                // Tax on the full amount, written to the IVA_DOC column: an AbonoRealizado of 1000
                // with POR_IMP 16 gives 1000 × 0.16 = 160.
                CTIMPORTE_TC = AbonoRealizado * (MontoPorImpuesto / 100);
            }

            // Takes the branch whose ES_PRINCIPAL is 1 or -1; the code is written into COD_SUCU of
            // the payment header.
            sSucursal = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT COD_SUCU FROM tblSucursales WHERE (ES_PRINCIPAL IN (1,-1));");

            // The concept code found here serves both as the folio series for GeneraFolio and as
            // COD_CON and CON_CEP of the header and row.
            sConceptoCGC = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT COD_CON FROM tblConceptos WHERE (AP_ABONO<>0) AND (TIP_MOV ='ACLI');");
            sTipoDeMovimiento = "ACLI";


            // dblImporteIva goes into the SAL_DOC column: 0 when iTipo is 1, otherwise the full
            // amount. Pago passes 2, so its payment headers start with SAL_DOC equal to the
            // amount.
            if (iTipo == 1)
            {
                dblImporteIva = Convert.ToDecimal(0);
            }
            else
            {
                dblImporteIva = AbonoRealizado;
            }

            // Written as COD_STS in both the payment header and the payment row.
            OP_MONEDA = Convert.ToInt16(1);
            iFolio = 0;

            // Loops until the header insert reports a row through iFolio. A pass whose folios
            // already appear in tblEncCargosAbonos, or whose insert throws or writes nothing,
            // leaves iFolio at 0.
            do
            {
                // Read with false, so the counters do not move; the same pair comes back until a
                // call with true advances them.
                sFolioDoc = objFolios.GeneraFolio(false, sConceptoCGC, Apartado.sCadenaConexion, 1, false);
                sFolioGral = objFolios.RegresaFolioGrl(false, sTipoDeMovimiento, Apartado.sCadenaConexion);

                sConsulta = "";
                // Rejects the pair if either the general folio or the document folio already
                // exists, so neither may repeat in this table.
                sConsulta = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT FOL_GRL FROM tblEncCargosAbonos WHERE FOL_GRL='" + sFolioGral + "' OR FOL_DOC='" + sFolioDoc + "';");

                if (sConsulta == null || sConsulta == "")
                {
                    try
                    {
                        Conexiones.EjecutaSentencia(CONEXION, "INSERT INTO tblEncCargosAbonos (FOL_DOC, FEC_DOC, FEC_REG, HORA_DOC, SAL_DOC, IMP_DOC, IVA_DOC, POR_IMP, COD_CLI, COD_CON, CON_CEP, CON_GRL, FOL_GRL, PLA_PAG, COD_STS, COD_USU, COD_CAJ, NOTA, COD_SUCU, ENVIADO, CONTAB, FOL_LIQ, CONF_CFDI) "
                            + "VALUES ('" + sFolioDoc + "', " + Formatos.GenerarFecha(Convert.ToDateTime(sFecha), Apartado.bytManejadorBD) + ", "
                            + "" + Formatos.GenerarFecha(Convert.ToDateTime(sFecha), Apartado.bytManejadorBD) + ", " + Formatos.GenerarHora(Convert.ToDateTime(sHora), Apartado.bytManejadorBD) + ", "
                            + "" + dblImporteIva + ", " + AbonoRealizado + ", " + CTIMPORTE_TC + ", " + MontoPorImpuesto + ", '" + EscapaTexto(Apartado.sCodCliente) + "', "
                            + "'" + sConceptoCGC + "', '" + sConceptoCGC + "', '" + sTipoDeMovimiento + "', '" + sFolioGral + "', 0, "
                            + "" + OP_MONEDA + ", '" + EscapaTexto(Apartado.sCodUsuario) + "', " + Apartado.iNumCaja + ", '', '" + sSucursal + "', 0, 0, '', ''"
                            + ");", ref iFolio);

                        // Set once the statement returns without an exception; CargoNota later
                        // finds the payment header through this value.
                        Apartado.sFolioDocNota = sFolioDoc;
                    }
                    catch
                    {

                    }
                }

                // A failed pass always enters here because iFolio is still 0. iVeces is reset to 0
                // each time, so the counter of advances decides: three advances are allowed, and
                // the fourth failed pair ends the method at the message.
                if (iVeces >= 40 || iFolio == 0)
                {
                    // At this point three new pairs have been tried after the first, so four pairs
                    // in all have failed.
                    if (iVecesSigFolio == 3)
                    {
                        MessageBox.Show(objMensajes.RecursosDeMensajes(146, TipoIdiomaPacific.IPINGLES) + System.Environment.NewLine + objMensajes.RecursosDeMensajes(817, TipoIdiomaPacific.IPINGLES), objMensajes.RecursosDeMensajes(100, TipoIdiomaPacific.IPINGLES), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        CONEXION.Close();
                        return;
                    }

                    sFolioDoc = objFolios.GeneraFolio(true, sConceptoCGC, Apartado.sCadenaConexion, 1, false);
                    sFolioGral = objFolios.RegresaFolioGrl(true, "ACLI", Apartado.sCadenaConexion);
                    iVecesSigFolio += 1;
                    iVeces = 0;

                }
                else
                {
                    // Reached after a successful insert: the folios are read again without
                    // advancing, and these values are the ones the NUM_MOV query and the row
                    // insert below use.
                    sFolioDoc = objFolios.GeneraFolio(false, sConceptoCGC, Apartado.sCadenaConexion, 1, false);
                    sFolioGral = objFolios.RegresaFolioGrl(false, "ACLI", Apartado.sCadenaConexion);
                }
                iVeces += 1;
            } while (iFolio == 0);

            sConsulta = "";
            NumMov = 0;

            sConceptoCEP = sConceptoCGC;

            sTotalAPagar = AbonoRealizado;

            sConsulta = "";
            // NUM_MOV of the new header links the row to it; if nothing is found the row is
            // written with 0.
            sConsulta = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT NUM_MOV FROM tblEncCargosAbonos WHERE FOL_DOC='" + sFolioDoc + "' AND CON_GRL='" + sTipoDeMovimiento + "';");
            if (sConsulta != null && sConsulta != "")
            {
                NumMov = Convert.ToInt64(sConsulta);
            }

            // Moves both counters past the folios just used, and only once the header exists.
            objFolios.GeneraFolio(true, sConceptoCGC, Apartado.sCadenaConexion, 1, false);
            objFolios.RegresaFolioGrl(true, "ACLI", Apartado.sCadenaConexion);

            // The row carries the amount in IMP_DOC, SAL_DOC 0, the Apartado reference in FOL_REF
            // and SaldoApartado in TOT_DOC.
            Conexiones.EjecutaSentencia(CONEXION, "INSERT INTO tblRenCargosAbonos (FOL_DOC, FEC_DOC, SAL_DOC, IMP_DOC, COD_CON, CON_CEP, CON_GRL, FOL_GRL, COD_CLI, FOL_REF, COD_STS, TOT_DOC, NUM_MOV) VALUES ('" + sFolioDoc + "', "
            + "" + Formatos.GenerarFecha(Convert.ToDateTime(sFecha), Apartado.bytManejadorBD) + ", 0, " + AbonoRealizado + ", '" + sConceptoCEP + "', '" + sConceptoCEP + "', 'ACLI', "
            + "'" + sFolioGral + "', '" + EscapaTexto(Apartado.sCodCliente) + "', '" + EscapaTexto(FOL_REFApartado) + "', " + OP_MONEDA + ", " + SaldoApartado + ", " + NumMov + ");");

            // The read uses FOL_REFApartado while the update below matches FOL_DOCApartado, so
            // both must name the same header for the new values to be based on that header's
            // stored ones.
            rstFormasPago = Conexiones.DevuelveDataTable(CONEXION, "SELECT SAL_DOC,TOT_PAG,TOT_DOC FROM tblApartadosEnc WHERE REF_DOC='" + EscapaTexto(FOL_REFApartado) + "';");

            if (rstFormasPago.Rows.Count > 0)
            {
                for (Int32 i = 0; i < rstFormasPago.Rows.Count; i++)
                {
                    // New balance is the stored SAL_DOC less this payment, floored at 0: SAL_DOC
                    // 500 and a payment of 200 give 300, while SAL_DOC 100 and a payment of 150
                    // give -50, stored as 0. TOT_PAG grows by the payment, 300 becoming 500.
                    Saldo_Movimiento = Convert.ToDecimal(rstFormasPago.Rows[i]["SAL_DOC"].ToString()) - sTotalAPagar;
                    Total_Pagado = Convert.ToDecimal(rstFormasPago.Rows[i]["TOT_PAG"].ToString()) + sTotalAPagar;

                    if (Saldo_Movimiento < 0)
                    {
                        Saldo_Movimiento = 0;
                    }

                    // The cap compares the stored TOT_PAG from before this payment with TOT_DOC;
                    // with TOT_DOC 1000, stored TOT_PAG 900 and a payment of 200, no cap applies
                    // and 1100 is written.
                    if (Convert.ToDecimal(rstFormasPago.Rows[i]["TOT_PAG"].ToString()) > Convert.ToDecimal(rstFormasPago.Rows[i]["TOT_DOC"].ToString()))
                    {
                        Total_Pagado = Convert.ToDecimal(rstFormasPago.Rows[i]["TOT_DOC"].ToString());
                    }
                    Conexiones.EjecutaSentencia(CONEXION, "UPDATE tblApartadosEnc SET SAL_DOC=" + Saldo_Movimiento + ",TOT_PAG=" + Total_Pagado + " WHERE REF_DOC='" + EscapaTexto(FOL_DOCApartado) + "';");
                }

            }
            // iContadorPagos against iRegistrosDeArregloDePago identifies the last payment row,
            // which is the one that carries the change.
            iContadorPagos = 0;
            iRegistrosDeArregloDePago = 0;

            // GrabarAuxiliarDeCaja and the other auxiliary calls take an ADODB connection by ref,
            // so this one stays open alongside CONEXION until the end.
            ADODB.Connection CnAdo = new ADODB.Connection();

            CnAdo.Open(Apartado.sCadenaConexion, null, null, 0);

            // One cash-auxiliary entry per captured payment row, in table order.
            for (Int32 i = 0; i < rstArregloPagos.Rows.Count; i++)
            {
                // Candidate OCAJ reference, read without advancing; the check inside the save loop
                // can still replace it.
                sReferenciaNueva = objFolios.RegresaFolioGrl(false, "OCAJ", Apartado.sCadenaConexion);
                iRegistrosDeArregloDePago = rstArregloPagos.Rows.Count;

                bCaja = true;
                lHuboCambio = false;

                // Column names must match those ArmaTablaPagos creates; row["Renglon"] finds the
                // column RENGLON because DataTable column lookup falls back to case-insensitive
                // matching.
                iNumFrp = Convert.ToInt32(rstArregloPagos.Rows[i]["COD_FRP"].ToString());
                sReferencia = rstArregloPagos.Rows[i]["REF_PAG"].ToString();
                iMonedaPago = Convert.ToInt32(rstArregloPagos.Rows[i]["MON_PAG"].ToString());
                dTipoDeCambio = Convert.ToDecimal(rstArregloPagos.Rows[i]["TIP_CAM"].ToString());
                sTotalAPagar = Convert.ToDecimal(rstArregloPagos.Rows[i]["TOT_PAG"].ToString());
                sImporteDelCargo = Convert.ToDecimal(rstArregloPagos.Rows[i]["IMP_CAR"].ToString());
                sPorcentajeCargo = Convert.ToDecimal(rstArregloPagos.Rows[i]["POR_CAR"].ToString());
                sNumeroAutorizacion = rstArregloPagos.Rows[i]["USU_AUT"].ToString();

                sReferenciaTarjeta = rstArregloPagos.Rows[i]["NUM_REF_FE"].ToString();

                // Asked again for every row with the card reference returned by the capture form;
                // it only decides whether GrabarReferenciasFoliosTC runs.
                lDatosTerminoTC = objAuxiliar.HayPagosEnLinea(ref CnAdo, Convert.ToInt16(Apartado.iNumCaja), sReferenciaPagoTC);

                iNumRenglon = Convert.ToInt32(rstArregloPagos.Rows[i]["Renglon"].ToString());

                iContadorPagos += 1;

                // Defaults for every row except the last: no foreign-currency change, currency 1
                // and a difference of 1.
                CTIMPORTE_ME = Convert.ToDecimal(0);
                iOpMoneda = 1;
                CTDIFERENCIA_TC = Convert.ToDecimal(1);

                // Reused variable: now holds the payment-type rows of this form of payment,
                // cleared again after use.
                rstFormasPago = Conexiones.DevuelveDataTable(CONEXION, "SELECT COD_PAG FROM tblFormasPago WHERE COD_FRP=" + iNumFrp + ";");

                if (iMonedaPago == 1)
                {

                    for (Int32 j = 0; j < rstFormasPago.Rows.Count; j++)
                    {

                        // Only this COD_PAG together with online card data makes the row write its
                        // card references later.
                        if (Convert.ToInt32(rstFormasPago.Rows[j]["COD_PAG"].ToString()) == 2)
                        {

                            if (lDatosTerminoTC == true)
                            {
                                lHuboCambio = true;
                            }

                        }

                        // On the last row the change is removed from the amount: 500 paid with 20
                        // of change records 480, and Saldo_Movimiento carries the 20. This runs
                        // once for each row the query returned, so with no rows neither the change
                        // nor Saldo_Movimiento is set here.
                        if (iContadorPagos == iRegistrosDeArregloDePago)
                        {
                            sTotalAPagar = sTotalAPagar - cTotCambio;
                            Saldo_Movimiento = cTotCambio;
                            CTIMPORTE_ME = cTotCambioME;
                            iOpMoneda = iMonCambio;
                            CTDIFERENCIA_TC = cTCCambio;
                        }
                        else
                        {
                            // Earlier rows carry no change.
                            Saldo_Movimiento = Convert.ToDecimal(0);
                        }
                    }

                    // Base-currency payment: no foreign amount, and the base amount is what
                    // remains after change.
                    CTIMPORTE_EXT = Convert.ToDecimal(0);
                    CTIMPORTE_MB = sTotalAPagar;

                }
                else
                {
                    // Foreign-currency payment: the change is in base currency and is converted
                    // with the row's rate, so a change of 40 at rate 20 removes 2 from the foreign
                    // amount. A rate of 0 makes the decimal division throw.
                    for (Int32 j = 0; j < rstFormasPago.Rows.Count; j++)
                    {
                        if (iContadorPagos == iRegistrosDeArregloDePago)
                        {
                            sTotalAPagar = sTotalAPagar - (cTotCambio / dTipoDeCambio);
                            Saldo_Movimiento = cTotCambio;
                            CTIMPORTE_ME = cTotCambioME;
                            iOpMoneda = iMonCambio;
                            CTDIFERENCIA_TC = cTCCambio;
                        }
                        else
                        {
                            Saldo_Movimiento = Convert.ToDecimal(0);
                        }
                    }

                    // The foreign amount after change is recorded as is.
                    CTIMPORTE_EXT = sTotalAPagar;

                    // Compared as text, so only the exact string 0 takes the multiplication;
                    // otherwise the base amount is IMP_MB less DIF_TC, e.g. 1000 - 5 = 995, while
                    // 50 at rate 20 gives 1000.
                    if (rstArregloPagos.Rows[i]["DIF_TC"].ToString() != "0")
                    {
                        CTIMPORTE_MB = Convert.ToDecimal(rstArregloPagos.Rows[i]["IMP_MB"].ToString()) - Convert.ToDecimal(rstArregloPagos.Rows[i]["DIF_TC"].ToString());
                    }
                    else
                    {
                        CTIMPORTE_MB = sTotalAPagar * dTipoDeCambio;
                    }


                }


                // Empties the reused table before the save loop refills it.
                rstFormasPago.Clear();

                if (bCaja == true)
                {
                    int iVecesCaja = 0;
                    int iGrabado = 0;
                    int iIntentosCaja = 0;

                    // Repeats until the cash entry is saved. After 40 calls that return false the
                    // failure goes to the caller as an exception, like a database error.
                    do
                    {
                        rstFormasPago = Conexiones.DevuelveDataTable(CONEXION, "SELECT FOL_GRL FROM tblAuxCaja WHERE (FOL_GRL='" + sReferenciaNueva + "') AND CON_GRL='OCAJ';");

                        // The reference is already in tblAuxCaja as OCAJ. iVecesCaja starts at 0
                        // and this else path resets it to 0, so each taken reference leads to an
                        // advancing call and a fresh candidate.
                        if (rstFormasPago.Rows.Count > 0)
                        {
                            if (iVecesCaja > 30)
                            {
                                sReferenciaNueva = objFolios.RegresaFolioGrl(false, "OCAJ", Apartado.sCadenaConexion);
                                iVecesCaja += 1;
                            }
                            else
                            {
                                sReferenciaNueva = objFolios.RegresaFolioGrl(true, "OCAJ", Apartado.sCadenaConexion);
                                iVecesCaja = 0;
                            }
                        }
                        else
                        {
                            // Writes the entry under the payment folio, the OCAJ reference (passed
                            // twice) and the Apartado folio, with the amounts worked out above.
                            if (objAuxiliar.GrabarAuxiliarDeCaja(ref CnAdo, sFolioDoc, Formatos.GenerarFecha(Convert.ToDateTime(sFecha), Convert.ToByte(ManejadorBaseDatos)), Apartado.sCodCliente, sReferenciaNueva, sReferencia, FOL_DOCApartado, Convert.ToInt16(iNumFrp), Convert.ToInt16(iMonedaPago), dTipoDeCambio, Saldo_Movimiento, CTIMPORTE_EXT, CTIMPORTE_MB, sConceptoCGC, sConceptoCGC, Convert.ToInt16(Apartado.iNumCaja), Apartado.sCodUsuario, sNumeroAutorizacion, Formatos.GenerarHora(Convert.ToDateTime(sHora), Convert.ToByte(ManejadorBaseDatos)), "OCAJ", sReferenciaNueva, sImporteDelCargo, sPorcentajeCargo, CTDIFERENCIA_TC, Convert.ToInt16(iOpMoneda), CTIMPORTE_ME, Convert.ToInt16(Apartado.iCajaTurno), "", ref sReferenciaTarjeta, false, false, ref iArticulosSinSistema, ref iMontoSinSistema, sNumeroTarjeta, sAutorizacionTarjeta, sNumeroLote, sOpcionPago, sImporteDeposito, "", nump2, "", "") == true)
                            {
                                iGrabado = 1;
                            }
                            else if (++iIntentosCaja == 40)
                            {
                                throw new InvalidOperationException("No se pudo grabar el pago en el auxiliar de caja");
                            }
                        }

                        rstFormasPago.Clear();

                    } while (iGrabado == 0);

                    bCaja = false;

                }
                else
                {
                    objAuxiliar.GrabarAuxiliarDeCaja(ref CnAdo, sFolioDoc, Formatos.GenerarFecha(Convert.ToDateTime(sFecha), Convert.ToByte(ManejadorBaseDatos)), Apartado.sCodCliente, sReferenciaNueva, sReferencia, FOL_DOCApartado, Convert.ToInt16(iNumFrp), Convert.ToInt16(iMonedaPago), dTipoDeCambio, Saldo_Movimiento, CTIMPORTE_EXT, CTIMPORTE_MB, sConceptoCGC, sConceptoCGC, Convert.ToInt16(Apartado.iNumCaja), Apartado.sCodUsuario, sNumeroAutorizacion, Formatos.GenerarHora(Convert.ToDateTime(sHora), Convert.ToByte(ManejadorBaseDatos)), "OCAJ", sReferenciaNueva, sImporteDelCargo, sPorcentajeCargo, CTDIFERENCIA_TC, Convert.ToInt16(iOpMoneda), CTIMPORTE_ME, Convert.ToInt16(Apartado.iCajaTurno), "", ref sReferenciaTarjeta, false, false, ref iArticulosSinSistema, ref iMontoSinSistema, sNumeroTarjeta, sAutorizacionTarjeta, sNumeroLote, sOpcionPago, sImporteDeposito, "", nump2, "", "");
                }

                //**********************************************************************************

                if (lHuboCambio == true)
                {
                    // Ties the card payment reference to this payment folio and row number with
                    // the base amount.
                    objAuxiliar.GrabarReferenciasFoliosTC(ref CnAdo, Convert.ToInt16(Apartado.iNumCaja), sReferenciaPagoTC, sFolioDoc, Convert.ToInt16(iNumRenglon), CTIMPORTE_MB, sImporteDelCargo, ref sReferenciaDePago, ref iMontoSinSistema);

                }

                sNumeroAutorizacion = "";

                // Moves the OCAJ counter past the reference just used, so the next row starts from
                // a fresh one.
                sReferenciaNueva = objFolios.RegresaFolioGrl(true, "OCAJ", Apartado.sCadenaConexion);

            }

            // Asked once more after all rows; when true, the online card movement for the whole
            // payment is written once.
            bPagosEnLinea = objAuxiliar.HayPagosEnLinea(ref CnAdo, Convert.ToInt16(Apartado.iNumCaja), sReferenciaPagoTC);

            if (bPagosEnLinea == true)
            {
                objAuxiliar.GrabarMovimientoTarjetaEnLinea(ref CnAdo, Apartado.sRutaApp, Convert.ToInt16(Apartado.iNumCaja), sReferenciaPagoTC, Convert.ToByte(ManejadorBaseDatos));
            }

            // Both connections close only on this normal path; an exception from the save loop
            // leaves this method before these lines.
            CnAdo.Close();
            CONEXION.Close();
        }


        /// <summary>
        /// Same steps as GrabaAbono up to the balance update, then generates the sales note through
        /// GeneraNV and writes the cash entries against that note instead of an OCAJ reference. The
        /// payment header always starts with SAL_DOC 0 here. When no free folio pair is found, it
        /// shows the message and returns before any note is made.
        /// </summary>
        public void GrabaAbonoFinal(Int32 iTipo, decimal AbonoRealizado, Int32 CodigoImpuesto, string fechadelAbono, string NombreCliete, string FOL_DOCApartado, string FOL_REFApartado, decimal SaldoApartado, DataTable rstArregloPagos, decimal cTCCambio, decimal cTotCambio, decimal cTotCambioME, int iMonCambio, Int16 ManejadorBaseDatos, string sReferenciaPagoTC, DataGridView dgvArticulos, bool AlmacenNV, decimal TotalParaNV, decimal SubTotalNV, string FolioANV, decimal cImpIntNV)
        {
            Int64 NumMov;

            int iFolio, iVeces, iVecesSigFolio;
            string sFolioDoc, sFolioGral, sConceptoCGC, sTipoDeMovimiento, sConceptoCEP, sSucursal;
            Decimal dblImporteIva, CTIMPORTE_TC;
            string sFechaDelAbono, sHora;
            String sReferenciaNueva = "";
            Int32 iNumFrp, iMonedaPago, iOpMoneda;
            String sReferencia, sNumeroAutorizacion, sReferenciaTarjeta;
            Decimal dTipoDeCambio, CTIMPORTE_ME, sTotalAPagar, sImporteDelCargo, sPorcentajeCargo;
            Decimal Total_Pagado, Saldo_Movimiento = 0, CTIMPORTE_EXT, CTIMPORTE_MB, CTDIFERENCIA_TC;
            Int16 OP_MONEDA;
            Int16 iArticulosSinSistema = 0, iMontoSinSistema = 0;
            String sNumeroTarjeta = "", sAutorizacionTarjeta = "", sNumeroLote = "", sOpcionPago = "", sImporteDeposito = "", nump2 = "";
            String sReferenciaDePago = "";

            Int32 iRegistrosDeArregloDePago, iNumRenglon;
            Int32 iContadorPagos;
            Decimal MontoPorImpuesto;
            Boolean bCaja, lHuboCambio, lDatosTerminoTC;

            DataTable rstFormasPago;
            PS_FuncionesVB._clsAuxiliarDeCaja objAuxiliar = new PS_FuncionesVB.clsAuxiliarDeCajaClass();
            clsMensajesClass objMensajes = new clsMensajesClass();

            // VARIABLES PARA EL COBRO EN LINEA

            Boolean bPagosEnLinea;

            MontoPorImpuesto = Convert.ToDecimal(0);
            string sConsulta = "";

            // Generando Variables de fecha y Hora
            sFechaDelAbono = DateTime.Now.ToString("yyyy-MM-dd");
            sHora = DateTime.Now.ToString("HH:mm:ss");

            DbConnection CONEXION;
            CONEXION = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            sConsulta = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP=" + CodigoImpuesto + ";");
            if (sConsulta != null && sConsulta != "")
            {
                MontoPorImpuesto = Convert.ToDecimal(sConsulta);
            }

            iVeces = 0;
            iVecesSigFolio = 0;
            CTIMPORTE_TC = Convert.ToDecimal(0);
            if (MontoPorImpuesto > 0)
            {
                CTIMPORTE_TC = AbonoRealizado * (MontoPorImpuesto / 100);
            }

            sSucursal = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT COD_SUCU FROM tblSucursales WHERE (ES_PRINCIPAL IN (1,-1));");

            sConceptoCGC = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT COD_CON FROM tblConceptos WHERE (AP_ABONO<>0) AND (TIP_MOV ='ACLI');");
            sTipoDeMovimiento = "ACLI";


            if (iTipo == 1)
            {
                dblImporteIva = Convert.ToDecimal(0);
            }
            else
            {
                dblImporteIva = AbonoRealizado;
            }

            OP_MONEDA = Convert.ToInt16(1);
            // Replaces the value chosen from iTipo just above, so SAL_DOC is 0 for every iTipo.
            dblImporteIva = Convert.ToDecimal(0);
            iFolio = 0;

            do
            {
                sFolioDoc = objFolios.GeneraFolio(false, sConceptoCGC, Apartado.sCadenaConexion, 1, false);
                sFolioGral = objFolios.RegresaFolioGrl(false, sTipoDeMovimiento, Apartado.sCadenaConexion);

                sConsulta = "";
                sConsulta = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT FOL_GRL FROM tblEncCargosAbonos WHERE FOL_GRL='" + sFolioGral + "' OR FOL_DOC='" + sFolioDoc + "';");

                if (sConsulta == null || sConsulta == "")
                {
                    try
                    {
                        Conexiones.EjecutaSentencia(CONEXION, "INSERT INTO tblEncCargosAbonos (FOL_DOC, FEC_DOC, FEC_REG, HORA_DOC, SAL_DOC, IMP_DOC, IVA_DOC, POR_IMP, COD_CLI, COD_CON, CON_CEP, CON_GRL, FOL_GRL, PLA_PAG, COD_STS, COD_USU, COD_CAJ, NOTA, COD_SUCU, ENVIADO, CONTAB, FOL_LIQ, CONF_CFDI) "
                            + "VALUES ('" + sFolioDoc + "', " + Formatos.GenerarFecha(Convert.ToDateTime(sFechaDelAbono), Convert.ToByte(Apartado.bytManejadorBD)) + ", "
                            + "" + Formatos.GenerarFecha(Convert.ToDateTime(sFechaDelAbono), Convert.ToByte(Apartado.bytManejadorBD)) + ", " + Formatos.GenerarHora(Convert.ToDateTime(sHora), Convert.ToByte(Apartado.bytManejadorBD)) + ", "
                            + "" + dblImporteIva + ", " + AbonoRealizado + ", " + CTIMPORTE_TC + ", " + MontoPorImpuesto + ", '" + EscapaTexto(Apartado.sCodCliente) + "', "
                            + "'" + sConceptoCGC + "', '" + sConceptoCGC + "', '" + sTipoDeMovimiento + "', '" + sFolioGral + "', 0, "
                            + "" + OP_MONEDA + ", '" + EscapaTexto(Apartado.sCodUsuario) + "', " + Apartado.iNumCaja + ", '', '" + sSucursal + "', 0, 0, '', ''"
                            + ");", ref iFolio);

                        Apartado.sFolioDocNota = sFolioDoc;
                    }
                    catch
                    {

                    }
                }

                // Same trace as in GrabaAbono: every failed pass advances, and the fourth failed
                // pair returns after the message.
                if (iVeces >= 40 || iFolio == 0)
                {
                    if (iVecesSigFolio == 3)
                    {
                        MessageBox.Show(objMensajes.RecursosDeMensajes(146, TipoIdiomaPacific.IPINGLES) + System.Environment.NewLine + objMensajes.RecursosDeMensajes(817, TipoIdiomaPacific.IPINGLES), objMensajes.RecursosDeMensajes(100, TipoIdiomaPacific.IPINGLES), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    sFolioDoc = objFolios.GeneraFolio(true, sConceptoCGC, Apartado.sCadenaConexion, 1, false);
                    sFolioGral = objFolios.RegresaFolioGrl(true, "ACLI", Apartado.sCadenaConexion);
                    iVecesSigFolio += 1;
                    iVeces = 0;

                }
                else
                {
                    // After success the folios are read again without advancing, and these values
                    // are used below.
                    sFolioDoc = objFolios.GeneraFolio(false, sConceptoCGC, Apartado.sCadenaConexion, 1, false);
                    sFolioGral = objFolios.RegresaFolioGrl(false, "ACLI", Apartado.sCadenaConexion);
                }
                iVeces += 1;
            } while (iFolio == 0);

            sConsulta = "";
            NumMov = 0;

            sConceptoCEP = sConceptoCGC;

            sTotalAPagar = AbonoRealizado;

            sConsulta = "";
            sConsulta = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT NUM_MOV FROM tblEncCargosAbonos WHERE FOL_DOC='" + sFolioDoc + "' AND CON_GRL='" + sTipoDeMovimiento + "';");
            if (sConsulta != null && sConsulta != "")
            {
                NumMov = Convert.ToInt64(sConsulta);
            }

            objFolios.GeneraFolio(true, sConceptoCGC, Apartado.sCadenaConexion, 1, false);
            objFolios.RegresaFolioGrl(true, "ACLI", Apartado.sCadenaConexion);

            Conexiones.EjecutaSentencia(CONEXION, "INSERT INTO tblRenCargosAbonos (FOL_DOC, FEC_DOC, SAL_DOC, IMP_DOC, COD_CON, CON_CEP, CON_GRL, FOL_GRL, COD_CLI, FOL_REF, COD_STS, TOT_DOC, NUM_MOV) VALUES ('" + sFolioDoc + "', "
            + "" + Formatos.GenerarFecha(Convert.ToDateTime(sFechaDelAbono), Convert.ToByte(Apartado.bytManejadorBD)) + ", 0, " + AbonoRealizado + ", '" + sConceptoCEP + "', '" + sConceptoCEP + "', 'ACLI', "
            + "'" + sFolioGral + "', '" + EscapaTexto(Apartado.sCodCliente) + "', '" + EscapaTexto(FOL_REFApartado) + "', " + OP_MONEDA + ", " + SaldoApartado + ", " + NumMov + ");");

            rstFormasPago = Conexiones.DevuelveDataTable(CONEXION, "SELECT SAL_DOC,TOT_PAG,TOT_DOC FROM tblApartadosEnc WHERE REF_DOC='" + EscapaTexto(FOL_REFApartado) + "';");

            if (rstFormasPago.Rows.Count > 0)
            {
                for (Int32 i = 0; i < rstFormasPago.Rows.Count; i++)
                {
                    Saldo_Movimiento = Convert.ToDecimal(rstFormasPago.Rows[i]["SAL_DOC"].ToString()) - sTotalAPagar;
                    Total_Pagado = Convert.ToDecimal(rstFormasPago.Rows[i]["TOT_PAG"].ToString()) + sTotalAPagar;

                    if (Saldo_Movimiento < 0)
                    {
                        Saldo_Movimiento = 0;
                    }

                    if (Convert.ToDecimal(rstFormasPago.Rows[i]["TOT_PAG"].ToString()) > Convert.ToDecimal(rstFormasPago.Rows[i]["TOT_DOC"].ToString()))
                    {
                        Total_Pagado = Convert.ToDecimal(rstFormasPago.Rows[i]["TOT_DOC"].ToString());
                    }
                    Conexiones.EjecutaSentencia(CONEXION, "UPDATE tblApartadosEnc SET SAL_DOC=" + Saldo_Movimiento + ",TOT_PAG=" + Total_Pagado + " WHERE REF_DOC='" + EscapaTexto(FOL_DOCApartado) + "';");
                }

            }
            iContadorPagos = 0;
            iRegistrosDeArregloDePago = 0;


            // Runs after the payment header exists, since CargoNota inside GeneraNV reads it
            // through Apartado.sFolioDocNota. The returned note folio is read from the document
            // object whether or not generation succeeded.
            string folio = GeneraNV(dgvArticulos, AlmacenNV, TotalParaNV, SubTotalNV, FolioANV, cImpIntNV, FOL_DOCApartado);
            // From here on the cash entries are booked under the sales-note concepts instead of
            // the payment concept.
            sConceptoCEP = "IVEN";
            sConceptoCGC = "NVEN";


            // Opened only after GeneraNV has returned, so the note exists before any cash entry
            // points to it.
            ADODB.Connection CnAdo = new ADODB.Connection();

            CnAdo.Open(Apartado.sCadenaConexion, null, null, 0);

            for (Int32 i = 0; i < rstArregloPagos.Rows.Count; i++)
            {
                // No OCAJ reference is used here; every entry is written with the note folio as
                // document and reference and an empty reference field.
                sReferenciaNueva = "";
                iRegistrosDeArregloDePago = rstArregloPagos.Rows.Count;

                bCaja = true;
                lHuboCambio = false;

                iNumFrp = Convert.ToInt32(rstArregloPagos.Rows[i]["COD_FRP"].ToString());
                sReferencia = rstArregloPagos.Rows[i]["REF_PAG"].ToString();
                iMonedaPago = Convert.ToInt32(rstArregloPagos.Rows[i]["MON_PAG"].ToString());
                dTipoDeCambio = Convert.ToDecimal(rstArregloPagos.Rows[i]["TIP_CAM"].ToString());
                sTotalAPagar = Convert.ToDecimal(rstArregloPagos.Rows[i]["TOT_PAG"].ToString());
                sImporteDelCargo = Convert.ToDecimal(rstArregloPagos.Rows[i]["IMP_CAR"].ToString());
                sPorcentajeCargo = Convert.ToDecimal(rstArregloPagos.Rows[i]["POR_CAR"].ToString());
                sNumeroAutorizacion = rstArregloPagos.Rows[i]["USU_AUT"].ToString();

                sReferenciaTarjeta = rstArregloPagos.Rows[i]["NUM_REF_FE"].ToString();

                lDatosTerminoTC = objAuxiliar.HayPagosEnLinea(ref CnAdo, Convert.ToInt16(Apartado.iNumCaja), sReferenciaPagoTC);

                iNumRenglon = Convert.ToInt32(rstArregloPagos.Rows[i]["Renglon"].ToString());

                iContadorPagos += 1;

                CTIMPORTE_ME = Convert.ToDecimal(0);
                iOpMoneda = 1;
                CTDIFERENCIA_TC = Convert.ToDecimal(1);

                rstFormasPago = Conexiones.DevuelveDataTable(CONEXION, "SELECT COD_PAG FROM tblFormasPago WHERE COD_FRP=" + iNumFrp + ";");

                if (iMonedaPago == 1)
                {

                    for (Int32 j = 0; j < rstFormasPago.Rows.Count; j++)
                    {

                        if (Convert.ToInt32(rstFormasPago.Rows[j]["COD_PAG"].ToString()) == 2)
                        {

                            if (lDatosTerminoTC == true)
                            {
                                lHuboCambio = true;
                            }

                        }

                        if (iContadorPagos == iRegistrosDeArregloDePago)
                        {
                            sTotalAPagar = sTotalAPagar - cTotCambio;
                            Saldo_Movimiento = cTotCambio;
                            CTIMPORTE_ME = cTotCambioME;
                            iOpMoneda = iMonCambio;
                            CTDIFERENCIA_TC = cTCCambio;
                        }
                        else
                        {
                            Saldo_Movimiento = Convert.ToDecimal(0);
                        }
                    }

                    CTIMPORTE_EXT = Convert.ToDecimal(0);
                    CTIMPORTE_MB = sTotalAPagar;

                }
                else
                {
                    for (Int32 j = 0; j < rstFormasPago.Rows.Count; j++)
                    {
                        if (iContadorPagos == iRegistrosDeArregloDePago)
                        {
                            sTotalAPagar = sTotalAPagar - (cTotCambio / dTipoDeCambio);
                            Saldo_Movimiento = cTotCambio;
                            CTIMPORTE_ME = cTotCambioME;
                            iOpMoneda = iMonCambio;
                            CTDIFERENCIA_TC = cTCCambio;
                        }
                        else
                        {
                            Saldo_Movimiento = Convert.ToDecimal(0);
                        }
                    }

                    CTIMPORTE_EXT = sTotalAPagar;

                    if (rstArregloPagos.Rows[i]["DIF_TC"].ToString() != "0")
                    {
                        CTIMPORTE_MB = Convert.ToDecimal(rstArregloPagos.Rows[i]["IMP_MB"].ToString()) - Convert.ToDecimal(rstArregloPagos.Rows[i]["DIF_TC"].ToString());
                    }
                    else
                    {
                        CTIMPORTE_MB = sTotalAPagar * dTipoDeCambio;
                    }


                }


                rstFormasPago.Clear();

                if (bCaja == true)
                {
                    int iVecesCaja = 0;
                    int iIntentosCaja = 0;

                    do
                    {
                        // The entry names the note folio twice and the payment folio sFolioDoc as
                        // the related document. Each false result counts toward 40 before the
                        // exception; no tblAuxCaja check is made first.
                        if (objAuxiliar.GrabarAuxiliarDeCaja(ref CnAdo, folio, Formatos.GenerarFecha(Convert.ToDateTime(sFechaDelAbono), Convert.ToByte(ManejadorBaseDatos)), Apartado.sCodCliente, folio, sReferencia, sFolioDoc, Convert.ToInt16(iNumFrp), Convert.ToInt16(iMonedaPago), dTipoDeCambio, Saldo_Movimiento, CTIMPORTE_EXT, CTIMPORTE_MB, sConceptoCEP, sConceptoCGC, Convert.ToInt16(Apartado.iNumCaja), Apartado.sCodUsuario, sNumeroAutorizacion, Formatos.GenerarHora(Convert.ToDateTime(sHora), Convert.ToByte(ManejadorBaseDatos)), "OCAJ", sReferenciaNueva, sImporteDelCargo, sPorcentajeCargo, CTDIFERENCIA_TC, Convert.ToInt16(iOpMoneda), CTIMPORTE_ME, Convert.ToInt16(Apartado.iCajaTurno), "", ref sReferenciaTarjeta, false, false, ref iArticulosSinSistema, ref iMontoSinSistema, sNumeroTarjeta, sAutorizacionTarjeta, sNumeroLote, sOpcionPago, sImporteDeposito, "", nump2, "", "") == true)
                        {
                            iVecesCaja = 1;
                        }
                        else if (++iIntentosCaja == 40)
                        {
                            throw new InvalidOperationException("No se pudo grabar el pago en el auxiliar de caja");
                        }


                    } while (iVecesCaja == 0);

                    bCaja = false;

                }
                else
                {
                    objAuxiliar.GrabarAuxiliarDeCaja(ref CnAdo, folio, Formatos.GenerarFecha(Convert.ToDateTime(sFechaDelAbono), Convert.ToByte(ManejadorBaseDatos)), Apartado.sCodCliente, folio, sReferencia, sFolioDoc, Convert.ToInt16(iNumFrp), Convert.ToInt16(iMonedaPago), dTipoDeCambio, Saldo_Movimiento, CTIMPORTE_EXT, CTIMPORTE_MB, sConceptoCEP, sConceptoCGC, Convert.ToInt16(Apartado.iNumCaja), Apartado.sCodUsuario, sNumeroAutorizacion, Formatos.GenerarHora(Convert.ToDateTime(sHora), Convert.ToByte(ManejadorBaseDatos)), "OCAJ", sReferenciaNueva, sImporteDelCargo, sPorcentajeCargo, CTDIFERENCIA_TC, Convert.ToInt16(iOpMoneda), CTIMPORTE_ME, Convert.ToInt16(Apartado.iCajaTurno), "", ref sReferenciaTarjeta, false, false, ref iArticulosSinSistema, ref iMontoSinSistema, sNumeroTarjeta, sAutorizacionTarjeta, sNumeroLote, sOpcionPago, sImporteDeposito, "", nump2, "", "");
                }


                if (lHuboCambio == true)
                {
                    // Links the card reference to the payment folio, not to the note folio.
                    objAuxiliar.GrabarReferenciasFoliosTC(ref CnAdo, Convert.ToInt16(Apartado.iNumCaja), sReferenciaPagoTC, sFolioDoc, Convert.ToInt16(iNumRenglon), CTIMPORTE_MB, sImporteDelCargo, ref sReferenciaDePago, ref iMontoSinSistema);

                }

                sNumeroAutorizacion = "";

            }

            // Same once-per-payment online card step as in GrabaAbono.
            bPagosEnLinea = objAuxiliar.HayPagosEnLinea(ref CnAdo, Convert.ToInt16(Apartado.iNumCaja), sReferenciaPagoTC);

            if (bPagosEnLinea == true)
            {
                objAuxiliar.GrabarMovimientoTarjetaEnLinea(ref CnAdo, Apartado.sRutaApp, Convert.ToInt16(Apartado.iNumCaja), sReferenciaPagoTC, Convert.ToByte(ManejadorBaseDatos));
            }

            CnAdo.Close();
        }

        /// <summary>
        /// Copies the grid into the positional string arrays GeneraNotaVenta expects and generates
        /// the note. On success it marks the Apartado header with the note folio and STS_DOC 10,
        /// zeroes earlier payment headers, writes the note's charge and credit through CargoNota,
        /// repoints the payment rows to the note and prints the ticket. Returns FolioNotaVenta from
        /// the document object.
        /// </summary>
        public string GeneraNV(DataGridView dgvArticulos, bool AlmacenNV, decimal TotalParaNV, decimal SubTotalNV, string FolioANV, decimal cImpIntNV, string FOL_DOCApartado)
        {
            PS_FuncionesVB.clsDocumentosClass docu = new PS_FuncionesVB.clsDocumentosClass();
            PS_FuncionesVB.clsTicketClass ticket = new PS_FuncionesVB.clsTicketClass();

            string fecha = DateTime.Now.ToString("yyyy-MM-dd"), generados;
            string almacen = "";
            // The first index is the field and the second the grid row, so detalles[3, 2] is
            // IMP1_ART of the third grid row.
            String[,] detalles = new String[32, dgvArticulos.Rows.Count];
            String[,] datos = new String[9, dgvArticulos.Rows.Count];
            string[] fpagos = new string[6];
            // Zero rows in the second dimension: these are passed as empty arrays.
            string[,] Imps = new string[17, 0];
            string[,] series = new string[2, 0];
            DbConnection conexion = null;
            conexion = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);


            // col walks the grid rows; every named cell must hold a value, because
            // Value.ToString() on a null Value throws.
            for (int col = 0; col < dgvArticulos.Rows.Count; col++)
            {
                // Field positions are fixed: GeneraNotaVenta and ImprimeTicket read them by index,
                // so inserting or moving a line shifts every later field.
                detalles[0, col] = dgvArticulos.Rows[col].Cells["c2"].Value.ToString();
                detalles[1, col] = dgvArticulos.Rows[col].Cells["c4"].Value.ToString();
                detalles[2, col] = dgvArticulos.Rows[col].Cells["PCIO_VEN"].Value.ToString();
                detalles[3, col] = dgvArticulos.Rows[col].Cells["IMP1_ART"].Value.ToString();
                detalles[4, col] = dgvArticulos.Rows[col].Cells["IMP2_ART"].Value.ToString();
                detalles[5, col] = Apartado.sCodVendedor;

                // The warehouse is chosen again for each row; the one set by the last row also
                // picks the branch below. With an empty grid almacen stays empty.
                if (AlmacenNV == true)
                {
                    almacen = Conexiones.DevuelveValorConSentencia(conexion, "SELECT COD_ALM FROM tblCatAlmacenes WHERE AP_ALM <> 0");
                    detalles[6, col] = almacen;
                }
                else
                {
                    almacen = Apartado.sAlmacenMercancia;
                    detalles[6, col] = almacen;
                }

                detalles[7, col] = "0";
                detalles[8, col] = "0";
                detalles[9, col] = dgvArticulos.Rows[col].Cells["c6"].Value.ToString();
                detalles[10, col] = "0";
                Conexiones.DevuelveValorConSentencia(conexion, "SELECT POR_DES FROM tblApartadosRen WHERE COD1_ART='" + EscapaTexto(dgvArticulos.Rows[col].Cells["c6"].Value.ToString()) + "' AND REF_DOC='" + EscapaTexto(FOL_DOCApartado) + "'");
                detalles[11, col] = dgvArticulos.Rows[col].Cells["cTotFactura"].Value.ToString();
                detalles[12, col] = dgvArticulos.Rows[col].Cells["Exento"].Value.ToString();
                detalles[13, col] = dgvArticulos.Rows[col].Cells["Gravable"].Value.ToString();
                detalles[14, col] = dgvArticulos.Rows[col].Cells["c3"].Value.ToString();
                // REST_PTOS of the article whose code is in cell c6.
                detalles[15, col] = Conexiones.DevuelveValorConSentencia(conexion, "SELECT REST_PTOS FROM tblCatArticulos WHERE COD1_ART='" + EscapaTexto(dgvArticulos.Rows[col].Cells["c6"].Value.ToString()) + "'");
                detalles[16, col] = "";
                detalles[17, col] = "";
                detalles[18, col] = "0";
                detalles[19, col] = "0";
                detalles[20, col] = "0";
                detalles[21, col] = "1";
                detalles[22, col] = dgvArticulos.Rows[col].Cells["PCIO_ORIG"].Value.ToString();
                detalles[23, col] = "";
                detalles[24, col] = "";
                detalles[25, col] = "";
                detalles[26, col] = "";
                detalles[27, col] = "";
                detalles[28, col] = "";
                detalles[29, col] = "0";
                detalles[30, col] = "";
                detalles[31, col] = "0";


                datos[0, col] = dgvArticulos.Rows[col].Cells["c2"].Value.ToString();
                datos[1, col] = dgvArticulos.Rows[col].Cells["c6"].Value.ToString();
                datos[2, col] = dgvArticulos.Rows[col].Cells["c4"].Value.ToString();
                datos[3, col] = dgvArticulos.Rows[col].Cells["PCIO_VEN"].Value.ToString();
                datos[4, col] = dgvArticulos.Rows[col].Cells["Exento"].Value.ToString();
                datos[5, col] = dgvArticulos.Rows[col].Cells["c3"].Value.ToString();
                datos[6, col] = "0";
                datos[7, col] = "";
                datos[8, col] = dgvArticulos.Rows[col].Cells["cTotFactura"].Value.ToString();

                // Reset to the same six empty strings for every row; the ticket receives them as
                // its payment list.
                fpagos[0] = "";
                fpagos[1] = "";
                fpagos[2] = "";
                fpagos[3] = "";
                fpagos[4] = "";
                fpagos[5] = "";

            }

            // GeneraNotaVenta and ImprimeTicket take these parameters by ref as Array, so typed
            // Array variables are needed to pass them.
            Array ArrDetalles, ArrDatos, FPagos, Impuestos, Series;
            ArrDetalles = detalles;
            ArrDatos = datos;
            FPagos = fpagos;
            Impuestos = Imps;
            Series = series;

            // The branch of the last row's warehouse is written on the note.
            string Sucursal = Conexiones.DevuelveValorConSentencia(conexion, "SELECT COD_SUCU FROM tblCatAlmacenes WHERE COD_ALM='" + EscapaTexto(almacen) + "'");

            // FolioNotaVenta is read after this call and holds the folio of the note just
            // generated.
            if (docu.GeneraNotaVenta(Apartado.sCadenaConexion, 1, 1, Apartado.bFacEmp, Apartado.sCodCliente, Convert.ToDateTime(fecha), TotalParaNV, ref ArrDetalles, Convert.ToInt16(Apartado.iNumCaja), SubTotalNV, 0, cImpIntNV, Apartado.sCodUsuario, "", Sucursal, 0, 0, true, "", "", ref Impuestos) == true)
            {
                //Altero el apartado de pagado
                Conexiones.EjecutaSentencia(conexion, "UPDATE tblApartadosEnc SET FOLIO_NVEN='" + docu.FolioNotaVenta + "', STS_DOC=10 WHERE REF_DOC='" + EscapaTexto(FolioANV) + "';");

                //Obtengo los folios antiguos de los cargos y los pongo en cero
                DataTable FoliosAPAR = Conexiones.DevuelveDataTable(conexion, "SELECT FOL_DOC FROM tblRenCargosAbonos WHERE FOL_REF='" + EscapaTexto(FolioANV) + "';");
                // Zeroes SAL_DOC of every payment header whose row still points to FolioANV; this
                // runs before FOL_REF is repointed to the note, so the lookup still matches.
                foreach (DataRow row in FoliosAPAR.Rows)
                {
                    Conexiones.EjecutaSentencia(conexion, "UPDATE tblEncCargosAbonos SET SAL_DOC = 0 WHERE FOL_DOC='" + EscapaTexto(row["FOL_DOC"].ToString()) + "';");
                }

                //Mando a generar los cargos
                CargoNota(docu.FolioNotaVenta, FOL_DOCApartado);

                //Altero los cargos en RenCargosAbono
                Conexiones.EjecutaSentencia(conexion, "UPDATE tblRenCargosAbonos SET FOL_REF='" + docu.FolioNotaVenta + "' WHERE FOL_REF='" + EscapaTexto(FolioANV) + "';");

                // Copies the Apartado header's tax onto the sales record of the new note; the
                // statement is run through DevuelveValorConSentencia and its result is not kept.
                decimal iva = Convert.ToDecimal(Conexiones.DevuelveValorConSentencia(conexion, "SELECT IVA_DOC FROM tblApartadosEnc WHERE REF_DOC='" + EscapaTexto(FolioANV) + "';"));
                Conexiones.DevuelveValorConSentencia(conexion, "UPDATE tblGralVentas SET IVA_DOC=" + iva + " WHERE REF_DOC='" + docu.FolioNotaVenta + "';");

                // Passed by ref to ImprimeTicket, which may change it; the value is not read
                // afterwards.
                bool fmuestra = false;

                //Imprimiendo el Ticket
                ticket.ImprimeTicket(Apartado.sCadenaConexion, Apartado.bytManejadorBD, Apartado.sRutaApp, docu.FolioNotaVenta, ref Series, Apartado.sCodVendedor, Convert.ToInt16(Apartado.iNumCaja), 0, 0, 0, 0, 1, ref ArrDatos, ref FPagos, ref fmuestra);
            }
            else
            {
                // The payment is already written when this shows; the method still closes the
                // connection and returns FolioNotaVenta.
                MessageBox.Show("Cuenta saldada, pero no se pudo generar la nota de venta", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            conexion.Close();
            generados = docu.FolioNotaVenta;

            return generados;
        }

        /// <summary>
        /// Writes two tblEncCargosAbonos headers for the note folio, both with SAL_DOC 0 and copied
        /// from the payment header in Apartado.sFolioDocNota: a charge with COD_CON NCAR, CON_CEP
        /// NVEN and CON_GRL CCLI, and a credit with COD_CON ACLI, CON_CEP NVEN and CON_GRL ACLI.
        /// IMP_DOC of both is the TOT_DOC of the Apartado header.
        /// </summary>
        private void CargoNota(string Folio, string FOL_DOCApartado)
        {

            DbConnection conexion = null;
            conexion = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
            // Rows[0] throws if no header matches, so the payment header insert must have set
            // Apartado.sFolioDocNota earlier in the same flow.
            DataTable rsCargosAbonos = Conexiones.DevuelveDataTable(conexion, "SELECT * FROM tblEncCargosAbonos WHERE FOL_DOC='" + Apartado.sFolioDocNota + "';");

            string FOLIO_DOCU = Folio;
            // The CCLI folio is used without an existence check or retry, and its counter is
            // advanced after the insert.
            string Nfolio_GRL = objFolios.RegresaFolioGrl(false, "CCLI", Apartado.sCadenaConexion);
            string CON_CEP = "NCAR";

            string COD_CLI = rsCargosAbonos.Rows[0]["COD_CLI"].ToString();
            // Dates are parsed from the stored text and written back as yyyy-MM-dd literals, so
            // the source values must parse in the current culture.
            DateTime FEC_DOC = Convert.ToDateTime(rsCargosAbonos.Rows[0]["FEC_DOC"].ToString());
            string HORA_DOC = rsCargosAbonos.Rows[0]["HORA_DOC"].ToString();
            string COD_USU = rsCargosAbonos.Rows[0]["COD_USU"].ToString();
            Int16 COD_STS = Convert.ToInt16(rsCargosAbonos.Rows[0]["COD_STS"].ToString());
            decimal IMP_IVA = Convert.ToDecimal(rsCargosAbonos.Rows[0]["IVA_DOC"].ToString());
            string CON_GRL = "NVEN";
            string CEP_CEP = "CCLI";
            string NOTA = rsCargosAbonos.Rows[0]["NOTA"].ToString();
            // Amount of both rows: the Apartado header's total, found by FOL_DOCApartado.
            decimal IMP_DOC = Convert.ToDecimal(Conexiones.DevuelveValorConSentencia(conexion, "SELECT TOT_DOC FROM tblApartadosEnc WHERE REF_DOC='" + EscapaTexto(FOL_DOCApartado) + "';"));
            DateTime Fecha_Reg = Convert.ToDateTime(rsCargosAbonos.Rows[0]["FEC_REG"].ToString());
            decimal SALDO_DOC = Convert.ToDecimal(0);
            decimal POR_IMP = Convert.ToDecimal(rsCargosAbonos.Rows[0]["POR_IMP"].ToString());
            long PLA_PAG = Convert.ToInt64(rsCargosAbonos.Rows[0]["PLA_PAG"].ToString());
            Int16 COD_CAJ = Convert.ToInt16(rsCargosAbonos.Rows[0]["COD_CAJ"].ToString());
            string COD_SUCU = rsCargosAbonos.Rows[0]["COD_SUCU"].ToString();
            Int16 CONTAB = Convert.ToInt16(rsCargosAbonos.Rows[0]["CONTAB"].ToString());
            string FOL_LIQ = rsCargosAbonos.Rows[0]["FOL_LIQ"].ToString();
            Int16 ENVIADO = Convert.ToInt16(rsCargosAbonos.Rows[0]["ENVIADO"].ToString());

            // Variable names differ from the columns: CON_CEP holds NCAR and goes to COD_CON,
            // CON_GRL holds NVEN and goes to CON_CEP, and CEP_CEP holds CCLI and goes to CON_GRL.
            Conexiones.EjecutaSentencia(conexion, "INSERT INTO tblEncCargosAbonos (FOL_DOC, FOL_GRL, COD_CON, COD_CLI, FEC_DOC, HORA_DOC, COD_USU, COD_STS, IVA_DOC, CON_CEP, CON_GRL, NOTA, IMP_DOC, FEC_REG, SAL_DOC, POR_IMP, PLA_PAG, COD_CAJ, COD_SUCU, CONTAB, FOL_LIQ, ENVIADO, CONF_CFDI) VALUES ('"
                + FOLIO_DOCU + "', '" + Nfolio_GRL + "', '" + CON_CEP + "', '" + EscapaTexto(COD_CLI) + "', '" + FEC_DOC.ToString("yyyy-MM-dd") + "', '" + EscapaTexto(HORA_DOC) + "', '" + EscapaTexto(COD_USU) + "', "
                + COD_STS + ", " + IMP_IVA + ", '" + CON_GRL + "', '" + CEP_CEP + "', '" + EscapaTexto(NOTA) + "', " + IMP_DOC + ", '" + Fecha_Reg.ToString("yyyy-MM-dd") + "', "
                + SALDO_DOC + ", " + POR_IMP + ", " + PLA_PAG + ", " + COD_CAJ + ", '" + EscapaTexto(COD_SUCU) + "', " + CONTAB + ", '" + EscapaTexto(FOL_LIQ) + "', " + ENVIADO + ", '');");

            // Moves the CCLI counter past the folio just written.
            objFolios.RegresaFolioGrl(true, "CCLI", Apartado.sCadenaConexion);

            int iInsertado = 0;
            int iVeces = 0;
            string sFolioAbono = "";
            string sExiste;
            // A new connection is opened and assigned to the same variable; the loop below uses
            // it.
            conexion = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            // Has no attempt limit: it ends only when an insert returns true or a call throws.
            // Twenty passes read the current ACLI folio, then one advances the counter and resets
            // the count, so a taken folio costs 20 checks before a new one is tried.
            do
            {
                if (iVeces >= 20)
                {
                    sFolioAbono = objFolios.RegresaFolioGrl(true, "ACLI", Apartado.sCadenaConexion);
                    iVeces = 0;
                }
                else
                {
                    sFolioAbono = objFolios.RegresaFolioGrl(false, "ACLI", Apartado.sCadenaConexion);
                }

                sExiste = Conexiones.DevuelveValorConSentencia(conexion, "SELECT FOL_GRL FROM tblEncCargosAbonos WHERE FOL_GRL='" + sFolioAbono + "';");

                // Length on a null result would throw, so DevuelveValorConSentencia must return a
                // string when no row matches.
                if (sExiste.Length == 0)
                {
                    // The bool overload of EjecutaSentencia decides success here instead of a ref
                    // count.
                    if (Conexiones.EjecutaSentencia(conexion, "INSERT INTO tblEncCargosAbonos (FOL_DOC,FOL_GRL,COD_CON,COD_CLI,FEC_DOC,HORA_DOC,COD_USU,COD_STS,IVA_DOC,CON_CEP,CON_GRL,NOTA,IMP_DOC,FEC_REG,SAL_DOC,POR_IMP,PLA_PAG,COD_CAJ,COD_SUCU,CONTAB,FOL_LIQ,ENVIADO,CONF_CFDI) VALUES ('"
                        + FOLIO_DOCU + "', '" + sFolioAbono + "', 'ACLI', '" + EscapaTexto(COD_CLI) + "', '" + FEC_DOC.ToString("yyyy-MM-dd") + "', '" + EscapaTexto(HORA_DOC) + "', '" + EscapaTexto(COD_USU) + "', "
                        + COD_STS + ", " + IMP_IVA + ", 'NVEN', 'ACLI', '" + EscapaTexto(NOTA) + "', " + IMP_DOC + ", '" + Fecha_Reg.ToString("yyyy-MM-dd") + "', "
                        + SALDO_DOC + ", " + POR_IMP + ", " + PLA_PAG + ", " + COD_CAJ + ", '" + EscapaTexto(COD_SUCU) + "', " + CONTAB + ", '" + EscapaTexto(FOL_LIQ) + "', " + ENVIADO + ", '');"))
                    {
                        iInsertado = 1;
                    }
                }

                iVeces += 1;
            } while (iInsertado == 0);

            // Advances the ACLI counter past the folio just used.
            objFolios.RegresaFolioGrl(true, "ACLI", Apartado.sCadenaConexion);
        }

        /// <summary>
        /// Gathers card-service settings and service credentials, shows the payment capture form
        /// for the amount and, if the form reports a change, saves the payment through GrabaAbono.
        /// Returns true only when the form was confirmed and GrabaAbono returned without an
        /// exception.
        /// </summary>
        public bool Pago(int CodigoImpuesto, string fecha, string nombrecliente, string FOL_DOC, string FOL_REF, decimal TotalImporteAbono, decimal SaldoDelAbono)
        {
            bool bPagado;
            string sUsuarioServicios, sPasswordServicios, sValor;
            string sIdSitio = "";
            string sLlave = "";
            string sEmpresa = "";
            bool bSoloConsulta = false;
            short iOpcion = 0;
            DbConnection conexion = null;
            conexion = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            // The card site, key and company are read only for a bytManejadorBD other than 2 and a
            // nonzero TC_SERVICIO; otherwise they stay empty.
            if (Apartado.bytManejadorBD != 2)
            {
                sValor = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_SERVICIO FROM tblParametrosGenerales");
                // Convert.ToInt16 throws FormatException on empty or non-numeric text, so
                // TC_SERVICIO must come back as a number here.
                if (Convert.ToInt16(sValor) != 0)
                {
                    sIdSitio = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_IDSITIO FROM tblParametrosGenerales");
                    sLlave = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_KEY FROM tblParametrosGenerales");
                    sEmpresa = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_EMPRESA FROM tblParametrosGenerales");
                }
            }

            sValor = Conexiones.DevuelveValorConSentencia(conexion, "SELECT PSE_USUARIO FROM tblServiciosElec");
            clsRegistros objRegistros;
            // With no service user both credentials stay empty; otherwise the stored password is
            // passed through Desencriptar before use.
            if (Convert.ToString(sValor) != "")
            {
                sUsuarioServicios = sValor;
                sPasswordServicios = Conexiones.DevuelveValorConSentencia(conexion, "SELECT PSE_PASSWORD FROM tblServiciosElec");
                objRegistros = new clsRegistros();
                sPasswordServicios = objRegistros.Desencriptar(sPasswordServicios);
            }
            else
            {
                sUsuarioServicios = "";
                sPasswordServicios = "";
            }

            bPagado = false;
            string[,] arrPagos = new string[0, 0];
            Array ArrPagos = arrPagos;
            clsFrmPVCapturaPagoClass frmPagos = new clsFrmPVCapturaPagoClass();
            // TC_SERVICIO is read again; text 0 gives 0 directly, any other text goes through
            // Convert.ToByte and must fit 0 to 255.
            byte bytServicioTC = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_SERVICIO FROM tblParametrosGenerales") == "0" ? Convert.ToByte(0) : Convert.ToByte(Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_SERVICIO FROM tblParametrosGenerales"));
            // Closed before the form opens, so no connection is held while the user enters
            // payments.
            conexion.Close();

            // The results are read from frmPagos right after Show returns; ArrPagos goes by ref.
            frmPagos.Show(Apartado.sCadenaConexion, Apartado.bEsDependencia, Apartado.sRutaApp, Apartado.sRutaApp + "\\Temp\\PS_PVManual.pdf", PSTipoDeTransaccionCaja.PSTApartados, Convert.ToInt16(Apartado.iNumCaja), Apartado.bTarjetaEnLineaActiva, bytServicioTC, sIdSitio, sLlave, sEmpresa, Apartado.sCodCliente, TotalImporteAbono, Apartado.sCodVendedor, Apartado.sCodVendedor, PSEdicionCaja.PSENuevo, ref ArrPagos, sUsuarioServicios, sPasswordServicios, iOpcion, bSoloConsulta, "");

            // Modifica alone decides whether anything is saved; otherwise nothing is written and
            // false is returned.
            if (frmPagos.Modifica)
            {
                DataTable dtPagos = ArmaTablaPagos(frmPagos.rstArregloPago);

                try
                {
                    // iTipo 2 makes the payment header start with SAL_DOC equal to the amount.
                    GrabaAbono(2, TotalImporteAbono, CodigoImpuesto, fecha, nombrecliente, FOL_DOC, FOL_REF, SaldoDelAbono, dtPagos, frmPagos.TCCambio, frmPagos.TotalCambio, frmPagos.TotalCambioME, frmPagos.MonedaCambio, Convert.ToInt16(Apartado.bytManejadorBD), frmPagos.ReferenciaPacificTC);
                    bPagado = true;
                }
                catch
                {
                    // Any exception from GrabaAbono, including the one thrown after 40 failed cash
                    // entries, gives false; nothing here rolls back rows already written before
                    // it.
                    bPagado = false;
                }
            }
            else
            {
                bPagado = false;
            }

            return bPagado;
        }

        /// <summary>
        /// Same settings, credentials and form as Pago, but a confirmed payment goes to
        /// GrabaAbonoFinal, which also generates the sales note. It has no try block, so an
        /// exception from GrabaAbonoFinal reaches the caller instead of turning into false.
        /// </summary>
        public bool PagoFinal(int CodigoImpuesto, string fecha, string nombrecliente, string FOL_DOC, string FOL_REF, decimal TotalImporteAbono, decimal SaldoDelAbono, DataGridView dgvArticulos, bool AlmacenNV, decimal TotalParaNV, decimal SubTotalNV, string FolioANV, decimal cImpIntNV)
        {
            bool bPagado;
            string sUsuarioServicios, sPasswordServicios, sValor;
            string sIdSitio = "";
            string sLlave = "";
            string sEmpresa = "";
            bool bSoloConsulta = false;
            short iOpcion = 0;
            DbConnection conexion = null;
            conexion = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            if (Apartado.bytManejadorBD != 2)
            {
                sValor = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_SERVICIO FROM tblParametrosGenerales");
                if (Convert.ToInt16(sValor) != 0)
                {
                    sIdSitio = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_IDSITIO FROM tblParametrosGenerales");
                    sLlave = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_KEY FROM tblParametrosGenerales");
                    sEmpresa = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_EMPRESA FROM tblParametrosGenerales");
                }
            }

            sValor = Conexiones.DevuelveValorConSentencia(conexion, "SELECT PSE_USUARIO FROM tblServiciosElec");
            clsRegistros objRegistros;
            if (Convert.ToString(sValor) != "")
            {
                sUsuarioServicios = sValor;
                sPasswordServicios = Conexiones.DevuelveValorConSentencia(conexion, "SELECT PSE_PASSWORD FROM tblServiciosElec");
                objRegistros = new clsRegistros();
                sPasswordServicios = objRegistros.Desencriptar(sPasswordServicios);
            }
            else
            {
                sUsuarioServicios = "";
                sPasswordServicios = "";
            }

            bPagado = false;
            string[,] arrPagos = new string[0, 0];
            Array ArrPagos = arrPagos;
            clsFrmPVCapturaPagoClass frmPagos = new clsFrmPVCapturaPagoClass();
            byte bytServicioTC = Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_SERVICIO FROM tblParametrosGenerales") == "0" ? Convert.ToByte(0) : Convert.ToByte(Conexiones.DevuelveValorConSentencia(conexion, "SELECT TC_SERVICIO FROM tblParametrosGenerales"));

            frmPagos.Show(Apartado.sCadenaConexion, Apartado.bEsDependencia, Apartado.sRutaApp, Apartado.sRutaApp + "\\Temp\\PS_PVManual.pdf", PSTipoDeTransaccionCaja.PSTApartados, Convert.ToInt16(Apartado.iNumCaja), Apartado.bTarjetaEnLineaActiva, bytServicioTC, sIdSitio, sLlave, sEmpresa, Apartado.sCodCliente, TotalImporteAbono, Apartado.sCodVendedor, Apartado.sCodVendedor, PSEdicionCaja.PSENuevo, ref ArrPagos, sUsuarioServicios, sPasswordServicios, iOpcion, bSoloConsulta, "");

            // The connection opened above stays open while the form is shown and the payment is
            // saved, until the close at the end.
            if (frmPagos.Modifica)
            {
                DataTable dtPagos = ArmaTablaPagos(frmPagos.rstArregloPago);

                // Returning without an exception counts as paid, which includes the
                // folio-exhaustion path where GrabaAbonoFinal only shows a message.
                GrabaAbonoFinal(2, TotalImporteAbono, CodigoImpuesto, fecha, nombrecliente, FOL_DOC, FOL_REF, SaldoDelAbono, dtPagos, frmPagos.TCCambio, frmPagos.TotalCambio, frmPagos.TotalCambioME, frmPagos.MonedaCambio, Convert.ToInt16(Apartado.bytManejadorBD), frmPagos.ReferenciaPacificTC, dgvArticulos, AlmacenNV, TotalParaNV, SubTotalNV, FolioANV, cImpIntNV);
                bPagado = true;
            }
            else
            {
                bPagado = false;
            }

            // Reached only on the normal path; an exception from GrabaAbonoFinal skips it.
            conexion.Close();
            return bPagado;
        }

        /// <summary>
        /// Converts the capture form's recordset into a DataTable of 17 text columns, in the order
        /// GrabaAbono and GrabaAbonoFinal read them by name. Fields are copied by position, so the
        /// recordset's first 17 fields must come in this same order.
        /// </summary>
        private DataTable ArmaTablaPagos(ADODB.Recordset rsPagos)
        {
            DataTable dtPagos = new DataTable();

            // Every column is added as string; readers convert with Convert.ToInt32 and
            // Convert.ToDecimal, so each value must be numeric text where they expect a number.
            dtPagos.Columns.Add("NUM_CAJ");
            dtPagos.Columns.Add("COD_FRP");
            dtPagos.Columns.Add("REF_PAG");
            dtPagos.Columns.Add("MON_PAG");
            dtPagos.Columns.Add("TIP_CAM");
            dtPagos.Columns.Add("TOT_PAG");
            dtPagos.Columns.Add("TOT_PAG_PTOS");
            dtPagos.Columns.Add("TOT_APA");
            dtPagos.Columns.Add("USU_AUT");
            dtPagos.Columns.Add("IMP_CAR");
            dtPagos.Columns.Add("POR_CAR");
            dtPagos.Columns.Add("RENGLON");
            dtPagos.Columns.Add("IMP_MB");
            dtPagos.Columns.Add("DIF_TC");
            dtPagos.Columns.Add("NUM_REF_FE");
            dtPagos.Columns.Add("REFER_TARJETA");
            dtPagos.Columns.Add("ANTICIPO");

            string[] campos;
            // Reused for each row; Rows.Add copies the values into a new row, so overwriting the
            // array next time leaves earlier rows unchanged.
            object[] valores = new object[17];

            // Rewinds so GetString starts with the first record.
            rsPagos.MoveFirst();
            // Columns are split on tabs (a reference or an authorization may hold spaces) and rows
            // on carriage returns. Fewer than 17 pieces makes the copy throw.
            string sPagos = rsPagos.GetString(StringFormatEnum.adClipString, rsPagos.RecordCount, "\t", "", "");
            string[] renglones = sPagos.Split('\r');

            // Walks RecordCount rows, not the number of pieces from Split, so a trailing empty
            // piece after the last row is not read.
            for (int iRenglon = 0; iRenglon < rsPagos.RecordCount; iRenglon++)
            {
                campos = renglones[iRenglon].Split('\t');
                // Pieces after the seventeenth are ignored.
                for (int iCampo = 0; iCampo < 17; iCampo++)
                {
                    valores[iCampo] = campos[iCampo];
                }
                // Rows keep recordset order, which makes the last table row the one that carries
                // the change in the save methods.
                dtPagos.Rows.Add(valores);
            }

            return dtPagos;
        }

        /// <summary>
        /// Inserts one advance-payment header in tblEncCargosAbonos with concept ANTI, general type
        /// ACLI and COD_STS 3, and returns its document folio. No row, balance or cash entry is
        /// written here.
        /// </summary>
        public string GrabaAnticipo(int iTipo, decimal AbonoRealizado, int CodigoImpuesto, string fechadelAbono, string NombreCliente)
        {
            int iFolio, iVeces, iVecesSigFolio;
            string sFolioGral, sFolioDoc, sHora, sFecha;
            string sSucursal, sTipoDeMovimiento;
            string sFolioAnticipo = "";
            decimal MontoPorImpuesto, CTIMPORTE_TC;
            clsMensajesClass objMensajes = new clsMensajesClass();

            MontoPorImpuesto = Convert.ToDecimal(0);
            string sConsulta = "";
            string sConcepto;
            DbConnection CONEXION;
            decimal dblImporteIva;
            Int16 COD_STS;

            // Generando Variables de fecha y Hora
            sFecha = DateTime.Now.ToString("yyyy-MM-dd");
            sHora = DateTime.Now.ToString("HH:mm:ss");

            CONEXION = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            sConsulta = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP=" + CodigoImpuesto + ";");
            if (sConsulta != null && sConsulta != "")
            {
                MontoPorImpuesto = Convert.ToDecimal(sConsulta);
            }

            iVeces = 0;
            iVecesSigFolio = 0;
            CTIMPORTE_TC = Convert.ToDecimal(0);
            if (MontoPorImpuesto > 0)
            {
                CTIMPORTE_TC = AbonoRealizado * (MontoPorImpuesto / 100);
            }

            // ANTI is both the folio series and the COD_CON and CON_CEP written; the general folio
            // comes from the ACLI series.
            sConcepto = "ANTI";
            sSucursal = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT COD_SUCU FROM tblSucursales WHERE (ES_PRINCIPAL IN(1,-1));");

            // Same rule as GrabaAbono: SAL_DOC is 0 for iTipo 1, otherwise the full amount.
            if (iTipo == 1)
            {
                dblImporteIva = Convert.ToDecimal(0);
            }
            else
            {
                dblImporteIva = AbonoRealizado;
            }

            // Written to COD_STS; the payment methods write 1 in that column.
            COD_STS = 3;
            iFolio = 0;

            // Same retry shape as GrabaAbono, with three advances before giving up, but
            // sFolioAnticipo is set whenever the insert returns without an exception, even if it
            // reported no row.
            do
            {
                sFolioDoc = objFolios.GeneraFolio(false, sConcepto, Apartado.sCadenaConexion, 1, false);
                sFolioGral = objFolios.RegresaFolioGrl(false, "ACLI", Apartado.sCadenaConexion);
                sConcepto = "ANTI";
                sTipoDeMovimiento = "ACLI";

                sConsulta = "";
                sConsulta = Conexiones.DevuelveValorConSentencia(CONEXION, "SELECT FOL_GRL FROM tblEncCargosAbonos WHERE FOL_GRL='" + sFolioGral + "' OR FOL_DOC='" + sFolioDoc + "';");

                if (sConsulta == null || sConsulta == "")
                {
                    try
                    {
                        Conexiones.EjecutaSentencia(CONEXION, "INSERT INTO tblEncCargosAbonos (FOL_DOC, FEC_DOC, FEC_REG, HORA_DOC, SAL_DOC, IMP_DOC, IVA_DOC, POR_IMP, COD_CLI, COD_CON, CON_CEP, CON_GRL, FOL_GRL, PLA_PAG, COD_STS, COD_USU, COD_CAJ, NOTA, COD_SUCU, ENVIADO, CONTAB, FOL_LIQ, CONF_CFDI) "
                            + "VALUES ('" + sFolioDoc + "', " + Formatos.GenerarFecha(Convert.ToDateTime(sFecha), Convert.ToByte(Apartado.bytManejadorBD)) + ", "
                            + "" + Formatos.GenerarFecha(Convert.ToDateTime(sFecha), Convert.ToByte(Apartado.bytManejadorBD)) + ", " + Formatos.GenerarHora(Convert.ToDateTime(sHora), Convert.ToByte(Apartado.bytManejadorBD)) + ", "
                            + "" + dblImporteIva + ", " + AbonoRealizado + ", " + CTIMPORTE_TC + ", " + MontoPorImpuesto + ", '" + EscapaTexto(Apartado.sCodCliente) + "', "
                            + "'" + sConcepto + "', '" + sConcepto + "', '" + sTipoDeMovimiento + "', '" + sFolioGral + "', 0, "
                            + "" + COD_STS + ", '" + EscapaTexto(Apartado.sCodUsuario) + "', " + Apartado.iNumCaja + ", '', '" + sSucursal + "', 0, 0, '','');", ref iFolio);

                        sFolioAnticipo = sFolioDoc;
                    }
                    catch
                    {

                    }
                }

                // After the fourth failed pair the message is shown and the last folio recorded in
                // sFolioAnticipo is returned, or an empty string if every insert threw.
                if (iVeces >= 40 || iFolio == 0)
                {
                    if (iVecesSigFolio == 3)
                    {
                        MessageBox.Show(objMensajes.RecursosDeMensajes(146, TipoIdiomaPacific.IPINGLES) + System.Environment.NewLine + objMensajes.RecursosDeMensajes(817, TipoIdiomaPacific.IPINGLES), objMensajes.RecursosDeMensajes(100, TipoIdiomaPacific.IPINGLES), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return sFolioAnticipo;
                    }

                    sFolioDoc = objFolios.GeneraFolio(true, sConcepto, Apartado.sCadenaConexion, 1, false);
                    sFolioGral = objFolios.RegresaFolioGrl(true, "ACLI", Apartado.sCadenaConexion);
                    iVecesSigFolio += 1;
                    iVeces = 0;
                }
                else
                {
                    // After a successful insert both counters are advanced here, moving them past
                    // the folios just written.
                    sFolioDoc = objFolios.GeneraFolio(true, sConcepto, Apartado.sCadenaConexion, 1, false);
                    sFolioGral = objFolios.RegresaFolioGrl(true, "ACLI", Apartado.sCadenaConexion);
                }
                iVeces += 1;
            } while (iFolio == 0);

            CONEXION.Close();
            // On success this is the FOL_DOC of the header just written.
            return sFolioAnticipo;
        }

        #endregion
    }
}
