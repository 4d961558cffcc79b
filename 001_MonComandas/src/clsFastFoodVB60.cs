/*
 * Turns the items queued in a shared in-memory ticket recordset into text lines grouped by COD_AIM
 * area codes, and appends them to a caller-supplied string. Class_Initialize_ArregloTicket must
 * open rstArregloTicket before GrabaPartida can add rows to it, and ImprimeComanda then reads
 * those rows through the given ADODB connection, querying tblCatArticulos, tblEncPaquetes,
 * tblRenPaquetes, tblAreasImpresion and tblModifComanda. Rows from tblModifComanda are copied into
 * a second static recordset, pruned and given area codes, then walked by the recursive
 * ImpCom_GenerarImpresionPorAIMP, which either counts matching rows or writes them. The
 * ImpCom_Imprime* helpers format every line, and Class_DeleteRows_ArregloTicket empties both
 * static recordsets between tickets.
 */
using System;
using ADODB;

namespace MonComandas
{
    internal static class clsFastFoodVB60
    {
        /// <summary>
        /// Client-side fabricated recordset holding one row per item added by GrabaPartida. Being
        /// static, it is shared by every call and keeps its rows until
        /// Class_DeleteRows_ArregloTicket removes them, so ImprimeComanda sees everything queued
        /// since the last clear.
        /// </summary>
        static Recordset rstArregloTicket = new Recordset();
        /// <summary>
        /// Holds rows copied from tblModifComanda for ticket items that have a COD1_PAQ. It is
        /// created lazily by ImpCom_CrearRecordsetTemp, then pruned and re-tagged by the filter
        /// methods before the recursive printer walks it. Its cursor position is shared too, so
        /// every scan starts with MoveFirst.
        /// </summary>
        static Recordset rstArregloTemporal = new Recordset();
        /// <summary>
        /// Description of the current ticket item, reset to empty before each catalog lookup so
        /// that a code missing from tblCatArticulos prints with an empty name rather than the
        /// previous item's name.
        /// </summary>
        static string sDesArt;
        static string sFormatoCantidad;
        private enum colsRstTmp
        {
            COD1_ART = 0,
            INGREDIENTE = 1,
            NOUTILIZA = 2,
            CANT_ING = 3,
            MODIF = 4,
            NUM_REN = 5,
            MODIFICABLE = 6,
        }

        /// <summary>
        /// Makes a value usable inside a single-quoted SQL literal by doubling each apostrophe, and
        /// turns null into an empty string. For example ab'c becomes ab''c, which the database
        /// reads back as one apostrophe.
        /// </summary>
        private static string ImpCom_TextoSQL(string sValor)
        {
            return sValor == null ? "" : sValor.Replace("'", "''");
        }
        /// <summary>
        /// Defines and opens rstArregloTemporal only when it is not already open, so reads for
        /// several ticket lines append to the same recordset instead of rebuilding it. ADO only
        /// lets fields be appended to a closed recordset, which is why the state check comes first.
        /// </summary>
        private static void ImpCom_CrearRecordsetTemp()
        {
            if (rstArregloTemporal.State != Convert.ToInt16(ObjectStateEnum.adStateOpen))
            {
                // A client-side cursor lets this recordset exist without a connection and report
                // an exact RecordCount, which the later counting loops rely on.
                rstArregloTemporal.CursorLocation = CursorLocationEnum.adUseClient;
                // A row whose COD1_ART equals its COD1_PAQ is the entry that carries the COD1_PAQ
                // code's own name in DESC_ART; the other rows are its members.
                rstArregloTemporal.Fields.Append("COD1_PAQ", DataTypeEnum.adVarWChar, 20, FieldAttributeEnum.adFldUnspecified);
                rstArregloTemporal.Fields.Append("COD1_ART", DataTypeEnum.adVarWChar, 20, FieldAttributeEnum.adFldUnspecified);
                rstArregloTemporal.Fields.Append("NUM_REN", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified);
                rstArregloTemporal.Fields.Append("MODIF", DataTypeEnum.adSmallInt, 0, FieldAttributeEnum.adFldUnspecified);
                // adCurrency keeps four decimal places, which matches the 0.0000 format used when
                // header quantities are printed.
                rstArregloTemporal.Fields.Append("CANT_ART", DataTypeEnum.adCurrency, 0, FieldAttributeEnum.adFldUnspecified);
                rstArregloTemporal.Fields.Append("COD_AIMP", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified);
                // Sixty characters, matching the truncation applied by the reader before each
                // value is stored.
                rstArregloTemporal.Fields.Append("DESC_ART", DataTypeEnum.adVarWChar, 60, FieldAttributeEnum.adFldUnspecified);
                rstArregloTemporal.Open();
            }
        }
        private static void ImpCom_LeerDesdeXML(Connection cnxComandas, string Ruta, string sNumRen)
        {
        }
        private static void ImpCom_LeerDesdeDB(Connection cnxComandas, string sCodMes, string sNumRen, int lNumeroComanda = 0, short iNumeroCuenta = 0)
        {
            Recordset rstData = new Recordset();
            ImpCom_CrearRecordsetTemp();
            string sSQL = "SELECT tblModifComanda.COD1_ART, INGREDIENTE, NUM_REN, MODIFICABLE, CANT_ING, COD_AIM, DES1_ART FROM tblModifComanda JOIN tblCatArticulos ON tblModifComanda.INGREDIENTE = tblCatArticulos.COD1_ART ";
            if (lNumeroComanda.Equals(0))
            {
                sSQL = sSQL + "WHERE COD_MESA = '" + ImpCom_TextoSQL(sCodMes) + "'";
            }
            else
            {
                sSQL += "WHERE COD_MESA = '" + ImpCom_TextoSQL(sCodMes) + "' AND NUM_COM = " + lNumeroComanda + " AND NUM_CTA = " + iNumeroCuenta;
            }
            sSQL = sSQL + " AND NUM_REN = " + Convert.ToInt32(sNumRen);
            rstData.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            if (!rstData.BOF | !rstData.EOF)
            {
                while (!rstData.EOF)
                {
                    rstArregloTemporal.AddNew();
                    rstArregloTemporal.Fields["COD1_PAQ"].Value = rstData.Fields["COD1_ART"].Value;
                    rstArregloTemporal.Fields["COD1_ART"].Value = rstData.Fields["INGREDIENTE"].Value;
                    rstArregloTemporal.Fields["NUM_REN"].Value = rstData.Fields["NUM_REN"].Value;
                    rstArregloTemporal.Fields["MODIF"].Value = rstData.Fields["MODIFICABLE"].Value;
                    rstArregloTemporal.Fields["CANT_ART"].Value = Convert.ToDouble(rstData.Fields["CANT_ING"].Value.ToString());
                    rstArregloTemporal.Fields["COD_AIMP"].Value = rstData.Fields["COD_AIM"].Value;
                    if (rstData.Fields["DES1_ART"].Value.ToString().Length > 60)
                    {
                        rstArregloTemporal.Fields["DESC_ART"].Value = rstData.Fields["DES1_ART"].Value.ToString().Substring(0, 60);
                    }
                    else
                    {
                        rstArregloTemporal.Fields["DESC_ART"].Value = rstData.Fields["DES1_ART"].Value.ToString();
                    }
                    rstArregloTemporal.Update();
                    rstData.MoveNext();
                }
            }
            rstData.Close();
            rstData = null;
        }
        /// <summary>
        /// Appends to rstArregloTemporal every tblModifComanda row for one FOLIO and line number,
        /// joined to tblCatArticulos on INGREDIENTE to pick up that ingredient's COD_AIM and
        /// description. The folio is quoted with ImpCom_TextoSQL, and sNumRen goes through
        /// Convert.ToInt32 before concatenation, so a non-numeric value throws FormatException
        /// before any query runs.
        /// </summary>
        private static void ImpCom_LeerDesdeDBPorFolio(Connection cnxComandas, string sFolio, string sNumRen)
        {
            Recordset rstData = new Recordset();
            // ImprimeComanda calls this once per ticket item with a COD1_PAQ, so the temp
            // recordset is created on the first call and accumulates rows from every later call.
            ImpCom_CrearRecordsetTemp();
            string sSQL = "SELECT tblModifComanda.COD1_ART, INGREDIENTE, NUM_REN, MODIFICABLE, CANT_ING, COD_AIM, DES1_ART FROM tblModifComanda JOIN tblCatArticulos ON tblModifComanda.INGREDIENTE = tblCatArticulos.COD1_ART ";
            sSQL = sSQL + "WHERE FOLIO = '" + ImpCom_TextoSQL(sFolio) + "'";
            sSQL = sSQL + " AND NUM_REN = " + Convert.ToInt32(sNumRen);
            rstData.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            // BOF and EOF are both true only for an empty result, which skips the copy loop
            // entirely and appends nothing.
            if (!rstData.BOF | !rstData.EOF)
            {
                while (!rstData.EOF)
                {
                    rstArregloTemporal.AddNew();
                    // The query's COD1_ART becomes COD1_PAQ and INGREDIENTE becomes COD1_ART, so
                    // later code sees each row as a pair of group code and member code;
                    // MODIFICABLE lands in MODIF.
                    rstArregloTemporal.Fields["COD1_PAQ"].Value = rstData.Fields["COD1_ART"].Value.ToString();
                    rstArregloTemporal.Fields["COD1_ART"].Value = rstData.Fields["INGREDIENTE"].Value.ToString();
                    rstArregloTemporal.Fields["NUM_REN"].Value = rstData.Fields["NUM_REN"].Value;
                    rstArregloTemporal.Fields["MODIF"].Value = rstData.Fields["MODIFICABLE"].Value;
                    rstArregloTemporal.Fields["CANT_ART"].Value = Convert.ToDouble(rstData.Fields["CANT_ING"].Value.ToString());
                    rstArregloTemporal.Fields["COD_AIMP"].Value = rstData.Fields["COD_AIM"].Value;
                    // Descriptions longer than the 60-character DESC_ART field are cut down: a
                    // 75-character name keeps only characters 0 to 59.
                    if (rstData.Fields["DES1_ART"].Value.ToString().Length > 60)
                    {
                        rstArregloTemporal.Fields["DESC_ART"].Value = rstData.Fields["DES1_ART"].Value.ToString().Substring(0, 60);
                    }
                    else
                    {
                        rstArregloTemporal.Fields["DESC_ART"].Value = rstData.Fields["DES1_ART"].Value.ToString();
                    }
                    // Update commits the new row into the in-memory recordset before the source
                    // cursor advances.
                    rstArregloTemporal.Update();
                    rstData.MoveNext();
                }
            }
            rstData.Close();
            rstData = null;
        }
        /// <summary>
        /// Scans rstArregloTemporal from the first row and returns the COD1_PAQ of the first row
        /// whose MODIF is non-zero and whose COD1_PAQ equals its COD1_ART. It returns an empty
        /// string when there is no such row or no rows at all. ImprimeComanda calls it right after
        /// sorting on COD1_PAQ and COD1_ART, so "first" means lowest in that order. The cursor is
        /// left on the matching row or at EOF.
        /// </summary>
        private static string ImpCom_ObtenerCODPAQ()
        {
            // MoveFirst on an empty recordset raises an error, hence the BOF/EOF test first.
            if (!rstArregloTemporal.BOF | !rstArregloTemporal.EOF)
            {
                rstArregloTemporal.MoveFirst();
                while (!rstArregloTemporal.EOF)
                {
                    if (Convert.ToInt16(rstArregloTemporal.Fields["MODIF"].Value) != 0 && Convert.ToString(rstArregloTemporal.Fields["COD1_PAQ"].Value) == Convert.ToString(rstArregloTemporal.Fields["COD1_ART"].Value))
                    {
                        return rstArregloTemporal.Fields["COD1_PAQ"].Value.ToString();
                    }
                    rstArregloTemporal.MoveNext();
                }
            }
            return "";
        }
        /// <summary>
        /// Builds a '|'-joined list of distinct COD1_PAQ values in row order and splits it into an
        /// array. For rows A, A and B it builds "A|B|", the trailing bar is cut, and the result is
        /// {A, B}. With an empty recordset the string stays empty and Split returns a one-element
        /// array holding an empty string.
        /// </summary>
        private static string[] ImpCom_ObtenerDistintosCODPAQ()
        {
            string sResultado = "";
            if (!rstArregloTemporal.BOF | !rstArregloTemporal.EOF)
            {
                rstArregloTemporal.MoveFirst();
                while (!rstArregloTemporal.EOF)
                {
                    // Duplicates are detected by looking for "|code|" inside "|" plus the
                    // accumulated string, so that only whole codes match.
                    if (("|" + sResultado).IndexOf("|" + rstArregloTemporal.Fields["COD1_PAQ"].Value.ToString() + "|") + 1 == 0)
                    {
                        sResultado += rstArregloTemporal.Fields["COD1_PAQ"].Value + "|";
                    }
                    rstArregloTemporal.MoveNext();
                }
                // The first row always adds its code plus a bar, so there is at least one
                // character to cut here.
                sResultado = sResultado.Substring(0, sResultado.Length - 1);
            }
            return sResultado.Split('|');
        }
        /// <summary>
        /// Deletes from rstArregloTemporal every row whose COD_AIMP equals a COD_AIM that
        /// tblAreasImpresion lists with Tipo 0. The two numbers are compared as text, and the whole
        /// temp recordset is rescanned once for each such area.
        /// </summary>
        private static void ImpCom_FiltrarPorAIMPTipoCero(Connection cnxComandas)
        {
            Recordset rstAreasCortesia = new Recordset();
            // COD_AIM 0 is excluded from the query, so rows with COD_AIMP 0 survive this filter;
            // ImpCom_FiltrarPorCODPAQs gives them an area code later.
            string sSQL = "SELECT COD_AIM FROM tblAreasImpresion WHERE Tipo = 0 AND COD_AIM <> 0";
            rstAreasCortesia.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            if (!rstAreasCortesia.BOF | !rstAreasCortesia.EOF)
            {
                while (!rstAreasCortesia.EOF)
                {
                    if (!rstArregloTemporal.BOF | !rstArregloTemporal.EOF)
                    {
                        rstArregloTemporal.MoveFirst();
                        while (!rstArregloTemporal.EOF)
                        {
                            if (new string(rstAreasCortesia.Fields["COD_AIM"].Value.ToString().ToCharArray()) == new string(rstArregloTemporal.Fields["COD_AIMP"].Value.ToString().ToCharArray()))
                            {
                                // After Delete the cursor still sits on the removed row; the
                                // MoveNext below steps past it to the next remaining row.
                                rstArregloTemporal.Delete(AffectEnum.adAffectCurrent);
                            }
                            rstArregloTemporal.MoveNext();
                        }
                    }
                    rstAreasCortesia.MoveNext();
                }
            }
            rstAreasCortesia.Close();
            rstAreasCortesia = null;
        }
        /// <summary>
        /// Returns the distinct non-zero COD_AIMP values of rstArregloTemporal in row order, using
        /// the same '|' list test as ImpCom_ObtenerDistintosCODPAQ. Rows with code 0 are skipped,
        /// so when every row has 0, or there are no rows, the result is a single empty string.
        /// </summary>
        static string[] ImpCom_ObtenerDistintasAIMP()
        {
            string sResultado = "";
            if (!rstArregloTemporal.BOF | !rstArregloTemporal.EOF)
            {
                rstArregloTemporal.MoveFirst();
                while (!rstArregloTemporal.EOF)
                {
                    if (new string(rstArregloTemporal.Fields["COD_AIMP"].Value.ToString().ToCharArray()) != "0")
                    {
                        if (("|" + sResultado).IndexOf("|" + rstArregloTemporal.Fields["COD_AIMP"].Value.ToString() + "|") + 1 == 0)
                        {
                            sResultado += rstArregloTemporal.Fields["COD_AIMP"].Value + "|";
                        }
                    }
                    rstArregloTemporal.MoveNext();
                }
                // Unlike the COD1_PAQ version, every row may be skipped here and leave the string
                // empty, and Substring(0, -1) would throw, hence the length check.
                if (sResultado.Length > 0)
                {
                    sResultado = sResultado.Substring(0, sResultado.Length - 1);
                }
            }
            return sResultado.Split('|');
        }
        /// <summary>
        /// Looks up one article code's catalog COD_AIM and returns it as text, or an empty string
        /// when the code is not in tblCatArticulos. ImprimeComanda calls it with the code from
        /// ImpCom_ObtenerCODPAQ and passes the result to ImpCom_FiltrarPorCODPAQs as the fallback
        /// area.
        /// </summary>
        static string ImpCom_ObtenerAIMPDesdeDB(Connection cnxComandas, string sCODPAQ)
        {
            string aimp = "";
            string sql = "SELECT COD_AIM FROM tblCatArticulos WHERE COD1_ART = '" + ImpCom_TextoSQL(sCODPAQ) + "'";
            Recordset rstAreasCortesia = new Recordset();
            rstAreasCortesia.Open(sql, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            if (!rstAreasCortesia.BOF | !rstAreasCortesia.EOF)
            {
                rstAreasCortesia.MoveFirst();
                aimp = rstAreasCortesia.Fields["COD_AIM"].Value.ToString();
            }
            return aimp;
        }
        /// <summary>
        /// Copies into a new client recordset every rstArregloTemporal row whose trimmed COD1_PAQ
        /// equals sCODPAQ and whose trimmed NUM_REN equals sNumRen, then rewinds the copy. Because
        /// the copy is separate, the recursive printer can loop over one group while nested calls
        /// move the shared temp cursor. The match is on exact text: sCODPAQ is not trimmed, and
        /// sNumRen must equal the integer's ToString form, so "07" does not match row 7.
        /// </summary>
        static Recordset ImpCom_ObtenerSubPaquete(string sCODPAQ, string sNumRen)
        {
            Recordset rstSubPaquetes = new Recordset();
            rstSubPaquetes.CursorLocation = CursorLocationEnum.adUseClient;
            rstSubPaquetes.Fields.Append("COD1_PAQ", DataTypeEnum.adVarWChar, 20, FieldAttributeEnum.adFldUnspecified);
            rstSubPaquetes.Fields.Append("COD1_ART", DataTypeEnum.adVarWChar, 20, FieldAttributeEnum.adFldUnspecified);
            rstSubPaquetes.Fields.Append("NUM_REN", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified);
            rstSubPaquetes.Fields.Append("MODIF", DataTypeEnum.adSmallInt, 0, FieldAttributeEnum.adFldUnspecified);
            rstSubPaquetes.Fields.Append("CANT_ART", DataTypeEnum.adCurrency, 0, FieldAttributeEnum.adFldUnspecified);
            rstSubPaquetes.Fields.Append("COD_AIMP", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified);
            rstSubPaquetes.Fields.Append("DESC_ART", DataTypeEnum.adVarWChar, 60, FieldAttributeEnum.adFldUnspecified);
            rstSubPaquetes.Open();
            if (!rstArregloTemporal.BOF | !rstArregloTemporal.EOF)
            {
                rstArregloTemporal.MoveFirst();
                while (!rstArregloTemporal.EOF)
                {
                    if (rstArregloTemporal.Fields["COD1_PAQ"].Value.ToString().Trim() == sCODPAQ && rstArregloTemporal.Fields["NUM_REN"].Value.ToString().Trim() == sNumRen)
                    {
                        rstSubPaquetes.AddNew();
                        rstSubPaquetes.Fields["COD1_PAQ"].Value = rstArregloTemporal.Fields["COD1_PAQ"].Value;
                        rstSubPaquetes.Fields["COD1_ART"].Value = rstArregloTemporal.Fields["COD1_ART"].Value;
                        rstSubPaquetes.Fields["NUM_REN"].Value = rstArregloTemporal.Fields["NUM_REN"].Value;
                        rstSubPaquetes.Fields["MODIF"].Value = rstArregloTemporal.Fields["MODIF"].Value;
                        rstSubPaquetes.Fields["CANT_ART"].Value = rstArregloTemporal.Fields["CANT_ART"].Value;
                        rstSubPaquetes.Fields["COD_AIMP"].Value = rstArregloTemporal.Fields["COD_AIMP"].Value;
                        rstSubPaquetes.Fields["DESC_ART"].Value = rstArregloTemporal.Fields["DESC_ART"].Value;
                        rstSubPaquetes.Update();
                    }
                    rstArregloTemporal.MoveNext();
                }
                // With no matches the copy is returned empty, and the callers' loops bounded by
                // RecordCount run zero times.
                if (rstSubPaquetes.RecordCount > 0)
                {
                    rstSubPaquetes.MoveFirst();
                }
            }
            return rstSubPaquetes;
        }
        /// <summary>
        /// Prunes and completes the rows of one COD1_PAQ group in rstArregloTemporal. A row of the
        /// group is deleted when its COD1_ART appears in the first query or the second. Then the
        /// group's rows with COD_AIMP 0 take the code's own catalog COD_AIM, or sAIMPPadre when
        /// that is 0. ImprimeComanda calls this once per distinct COD1_PAQ, after the Tipo 0 filter
        /// has run.
        /// </summary>
        static void ImpCom_FiltrarPorCODPAQs(Connection cnxComandas, string sCODPAQ, string sAIMPPadre)
        {
            Recordset rstPaqHijos = new Recordset();
            Recordset rstFiltroSubPaquete = new Recordset();
            // Finds tblRenPaquetes lines whose member COD1_ART is sCODPAQ, provided sCODPAQ has a
            // tblEncPaquetes header with REC_MODIF 0, and returns the COD1_PAQ codes of those
            // lines; group rows whose COD1_ART is one of those codes are removed.
            string sSQL = "SELECT tblRenPaquetes.COD1_PAQ FROM tblRenPaquetes JOIN tblEncPaquetes ON tblRenPaquetes.COD1_ART = tblEncPaquetes.COD1_PAQ WHERE tblEncPaquetes.COD1_PAQ = '" + ImpCom_TextoSQL(sCODPAQ) + "' AND tblEncPaquetes.REC_MODIF = 0";
            rstPaqHijos.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            // Lists sCODPAQ's tblRenPaquetes members whose MODIF_OPC, MODIF_INT and MODIF_LISTA
            // are all 0. The LEFT JOIN with IS NULL keeps only members that have no tblEncPaquetes
            // header of their own.
            sSQL = "SELECT tblRenPaquetes.COD1_ART FROM tblRenPaquetes LEFT OUTER JOIN tblEncPaquetes ON tblRenPaquetes.COD1_ART = tblEncPaquetes.COD1_PAQ WHERE tblRenPaquetes.COD1_PAQ = '" + ImpCom_TextoSQL(sCODPAQ) + "' AND MODIF_OPC = 0 AND MODIF_INT = 0 AND MODIF_LISTA = 0 AND tblEncPaquetes.COD1_PAQ IS NULL";
            rstFiltroSubPaquete.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            if (!rstArregloTemporal.BOF | !rstArregloTemporal.EOF)
            {
                rstArregloTemporal.MoveFirst();
                while (!rstArregloTemporal.EOF)
                {
                    // A row deleted by the first check is not tested again by the second one.
                    bool bEliminado = false;
                    if (!rstPaqHijos.BOF | !rstPaqHijos.EOF)
                    {
                        rstPaqHijos.MoveFirst();
                        // The inner scan restarts for every temp row, so the work grows as the
                        // number of temp rows times the number of result rows.
                        while (!rstPaqHijos.EOF)
                        {
                            if (new string(rstArregloTemporal.Fields["COD1_PAQ"].Value.ToString().ToCharArray()) == sCODPAQ && new string(rstArregloTemporal.Fields["COD1_ART"].Value.ToString().ToCharArray()) == new string(rstPaqHijos.Fields["COD1_PAQ"].Value.ToString().ToCharArray()))
                            {
                                rstArregloTemporal.Delete(AffectEnum.adAffectCurrent);
                                bEliminado = true;
                                break;
                            }
                            rstPaqHijos.MoveNext();
                        }
                    }
                    if (!bEliminado)
                    {
                        if (!rstFiltroSubPaquete.BOF | !rstFiltroSubPaquete.EOF)
                        {
                            rstFiltroSubPaquete.MoveFirst();
                            while (!rstFiltroSubPaquete.EOF)
                            {
                                if (new string(rstArregloTemporal.Fields["COD1_PAQ"].Value.ToString().ToCharArray()) == sCODPAQ && new string(rstArregloTemporal.Fields["COD1_ART"].Value.ToString().ToCharArray()) == new string(rstFiltroSubPaquete.Fields["COD1_ART"].Value.ToString().ToCharArray()))
                                {
                                    rstArregloTemporal.Delete(AffectEnum.adAffectCurrent);
                                    break;
                                }
                                rstFiltroSubPaquete.MoveNext();
                            }
                        }
                    }
                    rstArregloTemporal.MoveNext();
                }
                // rstPaqHijos is reused for a one-row lookup of sCODPAQ's own COD_AIM. The fill-in
                // loop reads its current row without an EOF check, so sCODPAQ is expected to exist
                // in tblCatArticulos.
                rstPaqHijos.Close();
                sSQL = "SELECT COD_AIM FROM tblCatArticulos WHERE COD1_ART = '" + ImpCom_TextoSQL(sCODPAQ) + "'";
                rstPaqHijos.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                // The rewind is guarded because MoveFirst on an empty recordset raises an error;
                // the loop below then ends at once.
                if (rstArregloTemporal.RecordCount > 0)
                {
                    rstArregloTemporal.MoveFirst();
                }
                while (!rstArregloTemporal.EOF)
                {
                    // Example: for code P with catalog COD_AIM 0 and sAIMPPadre "3", a P row with
                    // COD_AIMP 0 becomes 3; if P's COD_AIM were 5, it would become 5. Rows of
                    // other groups and rows that already have an area are left as they are.
                    if (new string(rstArregloTemporal.Fields["COD1_PAQ"].Value.ToString().ToCharArray()).Equals(sCODPAQ) && new string(rstArregloTemporal.Fields["COD_AIMP"].Value.ToString().ToCharArray()).Equals("0"))
                    {
                        if (new string(rstPaqHijos.Fields["COD_AIM"].Value.ToString().ToCharArray()) != "0")
                        {
                            rstArregloTemporal.Fields["COD_AIMP"].Value = rstPaqHijos.Fields["COD_AIM"].Value;
                        }
                        else
                        {
                            rstArregloTemporal.Fields["COD_AIMP"].Value = sAIMPPadre;
                        }
                    }
                    rstArregloTemporal.MoveNext();
                }
            }
            rstPaqHijos.Close();
            rstPaqHijos = null;
            rstFiltroSubPaquete.Close();
            rstFiltroSubPaquete = null;
        }
        /// <summary>
        /// Walks one code's rows for area sAreaImpresion, either counting them (bCounterMode true)
        /// or writing them to sReturnData. In write mode it first calls itself in count mode to
        /// decide whether to write a header. It then writes each direct member that has MODIF 0 and
        /// this area as a detail line, with a prefix that depends on the level. After that it
        /// recurses one level deeper into each member with non-zero MODIF, passing iFormat as the
        /// divisor. In count mode the result adds up matches from all levels.
        /// </summary>
        private static short ImpCom_GenerarImpresionPorAIMP(Connection cnxComandas, string sCODPAQ, string sAreaImpresion, byte bNivelImpresion, bool bCounterMode, string sNumRen, int iDivisorPaqs, ref string sReturnData)
        {
            Recordset rstSubPaquete = new Recordset();
            string sNombrePaq = "";
            short I;
            short iCuentaArticulos = 0;
            Recordset rstSegundaDB = new Recordset();
            // At level 1 the group comes from the temp rows with this code and line number, and
            // its name comes from the member whose COD1_ART is the code itself. Without such a row
            // the name stays empty and the method returns 0 without writing anything.
            if (bNivelImpresion == 1)
            {
                rstSubPaquete = ImpCom_ObtenerSubPaquete(sCODPAQ, sNumRen);
                // The loop stops on the row that names the group, leaving the copy positioned
                // there. The header code below reads that row's CANT_ART, COD1_ART and NUM_REN.
                for (I = 1; I <= rstSubPaquete.RecordCount; I++)
                {
                    if (rstSubPaquete.Fields["COD1_ART"].Value.ToString() == sCODPAQ)
                    {
                        sNombrePaq = rstSubPaquete.Fields["DESC_ART"].Value.ToString();
                        break;
                    }
                    rstSubPaquete.MoveNext();
                }
                if (sNombrePaq.Equals(string.Empty))
                {
                    return iCuentaArticulos;
                }
                // In count mode at level 1, the whole group counts once the code's own catalog
                // COD_AIM equals the area. For a group of 4 rows whose code has COD_AIM "2", the
                // count starts at 4 for area "2" and at 0 for any other area.
                if (bCounterMode)
                {
                    rstSegundaDB.Open("SELECT COD_AIM FROM tblCatArticulos WHERE COD1_ART = '" + ImpCom_TextoSQL(sCODPAQ) + "';", cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                    if (!rstSegundaDB.BOF | !rstSegundaDB.EOF)
                    {
                        rstSegundaDB.MoveFirst();
                        if (sAreaImpresion == rstSegundaDB.Fields["COD_AIM"].Value.ToString().Trim())
                        {
                            iCuentaArticulos = (short)rstSubPaquete.RecordCount;
                        }
                        else
                        {
                            iCuentaArticulos = 0;
                        }
                    }
                    else
                    {
                        iCuentaArticulos = 0;
                    }
                    rstSegundaDB.Close();
                    rstSegundaDB = null;
                }
            }
            else
            {
                // Deeper levels search the shared temp recordset for the first row whose COD1_ART
                // is the code and leave the cursor there; cases 2 and 3 below depend on that
                // position.
                if (rstArregloTemporal.RecordCount > 0)
                {
                    rstArregloTemporal.MoveFirst();
                }
                for (I = 1; I <= rstArregloTemporal.RecordCount; I++)
                {
                    if (rstArregloTemporal.Fields["COD1_ART"].Value.ToString() == sCODPAQ)
                    {
                        sNombrePaq = rstArregloTemporal.Fields["DESC_ART"].Value.ToString();
                        break;
                    }
                    rstArregloTemporal.MoveNext();
                }
            }
            // iFormat becomes the divisor for nested levels: the header quantity divided, as
            // integers, by this call's divisor. For CANT_ART 6 and divisor 2 it is 3. For CANT_ART
            // 1 and divisor 2 it is 0, which the check below turns back into 1.
            int iFormat = 1;
            if (!bCounterMode)
            {
                switch (bNivelImpresion)
                {
                    // In write mode iCuentaArticulos is still 0 at this point, so the level-1
                    // header is written only after a count-mode call for the same code and area
                    // returns a positive count.
                    case 1:
                        if (iCuentaArticulos > 0)
                        {
                            ImpCom_ImprimeEncabezado1(rstSubPaquete.Fields["CANT_ART"].Value.ToString(), sNombrePaq, ref sReturnData, sCODPAQ, new string(rstSubPaquete.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstSubPaquete.Fields["NUM_REN"].Value.ToString().ToCharArray()), sAreaImpresion);
                        }
                        else
                        {
                            iCuentaArticulos = ImpCom_GenerarImpresionPorAIMP(cnxComandas, sCODPAQ, sAreaImpresion, bNivelImpresion, true, sNumRen, 1, ref sReturnData);
                            if (iCuentaArticulos > 0)
                            {
                                ImpCom_ImprimeEncabezado1(rstSubPaquete.Fields["CANT_ART"].Value.ToString(), sNombrePaq, ref sReturnData, sCODPAQ, new string(rstSubPaquete.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstSubPaquete.Fields["NUM_REN"].Value.ToString().ToCharArray()), sAreaImpresion);
                                // Convert.ToInt32 rounds the currency value to the nearest whole
                                // number, with halves going to the even number, before the integer
                                // division.
                                iFormat = Convert.ToInt32(rstSubPaquete.Fields["CANT_ART"].Value) / iDivisorPaqs;
                            }
                        }
                        break;
                    case 2:
                        // The count-mode call walks the shared temp recordset and leaves its
                        // cursor elsewhere, so the page and position of the row found by the name
                        // search are saved and restored around it.
                        PositionEnum ultimaPagina = rstArregloTemporal.AbsolutePage;
                        PositionEnum ultimaPosicion = rstArregloTemporal.AbsolutePosition;
                        iCuentaArticulos = ImpCom_GenerarImpresionPorAIMP(cnxComandas, sCODPAQ, sAreaImpresion, bNivelImpresion, true, sNumRen, 1, ref sReturnData);
                        rstArregloTemporal.AbsolutePage = ultimaPagina;
                        rstArregloTemporal.AbsolutePosition = ultimaPosicion;
                        if (iCuentaArticulos > 0)
                        {
                            // If the restored row belongs to another line number, the search
                            // restarts from the top for the row with this code and line. The loop
                            // stops one short of RecordCount, so when no earlier row matches, the
                            // cursor ends on the last row.
                            if (Convert.ToInt32(new string(rstArregloTemporal.Fields["NUM_REN"].Value.ToString().ToCharArray())) != Convert.ToInt32(sNumRen))
                            {
                                rstArregloTemporal.MoveFirst();
                                for (int I2 = 1; I2 < rstArregloTemporal.RecordCount; I2++)
                                {
                                    if (new string(rstArregloTemporal.Fields["COD1_ART"].Value.ToString().ToCharArray()) == sCODPAQ && new string(rstArregloTemporal.Fields["NUM_REN"].Value.ToString().Trim().ToCharArray()) == sNumRen.Trim())
                                    {
                                        break;
                                    }
                                    rstArregloTemporal.MoveNext();
                                }
                            }
                            // The level-2 header writes the temp row's own COD1_PAQ as its first
                            // code field, while level 1 writes sCODPAQ itself.
                            ImpCom_ImprimeEncabezado2(rstArregloTemporal.Fields["CANT_ART"].Value.ToString(), sNombrePaq, ref sReturnData, new string(rstArregloTemporal.Fields["COD1_PAQ"].Value.ToString().ToCharArray()), new string(rstArregloTemporal.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTemporal.Fields["NUM_REN"].Value.ToString().ToCharArray()), sAreaImpresion);
                            iFormat = Convert.ToInt32(rstArregloTemporal.Fields["CANT_ART"].Value) / iDivisorPaqs;
                        }
                        break;
                    // Same steps as case 2, but indented two spaces by ImpCom_ImprimeEncabezado3.
                    // Levels above 3 match no case, so they write no header or detail lines and
                    // keep iFormat at 1, although counting still happens.
                    case 3:
                        PositionEnum ultimaPagina2 = rstArregloTemporal.AbsolutePage;
                        PositionEnum ultimaPosicion2 = rstArregloTemporal.AbsolutePosition;
                        iCuentaArticulos = ImpCom_GenerarImpresionPorAIMP(cnxComandas, sCODPAQ, sAreaImpresion, bNivelImpresion, true, sNumRen, 1, ref sReturnData);
                        rstArregloTemporal.AbsolutePage = ultimaPagina2;
                        rstArregloTemporal.AbsolutePosition = ultimaPosicion2;
                        if (iCuentaArticulos > 0)
                        {
                            if (Convert.ToInt32(new string(rstArregloTemporal.Fields["NUM_REN"].Value.ToString().ToCharArray())) != Convert.ToInt32(sNumRen))
                            {
                                rstArregloTemporal.MoveFirst();
                                for (int I3 = 1; I3 < rstArregloTemporal.RecordCount; I3++)
                                {
                                    if (new string(rstArregloTemporal.Fields["COD1_ART"].Value.ToString().ToCharArray()) == sCODPAQ && new string(rstArregloTemporal.Fields["NUM_REN"].Value.ToString().Trim().ToCharArray()) == sNumRen.Trim())
                                    {
                                        break;
                                    }
                                    rstArregloTemporal.MoveNext();
                                }
                            }
                            ImpCom_ImprimeEncabezado3(rstArregloTemporal.Fields["CANT_ART"].Value.ToString(), sNombrePaq, ref sReturnData, new string(rstArregloTemporal.Fields["COD1_PAQ"].Value.ToString().ToCharArray()), new string(rstArregloTemporal.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTemporal.Fields["NUM_REN"].Value.ToString().ToCharArray()), sAreaImpresion);
                            iFormat = Convert.ToInt32(rstArregloTemporal.Fields["CANT_ART"].Value) / iDivisorPaqs;
                        }
                        break;
                }
            }
            if (iFormat == 0)
            {
                iFormat = 1;
            }
            // Level 1 rewinds the copy it already has. Deeper levels build their copy only now,
            // after the header step has finished moving the shared temp cursor.
            if (bNivelImpresion == 1)
            {
                if (rstSubPaquete.RecordCount > 0)
                {
                    rstSubPaquete.MoveFirst();
                }
            }
            else
            {
                rstSubPaquete = ImpCom_ObtenerSubPaquete(sCODPAQ, sNumRen);
            }
            for (I = 1; I <= rstSubPaquete.RecordCount; I++)
            {
                // Detail rows are members other than the code itself, with MODIF 0 and a COD_AIMP
                // equal, as text, to this area. Depending on the mode, each one is written or
                // counted.
                if (new string(rstSubPaquete.Fields["COD1_ART"].Value.ToString().ToCharArray()) != sCODPAQ && Convert.ToInt16(rstSubPaquete.Fields["MODIF"].Value) == 0 && new string(rstSubPaquete.Fields["COD_AIMP"].Value.ToString().ToCharArray()) == sAreaImpresion)
                {
                    if (!bCounterMode)
                    {
                        switch (bNivelImpresion)
                        {
                            case 1:
                                // Quantities are divided by iFormat × iDivisorPaqs, which is
                                // roughly the header quantity. With a header of 6 and an incoming
                                // divisor of 1, a member stored as 12 prints as 12 / 6 = 2.
                                ImpCom_ImprimeDetalle1(rstSubPaquete.Fields["CANT_ART"].Value.ToString(), rstSubPaquete.Fields["DESC_ART"].Value.ToString(), iFormat * iDivisorPaqs, ref sReturnData, sCODPAQ, new string(rstSubPaquete.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstSubPaquete.Fields["NUM_REN"].Value.ToString().ToCharArray()), sAreaImpresion);
                                break;
                            case 2:
                                ImpCom_ImprimeDetalle2(rstSubPaquete.Fields["CANT_ART"].Value.ToString(), rstSubPaquete.Fields["DESC_ART"].Value.ToString(), iFormat * iDivisorPaqs, ref sReturnData, sCODPAQ, new string(rstSubPaquete.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstSubPaquete.Fields["NUM_REN"].Value.ToString().ToCharArray()), sAreaImpresion);
                                break;
                            case 3:
                                ImpCom_ImprimeDetalle3(rstSubPaquete.Fields["CANT_ART"].Value.ToString(), rstSubPaquete.Fields["DESC_ART"].Value.ToString(), iFormat * iDivisorPaqs, ref sReturnData, sCODPAQ, new string(rstSubPaquete.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstSubPaquete.Fields["NUM_REN"].Value.ToString().ToCharArray()), sAreaImpresion);
                                break;
                        }
                    }
                    else
                    {
                        iCuentaArticulos++;
                    }
                }
                rstSubPaquete.MoveNext();
            }

            // A second pass over the same copy treats each member with non-zero MODIF as a nested
            // code one level down, using this call's iFormat as its divisor. In count mode the
            // nested counts add up; in write mode the running value is reset after each nested
            // call.
            if (rstSubPaquete.RecordCount > 0)
            {
                rstSubPaquete.MoveFirst();
                for (I = 1; I <= rstSubPaquete.RecordCount; I++)
                {
                    if (new string(rstSubPaquete.Fields["COD1_ART"].Value.ToString().ToCharArray()) != sCODPAQ && new string(rstSubPaquete.Fields["MODIF"].Value.ToString().ToCharArray()) != "0")
                    {
                        iCuentaArticulos += ImpCom_GenerarImpresionPorAIMP(cnxComandas, rstSubPaquete.Fields["COD1_ART"].Value.ToString(), sAreaImpresion, (byte)(bNivelImpresion + 1), bCounterMode, sNumRen, iFormat, ref sReturnData);
                        if (!bCounterMode)
                        {
                            iCuentaArticulos = 0;
                        }
                    }
                    rstSubPaquete.MoveNext();
                }
            }
            return iCuentaArticulos;
        }
        /// <summary>
        /// Header quantities are rounded to four decimals and formatted as 0.0000 in the current
        /// culture, so "2" becomes "2.0000". Levels 1, 2 and 3 are then indented by zero, one and
        /// two spaces.
        /// </summary>
        private static void ImpCom_ImprimeEncabezado1(string strCantidad, string strNomIngrediente, ref string sReturnData, string sCODPAQ, string sCODART, string sNumRen, string AIMP)
        {
            strCantidad = string.Format("{0:0.0000}", decimal.Round(Convert.ToDecimal(strCantidad), 4));
            ImpCom_ImprimeDetalle(strCantidad, strNomIngrediente, "", ref sReturnData, sCODPAQ, sCODART, sNumRen, AIMP);
        }
        /// <summary>
        /// Level-2 header: one leading space before the quantity.
        /// </summary>
        private static void ImpCom_ImprimeEncabezado2(string strCantidad, string strNomIngrediente, ref string sReturnData, string sCODPAQ, string sCODART, string sNumRen, string AIMP)
        {
            strCantidad = string.Format("{0:0.0000}", decimal.Round(Convert.ToDecimal(strCantidad), 4));
            ImpCom_ImprimeDetalle(strCantidad, strNomIngrediente, " ", ref sReturnData, sCODPAQ, sCODART, sNumRen, AIMP);
        }
        /// <summary>
        /// Level-3 header: two leading spaces before the quantity.
        /// </summary>
        private static void ImpCom_ImprimeEncabezado3(string strCantidad, string strNomIngrediente, ref string sReturnData, string sCODPAQ, string sCODART, string sNumRen, string AIMP)
        {
            strCantidad = string.Format("{0:0.0000}", decimal.Round(Convert.ToDecimal(strCantidad), 4));
            ImpCom_ImprimeDetalle(strCantidad, strNomIngrediente, "  ", ref sReturnData, sCODPAQ, sCODART, sNumRen, AIMP);
        }
        private static void ImpCom_ImprimeEncabezado(string sBuscar, string sReemplazar, string sModificadorTipo)
        {
        }
        /// <summary>
        /// Appends one line made of the indent, the quantity, a space and the name, followed by '|'
        /// group code '|' article code '|' line number '|' area and Environment.NewLine. Headers
        /// and details all use this five-field layout; NOTAS lines written by ImprimeComanda start
        /// with '*' and have no area field.
        /// </summary>
        private static void ImpCom_ImprimeDetalle(string sCantidad, string sNomIngrediente, string sEspacios, ref string sReturnData, string sCODPAQ, string sCODART, string sNumRen, string AIMP)
        {
            sReturnData = sReturnData + sEspacios + sCantidad + " " + sNomIngrediente + '|' + sCODPAQ + '|' + sCODART + '|' + sNumRen + '|' + AIMP + Environment.NewLine;
        }
        /// <summary>
        /// Detail quantities are divided by iCantidadPaquetes in decimal arithmetic and printed
        /// without fixed formatting after "-&gt;". For example "3" divided by 2 prints "1.5"; a
        /// count of 0 throws DivideByZeroException.
        /// </summary>
        private static void ImpCom_ImprimeDetalle1(string sCantidad, string sNomIngrediente, int iCantidadPaquetes, ref string sReturnData, string sCODPAQ, string sCODART, string sNumRen, string AIMP)
        {
            decimal newCant = Convert.ToDecimal(sCantidad);
            sCantidad = System.Convert.ToString(newCant / iCantidadPaquetes);
            sReturnData = sReturnData + "->" + sCantidad + " " + sNomIngrediente + '|' + sCODPAQ + '|' + sCODART + '|' + sNumRen + '|' + AIMP + Environment.NewLine;
        }
        /// <summary>
        /// Same as the level-1 detail, but with the "--&gt;" prefix.
        /// </summary>
        private static void ImpCom_ImprimeDetalle2(string sCantidad, string sNomIngrediente, int iCantidadPaquetes, ref string sReturnData, string sCODPAQ, string sCODART, string sNumRen, string AIMP)
        {
            decimal newCant = Convert.ToDecimal(sCantidad);
            sCantidad = Convert.ToString(newCant / iCantidadPaquetes);
            sReturnData = sReturnData + "-->" + sCantidad + " " + sNomIngrediente + '|' + sCODPAQ + '|' + sCODART + '|' + sNumRen + '|' + AIMP + Environment.NewLine;
        }
        /// <summary>
        /// Same as the level-1 detail, but with the "---&gt;" prefix.
        /// </summary>
        private static void ImpCom_ImprimeDetalle3(string sCantidad, string sNomIngrediente, int iCantidadPaquetes, ref string sReturnData, string sCODPAQ, string sCODART, string sNumRen, string AIMP)
        {
            decimal newCant = Convert.ToDecimal(sCantidad);
            sCantidad = Convert.ToString(newCant / iCantidadPaquetes);
            sReturnData = sReturnData + "--->" + sCantidad + " " + sNomIngrediente + '|' + sCODPAQ + '|' + sCODART + '|' + sNumRen + '|' + AIMP + Environment.NewLine;
        }
        /// <summary>
        /// Returns 1 or 0 for code sCOD_PAQ and area iAREA_IMP. It returns 1 when the
        /// tblEncPaquetes header has non-zero REC_MODIF; when REC_MODIF is 0 and REC_BASE is 0; or
        /// when REC_MODIF is 0 and the catalog COD_AIM equals the area. Any other case gives 0,
        /// including a code with no header joined to a catalog row.
        /// </summary>
        private static short ImpCom_CuentaDetallePAQsNormales(Connection cnxComandas, string sCOD_PAQ, short iAREA_IMP)
        {
            short iResultado = 0;
            Recordset rstDataPaquetes = new Recordset();
            string sSQL = "SELECT tblEncPaquetes.REC_BASE, tblCatArticulos.COD_AIM, tblEncPaquetes.REC_MODIF FROM tblEncPaquetes JOIN tblCatArticulos ON tblEncPaquetes.COD1_PAQ = tblCatArticulos.COD1_ART WHERE tblEncPaquetes.COD1_PAQ = '" + ImpCom_TextoSQL(sCOD_PAQ) + "'";
            rstDataPaquetes.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            if (!rstDataPaquetes.BOF | !rstDataPaquetes.EOF)
            {
                rstDataPaquetes.MoveFirst();
                if (new string(rstDataPaquetes.Fields["REC_MODIF"].Value.ToString().ToCharArray()).Equals("0"))
                {
                    if (new string(rstDataPaquetes.Fields["REC_BASE"].Value.ToString().ToCharArray()).Equals("0"))
                    {
                        iResultado = 1;
                    }
                    else if (new string(rstDataPaquetes.Fields["COD_AIM"].Value.ToString().ToCharArray()).Equals(Convert.ToString(iAREA_IMP)))
                    {
                        iResultado = 1;
                    }
                }
                else
                {
                    iResultado = 1;
                }
            }
            rstDataPaquetes.Close();
            rstDataPaquetes = null;
            return iResultado;
        }
        /// <summary>
        /// Writes the whole queued ticket in three phases that share rstArreglo2, a one-column list
        /// of area codes. First it collects areas from each ticket item and its tblRenPaquetes
        /// members, and loads tblModifComanda rows for items with a COD1_PAQ. Next, for those
        /// items, it filters the temp recordset and rebuilds the area list from counting passes.
        /// Finally it adds areas of plain catalog items and, for each area in the list, writes
        /// every ticket item that belongs there.
        /// </summary>
        public static void ImprimeComanda(Connection cnxComandas, string sFolio, ref string sReturnData)
        {
            Recordset rstArreglo = new Recordset();
            Recordset rstArreglo2 = new Recordset();
            Recordset rstArreglo3 = new Recordset();
            Recordset rstArregloHijos = new Recordset();
            Recordset rstRenglones2 = new Recordset();
            string sNombre = "";
            string sArticuloFamilia = "";
            bool bResultado;
            bool bDetallaHijos = false;
            string sSQL;
            short I;
            short iReglonPadre = 0;
            short iRecBase = 0;
            short AreaImp = 0;
            string sRenglonHijo;
            string CODIGO_PAQUETE;
            string[] areas;
            string areacomp;
            string as_newReturnData, sAIMP, sCalcuCant;
            string sAreas = "";
            string areitas = "";
            bool esModif;
            bool hijosImpre = false;

            esModif = false;
            // rstArreglo2 is checked for an existing code before each add, so it works as a set of
            // area codes.
            rstArreglo2.CursorLocation = CursorLocationEnum.adUseClient;
            rstArreglo2.Fields.Append("COD_AIM", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified);
            rstArreglo2.Open();

            if (rstArregloTicket.RecordCount > 0)
            {
                rstArregloTicket.MoveFirst();
            }
            while (!rstArregloTicket.EOF)
            { // En este while se guardan las areas donde
                // se van a imprimir los pedidos / paq normales
                bResultado = false;
                // An item with COD_AIMP 0 adds no area of its own, but its tblRenPaquetes members
                // are still checked below.
                if (Convert.ToInt32(rstArregloTicket.Fields["COD_AIMP"].Value) != 0)
                {
                    // bResultado true means the area is not added, either because
                    // tblAreasImpresion gives it Tipo 0 or because it is already listed. When the
                    // area is missing from tblAreasImpresion, bResultado stays false.
                    sSQL = "SELECT TIPO FROM tblAreasImpresion WHERE COD_AIM =" + new string(rstArregloTicket.Fields["COD_AIMP"].Value.ToString().ToCharArray()) + ";";
                    rstArreglo.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                    if (!rstArreglo.EOF | !rstArreglo.BOF)
                    {
                        if (rstArreglo.Fields["Tipo"].Value != null)
                        {
                            if (Convert.ToInt32(rstArreglo.Fields["Tipo"].Value) == 0)
                            {
                                bResultado = true;
                            }
                        }
                    }
                    rstArreglo.Close();
                    rstArreglo = new Recordset();
                    if (!rstArreglo2.EOF | !rstArreglo2.BOF)
                    {
                        rstArreglo2.MoveFirst();
                        while (!rstArreglo2.EOF)
                        {
                            if (Convert.ToInt16(rstArregloTicket.Fields["COD_AIMP"].Value) == Convert.ToInt16(rstArreglo2.Fields["COD_AIM"].Value))
                            {
                                bResultado = true;
                            }
                            rstArreglo2.MoveNext();
                        }
                    }
                    // Only then does ImpCom_CuentaDetallePAQsNormales, applied to the item's own
                    // COD1_ART and area, decide whether the area is added.
                    if (!bResultado && ImpCom_CuentaDetallePAQsNormales(cnxComandas, Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value).Trim(), Convert.ToInt16(rstArregloTicket.Fields["COD_AIMP"].Value)) > 0)
                    {
                        rstArreglo2.AddNew();
                        rstArreglo2.Fields["COD_AIM"].Value = Convert.ToInt16(rstArregloTicket.Fields["COD_AIMP"].Value);
                        rstArreglo2.Update();
                    }
                }
                // Each tblRenPaquetes member of the item's code is checked the same way using the
                // member's catalog COD_AIM. The helper is given the ticket item's COD1_ART
                // together with that member area.
                rstArreglo3.Open("SELECT COD1_ART FROM tblEncPaquetes INNER JOIN tblRenPaquetes ON tblEncPaquetes.COD1_PAQ=tblRenPaquetes.COD1_PAQ WHERE tblEncPaquetes.COD1_PAQ='" + ImpCom_TextoSQL(Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value)) + "';", cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                if (!rstArreglo3.BOF | !rstArreglo3.EOF)
                {
                    while (!rstArreglo3.EOF)
                    {
                        rstRenglones2.Open("SELECT COD_AIM FROM tblCatArticulos WHERE COD1_ART='" + ImpCom_TextoSQL(new string(rstArreglo3.Fields["COD1_ART"].Value.ToString().ToCharArray())) + "';", cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                        if (!rstRenglones2.BOF | !rstRenglones2.EOF)
                        {
                            bResultado = false;
                            if (Convert.ToInt16(rstRenglones2.Fields["COD_AIM"].Value) != 0)
                            {
                                rstArreglo.Open("SELECT TIPO FROM tblAreasImpresion WHERE COD_AIM = " + new string(rstRenglones2.Fields["COD_AIM"].Value.ToString().ToCharArray()) + ";", cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                                if (!rstArreglo.EOF | !rstArreglo.BOF)
                                {
                                    if (rstArreglo.Fields["Tipo"].Value != null)
                                    {
                                        if (Convert.ToInt32(rstArreglo.Fields["Tipo"].Value) == 0)
                                        {
                                            bResultado = true;
                                        }
                                    }
                                }
                                rstArreglo.Close();
                                rstArreglo = new Recordset();
                                if (!rstArreglo2.EOF | !rstArreglo2.BOF)
                                {
                                    rstArreglo2.MoveFirst();
                                    while (!rstArreglo2.EOF)
                                    {
                                        if (Convert.ToInt16(rstRenglones2.Fields["COD_AIM"].Value) == Convert.ToInt16(rstArreglo2.Fields["COD_AIM"].Value))
                                        {
                                            bResultado = true;
                                        }
                                        rstArreglo2.MoveNext();
                                    }
                                }
                                if (!bResultado && ImpCom_CuentaDetallePAQsNormales(cnxComandas, Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value).Trim(), Convert.ToInt16(rstRenglones2.Fields["COD_AIM"].Value)) > 0)
                                {
                                    rstArreglo2.AddNew();
                                    rstArreglo2.Fields["COD_AIM"].Value = Convert.ToInt16(rstRenglones2.Fields["COD_AIM"].Value);
                                    rstArreglo2.Update();
                                }
                            }
                        }
                        rstRenglones2.Close();
                        rstArreglo3.MoveNext();
                    }
                }
                rstArreglo3.Close();

                // GrabaPartida fills COD1_PAQ only for codes whose header has non-zero REC_MODIF.
                // Such items have their tblModifComanda rows loaded by folio and RENGLON, and any
                // item without a COD1_PAQ sets esModif.
                if (Convert.ToString(rstArregloTicket.Fields["COD1_PAQ"].Value) != "")
                {
                    bDetallaHijos = true;
                    ImpCom_LeerDesdeDBPorFolio(cnxComandas, sFolio, Convert.ToString(rstArregloTicket.Fields["RENGLON"].Value).Trim());
                }
                else
                {
                    esModif = true; // Es una modificacion...
                }
                rstArregloTicket.MoveNext();
            }
            if (rstArregloTicket.RecordCount > 0)
            {
                rstArregloTicket.MoveFirst();
            }
            // Runs only when at least one item had a COD1_PAQ. The steps keep this order: sorting
            // fixes which code ImpCom_ObtenerCODPAQ returns, Tipo 0 rows are dropped before
            // distinct codes are taken, and each group is pruned and filled before areas are read
            // from it.
            if (bDetallaHijos)
            {
                // Sort works on the client-side cursor and orders every later scan of the temp
                // recordset.
                rstArregloTemporal.Sort = "COD1_PAQ, COD1_ART";
                CODIGO_PAQUETE = ImpCom_ObtenerCODPAQ(); // CODIGO_PAQUETE Padre
                ImpCom_FiltrarPorAIMPTipoCero(cnxComandas); // Eliminamos las areas corteria, pues este tipo de areas son
                                                            // "pasivas"
                string[] CODIGO_PAQUETES = ImpCom_ObtenerDistintosCODPAQ();
                sAIMP = ImpCom_ObtenerAIMPDesdeDB(cnxComandas, CODIGO_PAQUETE);
                for (I = 0; I < CODIGO_PAQUETES.Length; I++)
                {
                    ImpCom_FiltrarPorCODPAQs(cnxComandas, CODIGO_PAQUETES[I], sAIMP);
                }
                // rstArreglo2 is emptied here. Its codes are kept in sAreas only when esModif is
                // set and are merged back below; otherwise the areas from the first phase are
                // dropped at this point.
                if (!rstArreglo2.EOF | !rstArreglo2.BOF)
                {
                    while (rstArreglo2.RecordCount > 0)
                    {
                        rstArreglo2.MoveFirst();
                        if (esModif)
                        {
                            sAreas += Convert.ToString(rstArreglo2.Fields["COD_AIM"].Value) + '|';
                        }
                        rstArreglo2.Delete(AffectEnum.adAffectCurrent);
                    }
                }

                // For each ticket item and each distinct temp area, a level-1 count decides
                // whether the area is added. areitas is a '|' list that stops an area counted for
                // two items from being added twice. Count mode writes nothing to sReturnData, and
                // items with no group in the temp recordset count 0.
                areas = ImpCom_ObtenerDistintasAIMP();
                while (!rstArregloTicket.EOF)
                {
                    for (I = 0; I < areas.Length; I++)
                    {
                        CODIGO_PAQUETE = Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value);
                        areacomp = areas[I];
                        sRenglonHijo = Convert.ToString(rstArregloTicket.Fields["RENGLON"].Value).Trim();
                        iReglonPadre = ImpCom_GenerarImpresionPorAIMP(cnxComandas, CODIGO_PAQUETE, areacomp, 1, true, sRenglonHijo, 1, ref sReturnData);
                        if (iReglonPadre > 0 && ("|" + areitas).IndexOf("|" + areacomp + "|") + 1 == 0)
                        {
                            areitas += areacomp + '|';
                            rstArreglo2.AddNew();
                            rstArreglo2.Fields["COD_AIM"].Value = areas[I];
                            rstArreglo2.Update();
                        }
                    }
                    rstArregloTicket.MoveNext();
                }
                if (rstArregloTicket.RecordCount > 0)
                {
                    rstArregloTicket.MoveFirst();
                }
                // Areas saved in sAreas are merged back, skipping any already present. This only
                // happens when the counting pass added at least one area.
                if (esModif && (sAreas != ""))
                {
                    sAreas = sAreas.Substring(0, sAreas.Length - 1);
                    if (rstArreglo2.RecordCount > 0)
                    {
                        areas = sAreas.Split('|');
                        for (I = 0; I < areas.Length; I++)
                        {
                            bResultado = false;
                            if (rstArreglo2.RecordCount > 0)
                            {
                                rstArreglo2.MoveFirst();
                            }
                            while (!rstArreglo2.EOF)
                            {
                                if (Convert.ToString(rstArreglo2.Fields["COD_AIM"].Value).Equals(areas[I]))
                                {
                                    bResultado = true;
                                    break;
                                }
                                rstArreglo2.MoveNext();
                            }
                            if (!bResultado)
                            {
                                rstArreglo2.AddNew();
                                rstArreglo2.Fields["COD_AIM"].Value = areas[I];
                                rstArreglo2.Update();
                            }
                        }
                    }
                }
            }
            rstArreglo = new Recordset();
            if (rstArregloTicket.RecordCount > 0)
            {
                rstArregloTicket.MoveFirst();
            }
            while (!rstArregloTicket.EOF)
            { // Se comprueba que exista un area de impresion por partida
                // The count is positive only for an item with no tblEncPaquetes header whose
                // catalog COD_AIM is non-zero and whose area has a TIPO other than 0. In that case
                // the item's ticket COD_AIMP, rather than the catalog value, is added if it is
                // missing.
                sSQL = "SELECT COUNT(*) AS CONTEO FROM (tblCatArticulos LEFT JOIN tblEncPaquetes ON tblCatArticulos.COD1_ART = tblEncPaquetes.COD1_PAQ) JOIN tblAreasImpresion ON tblCatArticulos.COD_AIM = tblAreasImpresion.COD_AIM WHERE tblCatArticulos.COD1_ART = '" + ImpCom_TextoSQL(Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value)) + "' AND tblEncPaquetes.COD1_PAQ IS NULL AND tblCatArticulos.COD_AIM <> 0 AND tblAreasImpresion.TIPO <> 0";
                rstArreglo3.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                // COUNT(*) always returns exactly one row, so the field is read without an EOF
                // check.
                if (Convert.ToInt32(rstArreglo3.Fields["CONTEO"].Value) > 0)
                {
                    bResultado = false;
                    if (rstArreglo2.RecordCount > 0)
                    {
                        rstArreglo2.MoveFirst();
                    }
                    while (rstArreglo2.RecordCount > 0 && !rstArreglo2.EOF)
                    {
                        if (Convert.ToInt16(rstArreglo2.Fields["COD_AIM"].Value) == Convert.ToInt16(rstArregloTicket.Fields["COD_AIMP"].Value))
                        {
                            bResultado = true;
                            break;
                        }
                        rstArreglo2.MoveNext();
                    }
                    if (!bResultado)
                    {
                        rstArreglo2.AddNew();
                        rstArreglo2.Fields["COD_AIM"].Value = Convert.ToInt16(rstArregloTicket.Fields["COD_AIMP"].Value);
                        rstArreglo2.Update();
                    }
                }
                rstArreglo3.Close();
                rstArregloTicket.MoveNext();
                rstArreglo3 = new Recordset();
            }
            // Output phase: for each collected area, in list order, the ticket is rewound and
            // every item is written if it belongs to that area, so one item can appear under
            // several areas.
            if (!rstArreglo2.EOF | !rstArreglo2.BOF)
            {
                rstArreglo2.MoveFirst();
                while (!rstArreglo2.EOF)
                {
                    if (rstArregloTicket.RecordCount > 0)
                    {
                        rstArregloTicket.MoveFirst();
                    }

                    short styAreasImpresion = Convert.ToInt16(rstArreglo2.Fields["COD_AIM"].Value);
                    while (!rstArregloTicket.EOF)
                    {
                        bResultado = false;
                        // Items without a COD1_PAQ load their tblRenPaquetes members along with
                        // the header flags. Items with one load only their header, and only when
                        // its REC_MODIF is non-zero. An empty result goes to the plain-article
                        // branch at the bottom.
                        if (Convert.ToString(rstArregloTicket.Fields["COD1_PAQ"].Value) == "")
                        {
                            rstArreglo.Open("SELECT COD1_ART, CAN_ART, COD_UND, REC_BASE, REC_MODIF FROM tblEncPaquetes INNER JOIN tblRenPaquetes ON tblEncPaquetes.COD1_PAQ=tblRenPaquetes.COD1_PAQ WHERE tblEncPaquetes.COD1_PAQ='" + ImpCom_TextoSQL(Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value)) + "';", cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                        }
                        else
                        {
                            rstArreglo.Open("SELECT REC_MODIF, DES1_PAQ FROM tblEncPaquetes WHERE tblEncPaquetes.COD1_PAQ='" + ImpCom_TextoSQL(Convert.ToString(rstArregloTicket.Fields["COD1_PAQ"].Value)) + "' AND REC_MODIF <> 0;", cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                        }
                        if (!rstArreglo.BOF | !rstArreglo.EOF)
                        {
                            // Non-zero REC_MODIF: the item goes through the recursive printer,
                            // first counting for this area and then writing only if the count is
                            // positive, with the NOTAS line after it.
                            if (Convert.ToInt32(rstArreglo.Fields["REC_MODIF"].Value) != 0)
                            {
                                CODIGO_PAQUETE = Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value);
                                areacomp = Convert.ToString(rstArreglo2.Fields["COD_AIM"].Value);
                                sRenglonHijo = Convert.ToString(rstArregloTicket.Fields["RENGLON"].Value).Trim();
                                iReglonPadre = ImpCom_GenerarImpresionPorAIMP(cnxComandas, CODIGO_PAQUETE, areacomp, 1, true, sRenglonHijo, 1, ref sReturnData);
                                if (iReglonPadre > 0)
                                {
                                    ImpCom_GenerarImpresionPorAIMP(cnxComandas, CODIGO_PAQUETE, areacomp, 1, false, sRenglonHijo, 1, ref sReturnData);
                                    if (Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value).Length > 0)
                                    {
                                        as_newReturnData = sReturnData;
                                        // NOTAS lines are '*' plus the notes, then the code twice
                                        // and the line number. GrabaPartida turned line breaks
                                        // into commas, so each one stays on a single line.
                                        sReturnData = as_newReturnData + "*" + Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value) + '|' + CODIGO_PAQUETE + '|' + CODIGO_PAQUETE + '|' + sRenglonHijo + Environment.NewLine;
                                    }
                                }
                            }
                            else if (Convert.ToInt32(rstArreglo.Fields["REC_BASE"].Value) == 0)
                            {
                                // REC_MODIF 0 with REC_BASE 0: the item's members are walked. The
                                // first member that matches this area, by catalog COD_AIM or by
                                // the helper, triggers the item's level-1 header, and members are
                                // written as details or as level-2 headers.
                                hijosImpre = false;
                                bDetallaHijos = false;
                                while (!rstArreglo.EOF)
                                {
                                    sNombre = "";
                                    rstArreglo3.Open("SELECT COD_AIM, DES1_ART FROM tblCatArticulos WHERE COD1_ART='" + ImpCom_TextoSQL(Convert.ToString(rstArreglo.Fields["COD1_ART"].Value)) + "';", cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                                    if (!rstArreglo3.BOF | !rstArreglo3.EOF)
                                    {
                                        sArticuloFamilia = Convert.ToString(rstArreglo3.Fields["DES1_ART"].Value);
                                        sNombre = Convert.ToString(rstArreglo3.Fields["COD_AIM"].Value);
                                    }
                                    rstArreglo3.Close();
                                    rstArreglo3 = new Recordset();
                                    // The helper's verdict for the member code; a positive value
                                    // marks the member as one whose own members may also be
                                    // written.
                                    AreaImp = ImpCom_CuentaDetallePAQsNormales(cnxComandas, Convert.ToString(rstArreglo.Fields["COD1_ART"].Value).Trim(), Convert.ToInt16(rstArreglo2.Fields["COD_AIM"].Value));
                                    if (AreaImp > 0)
                                    {
                                        bDetallaHijos = true;
                                    }
                                    if (sNombre == Convert.ToString(rstArreglo2.Fields["COD_AIM"].Value) || AreaImp > 0)
                                    {
                                        // bResultado makes sure the item's header is written only
                                        // once per area, just before its first matching member.
                                        if (bResultado.Equals(false))
                                        {
                                            sDesArt = "";
                                            rstArreglo3.Open("SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='" + ImpCom_TextoSQL(Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value)) + "';", cnxComandas, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockUnspecified);
                                            if (!rstArreglo3.BOF | !rstArreglo3.EOF)
                                            {
                                                sDesArt = Convert.ToString(rstArreglo3.Fields["DES1_ART"].Value);
                                            }
                                            rstArreglo3.Close();
                                            rstArreglo3 = new Recordset();
                                            // Encabezado del paquete
                                            ImpCom_ImprimeEncabezado1(Convert.ToString(rstArregloTicket.Fields["CANT_ART"].Value), sDesArt, ref sReturnData, new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                            bResultado = true;
                                        }
                                        if (sNombre == Convert.ToString(rstArreglo2.Fields["COD_AIM"].Value))
                                        {
                                            if (Convert.ToInt32(rstArreglo.Fields["REC_BASE"].Value) != 0)
                                            {
                                                if (AreaImp == 0)
                                                {
                                                    ImpCom_ImprimeDetalle1(Convert.ToString(rstArreglo.Fields["CAN_ART"].Value), sArticuloFamilia, Convert.ToInt32(new string(rstArregloTicket.Fields["CANT_ART"].Value.ToString().ToCharArray())), ref sReturnData, new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArreglo.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                                }
                                                else
                                                {
                                                    ImpCom_ImprimeEncabezado2(Convert.ToString(rstArreglo.Fields["CAN_ART"].Value), sArticuloFamilia, ref sReturnData, new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArreglo.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                                    hijosImpre = true;
                                                }
                                            }
                                            else
                                            {
                                                // Member quantity is the ticket quantity times
                                                // CAN_ART: 2 × 3 writes "->6" as a detail, or
                                                // "6.0000" with one space as a level-2 header when
                                                // the member qualifies through the helper.
                                                sCalcuCant = strBy(new string(rstArregloTicket.Fields["CANT_ART"].Value.ToString().ToCharArray()), new string(rstArreglo.Fields["CAN_ART"].Value.ToString().ToCharArray()));
                                                if (AreaImp == 0)
                                                {
                                                    ImpCom_ImprimeDetalle1(sCalcuCant, sArticuloFamilia, 1, ref sReturnData, new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArreglo.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                                }
                                                else
                                                {
                                                    ImpCom_ImprimeEncabezado2(sCalcuCant, sArticuloFamilia, ref sReturnData, new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArreglo.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                                    hijosImpre = true;
                                                }
                                            }
                                        }
                                        if (AreaImp > 0)
                                        {
                                            // A member with no tblEncPaquetes header keeps
                                            // iRecBase at 0 and is treated like one with REC_BASE
                                            // 0.
                                            iRecBase = 0;
                                            sSQL = "SELECT REC_BASE FROM tblEncPaquetes WHERE COD1_PAQ = '" + ImpCom_TextoSQL(Convert.ToString(rstArreglo.Fields["COD1_ART"].Value).Trim()) + "'";
                                            rstArreglo3.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                                            if (!rstArreglo3.BOF | !rstArreglo3.EOF)
                                            {
                                                iRecBase = Convert.ToInt16(rstArreglo3.Fields["REC_BASE"].Value);
                                            }
                                            rstArreglo3.Close();
                                            rstArreglo3 = new Recordset();
                                            if (iRecBase == 0)
                                            {
                                                // Only the member's own members whose catalog
                                                // COD_AIM equals this area are listed as level-2
                                                // details.
                                                sSQL = "SELECT CAN_ART, DES1_ART, tblRenPaquetes.COD1_ART FROM tblRenPaquetes INNER JOIN tblCatArticulos ON tblRenPaquetes.COD1_ART = tblCatArticulos.COD1_ART WHERE COD1_PAQ = '" + ImpCom_TextoSQL(Convert.ToString(rstArreglo.Fields["COD1_ART"].Value).Trim()) + "' AND COD_AIM = " + Convert.ToString(rstArreglo2.Fields["COD_AIM"].Value);
                                                rstArreglo3.Open(sSQL, cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
                                                if (rstArreglo3.RecordCount > 0)
                                                {
                                                    rstArreglo3.MoveFirst();
                                                }
                                                while (!rstArreglo3.EOF)
                                                {
                                                    // If no level-2 header has been written for this
                                                    // member yet, one is written before its first
                                                    // detail.
                                                    if (bDetallaHijos && !hijosImpre)
                                                    {
                                                        sCalcuCant = strBy(new string(rstArregloTicket.Fields["CANT_ART"].Value.ToString().ToCharArray()), new string(rstArreglo.Fields["CAN_ART"].Value.ToString().ToCharArray()));
                                                        ImpCom_ImprimeEncabezado2(sCalcuCant, sArticuloFamilia, ref sReturnData, new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArreglo.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                                        hijosImpre = true;
                                                    }
                                                    if (Convert.ToInt32(rstArreglo.Fields["REC_BASE"].Value) != 0)
                                                    {
                                                        ImpCom_ImprimeDetalle2(Convert.ToString(rstArreglo3.Fields["CAN_ART"].Value), Convert.ToString(rstArreglo3.Fields["DES1_ART"].Value), Convert.ToInt32(new string(rstArreglo.Fields["CAN_ART"].Value.ToString().ToCharArray())) * Convert.ToInt32(new string(rstArregloTicket.Fields["CANT_ART"].Value.ToString().ToCharArray())), ref sReturnData, new string(rstArreglo.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArreglo3.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                                    }
                                                    else
                                                    {
                                                        // A sub-member's quantity is its CAN_ART times the
                                                        // member's CAN_ART, so 2 and 3 print as "-->6" with
                                                        // a divisor of 1.
                                                        sCalcuCant = strBy(new string(rstArreglo3.Fields["CAN_ART"].Value.ToString().ToCharArray()), new string(rstArreglo.Fields["CAN_ART"].Value.ToString().ToCharArray()));
                                                        ImpCom_ImprimeDetalle2(sCalcuCant, Convert.ToString(rstArreglo3.Fields["DES1_ART"].Value), 1, ref sReturnData, new string(rstArreglo.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArreglo3.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                                    }
                                                    rstArreglo3.MoveNext();
                                                }
                                                rstArreglo3.Close();
                                                rstArreglo3 = new Recordset();
                                            }
                                        }
                                    }
                                    rstArreglo.MoveNext();
                                }
                                // The item's notes follow its members when a member qualified
                                // through the helper.
                                if (((AreaImp > 0) || bDetallaHijos) && (Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value).Length > 0))
                                {
                                    as_newReturnData = sReturnData;
                                    sReturnData = as_newReturnData + "*" + Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value) + '|' + new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()) + '|' + new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()) + '|' + new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()) + Environment.NewLine;
                                }
                                // If no member matched and the item's own COD_AIMP is this area,
                                // only the item's header and notes are written. Both fields are
                                // adInteger, so Equals compares the boxed Int32 values.
                                if (!bResultado && rstArregloTicket.Fields["COD_AIMP"].Value.Equals(rstArreglo2.Fields["COD_AIM"].Value))
                                { // Si es recetario,
                                  // nomas imprime el
                                  // paq // padre
                                    sDesArt = "";
                                    rstArreglo3.Open("SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='" + ImpCom_TextoSQL(Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value)) + "';", cnxComandas, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockUnspecified);
                                    if (!rstArreglo3.BOF | !rstArreglo3.EOF)
                                    {
                                        sDesArt = Convert.ToString(rstArreglo3.Fields["DES1_ART"].Value);
                                    }
                                    rstArreglo3.Close();
                                    rstArreglo3 = new Recordset();
                                    ImpCom_ImprimeEncabezado1(Convert.ToString(rstArregloTicket.Fields["CANT_ART"].Value), sDesArt, ref sReturnData, new string(rstArregloTicket.Fields["COD1_PAQ"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                    if (Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value).Length > 0)
                                    {
                                        as_newReturnData = sReturnData;
                                        sReturnData = as_newReturnData + "*" + Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value) + '|' + new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()) + '|' + new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()) + '|' + new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()) + Environment.NewLine;
                                    }
                                    bResultado = true;
                                }
                            }
                            else
                            { // Si no es paq, imprimir la info del art
                                // REC_MODIF 0 with non-zero REC_BASE: only the item's own header
                                // and notes are written, and only under its own COD_AIMP area.
                                sDesArt = "";
                                rstArreglo3.Open("SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='" + ImpCom_TextoSQL(Convert.ToString(rstArregloTicket.Fields["COD1_ART"].Value)) + "';", cnxComandas, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockUnspecified);
                                if (!rstArreglo3.BOF | !rstArreglo3.EOF)
                                {
                                    sDesArt = Convert.ToString(rstArreglo3.Fields["DES1_ART"].Value);
                                }
                                rstArreglo3.Close();
                                rstArreglo3 = new Recordset();
                                if (rstArregloTicket.Fields["COD_AIMP"].Value.Equals(rstArreglo2.Fields["COD_AIM"].Value))
                                {
                                    ImpCom_ImprimeEncabezado1(Convert.ToString(rstArregloTicket.Fields["CANT_ART"].Value), sDesArt, ref sReturnData, new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                    if (Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value).Length > 0)
                                    {
                                        as_newReturnData = sReturnData;
                                        sReturnData = as_newReturnData + "*" + Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value) + '|' + new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()) + '|' + new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()) + '|' + new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()) + Environment.NewLine;
                                    }
                                }
                            }
                        }
                        else
                        { // Si no es del tipo Paquete,
                          // imprimir la info del art
                            sDesArt = "";
                            // The same output is used when the header query returned nothing, for
                            // example for an item whose code has no tblRenPaquetes lines.
                            rstArreglo3 = new Recordset();
                            rstArreglo3.Open("SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='" + ImpCom_TextoSQL(new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray())) + "';", cnxComandas, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockUnspecified);
                            if (!rstArreglo3.BOF | !rstArreglo3.EOF)
                            {
                                sDesArt = Convert.ToString(rstArreglo3.Fields["DES1_ART"].Value);
                            }
                            rstArreglo3.Close();
                            rstArreglo3 = new Recordset();
                            if (rstArregloTicket.Fields["COD_AIMP"].Value.Equals(rstArreglo2.Fields["COD_AIM"].Value))
                            {
                                ImpCom_ImprimeEncabezado1(Convert.ToString(rstArregloTicket.Fields["CANT_ART"].Value), sDesArt, ref sReturnData, new string(rstArregloTicket.Fields["COD1_PAQ"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()), new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()), new string(rstArreglo2.Fields["COD_AIM"].Value.ToString().ToCharArray()));
                                if (Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value).Length > 0)
                                {
                                    as_newReturnData = sReturnData;
                                    sReturnData = as_newReturnData + "*" + Convert.ToString(rstArregloTicket.Fields["NOTAS"].Value) + '|' + new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()) + '|' + new string(rstArregloTicket.Fields["COD1_ART"].Value.ToString().ToCharArray()) + '|' + new string(rstArregloTicket.Fields["RENGLON"].Value.ToString().ToCharArray()) + Environment.NewLine;
                                }
                            }
                        }
                        // rstArreglo is closed after every ticket item so the next item can open
                        // it with its own query.
                        rstArreglo.Close();
                        rstArregloTicket.MoveNext();
                    }
                    rstArreglo2.MoveNext();
                }
            }
            rstArreglo = null;
        }
        /// <summary>
        /// Multiplies two numeric strings as decimals and returns the product as text in the
        /// current culture; "2" and "1.5" give "3.0".
        /// </summary>
        private static string strBy(string s1, string s2)
        {
            return Convert.ToString(Convert.ToDecimal(s1) * Convert.ToDecimal(s2));
        }
        /// <summary>
        /// Queues one ticket item in rstArregloTicket, which Class_Initialize_ArregloTicket must
        /// already have opened. COD1_PAQ is set to the item's own code only when tblEncPaquetes has
        /// a header for it with non-zero REC_MODIF, and to an empty string otherwise;
        /// ImprimeComanda uses it to choose between the recursive printer and the plain paths.
        /// </summary>
        public static void GrabaPartida(Connection cnxComandas, decimal cCantTot, string sCod1Art, string sCodUni, decimal cPrecUni, decimal cImpoTot, int iConRenVen, short iCodAimp, int lComanda, string sNotas)
        {
            Recordset rstDatosPaq = new Recordset();
            // Line breaks in the notes become commas so that each NOTAS output line stays on one
            // line; a null sNotas throws here.
            sNotas = sNotas.Replace("\r\n", ",");
            bool bEsPaquete = false;
            rstDatosPaq.Open("SELECT REC_MODIF FROM tblEncPaquetes WHERE COD1_PAQ='" + ImpCom_TextoSQL(sCod1Art) + "';", cnxComandas, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly);
            if (!rstDatosPaq.BOF | !rstDatosPaq.EOF)
            {
                bEsPaquete = Convert.ToInt16(rstDatosPaq.Fields["REC_MODIF"].Value) != 0;
            }
            rstDatosPaq.Close();
            rstDatosPaq = null;
            rstArregloTicket.AddNew();
            rstArregloTicket.Fields["COD1_PAQ"].Value = bEsPaquete ? sCod1Art : "";
            rstArregloTicket.Fields["CANT_ART"].Value = cCantTot;
            rstArregloTicket.Fields["COD1_ART"].Value = sCod1Art;
            // RENGLON later filters tblModifComanda by NUM_REN and fills the line-number field of
            // every output line.
            rstArregloTicket.Fields["RENGLON"].Value = iConRenVen;
            rstArregloTicket.Fields["COD_AIMP"].Value = iCodAimp;
            rstArregloTicket.Fields["COMANDA"].Value = lComanda;
            rstArregloTicket.Fields["NOTAS"].Value = sNotas;
            rstArregloTicket.Update();
        }
        /// <summary>
        /// Defines and opens the ticket recordset only while it is closed, so calling this again on
        /// an open recordset keeps its rows. NOTAS holds up to 255 characters and CANT_ART keeps
        /// four decimals.
        /// </summary>
        public static void Class_Initialize_ArregloTicket()
        {
            if (rstArregloTicket.State == Convert.ToInt16(ObjectStateEnum.adStateClosed))
            {
                rstArregloTicket.CursorLocation = CursorLocationEnum.adUseClient;
                rstArregloTicket.Fields.Append("COD1_PAQ", DataTypeEnum.adVarWChar, 20, FieldAttributeEnum.adFldUnspecified);
                rstArregloTicket.Fields.Append("CANT_ART", DataTypeEnum.adCurrency, 0, FieldAttributeEnum.adFldUnspecified);
                rstArregloTicket.Fields.Append("COD1_ART", DataTypeEnum.adVarWChar, 20, FieldAttributeEnum.adFldUnspecified);
                rstArregloTicket.Fields.Append("RENGLON", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified);
                rstArregloTicket.Fields.Append("COD_AIMP", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified);
                rstArregloTicket.Fields.Append("COMANDA", DataTypeEnum.adBigInt, 0, FieldAttributeEnum.adFldUnspecified);
                rstArregloTicket.Fields.Append("NOTAS", DataTypeEnum.adVarWChar, 255, FieldAttributeEnum.adFldUnspecified);
                rstArregloTicket.Open();
            }
        }
        /// <summary>
        /// Empties both static recordsets row by row but leaves them open with their fields
        /// defined, so the next ticket starts with no rows. A temp recordset that was never created
        /// is left alone.
        /// </summary>
        public static void Class_DeleteRows_ArregloTicket()
        {
            if (rstArregloTicket.State != Convert.ToInt16(ObjectStateEnum.adStateClosed))
            {
                // Each pass rewinds and deletes the first row until RecordCount reaches 0, so the
                // cursor position at entry does not matter.
                while (rstArregloTicket.RecordCount > 0)
                {
                    rstArregloTicket.MoveFirst();
                    rstArregloTicket.Delete(AffectEnum.adAffectCurrent);
                }
            }
            if (rstArregloTemporal.State != Convert.ToInt16(ObjectStateEnum.adStateClosed))
            {
                while (rstArregloTemporal.RecordCount > 0)
                {
                    rstArregloTemporal.MoveFirst();
                    rstArregloTemporal.Delete(AffectEnum.adAffectCurrent);
                }
            }
        }
        /// <summary>
        /// Closes only the ticket recordset; the temp recordset stays as it is.
        /// </summary>
        public static void Class_DeInitialize_ArregloTicket()
        {
            if (rstArregloTicket.State != Convert.ToInt16(ObjectStateEnum.adStateClosed))
            {
                rstArregloTicket.Close();
            }
        }
    }
}
