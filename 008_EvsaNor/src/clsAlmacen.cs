/*
 * Records warehouse movement headers in tblGralAlmacen under a newly generated folio and adjusts
 * article stock in tblCatArticulos and tblExiPorAlmacen. GrabarGeneralAlmacen asks clsFolios for
 * references in a loop until one is free, inserts the row, and passes folios back by ref so a TALM
 * call and a later RMER call can be linked. ActualizarExistencia adds a quantity and
 * ActualizarExistencia1 subtracts it. Every text value goes through TextoSql before it is joined
 * into SQL.
 */
using PS_Folios;
using PS_Mensajes;
using System;
using System.Data.Common;
using System.Windows.Forms;

namespace EvsaNor
{
    public class clsAlmacen
    {
        /// <summary>
        /// Numbered from 1 (APLICADO) to 5 (INV_ACUMULADO); that number is what
        /// GrabarGeneralAlmacen writes to COD_STS.
        /// </summary>
        public enum EstatusMovimientoAlmacen
        {
            APLICADO = 1,
            NOAPLICADO,
            CANCELADO,
            INV_SINAJUSTES,
            INV_ACUMULADO,
        }

        #region MÉTODOS PÚBLICOS

        /// <summary>
        /// Returns true once a row has been inserted, or false at the retry limit with nothing
        /// inserted. sReferenciaMov is overwritten by each generated folio, so its incoming value
        /// is never used. On a first pass the inserted reference goes out in sFolioPrincipal; TALM
        /// also returns it in sFolTraspaso, which the caller passes back with bSegundaVuelta set on
        /// the RMER call.
        /// </summary>
        public static bool GrabarGeneralAlmacen(System.Data.Common.DbConnection cnxMovimiento,
            string sCadenaDeConexion, bool bSegundaVuelta, string sReferenciaMov,
            string dFechaMov, string dHoraMov, string sCodAlmMov, string sCodAlmRef, string sCodConceptoMov,
            string sConceptoGralMov, int iCodMonedaMov, decimal cTipCambioMov, long iNumRenMov, decimal cCantidadTotal,
            decimal cCostoTotal, EstatusMovimientoAlmacen EstatusMovAlm, string sFolioGeneralMov, string sConceptoMov,
            string dFechaRegistro, string sReferenciaAdicional, string sFolioTransferencia, string sCodigoUsuario,
            string sSucursalReferencia, ref string sFolTraspaso, ref string sFolioPrincipal)
        {
            //declaracion de variables
            bool bFolioDoble;
            int con = 0, iCuentaCiclo = 0;

            clsFolios folios = new clsFoliosClass();

            iCuentaCiclo = 0;
            con = 0;
            bFolioDoble = false;

            do
            {
                if (sConceptoMov != "NVEN")
                {
                    // For NVEN the flag is not set here and stays false, since it starts false and
                    // every repeat follows a failed check.
                    if (con > 50) { bFolioDoble = true; } else { bFolioDoble = false; }
                }

                // FOLIOS DE GENERL, CARGOS Y TRASPASO ENTRADA
                sReferenciaMov = folios.GeneraFolio(bFolioDoble, sCodConceptoMov, sCadenaDeConexion, 1, false);

                // After more than 50 failures in a cycle the counter restarts and a new cycle
                // begins; once more than 30 cycles have passed, message 817 is shown and false is
                // returned.
                if (con > 50) { con = 0; iCuentaCiclo = iCuentaCiclo + 1; }

                if (iCuentaCiclo > 30)
                {
                    clsMensajesClass Mensajes = new clsMensajesClass();

                    MessageBox.Show(Mensajes.RecursosDeMensajes(817, TipoIdiomaPacific.traduccion), Mensajes.RecursosDeMensajes(211, TipoIdiomaPacific.traduccion),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return false;
                }               

                //YA HAY UN REGISTRO CON ESTE FOLIO?????
                bFolioDoble = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblGralAlmacen WHERE REF_MOV='" + TextoSql(sReferenciaMov) +
                    "' OR FOL_GRL='" + TextoSql(sFolioGeneralMov) + "';", cnxMovimiento).Rows.Count == 0;

                // In a do-while, continue jumps to the condition, which repeats the loop because
                // the flag is false.
                if (!bFolioDoble) { con = con + 1; continue; }


                //GUARDANDO DATOS EN tblGralAlmacen
                ComponentesNetGeneral.FunicionEjecucion("INSERT INTO tblGralAlmacen (REF_MOV,FEC_MOV,COD_ALM,ALM_REF,COD_CON,HORA_MOV," +
                    "COD_MON,TIP_CAM,NUM_REN,SUM_CAN,COS_TOT,COD_STS,CON_GRL,FOL_GRL,CON_CEP,FEC_REG,REF_ADI," +
                    "REF_TRA,COD_USU,SUC_REF,CONTAB,ENVIADO) VALUES ('" + TextoSql(sReferenciaMov) + "','" + TextoSql(dFechaMov) + "','" + TextoSql(sCodAlmMov) +
                    "','" + TextoSql(sCodAlmRef) + "','" + TextoSql(sCodConceptoMov) + "','" + TextoSql(dHoraMov) + "'," + iCodMonedaMov + "," + cTipCambioMov + "," +
                    iNumRenMov + "," + cCantidadTotal + "," + cCostoTotal + "," + Convert.ToInt16(EstatusMovAlm) + ",'" + TextoSql(sConceptoGralMov) + "','" + TextoSql(sFolioGeneralMov) +
                    "','" + TextoSql(sConceptoMov) + "','" + TextoSql(dFechaRegistro) + "','" + TextoSql(sReferenciaAdicional) + "','" + TextoSql(sFolioTransferencia) +
                    "','" + TextoSql(sCodigoUsuario) + "','" + TextoSql(sSucursalReferencia) + "',0,0);", cnxMovimiento);

                con = con + 1;

                if (bFolioDoble)
                {
                    if (sCodConceptoMov == "TALM")
                    {
                        sFolTraspaso = sReferenciaMov;
                    }                    
                    else if (sCodConceptoMov == "RMER")
                    {
                        if (bSegundaVuelta)
                        {
                            // Links the earlier TALM row to this RMER reference through REF_TRA,
                            // using the sFolTraspaso the caller kept from the TALM call.
                            ComponentesNetGeneral.FunicionEjecucion("UPDATE tblGralAlmacen SET REF_TRA='" + TextoSql(sReferenciaMov) +
                                "' WHERE REF_MOV='" + TextoSql(sFolTraspaso) + "' AND COD_CON='TALM';", cnxMovimiento);
                        }
                    }

                    // Only the first pass sets the principal folio, so a second pass keeps the one
                    // from the first.
                    if (!bSegundaVuelta)
                    {
                        sFolioPrincipal = sReferenciaMov;
                    }                 
                }
            } while (!bFolioDoble);
            

            //RECUPERAR FOLIO DE GENERAL
            if (sConceptoMov != "NVEN")
            {
                folios.GeneraFolio(true, sCodConceptoMov, sCadenaDeConexion, 1, false);
            }

            folios.RegresaFolioGrl(true, sConceptoGralMov, sCadenaDeConexion);            
            return bFolioDoble;
        }

        /// <summary>
        /// Adds the quantity to the article's overall stock and to its stock in one warehouse, in
        /// two separate statements. Example: EXI_ACT 10 and quantity 3 give 13; a negative quantity
        /// lowers it. If the article has no row for that warehouse, only the overall figure
        /// changes.
        /// </summary>
        public static void ActualizarExistencia(System.Data.Common.DbConnection cnxMovimiento, decimal cCantidadAgregadaEnUnidadBase, string sCod1Art, string sCodAlmPrincipal)
        {
            //ACTUALIZA EXISTENCIA GENERAL
            ComponentesNetGeneral.FunicionEjecucion("UPDATE tblCatArticulos SET EXI_ACT=(EXI_ACT + " + cCantidadAgregadaEnUnidadBase + ") WHERE COD1_ART='" + TextoSql(sCod1Art)
                + "';", cnxMovimiento);

            //ACTUALIZA EXISTENCIA ACTUAL
            ComponentesNetGeneral.FunicionEjecucion("UPDATE tblExiPorAlmacen SET EXI_ALM=(EXI_ALM + " + cCantidadAgregadaEnUnidadBase + ") WHERE COD1_ART='" + TextoSql(sCod1Art)
                + "' AND COD_ALM='" + TextoSql(sCodAlmPrincipal) + "';", cnxMovimiento);
        }

        /// <summary>
        /// Same two updates as ActualizarExistencia but subtracting: EXI_ACT 10 and quantity 3 give
        /// 7.
        /// </summary>
        public static void ActualizarExistencia1(System.Data.Common.DbConnection cnxMovimiento, decimal cCantidadAgregadaEnUnidadBase, string sCod1Art, string sCodAlmPrincipal)
        {
            //ACTUALIZA EXISTENCIA GENERAL
            ComponentesNetGeneral.FunicionEjecucion("UPDATE tblCatArticulos SET EXI_ACT=(EXI_ACT - " + cCantidadAgregadaEnUnidadBase + ") WHERE COD1_ART='" + TextoSql(sCod1Art)
                + "';", cnxMovimiento);

            //ACTUALIZA EXISTENCIA ACTUAL
            ComponentesNetGeneral.FunicionEjecucion("UPDATE tblExiPorAlmacen SET EXI_ALM=(EXI_ALM - " + cCantidadAgregadaEnUnidadBase + ") WHERE COD1_ART='" + TextoSql(sCod1Art)
                + "' AND COD_ALM='" + TextoSql(sCodAlmPrincipal) + "';", cnxMovimiento);
        }

        #endregion

        // Duplica las comillas simples para usar el valor dentro de una cadena SQL.
        private static string TextoSql(string valor)
        {
            // Null stays null, which string concatenation turns into an empty value between the
            // quotes; d'or becomes d''or.
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
