/*
 * Sits between the screens and clsDAL. Most lookups pass straight through, list results get a
 * "Código : … no encontrado" text wherever the name column is blank, and modifier types are
 * translated between stored keys and Spanish labels. A scratch file, strPath +
 * "modificadores.xml", holds the modifier rows of the order being captured: RenglonXmlInsertar
 * adds rows, RenglonXMLEliminar drops and renumbers them, RegresaMatrizModificadores reads them,
 * GrabaModifComanda copies them into the database and ArchivoXmlBorrarTodo deletes the file. The
 * Es* methods classify a code as ingredient, recipe, combo or package from the REC_BASE and
 * REC_MODIF flags in tblEncPaquetes and the component rows in tblRenPaquetes.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;

namespace TordaVo
{
    #region clsBLL Declaration

    /// <summary>
    /// Clase base (Wrapper) para la tabla, realiza validaciones para la funcionalidad
    /// del programa en conjunto con la capa de acceso a datos.
    /// </summary>
    public static class clsBLL
    {

        #region clsBLL Methods

        /// <summary>
        /// Regresa el conjunto de registros resultado de la consulta SQL.
        /// </summary>
        /// <returns>Referencia al conjunto de registros.</returns>
        public static DataTable ExecuteSearchQuery(string strSql)
        {
            // The SQL text reaches clsDAL unchanged, so any value placed inside quotes must
            // already have gone through EscaparSql. Every caller of this method in the class does
            // that.
            return clsDAL.ExecuteSearchQuery(strSql);
        }

        /// <summary>
        /// Escapa un valor para poder incluirlo dentro de una cadena literal SQL.
        /// </summary>
        private static string EscaparSql(string strValor)
        {
            // A null value comes back as null. Concatenating it into a query then gives an empty
            // literal '', because string concatenation treats null as empty.
            if (strValor == null) return strValor;
            // Each backslash and each single quote is doubled. For example, O'Neil\x becomes
            // O''Neil\\x, so the quote stays inside the surrounding quoted literal instead of
            // closing it.
            return strValor.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Obtiene descripcion y costo del Codigo del articulo padre de la tabla tblEncPaquetes.
        /// </summary>
        public static DataTable GetPaqueteNombreYCosto(string strCod1Paq)
        {
            // The data-layer result is returned as is; unlike the list methods below, no
            // placeholder name is written into it.
            return clsDAL.GetTblEncPaquetesDescripcionYCosto(strCod1Paq);
        }

        /// <summary>
        /// Obtiene lista de intercambiables del Codigo del articulo en la tabla tblModIntercambiables.
        /// </summary>
        public static DataTable GetIntercambiablesLista(string strCodPaq, string strCodArt)
        {
            DataTable tbl = clsDAL.GetTblIntercambiablesLista(strCodPaq, strCodArt);
            // Column 0 holds the code and column 1 its name. A blank name is replaced in place,
            // which also covers DBNull because its ToString() is empty, so a row for code 1050
            // with no name shows "Código : 1050 no encontrado".
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                if (tbl.Rows[i][1].ToString() == "")
                {
                    tbl.Rows[i][1] = "Código : " + tbl.Rows[i][0].ToString() + " no encontrado";
                }
            }
            // The DataTable returned is the same instance the data layer produced, now edited; no
            // copy is made.
            return tbl;
        }

        /// <summary>
        /// Escribe en la tabla de la base de datos tblModIntercambiables un renglon de intercambiables.
        /// </summary>
        /// <param name="strCodPaq">Código del paquete.</param>
        /// <param name="strCodArt">Código del articulo a intercambiar (CAteg1 o Articulo).</param>
        /// <param name="strCodInt">Código del articulo intercambiable.</param>
        /// <param name="strCosAdi">Costo del articulo intercambiable con unidad mínima.</param>
        /// <param name="strUnidad">Unidad del articulo intercambiable.</param>
        /// <returns>True si la operación es exitosa.</returns>
        public static bool SetIntercambiablesLista(string strCodPaq, string strCodArt, string strCodInt, string strCosAdi, string strUnidad)
        {
            return clsDAL.SetTblIntercambiablesLista(strCodPaq, strCodArt, strCodInt, strCosAdi, strUnidad);
        }

        /// <summary>
        /// Elimina en la tabla de la base de datos tblModIntercambiables el renglon de intercambiables del paquete y articulo.
        /// </summary>
        /// <param name="strCodPaq">Código del paquete.</param>
        /// <param name="strCodArt">Código del articulo a intercambiar.</param>
        /// <param name="strCodInt">Código del articulo intercambiable.</param>
        /// <returns>True si la operación es exitosa.</returns>
        public static bool DelIntercambiablesLista(string strCodPaq, string strCodArt, string strCodInt)
        {
            return clsDAL.DelTblIntercambiablesLista(strCodPaq, strCodArt, strCodInt);
        }

        /// <summary>
        /// Crear la lista de modificadores para incrementar y agrega nombre arttículo.
        /// </summary>
        public static DataTable GetModificadoresParaAgregar(string strCodPaq, string strCodArt, string strModoOperacion)
        {
            // Uses the same blank-name replacement as GetIntercambiablesLista. strModoOperacion
            // only reaches the data layer and plays no part here.
            DataTable tbl = clsDAL.GetTblModificadoresParaAgregar(strCodPaq, strCodArt, strModoOperacion);
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                if (tbl.Rows[i][1].ToString() == "")
                {
                    tbl.Rows[i][1] = "Código : " + tbl.Rows[i][0].ToString() + " no encontrado";
                }
            }
            return tbl;
        }

        /// <summary>
        /// Crear la lista de modificadores para incrementar, ignora los articulos que ya tienen un modificador tipo seleccionable.
        /// Agrega nombre arttículo.
        /// </summary>
        public static DataTable GetModificadoresParaAgregarIntercambiables(string strCodPaq, string strCodArt)
        {
            // Uses the same blank-name replacement on the list that excludes articles which
            // already have a seleccionable modifier.
            DataTable tbl = clsDAL.GetTblModificadoresParaAgregarIntercambiables(strCodPaq, strCodArt);
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                if (tbl.Rows[i][1].ToString() == "")
                {
                    tbl.Rows[i][1] = "Código : " + tbl.Rows[i][0].ToString() + " no encontrado";
                }
            }
            return tbl;
        }

        /// <summary>
        /// Crear la lista de modificadores del número de lista seleccionable para incrementarlos.
        /// Agrega nombre arttículo.
        /// </summary>
        public static DataTable GetModificadoresParaAgregarSeleccionables(string strCodLista)
        {
            // Uses the same blank-name replacement, here for the members of one seleccionable
            // list.
            DataTable tbl = clsDAL.GetTblModificadoresParaAgregarSeleccionables(strCodLista);
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                if (tbl.Rows[i][1].ToString() == "")
                {
                    tbl.Rows[i][1] = "Código : " + tbl.Rows[i][0].ToString() + " no encontrado";
                }
            }
            return tbl;
        }

        /// <summary>
        /// Crear y regresar la matríz con la lista de modificadores para la lista del dgvModificadores.
        /// </summary>
        public static DataTable GetModificadoresParaEdicion(string strCodPaq)
        {
            // The original table is kept for reading, because its column 2 holds the stored type
            // key. The copy gets that column replaced by display text.
            DataTable tbl = clsDAL.GetTblModificadoresParaEdicion(strCodPaq);
            DataTable tbl2 = tbl.Copy();
            // Removing column 2 and then inserting TIPO_MOD at ordinal 2 leaves every other column
            // at its old index. As a result, tbl and tbl2 can be addressed with the same row and
            // column numbers; the new column starts as DBNull until the loop fills it.
            tbl2.Columns.Remove(tbl2.Columns[2]);
            DataColumn Col = tbl2.Columns.Add("TIPO_MOD", Type.GetType("System.String"));
            Col.SetOrdinal(2);

            // Rows are paired by index i. This holds because Copy keeps the row order and no rows
            // are added or removed.
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                if (tbl.Rows[i][1].ToString() == "")
                {
                    // The placeholder is written into the copy only; tbl keeps the blank name,
                    // which nothing reads afterwards.
                    tbl2.Rows[i][1] = "Código : " + tbl.Rows[i][0].ToString() + " no encontrado";
                }

                // A non-empty, non-"0" value in column 6 of the original layout changes how the
                // type is shown. A type stored as empty or "0" is then displayed as Seleccionable
                // (key "3"), while any other stored key is converted normally.
                if (tbl.Rows[i][6].ToString() != "" && tbl.Rows[i][6].ToString() != "0")
                {
                    if (tbl.Rows[i][2].ToString() == "" || tbl.Rows[i][2].ToString() == "0")
                    {
                        tbl2.Rows[i][2] = ConvertTipoModifKey2Text("3");
                    }
                    else
                    {
                        tbl2.Rows[i][2] = ConvertTipoModifKey2Text(tbl.Rows[i][2].ToString());
                    }
                }
                else
                {
                    // Without a column 6 value, the stored key is converted as it stands. For
                    // example, "" gives Ninguno, "2" gives Intercambiable, and "0" gives an empty
                    // string because the switch has no case for it.
                    tbl2.Rows[i][2] = ConvertTipoModifKey2Text(tbl.Rows[i][2].ToString());
                }
            }

            return tbl2;
        }

        /// <summary>
        /// Convertir el modo de operacion de Variant a String.
        /// </summary>
        private static string ConvertTipoModifKey2Text(string strModificador)
        {
            // Keys not listed in the switch, including "0", fall through and return the empty
            // string.
            string strRegresa = "";
            switch (strModificador)
            {
                case "":
                    strRegresa = "Ninguno";
                    break;
                case "1":
                    strRegresa = "Opcional";
                    break;
                case "2":
                    strRegresa = "Intercambiable";
                    break;
                case "3":
                    strRegresa = "Seleccionable";
                    break;
            }
            return strRegresa;
        }

        /// <summary>
        /// Rewrites column 1 of the caller's table from label to key in place before saving. After
        /// the call, the caller's table holds "0" to "3", or "" for an unknown label, rather than
        /// the display text.
        /// </summary>
        public static bool SetModificadoresParaEdicion(string strCodPaq, DataTable dtblModificadores)
        {
            for (int i = 0; i < dtblModificadores.Rows.Count; i++)
            {
                dtblModificadores.Rows[i][1] = ConvertTipoModifText2Key(dtblModificadores.Rows[i][1].ToString());
            }
            return clsDAL.SetTblModificadoresParaEdicion(strCodPaq, dtblModificadores);
        }

        /// <summary>
        /// Convertir el modo de operacion de String a Variant.
        /// </summary>
        private static string ConvertTipoModifText2Key(string strModificador)
        {
            // The keys "0" to "3" equal the values of the modosOperacion enum. A label that
            // matches no case returns the empty string.
            string strRegresa = "";
            switch (strModificador)
            {
                case "Ninguno":
                    strRegresa = "0";
                    break;
                case "Opcional":
                    strRegresa = "1";
                    break;
                case "Intercambiable":
                    strRegresa = "2";
                    break;
                case "Seleccionable":
                    strRegresa = "3";
                    break;
            }
            return strRegresa;
        }


        /// <summary>
        /// Copies every ROW of the scratch modifier file into the database through
        /// clsDAL.GrabaModifComanda. A missing file returns false before any database call is made.
        /// </summary>
        public static bool GrabaModifComanda(string strNoMesa, string strNoComanda, string strNoCuenta, string strMesaAdj, string strNoFolio, string strPath)
        {
            // strPath is concatenated without a separator, so it must already end with one. The
            // same applies in every method here that builds this file name.
            string XmlPath = strPath + "modificadores.xml";

            XmlDocument arch = new XmlDocument();
            if (!System.IO.File.Exists(XmlPath)) return false;
            else arch.Load(XmlPath);

            string strCod1, strRenglon, strIngrediente, strModificable, strCantIng, strUM_Ing;
            bool blnLiga = true;

            // Each ROW must carry COD1_ART, NUM_REN, INGREDIENTE, MODIFICABLE, CANT_ING, TIPOMOD
            // and UND_ING. If any one is missing, the indexer returns null and reading its Value
            // throws.
            foreach (XmlNode nodo in arch.SelectNodes("//ROW"))
            {
                strCod1 = nodo.Attributes["COD1_ART"].Value.ToString();
                strRenglon = nodo.Attributes["NUM_REN"].Value.ToString();
                strIngrediente = nodo.Attributes["INGREDIENTE"].Value.ToString();
                strModificable = nodo.Attributes["MODIFICABLE"].Value.ToString();
                strCantIng = nodo.Attributes["CANT_ING"].Value.ToString();
                string strPorcion = nodo.Attributes["TIPOMOD"].Value.ToString();
                strUM_Ing = nodo.Attributes["UND_ING"].Value.ToString();

                //Grabar tabla
                if (!clsDAL.GrabaModifComanda(strNoMesa, strNoComanda, strNoCuenta, strNoFolio, strCod1, strMesaAdj, strRenglon,
                    strIngrediente, strModificable, strCantIng, strUM_Ing))
                {
                    // The loop stops at the first row the data layer refuses. Rows saved before it
                    // are handled by the cleanup below.
                    blnLiga = false;
                    break;
                }
            }

            if (!blnLiga)
            {
                // On failure, the data layer is asked to delete the rows stored under the same
                // mesa, comanda, cuenta and folio, with "1" passed as its last argument. The
                // method then reports false.
                clsDAL.BorraDatosModifComanda(strNoMesa, strNoComanda, strNoCuenta, strNoFolio, "1");
                return false;
            }
            // A file with no ROW elements also returns true, having made no database call.
            return true;
        }

        /// <summary>
        /// Returns the scratch rows as a string matrix, one row per ROW element in document order,
        /// with the column meaning noted on each assignment below.
        /// </summary>
        public static string[,] RegresaMatrizModificadores(string strPath)
        {

            string XmlPath = strPath + "modificadores.xml";

            XmlDocument arch = new XmlDocument();
            // With no file present, the caller gets a 1 × 6 array whose cells are all null instead
            // of an empty array.
            if (!System.IO.File.Exists(XmlPath)) return new string[1, 6];
            else arch.Load(XmlPath);
            // The matrix gets one row per ROW element and seven columns. SelectNodes runs again
            // for the loop on the same loaded document, so the count and the rows filled agree.
            string[,] strResultado = new string[arch.SelectNodes("//ROW").Count, 7];
            int i = 0;

            foreach (XmlNode nodo in arch.SelectNodes("//ROW"))
            {
                strResultado[i, 0 /* COD1_ART  */ ] = nodo.Attributes["COD1_ART"].Value.ToString();
                strResultado[i, 1 /* INGREDIENTE  */ ] = nodo.Attributes["INGREDIENTE"].Value.ToString();
                strResultado[i, 2 /* PORCION */ ] = nodo.Attributes["PORCION"].Value.ToString();
                strResultado[i, 3 /* CANT_ING */ ] = nodo.Attributes["CANT_ING"].Value.ToString();
                strResultado[i, 4 /* TIPOMOD */ ] = nodo.Attributes["TIPOMOD"].Value.ToString();
                strResultado[i, 5 /* NUM_REN */ ] = nodo.Attributes["NUM_REN"].Value.ToString();
                strResultado[i, 6 /* MODIFICABLE */ ] = nodo.Attributes["MODIFICABLE"].Value.ToString();
                // i advances once per node, so row i of the matrix is the i-th ROW in the file.
                i++;
            }
            return strResultado;
        }

        /// <summary>
        /// Elimina renglon de tblModifComanda en caso de cancelar el renglon al capturar en la comanda.
        /// </summary>
        /// <param name="intNoRenglon">Número del renglon cancelado.</param>
        /// <param name="strPath">Disco, carpeta, cocina.</param>
        /// <returns>True si la operación es exitosa.</returns>
        public static bool RenglonXMLEliminar(int intNoRenglon, string strPath)
        {
            string XmlPath = strPath + "modificadores.xml";

            XmlDocument arch = new XmlDocument();
            if (!System.IO.File.Exists(XmlPath))
            {
                // Returns false when there is no file, the same result as when the line number
                // matches nothing.
                return false;
            }
            else
            {
                arch.Load(XmlPath);
            }

            // blnExiste ends true if any row was removed or renumbered, and only then is the file
            // written back.
            bool blnExiste = false;
            // The rows are copied first: removing a node while SelectNodes is still being read would
            // end the walk there.
            foreach (XmlNode nodo in arch.SelectNodes("//ROW").Cast<XmlNode>().ToList())
            {
                // Every row of the cancelled line is removed, not just the first. Several rows can
                // share one NUM_REN, because RenglonXmlInsertar writes an ingredient and its
                // expanded components under the same line number.
                if (nodo.Attributes["NUM_REN"].Value.ToString() == intNoRenglon.ToString())
                {
                    nodo.ParentNode.RemoveChild(nodo);
                    blnExiste = true;
                }

                if (Convert.ToInt32(nodo.Attributes["NUM_REN"].Value.ToString()) > intNoRenglon)
                {
                    nodo.Attributes["NUM_REN"].Value = Convert.ToString(Convert.ToInt32(nodo.Attributes["NUM_REN"].Value.ToString()) - 1);
                    blnExiste = true;
                }
            }
            if (blnExiste)
            {
                // Saving overwrites the same file that was loaded.
                arch.Save(XmlPath);
                return true;
            }
            else
            {
                // False also covers a file whose line numbers are all below intNoRenglon; the file
                // is then left untouched.
                return false;
            }
        }

        /// <summary>
        /// Borra comodín de base de datos cuando el usuario cancela cada apunte antes de cerrar la cuenta
        /// </summary>
        /// <param name="path">Ubicación del archivo en base de datos</param>
        public static bool ArchivoXmlBorrarTodo(string path)
        {
            string XmlPath = path + "modificadores.xml";
            // File.Delete does not throw when the file itself is absent, so the method returns
            // true whether or not anything was deleted. Other IO errors, such as a missing
            // directory or a locked file, propagate as exceptions.
            System.IO.File.Delete(XmlPath);
            return true;
        }

        /// <summary>
        /// Adds one modifier row for order line strNoRenglon to the scratch file. When the
        /// ingredient is itself a package whose REC_BASE and REC_MODIF are both "0", it also adds
        /// one row per component of that package.
        /// </summary>
        public static void RenglonXmlInsertar(string strCodArt, string strNoRenglon, string strIngrediente, string strTipoMod, string strModificable, string strPorcion, string strCantIng, string strUnidad, string strPath)
        {
            //Modificar los Decimales
            strPorcion = string.Format("{0:0.0000}", Convert.ToDecimal(strPorcion));
            // Both amounts are normalised to four decimals, so "1.5" becomes "1.5000" and matches
            // the text of rows written earlier by the XPath comparisons below. Parsing and
            // formatting both follow the current culture, and a non-numeric value throws.
            strCantIng = string.Format("{0:0.0000}", Convert.ToDecimal(strCantIng));
            // An empty type is stored as NINGUNO, the same value given to expanded component rows.
            if (strTipoMod == "") strTipoMod = "NINGUNO";

            //Verificamos si es receta base
            DataTable dtblIsRecetaBase = ExecuteSearchQuery("SELECT REC_BASE FROM tblEncPaquetes WHERE COD1_PAQ = '" + EscaparSql(strCodArt) + "'");

            // If the article is a package whose REC_BASE is anything other than "0", the method
            // returns before touching the file, so no row is written. An article with no
            // tblEncPaquetes row carries on.
            if (dtblIsRecetaBase.Rows.Count > 0)
            {
                if (!dtblIsRecetaBase.Rows[0]["REC_BASE"].ToString().Equals("0"))
                {
                    return;
                }
            }

            DataTable dtblUnidad;

            // With no unit given, the article's unit whose EQV_UND is 1 is used. If no such unit
            // exists or its code is blank, strUnidad stays empty and is stored that way.
            if (strUnidad == "")
            {
                dtblUnidad = ExecuteSearchQuery("SELECT COD_UND FROM tblUndCosPreArt WHERE COD1_ART = '" + EscaparSql(strCodArt) + "' AND EQV_UND = 1");
                if (dtblUnidad.Rows.Count > 0)
                {
                    if (!dtblUnidad.Rows[0]["COD_UND"].ToString().Equals(""))
                    {
                        strUnidad = dtblUnidad.Rows[0]["COD_UND"].ToString();
                    }
                }
            }

            // The caller's strModificable is discarded. The flag is recomputed as "1" only when
            // the ingredient is a package with REC_MODIF other than 0.
            strModificable = "0";

            DataTable dtblModificable = ExecuteSearchQuery("SELECT COD1_PAQ FROM tblEncPaquetes WHERE COD1_PAQ = '" + EscaparSql(strIngrediente) + "' AND REC_MODIF <> 0"); //Verificamos sí es modificable
            if (dtblModificable.Rows.Count > 0)
            {
                strModificable = "1";
            }

            string strXmlPath = strPath + "modificadores.xml";

            XmlDocument arch = new XmlDocument();
            // A missing file starts as an empty tblModifComanda root held in memory. It reaches
            // disk only through the Save at the end.
            if (!System.IO.File.Exists(strXmlPath))
            {
                // aqui lo creamos
                // <tblModifComanda COD1_ART="" NUM_REN="" INGREDIENTE="" TIPOMOD="" MODIFICABLE="" PORCION="" CANT_ING="" UND_ING="" />
                arch.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" + "<tblModifComanda></tblModifComanda>");
            }
            else
            {
                arch.Load(strXmlPath);
            }

            XmlElement Elemento;
            XmlAttributeCollection AtributoColeccion;
            XmlAttribute Atributo1;
            XmlAttribute Atributo2;
            XmlAttribute Atributo3;
            XmlAttribute Atributo4;
            XmlAttribute Atributo5;
            XmlAttribute Atributo6;
            XmlAttribute Atributo7;

            // The first lookup skips the insert when an identical row already exists. The second
            // skips it too when a row matches on everything except PORCION. The same ingredient,
            // type and amount on one line is therefore never added twice, even with a different
            // portion.
            if (arch.SelectSingleNode("/tblModifComanda/ROW[@COD1_ART='" + strCodArt + "' and @NUM_REN='" + strNoRenglon + "' and @INGREDIENTE='" + strIngrediente + "' and @TIPOMOD='" + strTipoMod + "' and @MODIFICABLE='" + strModificable + "' and @PORCION='" + strPorcion + "' and @CANT_ING='" + strCantIng + "' and @UND_ING='" + strUnidad + "']") == null)
            {
                if (arch.SelectSingleNode("/tblModifComanda/ROW[@COD1_ART='" + strCodArt + "' and @NUM_REN='" + strNoRenglon + "' and @INGREDIENTE='" + strIngrediente + "' and @TIPOMOD='" + strTipoMod + "' and @MODIFICABLE='" + strModificable + "' and @CANT_ING='" + strCantIng + "' and @UND_ING='" + strUnidad + "']") == null)
                {
                    // The element is attached to the root before it is filled. Since it is the
                    // same object, the attributes set below still appear in the saved file.
                    Elemento = arch.CreateElement("ROW");

                    XmlNode root = arch.SelectSingleNode("/tblModifComanda");
                    root.AppendChild(Elemento);

                    // In a file built by this method, the root has no attributes, so each
                    // AtributoColeccion[...] lookup yields null. InsertBefore with a null
                    // reference appends, so the attributes end up in the order listed.
                    AtributoColeccion = arch.DocumentElement.Attributes;
                    Atributo1 = arch.CreateAttribute("COD1_ART");
                    Atributo2 = arch.CreateAttribute("NUM_REN");
                    Atributo3 = arch.CreateAttribute("INGREDIENTE");
                    Atributo4 = arch.CreateAttribute("TIPOMOD");
                    Atributo5 = arch.CreateAttribute("MODIFICABLE");
                    Atributo6 = arch.CreateAttribute("PORCION");
                    Atributo7 = arch.CreateAttribute("CANT_ING");
                    XmlAttribute Atributo8 = arch.CreateAttribute("UND_ING");

                    Atributo1.Value = strCodArt;
                    Atributo2.Value = strNoRenglon;
                    Atributo3.Value = strIngrediente;
                    Atributo4.Value = strTipoMod;
                    Atributo5.Value = strModificable;
                    Atributo6.Value = strPorcion;
                    Atributo7.Value = strCantIng;
                    Atributo8.Value = strUnidad;

                    Elemento.Attributes.InsertBefore(Atributo1, AtributoColeccion["COD1_ART"]);
                    Elemento.Attributes.InsertBefore(Atributo2, AtributoColeccion["NUM_REN"]);
                    Elemento.Attributes.InsertBefore(Atributo3, AtributoColeccion["INGREDIENTE"]);
                    Elemento.Attributes.InsertBefore(Atributo4, AtributoColeccion["TIPOMOD"]);
                    Elemento.Attributes.InsertBefore(Atributo5, AtributoColeccion["MODIFICABLE"]);
                    Elemento.Attributes.InsertBefore(Atributo6, AtributoColeccion["PORCION"]);
                    Elemento.Attributes.InsertBefore(Atributo7, AtributoColeccion["CANT_ING"]);
                    Elemento.Attributes.InsertBefore(Atributo8, AtributoColeccion["UND_ING"]);

                    // The ingredient is checked only after its own row has been added. When it is
                    // a package with REC_BASE and REC_MODIF both "0", each tblRenPaquetes
                    // component is written as an extra row under the same line number.
                    DataTable dtblCategoria = ExecuteSearchQuery("SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes WHERE COD1_PAQ = '" + EscaparSql(strIngrediente) + "'");

                    if (dtblCategoria.Rows.Count > 0)
                    {
                        if (dtblCategoria.Rows[0]["REC_BASE"].ToString().Equals("0") && dtblCategoria.Rows[0]["REC_MODIF"].ToString().Equals("0"))
                        {
                            DataTable dtblComponentes = ExecuteSearchQuery("SELECT * FROM tblRenPaquetes WHERE COD1_PAQ = '" + EscaparSql(strIngrediente) + "'");

                            foreach (DataRow renglon in dtblComponentes.Rows)
                            {
                                // The flag is reset for each component, so one modifiable
                                // component does not mark the ones after it.
                                strModificable = "0";
                                DataTable dtblModificable2 = ExecuteSearchQuery("SELECT COD1_PAQ FROM tblEncPaquetes WHERE COD1_PAQ = '" + EscaparSql(Convert.ToString(renglon["COD1_ART"])) + "' AND REC_MODIF <> 0"); //Verificamos sí es modificable

                                if (dtblModificable2.Rows.Count > 0)
                                {
                                    strModificable = "1";
                                }

                                XmlElement Elemento2 = arch.CreateElement("ROW");
                                XmlAttributeCollection AtributoColeccion2 = arch.DocumentElement.Attributes;
                                XmlAttribute Atributo12 = arch.CreateAttribute("COD1_ART");
                                XmlAttribute Atributo22 = arch.CreateAttribute("NUM_REN");
                                XmlAttribute Atributo32 = arch.CreateAttribute("INGREDIENTE");
                                XmlAttribute Atributo42 = arch.CreateAttribute("TIPOMOD");
                                XmlAttribute Atributo52 = arch.CreateAttribute("MODIFICABLE");
                                XmlAttribute Atributo62 = arch.CreateAttribute("PORCION");
                                XmlAttribute Atributo72 = arch.CreateAttribute("CANT_ING");
                                XmlAttribute Atributo82 = arch.CreateAttribute("UND_ING");

                                // In a component row, COD1_ART holds the ingredient's package
                                // code, which ties it to the ingredient row rather than to
                                // strCodArt.
                                Atributo12.Value = renglon["COD1_PAQ"].ToString();
                                Atributo22.Value = strNoRenglon;
                                Atributo32.Value = renglon["COD1_ART"].ToString();
                                Atributo42.Value = "NINGUNO";
                                Atributo52.Value = strModificable;
                                Atributo62.Value = strPorcion;
                                // The component quantity is the portion times the recipe's
                                // CAN_ART. For example, portion 2.0000 with CAN_ART 0.25 gives
                                // "0.5000", formatted like the other amounts.
                                Atributo72.Value = string.Format("{0:0.0000}", Convert.ToDecimal(strPorcion) * Convert.ToDecimal(renglon["CAN_ART"]));
                                // The unit comes from the recipe line, not from the EQV_UND lookup
                                // made for the main row.
                                Atributo82.Value = Convert.ToString(renglon["COD_UND"]);

                                Elemento2.Attributes.InsertBefore(Atributo12, AtributoColeccion2["COD1_ART"]);
                                Elemento2.Attributes.InsertBefore(Atributo22, AtributoColeccion2["NUM_REN"]);
                                Elemento2.Attributes.InsertBefore(Atributo32, AtributoColeccion2["INGREDIENTE"]);
                                Elemento2.Attributes.InsertBefore(Atributo42, AtributoColeccion2["TIPOMOD"]);
                                Elemento2.Attributes.InsertBefore(Atributo52, AtributoColeccion2["MODIFICABLE"]);
                                Elemento2.Attributes.InsertBefore(Atributo62, AtributoColeccion2["PORCION"]);
                                Elemento2.Attributes.InsertBefore(Atributo72, AtributoColeccion2["CANT_ING"]);
                                Elemento2.Attributes.InsertBefore(Atributo82, AtributoColeccion2["UND_ING"]);

                                // Unlike the main row, a component row is skipped only when all
                                // eight attributes match exactly.
                                if (arch.SelectSingleNode("/tblModifComanda/ROW[@COD1_ART='" + Atributo12.Value + "' and @NUM_REN='" + Atributo22.Value + "' and @INGREDIENTE='" + Atributo32.Value + "' and @TIPOMOD='" + Atributo42.Value + "' and @MODIFICABLE='" + Atributo52.Value + "' and @PORCION='" + Atributo62.Value + "' and @CANT_ING='" + Atributo72.Value + "' and @UND_ING='" + Atributo82.Value + "']") == null)
                                {
                                    root = arch.SelectSingleNode("/tblModifComanda");
                                    root.AppendChild(Elemento2);
                                }
                            }
                        }
                    }
                }
            }
            // The file is saved on every path except the early return, including when no row was
            // added. This creates the file on disk if it did not exist.
            arch.Save(strXmlPath);
        }


        /// <summary>
        /// Crear la lista de modificadores para incrementar, ignora los ingredientes o artículo que ya están en la lista seleccionable.
        /// Agrega nombre arttículo.
        /// </summary>
        public static DataTable GetIngredienteParaAgregarLista(string strCodArt)
        {
            // The data-layer result is returned unchanged; no placeholder names are added here,
            // unlike GetIngredientesParaAgregarLista.
            return clsDAL.GetTblCatArticulosParaAgregarLista(strCodArt);
        }

        /// <summary>
        /// Regresa el último número (COD_LISTA) de tblListasSeleccionables existente más 1.
        /// </summary>
        public static string GetIngredienteMaxCodLista()
        {
            // The text produced by the data layer is returned unchanged; no parsing or increment
            // happens in this layer.
            return clsDAL.GetIngredienteMaxCodLista();
        }

        /// <summary>
        /// Regresa el nombre de la lista seleccionable de tblListasSeleccionables.
        /// </summary>
        public static DataTable GetListaSeleccionableNombre(string strCodLista)
        {
            return clsDAL.GetTblListasSeleccionablesNombre(strCodLista);
        }

        /// <summary>
        /// Regresa toda la lista de ingredientes del modificador seleccionable para la edición.
        /// </summary>
        public static DataTable GetIngredientesParaAgregarLista(string strCodLista)
        {
            // Blank names in column 1 get the same "Código : … no encontrado" text as the other
            // list methods.
            DataTable tbl = clsDAL.GetTblListasSeleccionablesParaAgregarLista(strCodLista);
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                if (tbl.Rows[i][1].ToString() == "")
                {
                    tbl.Rows[i][1] = "Código : " + tbl.Rows[i][0].ToString() + " no encontrado";
                }
            }

            return tbl;
        }

        public static bool SetIngredientesAgregadosLista(string strCodLista, string strNomLista, DataTable dtblIngredientes)
        {
            // The table is passed on as it stands; unlike SetModificadoresParaEdicion, no column
            // is converted first.
            return clsDAL.SetIngredientesAgregadosLista(strCodLista, strNomLista, dtblIngredientes);
        }

        /// <summary>
        /// Eliminar de la lista seleccionable.
        /// </summary>
        public static bool DelListaIngredientes(string strCodLista)
        {
            // Returns the data layer's success flag as is.
            return clsDAL.DelTblListasSeleccionables(strCodLista);
        }

        /// <summary>
        /// Método para verificar si el artículo introducido en el componente XML es un ingrediente.
        /// </summary>
        public static bool EsIngrediente(string strClave)
        {
            bool blnRegresa = false;
            // COUNT always yields exactly one row. EsArticulo is 255 when the code is in
            // tblCatArticulos with ART_PAQ = 0 and has no tblEncPaquetes header, and 0 otherwise.
            // The LEFT JOIN with IS NULL keeps only articles without a header.
            string strSql = "SELECT IF(COUNT(COD1_ART)>0, 255, 0) AS EsArticulo FROM tblCatArticulos " +
            "LEFT JOIN tblEncPaquetes ON tblCatArticulos.COD1_ART = tblEncPaquetes.COD1_PAQ " +
            "WHERE tblCatArticulos.ART_PAQ = 0 AND tblEncPaquetes.COD1_PAQ IS NULL AND tblCatArticulos.COD1_ART = '" + EscaparSql(strClave) + "'";

            DataTable dtblEsArt = clsDAL.ExecuteSearchQuery(strSql);

            if (dtblEsArt.Rows.Count > 0)
            {
                // Convert.ToBoolean maps the numeric 255 to true and 0 to false.
                if (Convert.ToBoolean(dtblEsArt.Rows[0]["EsArticulo"]))
                {
                    blnRegresa = true;
                }
            }

            return blnRegresa;
        }

        /// <summary>
        /// Método para verificar si el paquete introducido es una receta, es decir que no exista un paquete en sus componentes.
        /// </summary>
        private static bool EsReceta(string strClave)
        {
            // blnVerificar starts true, so a package with no components counts as a recipe, and so
            // does a code with no header at all.
            bool blnRegresa = false; bool blnVerificar = true;

            // The package filter sits in the JOIN condition. With an inner join, this returns only
            // the component codes of strClave.
            string strSql = "SELECT COD1_ART FROM tblEncPaquetes " +
            "JOIN tblRenPaquetes ON tblEncPaquetes.COD1_PAQ = tblRenPaquetes.COD1_PAQ " +
            "AND tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

            DataTable dtblEsRenPaq = clsDAL.ExecuteSearchQuery(strSql);

            foreach (DataRow renglon in dtblEsRenPaq.Rows)
            {
                // One component that is not an ingredient, such as a nested package, is enough to
                // stop and answer false. Each component costs one EsIngrediente query.
                if (!EsIngrediente(Convert.ToString(renglon["COD1_ART"])))
                {
                    blnVerificar = false;
                    break;
                }
            }

            if (blnVerificar)
            {
                blnRegresa = true;
            }

            return blnRegresa;
        }

        /// <summary>
        /// Verifica si el articulo introducido es una receta base
        /// </summary>
        /// <param name="strClave">Código del artículo</param>
        /// <returns>bool</returns>
        public static bool EsReceta_Base(string strClave)
        {
            bool blnRegresa = false;
            // A code that passes EsReceta but has no tblEncPaquetes row still ends false, because
            // the flag query below returns no rows.
            if (EsReceta(strClave))
            {

                string strEsRecetaBase = "SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes " +
                "WHERE tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

                DataTable dtblEsRecetaBase = clsDAL.ExecuteSearchQuery(strEsRecetaBase);

                if (dtblEsRecetaBase.Rows.Count > 0)
                {
                    // A base recipe needs REC_BASE true and REC_MODIF false; the other three flag
                    // combinations return false.
                    if ((Convert.ToBoolean(dtblEsRecetaBase.Rows[0]["REC_BASE"]) == true) && (Convert.ToBoolean(dtblEsRecetaBase.Rows[0]["REC_MODIF"]) == false))
                    {
                        blnRegresa = true;
                    }
                }
            }
            return blnRegresa;
        }

        /// <summary>
        /// Same steps as EsReceta_Base, except that both flags must be false for the result to be
        /// true.
        /// </summary>
        public static bool EsReceta_Fija(string strClave)
        {
            bool blnRegresa = false;

            if (EsReceta(strClave))
            {

                string strEsRecetaFija = "SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes " +
                "WHERE tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

                DataTable dtblEsRecetaFija = clsDAL.ExecuteSearchQuery(strEsRecetaFija);

                if (dtblEsRecetaFija.Rows.Count > 0)
                {
                    if ((Convert.ToBoolean(dtblEsRecetaFija.Rows[0]["REC_BASE"]) == false) && (Convert.ToBoolean(dtblEsRecetaFija.Rows[0]["REC_MODIF"]) == false))
                    {
                        blnRegresa = true;
                    }
                }
            }
            return blnRegresa;
        }

        /// <summary>
        /// Método para verificar si ninguno de los componentes del paquete del XML existe
        /// en la tabla encPaquetes. Esto nos ayudará a poder verificar si es una receta
        /// modificable.
        /// </summary>
        private static bool NingunoDeSusComponentesExisteEnTblEncPaquetes(string strClave)
        {
            // Starts true, so a package with no components, or an unknown code, reports that none
            // of its components is a package.
            bool blnRegresa = true; bool blnCompPaq = false;

            string strNingunoComp = "SELECT COD1_ART FROM tblEncPaquetes " +
            "JOIN tblRenPaquetes ON tblEncPaquetes.COD1_PAQ = tblRenPaquetes.COD1_PAQ " +
            "AND tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

            DataTable dtblNingunoComp = clsDAL.ExecuteSearchQuery(strNingunoComp);

            foreach (DataRow renglon in dtblNingunoComp.Rows)
            {
                strNingunoComp = "SELECT COD1_PAQ FROM tblEncPaquetes WHERE tblEncPaquetes.COD1_PAQ = '"
                + EscaparSql(renglon["COD1_ART"].ToString()) + "'";

                DataTable dtblNingunoComp2 = clsDAL.ExecuteSearchQuery(strNingunoComp);

                // The first component found as a tblEncPaquetes header ends the scan, and the
                // method then returns false.
                if (dtblNingunoComp2.Rows.Count > 0)
                {
                    blnCompPaq = true;
                    break;
                }
            }

            if (blnCompPaq)
            {
                blnRegresa = false;
            }

            return blnRegresa;

        }


        /// <summary>
        /// A recipe counts as modifiable only when REC_BASE is false, REC_MODIF is true, and at
        /// least one component is listed for it in tblModificadores. Failing any step returns
        /// false.
        /// </summary>
        public static bool EsReceta_Modificable(string strClave)
        {
            bool blnEsRecetaModificable = false;
            if (EsReceta(strClave))
            {

                string strEsRecetaModificable = "SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes " +
                "WHERE tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

                DataTable dtblEsRecetaModificable = clsDAL.ExecuteSearchQuery(strEsRecetaModificable);

                if (dtblEsRecetaModificable.Rows.Count > 0)
                {
                    if ((Convert.ToBoolean(dtblEsRecetaModificable.Rows[0]["REC_BASE"]) == false) && (Convert.ToBoolean(dtblEsRecetaModificable.Rows[0]["REC_MODIF"]) == true))
                    {
                        // This check against tblModificadores is what separates a modifiable
                        // recipe from one that merely carries the REC_MODIF flag.
                        if (AlMenosUnoDeSusComponentesExisteEnTblModificadores(strClave))
                        {
                            blnEsRecetaModificable = true;
                        }
                    }
                }
            }
            return blnEsRecetaModificable;
        }


        /// <summary>
        /// Método para verificar si al menos uno de sus componentes del paquete del XML existan
        /// en la tabla modificadores. Esto nos ayudará a poder verificar si es una receta
        /// modificable.
        /// </summary>
        private static bool AlMenosUnoDeSusComponentesExisteEnTblModificadores(string strClave)
        {
            // Both flags start false, so a package with no components returns false.
            bool blnRegresa = false; bool blnCompModif = false;

            string strNingunoComp = "SELECT COD1_ART FROM tblEncPaquetes " +
            "JOIN tblRenPaquetes ON tblEncPaquetes.COD1_PAQ = tblRenPaquetes.COD1_PAQ " +
            "AND tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

            DataTable dtblNingunoComp = clsDAL.ExecuteSearchQuery(strNingunoComp);

            foreach (DataRow renglon in dtblNingunoComp.Rows)
            {
                // Each component is looked up under this package's COD_PAQ, so a modifier set up
                // for the same article in another package does not count. The ORDER BY has no
                // effect on the row count tested below.
                strNingunoComp = "SELECT COD_ART FROM tblModificadores WHERE tblModificadores.COD_PAQ = '" +
                EscaparSql(strClave) + "' AND tblModificadores.COD_ART = '" + EscaparSql(renglon["COD1_ART"].ToString()) +
                "' ORDER BY tblModificadores.ORDEN_MOD";

                DataTable dtblNingunoComp2 = clsDAL.ExecuteSearchQuery(strNingunoComp);

                if (dtblNingunoComp2.Rows.Count > 0)
                {
                    blnCompModif = true;
                    break;
                }
            }

            if (blnCompModif)
            {
                blnRegresa = true;
            }

            return blnRegresa;
        }

        /// <summary>
        /// Método para verificar si el paquete introducido es un combo.
        /// </summary>
        private static bool EsCombo(string strClave)
        {
            // Both flags start false, so a code with no tblEncPaquetes header is never a combo.
            bool blnRegresa = false; bool blnVerificar = false;

            string strVerificarCombo = "SELECT COD1_PAQ FROM tblEncPaquetes " +
            "WHERE tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

            DataTable dtblVerificarCombo = clsDAL.ExecuteSearchQuery(strVerificarCombo);

            if (dtblVerificarCombo.Rows.Count > 0)
            {
                // A combo is a package with at least one component that is itself a package
                // header. A package made only of plain articles is not a combo.
                if (!NingunoDeSusComponentesExisteEnTblEncPaquetes(strClave))
                {
                    blnVerificar = true;
                }
            }

            if (blnVerificar)
            {
                blnRegresa = true;
            }

            return blnRegresa;

        }

        /// <summary>
        /// Verifica si el paquete introducido es un combo fijo.
        /// </summary>
        /// <param name="strClave">Clavezuela del paquete.</param>
        public static bool EsCombo_Fijo(string strClave)
        {
            bool blnRegresa = false; bool blnVerificar = true;
            // A fixed combo needs EsCombo to pass and both of the combo's own flags to be false.
            if (EsCombo(strClave))
            {

                string strEsComboFijo = "SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes " +
                "WHERE tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

                DataTable dtblEsComboFijo = clsDAL.ExecuteSearchQuery(strEsComboFijo);
                if (dtblEsComboFijo.Rows.Count > 0)
                {
                    if ((Convert.ToBoolean(dtblEsComboFijo.Rows[0]["REC_BASE"]) == false) && (Convert.ToBoolean(dtblEsComboFijo.Rows[0]["REC_MODIF"]) == false))
                    {
                        blnRegresa = true;
                    }
                }
            }

            if (!blnVerificar)
            {
                blnRegresa = false;
            }

            return blnRegresa;
        }

        /// <summary>
        /// Método para verificar si al menos uno de componentes del paquete del articulo
        /// es modificable.
        /// </summary>
        private static bool NingunComponenteEsModificable(string strClave)
        {
            // Starts true, so components without a header row, and a package with no components,
            // leave the answer true.
            bool blnRegresa = true; bool blnVerificar = false;

            string strEsComboModificable2 = "SELECT COD1_ART " +
            "FROM tblEncPaquetes " +
            "JOIN tblRenPaquetes ON tblEncPaquetes.COD1_PAQ = tblRenPaquetes.COD1_PAQ " +
            "AND tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

            DataTable dtblEsComboModificable2 = clsDAL.ExecuteSearchQuery(strEsComboModificable2);

            foreach (DataRow renglon in dtblEsComboModificable2.Rows)
            {
                strEsComboModificable2 = "SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes " +
                "WHERE tblEncPaquetes.COD1_PAQ = '" +
                EscaparSql(renglon["COD1_ART"].ToString()) + "'";

                DataTable dtblEsComboModificable3 = clsDAL.ExecuteSearchQuery(strEsComboModificable2);

                if (dtblEsComboModificable3.Rows.Count > 0)
                {
                    // The first component with REC_BASE false and REC_MODIF true ends the scan,
                    // and the method then returns false.
                    if ((Convert.ToBoolean(dtblEsComboModificable3.Rows[0]["REC_BASE"]) == false) && (Convert.ToBoolean(dtblEsComboModificable3.Rows[0]["REC_MODIF"]) == true))
                    {
                        blnVerificar = true;
                        break;
                    }
                }
            }

            if (blnVerificar)
            {
                blnRegresa = false;
            }

            return blnRegresa;
        }

        /// <summary>
        /// Verifica si el articulo pasado por parámetro es un combo modificable.
        /// </summary>
        /// <param name="strClave">Código del artículo.</param>
        public static bool EsCombo_Modificable(string strClave)
        {
            bool blnEsComboModificable = false;

            // Only the combo's own flags are tested here. There is no tblModificadores check like
            // the one in EsReceta_Modificable.
            if (EsCombo(strClave))
            {

                string strEsComboModificable = "SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes " +
                "WHERE tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

                DataTable dtblEsComboModificable = clsDAL.ExecuteSearchQuery(strEsComboModificable);

                if (dtblEsComboModificable.Rows.Count > 0)
                {
                    if ((Convert.ToBoolean(dtblEsComboModificable.Rows[0]["REC_BASE"]) == false) && (Convert.ToBoolean(dtblEsComboModificable.Rows[0]["REC_MODIF"]) == true))
                    {
                        blnEsComboModificable = true;
                    }
                }
            }

            return blnEsComboModificable;
        }

        /// <summary>
        /// Verifica si el paquete pasado por parámetro es un paquete fijo.
        /// </summary>
        /// <param name="strClave">Código del paquete.</param>
        public static bool EsPaquete_Fijo(string strClave)
        {
            // A fixed package needs two things: no component with REC_BASE or REC_MODIF set, and
            // at least one component that is a combo. A package with no components fails the
            // second condition and returns false.
            bool blnEsPaqueteFijo = true; bool blnVerificarComp = true; bool blnEsCombo = false;

            string strEsPaqueteFijo = "SELECT COD1_ART FROM tblEncPaquetes " +
            "JOIN tblRenPaquetes ON tblEncPaquetes.COD1_PAQ = tblRenPaquetes.COD1_PAQ " +
            "AND tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

            DataTable dtblEsPaqueteFijo = clsDAL.ExecuteSearchQuery(strEsPaqueteFijo);

            foreach (DataRow renglon in dtblEsPaqueteFijo.Rows)
            {
                strEsPaqueteFijo = "SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes " +
                "WHERE tblEncPaquetes.COD1_PAQ = '" + EscaparSql(renglon["COD1_ART"].ToString())
                + "'";

                DataTable dtblEsPaqueteFijo2 = clsDAL.ExecuteSearchQuery(strEsPaqueteFijo);

                if (dtblEsPaqueteFijo2.Rows.Count > 0)
                {
                    // Components without a header row are skipped by this test, so plain articles
                    // do not stop a package from being fixed.
                    if (Convert.ToBoolean(dtblEsPaqueteFijo2.Rows[0]["REC_BASE"]) ||
                        Convert.ToBoolean(dtblEsPaqueteFijo2.Rows[0]["REC_MODIF"]))
                    {
                        blnVerificarComp = false;
                        break;
                    }
                }
            }

            if (blnVerificarComp)
            {
                foreach (DataRow renglon in dtblEsPaqueteFijo.Rows)
                {
                    // The combo search runs only when the flag test passed, and it reuses the
                    // component list from the first query.
                    if (EsCombo(renglon["COD1_ART"].ToString()))
                    {

                        strEsPaqueteFijo = "SELECT COD1_PAQ FROM tblEncPaquetes " +
                        "WHERE tblEncPaquetes.COD1_PAQ = '" +
                        EscaparSql(renglon["COD1_ART"].ToString()) + "'";

                        // EsCombo has already confirmed that the component has a header, so this
                        // query finds it and sets blnEsCombo.
                        DataTable dtblEsPaqueteFijo3 = clsDAL.ExecuteSearchQuery(strEsPaqueteFijo);

                        if (dtblEsPaqueteFijo3.Rows.Count > 0)
                        {
                            blnEsCombo = true;
                            break;
                        }
                    }
                }
            }

            if (!blnEsCombo)
            {
                blnEsPaqueteFijo = false;
            }

            if (!blnVerificarComp)
            {
                blnEsPaqueteFijo = false;
            }

            return blnEsPaqueteFijo;
        }

        /// <summary>
        /// Verifica si el paquete pasado por parámetro es un paquete modificable.
        /// </summary>
        /// <param name="strClave">Código del paquete.</param>
        public static bool EsPaquete_Modificable(string strClave)
        {
            // Three conditions are checked in order, each only when the previous ones held: some
            // component has REC_BASE false and REC_MODIF true, some component is a combo, and some
            // component is listed in tblModificadores under strClave. The result is true only when
            // all three hold.
            bool blnEsPaqueteModificable = false; bool blnVerificarComp = false;
            bool blnEsCombo = false; bool blnEsModificador = false;

            string strEsPaqueteModificable = "SELECT COD1_ART " +
            "FROM tblEncPaquetes " +
            "JOIN tblRenPaquetes ON tblEncPaquetes.COD1_PAQ = tblRenPaquetes.COD1_PAQ " +
            "AND tblEncPaquetes.COD1_PAQ = '" + EscaparSql(strClave) + "'";

            DataTable dtblEsPaqueteModificable = clsDAL.ExecuteSearchQuery(strEsPaqueteModificable);

            foreach (DataRow renglon in dtblEsPaqueteModificable.Rows)
            {
                strEsPaqueteModificable = "SELECT REC_BASE, REC_MODIF FROM tblEncPaquetes " +
                "WHERE tblEncPaquetes.COD1_PAQ = '" +
                EscaparSql(renglon["COD1_ART"].ToString()) + "'";

                DataTable dtblEsPaqueteModificable2 = clsDAL.ExecuteSearchQuery(strEsPaqueteModificable);

                if (dtblEsPaqueteModificable2.Rows.Count > 0)
                {
                    // Only the components' flags are tested here, not those of strClave itself.
                    if ((Convert.ToBoolean(dtblEsPaqueteModificable2.Rows[0]["REC_BASE"]) == false) &&
                        (Convert.ToBoolean(dtblEsPaqueteModificable2.Rows[0]["REC_MODIF"]) == true))
                    {
                        blnVerificarComp = true;
                        break;
                    }
                }
            }

            if (blnVerificarComp)
            {
                foreach (DataRow renglon in dtblEsPaqueteModificable.Rows)
                {
                    if (EsCombo(renglon["COD1_ART"].ToString()))
                    {

                        strEsPaqueteModificable = "SELECT COD1_PAQ FROM tblEncPaquetes " +
                        "WHERE tblEncPaquetes.COD1_PAQ = '" +
                        EscaparSql(renglon["COD1_ART"].ToString()) + "'";

                        DataTable dtblEsPaqueteModificable3 = clsDAL.ExecuteSearchQuery(strEsPaqueteModificable);

                        if (dtblEsPaqueteModificable3.Rows.Count > 0)
                        {
                            blnEsCombo = true;
                            break;
                        }
                    }
                }
            }

            if (blnVerificarComp)
            {
                if (blnEsCombo)
                {
                    foreach (DataRow renglon in dtblEsPaqueteModificable.Rows)
                    {
                        // Modifier rows are looked up by this package's code together with the
                        // component's code, as in
                        // AlMenosUnoDeSusComponentesExisteEnTblModificadores.
                        strEsPaqueteModificable = "SELECT COD_ART FROM tblModificadores " +
                        "WHERE COD_PAQ = '" + EscaparSql(strClave) + "' AND COD_ART = '" +
                        EscaparSql(renglon["COD1_ART"].ToString()) + "' ORDER BY ORDEN_MOD";

                        DataTable dtblEsPaqueteModificable4 = clsDAL.ExecuteSearchQuery(strEsPaqueteModificable);

                        if (dtblEsPaqueteModificable4.Rows.Count > 0)
                        {
                            blnEsModificador = true;
                            break;
                        }
                    }
                }
            }

            // All three conditions must hold; if any search found nothing, the false set at the
            // start stays.
            if (blnVerificarComp)
            {
                if (blnEsCombo)
                {
                    if (blnEsModificador)
                    {
                        blnEsPaqueteModificable = true;
                    }
                }
            }

            if (!blnVerificarComp)
            {
                blnEsPaqueteModificable = false;
            }

            return blnEsPaqueteModificable;

        }

        #endregion //clsBLL Methods

    } // Fin de la clase clsBLL.


    /// <summary>
    /// Enumerador para los modos de operación de los modificadores.
    /// </summary>
    public enum modosOperacion : byte
    {
        /// <summary>
        /// The numeric values equal the keys "0" to "3" that ConvertTipoModifText2Key produces and
        /// ConvertTipoModifKey2Text reads back.
        /// </summary>
        Ninguno = 0,
        Opcional = 1,
        Intercambiable = 2,
        Seleccionable = 3
    }

    #endregion  // clsBLL Declaration
}
