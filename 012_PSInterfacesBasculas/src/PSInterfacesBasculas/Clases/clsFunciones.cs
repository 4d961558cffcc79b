/*
 * Builds a TreeView of article groups and sub-groups, turns the user's checked sub-groups into a
 * grid of article codes, descriptions and list-1 prices, and writes that grid to scaleplu.dat as
 * quoted, pipe-separated lines. All database access goes through one clsBaseDatos instance.
 * ArchivoBerketM2 reads COD_GPO, which only sArticulosFiltrados sets, so sArticulosFiltrados must
 * run first on the same instance with at least one checked sub-group. The grid columns that
 * sArticulosFiltrados fills (code, then description) are the ones ArchivoBerketM2 reads by
 * position.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using PSInterfacesBasculas.BaseDatos;
using PS_VariablesGlobales;
using System.IO;

namespace PSInterfacesBasculas.Clases
{
    class clsFunciones
    {
        /// <summary>
        /// Every query in this class goes through this object, and each call opens and closes its
        /// own connection.
        /// </summary>
        clsBaseDatos bdFunciones = new clsBaseDatos();

        /// <summary>
        /// Holds the group code from the Name of the first checked parent node. sArticulosFiltrados
        /// sets it, and ArchivoBerketM2 writes it as field A of each line. It stays null until
        /// sArticulosFiltrados finds a checked sub-group.
        /// </summary>
        string COD_GPO;

        /// <summary>
        /// Appends one parent node per row of tblAgrupacionArt (Name = COD_GPO, Text = DES_GPO)
        /// with one unchecked child per sub-group (Name = COD_AGR, Text = DES_AGR). The tree is not
        /// cleared first, so calling this twice duplicates the nodes.
        /// </summary>
        public void ArbolAAgupaciones(TreeView arbol)
        {
            string cmdAgrup = "SELECT * FROM tblAgrupacionArt";
            string cmdGrupo = "SELECT * FROM tblCatAgrupacionArt WHERE COD_GPO = ";
            DataTable dtAgrupaciones, dtGrupos, dtBloqueado;
            TreeNode tvNodoPadre, tvNodoHijo;
            string ta_agr = "";

            int ExisteGrupos = 0;

            dtAgrupaciones = bdFunciones.dtBusca(cmdAgrup);
            for (int i = 0; i < dtAgrupaciones.Rows.Count; i++)
            {
                // Groups with no rows in tblCatAgrupacionArt get no parent node at all. A group
                // whose only sub-group is later excluded still gets a parent node, but with no
                // children.
                ExisteGrupos = Convert.ToInt32(bdFunciones.sBusca("SELECT COUNT(COD_AGR) FROM tblCatAgrupacionArt WHERE COD_GPO = "
                                                                  + Convert.ToInt32(dtAgrupaciones.Rows[i]["COD_GPO"])));
                if (ExisteGrupos > 0)
                {
                    tvNodoPadre = new TreeNode();
                    int cod_agr;
                    tvNodoPadre.Text = dtAgrupaciones.Rows[i]["DES_GPO"].ToString();
                    cod_agr = Convert.ToInt32(dtAgrupaciones.Rows[i]["COD_GPO"]);
                    tvNodoPadre.Name = dtAgrupaciones.Rows[i]["COD_GPO"].ToString();

                    // TA_AGR is read again for every group. Null, empty or "0" means no sub-group
                    // is left out.
                    ta_agr = bdFunciones.sBusca("SELECT TA_AGR FROM tblParametrosGenerales");
                    if (ta_agr != null && ta_agr != "" && ta_agr != "0")
                    {
                        // If no article uses the TA_AGR code, dtBloqueado is empty and no sub-group
                        // is left out.
                        dtBloqueado = bdFunciones.dtBusca("SELECT DISTINCT(COD_AGR) FROM tblGpoArticulos WHERE COD_AGR =" + Convert.ToInt16(ta_agr));
                        // If some article uses the TA_AGR sub-group, that sub-group is excluded
                        // under every group. Example: TA_AGR = 7, tblGpoArticulos has COD_AGR 7
                        // and the group is 3, so the query becomes "... WHERE COD_GPO = 3 AND
                        // (COD_AGR <> 7)". Convert.ToInt16 throws if TA_AGR is not a number in
                        // Int16 range.
                        dtGrupos = bdFunciones.dtBusca(cmdGrupo + cod_agr + (dtBloqueado.Rows.Count == 0 ? "" : " AND (COD_AGR <> " + Convert.ToInt16(dtBloqueado.Rows[0]["COD_AGR"].ToString()) + ")"));
                    }
                    else
                    {
                        dtGrupos = bdFunciones.dtBusca(cmdGrupo + cod_agr);
                    }
                    
                    if (dtGrupos.Rows.Count != 0)
                    {
                        for (int j = 0; j < dtGrupos.Rows.Count; j++)
                        {
                            tvNodoHijo = new TreeNode();
                            // Only rows whose COD_GPO equals the parent's code become children of
                            // this parent.
                            if (Convert.ToInt32(dtGrupos.Rows[j]["COD_GPO"]) == cod_agr)
                            {
                                tvNodoHijo.Text = dtGrupos.Rows[j]["DES_AGR"].ToString();
                                tvNodoHijo.Checked = false;
                                tvNodoHijo.Name = dtGrupos.Rows[j]["COD_AGR"].ToString();
                                tvNodoPadre.Nodes.Add(tvNodoHijo);
                            }
                        }
                    }
                    tvNodoPadre.Checked = false;
                    tvNodoPadre.ExpandAll();
                    tvNodoPadre.Name = dtAgrupaciones.Rows[i]["COD_GPO"].ToString();
                    arbol.Nodes.Add(tvNodoPadre);
                }
            }
        }


        /// <summary>
        /// Opens the search dialog on non-service articles and returns the code the user picks. A
        /// non-empty text is matched anywhere in DES1_ART. Access (handler 2) uses * as the
        /// wildcard and the others use %. Single quotes are doubled, so O'Neil becomes '%O''Neil%'.
        /// An empty text lists every eligible article.
        /// </summary>
        internal string sCuadroBusquedaArticulo(string articulo)
        {
            string sCodigo = "";

            if (articulo.Length>0)
            {
                if (Globales.bytManejadorBD == 2)
                {
                    // *  Manejador access
                    articulo = "'*" + articulo.Replace("'", "''") + "*'";
                }
                else
                {
                    // %  Manejador SQl o MySQL
                    articulo = "'%" + articulo.Replace("'", "''") + "%'";
                }
                // The three fixed codes VTADIA, DEPURADO and PSECOMISION are never offered, and
                // results are ordered by code.
                sCodigo = bdFunciones.sCuadroBusca("SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' FROM tblCatArticulos WHERE DES1_ART LIKE "+ articulo +"  AND (ES_SERVICIO = 0) AND (COD1_ART NOT IN('VTADIA','DEPURADO','PSECOMISION')) ORDER BY COD1_ART");
            }
            else
            {
                sCodigo = bdFunciones.sCuadroBusca("SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' FROM tblCatArticulos WHERE (ES_SERVICIO = 0) AND (COD1_ART NOT IN('VTADIA','DEPURADO','PSECOMISION')) ORDER BY COD1_ART");
            }
            return sCodigo;
        }



        /// <summary>
        /// Muestra los articulos acorde el arbol agupaciones
        /// </summary>
        /// <param name="twArticulos">Treeview con los nodos Padres e Hijos</param>
        /// <param name="dgwArticulos">DataGridView para mostrar los articulos</param>
        /// <param name="del">Articulo inicial</param>
        /// <param name="al">Artículo final</param>
        /// <param name="barra">ProgressBar de estatus</param>
        public   string sArticulosFiltrados(TreeView twArticulos, DataGridView dgwArticulos, string del, string al, ProgressBar barra)
        {
            //Creo y agrego las colmunas 
            DataTable arbol = new DataTable();
            // This table collects one row (COD_GPO, COD_AGR) per checked child of a checked
            // parent. A checked child under an unchecked parent is ignored. Example: parent 3
            // checked with children 10 and 12 checked gives rows (3,10) and (3,12).
            arbol.Columns.Add("COD_GPO");
            arbol.Columns.Add("COD_AGR");
            // The bar is set to fixed milestones (20, 48, 75, 100). PerformStep then moves it on
            // by the bar's own Step from each milestone.
            barra.Value = 20;
            barra.PerformStep();
            int fila = 0;
            TreeNode Nodo, Hijo, Padre;
            DataRow dtTemp;
            DataTable dtGrupos;
            for (int i = 0; i < twArticulos.Nodes.Count; i++)
            {
                Padre = (TreeNode)twArticulos.Nodes[i];
                // Parents are considered only when checked themselves, whatever their children's
                // state.
                if (Padre.Checked == true)
                {
                    Nodo = new TreeNode();
                    Nodo.Text = Padre.Text;
                    Nodo.Name = Padre.Name;
                    if (Padre.GetNodeCount(false) != 0)
                    {
                        foreach (TreeNode Hijo1 in Padre.Nodes)
                        {
                            if (Hijo1.Checked == true)
                            {
                                //Agrego filas al datatable arbol
                                arbol.Rows.Add();
                                // fila always equals the index of the row just added, because rows
                                // are only added here.
                                dtTemp = arbol.Rows[fila];
                                dtTemp["COD_GPO"] = Nodo.Name;
                                
                                Hijo = new TreeNode();
                                Hijo.Text = Hijo1.Text;
                                Hijo.Name = Hijo1.Name;
                                dtTemp["COD_AGR"] = Hijo.Name;
                                Nodo.Nodes.Add(Hijo);
                                //Sumo centinela para el ciclo "for"
                                fila++;
                            }
                        }
                    }                    
                }
            }
         
            barra.Value = 48;
            barra.Refresh();
            //Creo datatable para inicializar tabla transitoria con información general de artículos.
            DataTable dtArticulos = new DataTable();


            //Agrego columnas al datatable dtArticulos
            dtArticulos.Columns.Add("COD1_ART");

            int i1 = 0;
            if (arbol.Rows.Count != 0)
            {
                // Only the first checked group is kept for the file.
                COD_GPO = arbol.Rows[0]["COD_GPO"].ToString();
                // Distinct (group, sub-group) pairs, so each pair is queried once even if it was
                // collected more than once.
                DataTable dtConfigurados = arbol.DefaultView.ToTable(true, "COD_GPO", "COD_AGR");
                for (int j = 0; j < dtConfigurados.Rows.Count; j++)
                {
                    // Article codes for one pair, without the three fixed codes that the search
                    // dialog also hides.
                    dtGrupos = bdFunciones.dtBusca("SELECT COD1_ART FROM tblGpoArticulos WHERE (COD1_ART NOT IN('VTADIA','DEPURADO','PSECOMISION')) AND COD_GPO = "
                                                    + Convert.ToInt32(dtConfigurados.Rows[j]["COD_GPO"]) + " AND COD_AGR = "
                                                    + Convert.ToInt32(dtConfigurados.Rows[j]["COD_AGR"]));
                    for (int i = 0; i < dtGrupos.Rows.Count; i++)
                    {
                        // Each code costs one more query. It is kept only when ES_SERVICIO comes
                        // back exactly as the text "0", so service articles and anything else
                        // returning other text are dropped.
                        if (bdFunciones.sBusca("SELECT ES_SERVICIO FROM tblCatArticulos WHERE COD1_ART='" + dtGrupos.Rows[i]["COD1_ART"].ToString().Replace("'", "''") + "'") == "0")
                        {
                            dtArticulos.Rows.Add();
                            // i1 tracks the index of the row just added to dtArticulos.
                            DataRow dtRow1 = dtArticulos.Rows[i1], dtRow2 = dtGrupos.Rows[i];
                            dtRow1["COD1_ART"] = dtRow2["COD1_ART"];
                            i1++;
                        }
                    }
                }
            }
            barra.Value = 75;
            barra.PerformStep();
            DataView dv1 = dtArticulos.DefaultView;
            // Removes duplicates, so an article that belongs to several checked sub-groups appears
            // once.
            DataTable dtUnico = dv1.ToTable(true, "COD1_ART");
            DataTable dtVariosRegistros = new DataTable();
            //Hago la validación de comparación de datos
            if (del != "" && al != "")
            {
                // The range is applied only when both bounds are given. Bounds are inclusive and
                // compared as text, not numbers. Example: del "100" and al "200" keep "150" and
                // also "1000", because "1000" sorts between them.
                DataRow[] validacion = dtUnico.Select("COD1_ART >='" + del.Replace("'", "''") + "' AND COD1_ART <='" + al.Replace("'", "''") + "'");
                // The column is added first so that the grid loop still finds an empty table with
                // COD1_ART when nothing matches.
                dtVariosRegistros.Columns.Add("COD1_ART");
                // CopyToDataTable throws on an empty set of rows, so it is only called when at
                // least one row matched.
                if (validacion.Length > 0)
                {
                    //Convierto validación en un "DataTable"
                    dtVariosRegistros = validacion.CopyToDataTable();
                }
            }
            else
            {
                dtVariosRegistros = dtUnico;
            }
            //Agrego al grid los articulos filtrados
            for (int i = 0; i < dtVariosRegistros.Rows.Count; i++)
            {             
                // Cells are written through index i, which points at the added row only when the
                // grid starts with no data rows.
                dgwArticulos.Rows.Add();
                dgwArticulos.Rows[i].Cells["c1"].Value = dtVariosRegistros.Rows[i]["COD1_ART"].ToString();
                // Description and price (PRE_IVA of price list 1) are fetched one query per
                // article.
                dgwArticulos.Rows[i].Cells["c2"].Value = bdFunciones.sBusca("SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='" + dtVariosRegistros.Rows[i]["COD1_ART"].ToString().Replace("'", "''") + "';");
                dgwArticulos.Rows[i].Cells["c3"].Value = bdFunciones.sBusca("SELECT PRE_IVA FROM tblPrecios WHERE COD_LISTA = 1 AND COD1_ART='" + dtVariosRegistros.Rows[i]["COD1_ART"].ToString().Replace("'", "''") + "';");

            }
            barra.Value = 100;
            barra.PerformStep();
            // Returns the grid's row count as text, for display by the caller.
            return dgwArticulos.Rows.Count.ToString();
        }

        


        /// <summary>
        /// Writes one line per grid row to Temp\scaleplu.dat under the startup folder. If the file
        /// already exists, Yes appends, No deletes and rewrites, and Cancel writes nothing. The
        /// Temp folder must already exist, because FileStream does not create directories. iAccion
        /// is written as the first field, and Truncar and Excluir decide how codes longer than five
        /// characters are handled.
        /// </summary>
        public void ArchivoBerketM2(DataGridView dgvArticulos, int iAccion, bool Truncar, bool Excluir)
        {           
            string cRenglon = Path.Combine(Application.StartupPath, "Temp", "scaleplu.dat");
            // Joining fields with quote-pipe-quote and wrapping the whole line in single quotes
            // gives lines shaped like '1'|'3'|'42'|'2800042000000'|'Queso'|'1'|'001250'|'0'.
            string l = "'|'";
            string RengTemp = "";
            string cLlaveArticulo1 = "";
            string cLlaveArticulo2 = "";
            double price;
            string temp = "";
            string a="", b="", c="";
            string cLlaveArticulo = "";
            bool esMayorA = false;
           

            //Creando archivo de texto.
            if (File.Exists(cRenglon))
            {
                DialogResult respuesta = MessageBox.Show("El archivo ya existe, ¿Deseas agregar los artículos al archivo?", "Artículos", MessageBoxButtons.YesNoCancel,  MessageBoxIcon.Question);
                if (respuesta == DialogResult.Yes)
                {
                    using (FileStream input = new FileStream(cRenglon, FileMode.OpenOrCreate))
                    {
                        // Moves to the end of the file so existing lines are kept.
                        input.Position = input.Length;

                        //Primero agregamos un salto de linea
                        input.Write(System.Text.Encoding.ASCII.GetBytes("\r\n"), 0, "\r\n".Length);

                        for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                        {
                            // Cells 0 and 1 are read by position as code and description. A null
                            // cell value would throw on ToString.
                            cLlaveArticulo = dgvArticulos.Rows[i].Cells[0].Value.ToString();
                            a = COD_GPO; //A: Descripción del grupo debe ser a de: grupo que seleccione el usuario para buscar artículos
                            c = dgvArticulos.Rows[i].Cells[1].Value.ToString();

                            if (a.Length > 35)
                            {
                                // Field A is cut to at most 35 characters.
                                a = a.Substring(0, 35);
                            }
                            //B indica si el artículo es pesado [1] o no [2]
                            b = bdFunciones.sBusca("SELECT PESA_UND FROM tblCatUnidades INNER JOIN tblUndCosPreArt "
                                                   + "ON tblUndCosPreArt.COD_UND = tblCatUnidades.COD_UND "
                                                   + "WHERE tblUndCosPreArt.COD1_ART='" + cLlaveArticulo.Replace("'", "''") + "' AND tblUndCosPreArt.EQV_UND=1;");
                            // PESA_UND comes from the unit whose EQV_UND is 1. The text "0" maps
                            // to 2 and any other text maps to 1.
                            if (b != "0")
                                b = "1";
                            else
                                b = "2";

                            //PRECIO de venta del articulo
                            temp = bdFunciones.sBusca("SELECT PRE_IVA FROM tblPrecios WHERE COD1_ART='" + cLlaveArticulo.Replace("'", "''") + "' AND COD_LISTA=1;");
                            if (temp == "")
                                price = 0;
                            else
                                price = Convert.ToDouble(temp);

                            Math.Round(price, 2);
                            // The price goes out in hundredths and is then formatted as "000000".
                            // For example, 12.5 becomes 1250 and is written "001250". Prices of
                            // 10000 or more produce more than six digits, because the format only
                            // pads.
                            price = price * 100;
                            // Codes of five characters or fewer are zero-padded to five for the
                            // barcode only; field 3 keeps the unpadded code, so "42" gives barcode
                            // 2800042000000. Longer codes are skipped when Excluir is set. With
                            // Truncar they are cut to five in both fields, so "ABCDEFG" gives
                            // ABCDE and 28ABCDE000000. With neither flag they are kept whole,
                            // which makes the barcode longer.
                            if (cLlaveArticulo.Length > 5)
                            {
                                if (Excluir)
                                {
                                    esMayorA = true;
                                }
                                else
                                {
                                    esMayorA = false;
                                    if (Truncar)    //Tomar los primeros cinco caracteres
                                    {
                                        cLlaveArticulo = cLlaveArticulo.Substring(0, 5);
                                        cLlaveArticulo1 = cLlaveArticulo;                                                                               
                                    }
                                    else
                                    {
                                        cLlaveArticulo1 = cLlaveArticulo;                                        
                                    }
                                }
                            }
                            else
                            {
                                esMayorA = false;
                                cLlaveArticulo1 = cLlaveArticulo;
                                for (int s1 = cLlaveArticulo.Length; s1 < 5; s1++)
                                    cLlaveArticulo1 = "0" + cLlaveArticulo1;
                            }

                            // The barcode is always "28", then the key, then six zeros.
                            cLlaveArticulo2 = "28" + cLlaveArticulo1 + "000000";

                            if (!esMayorA)
                            {
                                // A: Descripción del grupo debe ser a de: grupo que seleccione el usuario para buscar artículos
                                //B: Indica si el articulo es pesado [1] o no [2]
                                //C: Precio del articulo (Es formato entero y se mandan dos decimales más sin punto de separador)
                                //cLlaveArticulo e cLlaveArticulo2: Es el codigo de barras del articulo, ya que no lo tenemos lo hacemos apartir de cLlaveArticulo
                                RengTemp = "'" + iAccion.ToString() + l + a + l + cLlaveArticulo + l + cLlaveArticulo2 + l + c + l + b + l + price.ToString("000000") + l + "0'";
                                                                
                                // Encoding.ASCII writes one byte per character and replaces
                                // non-ASCII characters with '?', so "Café" is written as "Caf?".
                                input.Write(System.Text.Encoding.ASCII.GetBytes(RengTemp), 0, RengTemp.Length);
                                input.Write(System.Text.Encoding.ASCII.GetBytes("\r\n"), 0, "\r\n".Length);
                            }
                        }
                    }
                }
                else if (respuesta == DialogResult.No)
                {
                    // The rewrite branch starts from an empty file with no leading line break. Its
                    // per-row steps are the same as in the append branch.
                    File.Delete(cRenglon);//Eliminando archivo existente.
                    using (FileStream input = new FileStream(cRenglon, FileMode.Create))
                    {
                        for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                        {
                            cLlaveArticulo = dgvArticulos.Rows[i].Cells[0].Value.ToString();//Codigo de artículo
                            a = COD_GPO; //A: Descripción del grupo debe ser a de: grupo que seleccione el usuario para buscar artículos
                            c = dgvArticulos.Rows[i].Cells[1].Value.ToString();

                            if (a.Length > 35)
                            {
                                a = a.Substring(0, 35);
                            }
                            //B indica si el artículo es pesado [1] o no [2]
                            b = bdFunciones.sBusca("SELECT PESA_UND FROM tblCatUnidades INNER JOIN tblUndCosPreArt "
                                                   + "ON tblUndCosPreArt.COD_UND = tblCatUnidades.COD_UND "
                                                   + "WHERE tblUndCosPreArt.COD1_ART='" + cLlaveArticulo.Replace("'", "''") + "' AND tblUndCosPreArt.EQV_UND=1;");
                            if (b != "0")
                                b = "1";
                            else
                                b = "2";

                            //PRECIO de venta del articulo
                            temp = bdFunciones.sBusca("SELECT PRE_IVA FROM tblPrecios WHERE COD1_ART='" + cLlaveArticulo.Replace("'", "''") + "' AND COD_LISTA=1;");
                            if (temp == "")
                                price = 0;
                            else
                                price = Convert.ToDouble(temp);

                            Math.Round(price, 2);
                            price = price * 100;
                            if (cLlaveArticulo.Length > 5)
                            {
                                if (Excluir)
                                {
                                    esMayorA = true;
                                }
                                else
                                {
                                    esMayorA = false;
                                    if (Truncar)    //Tomar los primeros cinco caracteres
                                    {
                                        cLlaveArticulo = cLlaveArticulo.Substring(0, 5);
                                        cLlaveArticulo1 = cLlaveArticulo;
                                    }
                                    else
                                    {
                                        cLlaveArticulo1 = cLlaveArticulo;
                                    }
                                }
                            }
                            else
                            {
                                esMayorA = false;
                                cLlaveArticulo1 = cLlaveArticulo;
                                for (int s1 = cLlaveArticulo.Length; s1 < 5; s1++)
                                    cLlaveArticulo1 = "0" + cLlaveArticulo1;
                            }

                            cLlaveArticulo2 = "28" + cLlaveArticulo1 + "000000";

                            if (!esMayorA)
                            {
                                // A: Descripción del grupo debe ser a de: grupo que seleccione el usuario para buscar artículos
                                //B: Indica si el articulo es pesado [1] o no [2]
                                //C: Precio del articulo (Es formato entero y se mandan dos decimales más sin punto de separador)
                                //cLlaveArticulo e cLlaveArticulo2: Es el codigo de barras del articulo, ya que no lo tenemos lo hacemos apartir de cLlaveArticulo
                                RengTemp = "'" + iAccion.ToString() + l + a + l + cLlaveArticulo + l + cLlaveArticulo2 + l + c + l + b + l + price.ToString("000000") + l + "0'";

                                input.Write(System.Text.Encoding.ASCII.GetBytes(RengTemp), 0, RengTemp.Length);
                                input.Write(System.Text.Encoding.ASCII.GetBytes("\r\n"), 0, "\r\n".Length);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no existing file, it is created without a prompt and filled with the same
                // per-row steps.
                using (FileStream input = new FileStream(cRenglon, FileMode.Create))
                {
                    for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                    {
                        cLlaveArticulo = dgvArticulos.Rows[i].Cells[0].Value.ToString();
                        a = COD_GPO; //A: Descripción del grupo debe ser a de: grupo que seleccione el usuario para buscar artículos
                        c = dgvArticulos.Rows[i].Cells[1].Value.ToString();

                        if (a.Length > 35)
                        {
                            a = a.Substring(0, 35);
                        }
                        //B indica si el artículo es pesado [1] o no [2]
                        b = bdFunciones.sBusca("SELECT PESA_UND FROM tblCatUnidades INNER JOIN tblUndCosPreArt "
                                               + "ON tblUndCosPreArt.COD_UND = tblCatUnidades.COD_UND "
                                               + "WHERE tblUndCosPreArt.COD1_ART='" + cLlaveArticulo.Replace("'", "''") + "' AND tblUndCosPreArt.EQV_UND=1;");
                        if (b != "0")
                            b = "1";
                        else
                            b = "2";

                        //PRECIO de venta del articulo
                        temp = bdFunciones.sBusca("SELECT PRE_IVA FROM tblPrecios WHERE COD1_ART='" + cLlaveArticulo.Replace("'", "''") + "' AND COD_LISTA=1;");
                        if (temp == "")
                            price = 0;
                        else
                            price = Convert.ToDouble(temp);

                        Math.Round(price, 2);
                        price = price * 100;
                        if (cLlaveArticulo.Length > 5)
                        {
                            if (Excluir)
                            {
                                esMayorA = true;
                            }
                            else
                            {
                                esMayorA = false;
                                if (Truncar)    //Tomar los primeros cinco caracteres
                                {
                                    cLlaveArticulo = cLlaveArticulo.Substring(0, 5);
                                    cLlaveArticulo1 = cLlaveArticulo;
                                }
                                else
                                {
                                    cLlaveArticulo1 = cLlaveArticulo;
                                }
                            }
                        }
                        else
                        {
                            esMayorA = false;
                            cLlaveArticulo1 = cLlaveArticulo;
                            for (int s1 = cLlaveArticulo.Length; s1 < 5; s1++)
                                cLlaveArticulo1 = "0" + cLlaveArticulo1;
                        }

                        cLlaveArticulo2 = "28" + cLlaveArticulo1 + "000000";

                        if (!esMayorA)
                        {
                            // A: Descripción del grupo debe ser a de: grupo que seleccione el usuario para buscar artículos
                            //B: Indica si el articulo es pesado [1] o no [2]
                            //C: Precio del articulo (Es formato entero y se mandan dos decimales más sin punto de separador)
                            //cLlaveArticulo e cLlaveArticulo2: Es el codigo de barras del articulo, ya que no lo tenemos lo hacemos apartir de cLlaveArticulo
                            RengTemp = "'" + iAccion.ToString() + l + a + l + cLlaveArticulo + l + cLlaveArticulo2 + l + c + l + b + l + price.ToString("000000") + l + "0'";

                            input.Write(System.Text.Encoding.ASCII.GetBytes(RengTemp), 0, RengTemp.Length);
                            input.Write(System.Text.Encoding.ASCII.GetBytes("\r\n"), 0, "\r\n".Length);
                        }
                    }
                }
            }
            
            // The message shows the full path of the file.
            MessageBox.Show("Archivo linto en: " + cRenglon, "Archivo", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }


    }
}
