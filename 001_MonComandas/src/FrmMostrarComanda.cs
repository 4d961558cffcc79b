using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MonComandas
{
    public partial class FrmMostrarComanda : Form
    {
        /// <summary>
        /// Monitor form that supplies the current folio, the button list with each ticket's text,
        /// the area filter and the navigation calls used throughout this form.
        /// </summary>
        public FrmMonitorComandas frm_parent;
        /// <summary>
        /// Cleared just before the confirmation dialog opens, so the order is deleted only if the
        /// flag is true again after ShowDialog returns; the dialog receives this form.
        /// </summary>
        public bool bCerrarComanda;

        public FrmMostrarComanda(FrmMonitorComandas frmparent)
        {
            InitializeComponent();
            frm_parent = frmparent;
            // Descripcion (column 3) wraps, and rows auto-size to their cells, so a description
            // with a comment added after a newline grows its row instead of being cut at the
            // template height.
            dgridviewComanda.Columns[3].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgridviewComanda.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        }

        /// <summary>
        /// Set to the clicked row just before the ingredients dialog opens; stays -1 until a "ver"
        /// cell is clicked.
        /// </summary>
        public int iRowIndexSelected = -1;

        #region Eventos

        private void FrmMostrarComanda_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " - Número :: [  " + frm_parent.strFolioActual.ToString() + "  ]";
            // The parent's first control must be a SplitContainer or the cast throws. When the
            // splitter sits within 20 pixels of the container width (width 1000, distance 990 >
            // 980), the centred 800x500 layout with the formMostrar1 keys is used; otherwise the
            // tall right-edge layout with the formMostrar2 keys.
            SplitContainer scontainer = (SplitContainer)frm_parent.Controls[0];
            if (scontainer.SplitterDistance > scontainer.Width - 20)
            {
                this.StartPosition = FormStartPosition.CenterScreen;
                this.Size = new Size(800, 500);
                this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
                this.MinimumSize = new Size(800, 500);
                // Saved settings, if any, override the size and position computed just above.
                ubicarFormaSegunConfiguracionGuardada("formMostrar1");
            }
            else
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Size = new Size(600, Screen.PrimaryScreen.WorkingArea.Height - 38);
                this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width - 10, 30);
                this.MinimumSize = new Size(600, Screen.PrimaryScreen.WorkingArea.Height - 38);
                ubicarFormaSegunConfiguracionGuardada("formMostrar2");
            }
            // The grid must be filled before the button check, because the close-order state comes
            // from the database counts and the prepare-all button is set to the opposite.
            obtenerDetalleComanda();
            habilitaBotonCerrarComanda(true);
        }

        private void ubicarFormaSegunConfiguracionGuardada(string sFormName)
        {
            // If any one of the four saved values is not "0", all four are applied. All four "0"
            // keeps the computed default. Each key must exist, and each applied value must parse
            // as an integer.
            if (!ConfigurationManager.AppSettings[sFormName + "_PosX"].ToString().Equals("0") ||
                !ConfigurationManager.AppSettings[sFormName + "_PosY"].ToString().Equals("0") ||
                !ConfigurationManager.AppSettings[sFormName + "_Width"].ToString().Equals("0") ||
                !ConfigurationManager.AppSettings[sFormName + "_Height"].ToString().Equals("0"))
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(Convert.ToInt32(ConfigurationManager.AppSettings[sFormName + "_PosX"].ToString()),
                                            Convert.ToInt32(ConfigurationManager.AppSettings[sFormName + "_PosY"].ToString()));
                this.Width = Convert.ToInt32(ConfigurationManager.AppSettings[sFormName + "_Width"].ToString());
                this.Height = Convert.ToInt32(ConfigurationManager.AppSettings[sFormName + "_Height"].ToString());
            }
        }

        private void FrmMostrarComanda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 27)
            {
                Close();
            }
        }
        
        private void FrmMostrarComanda_ResizeEnd(object sender, EventArgs e)
        {
            guardarConfiguracion();
        }
        /// <summary>
        /// Writes the current bounds to the exe configuration under the key set picked by the same
        /// splitter test as Load, so the next Load restores them. The keys must already exist,
        /// because the Settings indexer does not create them.
        /// </summary>
        private void guardarConfiguracion()
        {
            System.Configuration.Configuration app_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            SplitContainer scontainer = (SplitContainer)frm_parent.Controls[0];
            if (scontainer.SplitterDistance > scontainer.Width - 20)
            {
                app_config.AppSettings.Settings["formMostrar1_PosX"].Value = this.Location.X.ToString();
                app_config.AppSettings.Settings["formMostrar1_PosY"].Value = this.Location.Y.ToString();
                app_config.AppSettings.Settings["formMostrar1_Width"].Value = this.Width.ToString();
                app_config.AppSettings.Settings["formMostrar1_Height"].Value = this.Height.ToString();
            }
            else
            {
                app_config.AppSettings.Settings["formMostrar2_PosX"].Value = this.Location.X.ToString();
                app_config.AppSettings.Settings["formMostrar2_PosY"].Value = this.Location.Y.ToString();
                app_config.AppSettings.Settings["formMostrar2_Width"].Value = this.Width.ToString();
                app_config.AppSettings.Settings["formMostrar2_Height"].Value = this.Height.ToString();
            }
            app_config.Save(ConfigurationSaveMode.Modified);
            // Refreshing the section makes later AppSettings reads in this process see the values
            // just saved.
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Marks every unprepared row, writing each change to the database row by row. The
        /// close-order state is recomputed only if something changed. This button is disabled
        /// afterwards either way.
        /// </summary>
        private void bttnPrepararTodos_Click(object sender, EventArgs e)
        {
            bool bHuboUnCambio = false;
            for (int i = 0; i < dgridviewComanda.Rows.Count; i++)
            {
                // Every row is added with a bool in column 1, so this cast holds for all loaded
                // rows.
                if (!(bool)dgridviewComanda.Rows[i].Cells[1].Value)
                {
                    bHuboUnCambio = true;
                    dgridviewComanda.Rows[i].Cells[1].Value = true;
                    actualizarArticuloPreparado(i, true);
                }
            }
            if (bHuboUnCambio)
            {
                habilitaBotonCerrarComanda(true);
            }
            bttnPrepararTodos.Enabled = false;
        }

        private void bttnCerrarComanda_Click(object sender, EventArgs e)
        {
            bCerrarComanda = false;
            FrmMessageBox f = new FrmMessageBox(this, "¿Está seguro que desea Cerrar", "la Comanda.?");
            f.ShowDialog();
            if (bCerrarComanda)
            {
                // Only the first row's table, order number, account and origin are used. The query
                // must return at least one row, or Rows[0] throws.
                string strSQL = "SELECT DISTINCT COD_MESA, NUM_COM, NUM_CTA, ORIGEN FROM tblComandas WHERE FOLIO = '" + sEscaparTextoSQL(frm_parent.strFolioActual) + "'";
                DataTable datTabla = new DataTable();
                datTabla = ConectarBD.DevuelveDataTable(FrmIniciarSesion.conexionDB, strSQL);
                string codMesa = datTabla.Rows[0][0].ToString();
                string numCom = datTabla.Rows[0][1].ToString();
                string numCta = datTabla.Rows[0][2].ToString();
                string origen = datTabla.Rows[0][3].ToString();
                // Orders with origin "2" are not deleted here; the parent moves to the next order
                // and this detail form closes.
                if (origen.Equals("2"))
                {
                    frm_parent.mostrarSiguienteComanda();
                    bttnCerrar_Click(sender, e);
                    return;
                }
                // Modifier rows are deleted before the order rows, both matched by folio, table,
                // order number and account. NUM_COM and NUM_CTA are added without quotes, so they
                // must be numeric text.
                strSQL = "DELETE FROM tblModifComanda WHERE FOLIO = '" + sEscaparTextoSQL(frm_parent.strFolioActual) + "' AND COD_MESA = '" + sEscaparTextoSQL(codMesa) + "' AND NUM_COM  = " + numCom + " AND NUM_CTA  = " + numCta;
                ConectarBD.EjecutaSentencia(FrmIniciarSesion.conexionDB, strSQL);
                strSQL = "DELETE FROM tblComandas WHERE FOLIO = '" + sEscaparTextoSQL(frm_parent.strFolioActual) + "' AND COD_MESA = '" + sEscaparTextoSQL(codMesa) + "' AND NUM_COM  = " + numCom + " AND NUM_CTA  = " + numCta;
                ConectarBD.EjecutaSentencia(FrmIniciarSesion.conexionDB, strSQL);
                frm_parent.mostrarComandasDespuesDeCerrar();
                bttnCerrar_Click(sender, e);
            }
        }

        private void bttnSiguiente_Click(object sender, EventArgs e)
        {
            // Each navigation handler hides this form before calling the parent, so the parent's
            // work runs while this form is not visible. Closing comes last.
            this.Visible = false;
            frm_parent.mostrarSiguienteComanda();
            this.Close();
        }

        private void bttnAnterior_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            frm_parent.mostrarAnteriorComanda();
            this.Close();
        }

        private void bttnCerrar_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            this.Close();
            // The parent redraws its monitor only after this form has closed.
            frm_parent.mostrarComandasMonitor();
        }

        #endregion

        private void dgridviewComanda_Resize(object sender, EventArgs e)
        {
            // Descripcion takes whatever width the other visible columns leave. For a 551-pixel
            // grid with Prep 50, Cantidad at the default 100 and Nota 50: 551-35-3-50-100-50 =
            // 313.
            dgridviewComanda.Columns[3].Width = dgridviewComanda.Width - 35 - 3 - dgridviewComanda.Columns[1].Width
                                                - dgridviewComanda.Columns[2].Width - dgridviewComanda.Columns[4].Width;
        }

        private void dgridviewComanda_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case 1:
                    // RowIndex -1 is the header row, which has no checkbox value.
                    if (e.RowIndex == -1)
                        break;
                    DataGridViewCheckBoxCell chkCell = (DataGridViewCheckBoxCell)dgridviewComanda.Rows[e.RowIndex].Cells["Preparado"];
                    // The grid is read-only, so the checkbox does not toggle itself; it is flipped
                    // here, saved, and the close-order state is rechecked when checked or turned
                    // off when unchecked.
                    chkCell.Value = !(bool)chkCell.Value;
                    bool bCellValue = Convert.ToBoolean(chkCell.Value);
                    actualizarArticuloPreparado(e.RowIndex, bCellValue);
                    habilitaBotonCerrarComanda(bCellValue);
                    break;
                case 4:
                    // Only cells that obtenerDetalleComanda marked "ver" open the ingredients
                    // dialog. After it closes, the parent restores its button focus and this form
                    // takes focus back.
                    if (e.RowIndex != -1 && dgridviewComanda.Rows[e.RowIndex].Cells["Nota"].Value.ToString() == "ver") //COLUMNA NOTA
                    {
                        iRowIndexSelected = e.RowIndex;
                        FrmMostrarIngredientes vent = new FrmMostrarIngredientes(this);
                        vent.ShowDialog();
                        frm_parent.asignarFocoABotonDespuesDeModal();
                        this.Focus();
                    }
                    break;
            }
        }

        #region Metodos Adicionales

        /// <summary>
        /// Count of non-empty ticket lines from the last load, taken before area filtering. The
        /// timer compares it with the button's current text to detect new lines.
        /// </summary>
        int iRenglones = 0;
        private DataTable TablaDeArticulos;
        private DataTable TablaDeModificadores;

        /// <summary>
        /// Each ticket line is pipe-separated: field 0 is the text, field 2 the article key, field
        /// 3 the row number and an optional field 4 the area. Field 3 must be numeric on every
        /// line, or Convert throws. Lines are grouped by row number from 1 to the highest found,
        /// and each group with a digit-led line becomes one grid row.
        /// </summary>
        private void obtenerDetalleComanda()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            string sFolio = "";
            string strImpresion = "";
            sFolio = frm_parent.strFolioActual;
            // If more than one button has the folio, the last match wins. If none matches, the
            // text stays empty and no rows are added.
            foreach (FrmMonitorComandas.BotonCreadoConFolios bt in frm_parent.listaDeBotones)
            {
                if (bt.sFOLIO.Equals(sFolio))
                {
                    strImpresion = bt.sImpresionTicketComanda;
                }
            }
            string[] strToken;
            string sComentario = ""; string sValor = "";
            string sClaveArticulo = ""; string sCantidad = ""; string sDescripcion = ""; string sNumRengImpComanda = "";
            // Splitting on both newline characters and dropping empty pieces counts a CRLF pair as
            // one line break.
            string[] lines = strImpresion.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            int iUltRenglon = 0;
            foreach (string line in lines)
            {
                strToken = line.Split('|');
                if (iUltRenglon < Convert.ToInt32(strToken[3]))
                    iUltRenglon = Convert.ToInt32(strToken[3]);
            }

            iRenglones = lines.Length;

            string strSQL = "";
            List<string> lineasDelRenglon = new List<string>();
            for (int iRenglon = 1; iRenglon <= iUltRenglon; iRenglon++)
            {
                lineasDelRenglon.Clear();
                foreach (string line in lines)
                {
                    strToken = line.Split('|');
                    if (iRenglon == Convert.ToInt32(strToken[3]))
                    {
                        // An area of -1 keeps every line; otherwise only lines with exactly five
                        // fields whose last field equals the area are kept.
                        if (frm_parent.iAreaClave.Equals(-1))
                            lineasDelRenglon.Add(line);
                        else if (strToken.Length == 5 && strToken[4] == frm_parent.iAreaClave.ToString())
                            lineasDelRenglon.Add(line);
                    }
                }
                if (lineasDelRenglon.Count > 0)
                {
                    sComentario = ""; sValor = ""; sClaveArticulo = ""; sCantidad = ""; sDescripcion = ""; sNumRengImpComanda = "";
                    foreach (string line in lineasDelRenglon)
                    {
                        strToken = line.Split('|');
                        // Within a group the last comment line and the last digit-led line win. A
                        // group with no digit-led line leaves the key empty and adds no row.
                        if (esComentario(strToken[0]))
                            sComentario = strToken[0];
                        if (esPaquete1erNivel(strToken[0]))
                        {
                            sValor = strToken[0];
                            sCantidad = sObtieneCantidad(sValor);
                            sClaveArticulo = strToken[2];
                            sNumRengImpComanda = strToken[3];
                        }
                    }
                    if (sClaveArticulo != "")
                    {
                        sDescripcion = sObtieneDescripcion(sValor, sComentario);
                        strSQL = "SELECT tblComandas.PREP_ART, tblEncPaquetes.REC_BASE, tblComandas.NOTA_COM FROM (tblComandas LEFT JOIN tblEncPaquetes ON tblComandas.COD1_ART = tblEncPaquetes.COD1_PAQ) WHERE tblComandas.FOLIO = '"
                                + sEscaparTextoSQL(frm_parent.strFolioActual.ToString()) + "'  AND COD1_ART = '" + sEscaparTextoSQL(sClaveArticulo) + "' AND NUM_REN = " + sNumRengImpComanda;

                        TablaDeArticulos = new DataTable();
                        TablaDeArticulos = ConectarBD.DevuelveDataTable(FrmIniciarSesion.conexionDB, strSQL);

                        // "ver" appears when REC_BASE is "0" or the row has a note. An order line
                        // with no matching package gives an empty REC_BASE, not "0". The query
                        // must return a row, or Rows[0] throws.
                        sValor = (TablaDeArticulos.Rows[0][1].ToString() == "0" || TablaDeArticulos.Rows[0][2].ToString() != "") ? "ver" : "";

                        // Prep is true for any PREP_ART other than "0". Row number and key go in
                        // the hidden columns 5 and 0, which actualizarArticuloPreparado reads
                        // back.
                        dgridviewComanda.Rows.Add(sClaveArticulo, TablaDeArticulos.Rows[0][0].ToString() != "0", sCantidad, sDescripcion, sValor, sNumRengImpComanda);
                    }
                }
            }
            System.Windows.Forms.Cursor.Current = Cursors.Arrow;
        }

        private static string sEscaparTextoSQL(string sVal)
        {
            // Doubles every single quote ("it's" becomes "it''s") and turns null into an empty
            // string for use inside quoted SQL literals.
            return sVal == null ? "" : sVal.Replace("'", "''");
        }

        private string sObtieneCantidad(string sVal)
        {
            // The text before the first space, with "->" and "-" removed, e.g. "2 TACOS" gives
            // "2". A line with no space makes Substring throw.
            int iStart = sVal.IndexOf(" "); 
            return sVal.Substring(0, iStart).Replace("->", "").Replace("-", "");
        }

        private string sObtieneDescripcion(string sVal, string sNotas)
        {
            // The text after the first space, e.g. "2 TACOS" gives "TACOS". With no space, IndexOf
            // gives -1, so the whole line is kept. A non-empty comment is added on its own line.
            int iStart = sVal.IndexOf(" ");
            String sFinalVal = sVal.Substring(iStart += 1);
            if (sNotas != "")
                sFinalVal += Environment.NewLine + sNotas;
            return sFinalVal;
        }

        private bool esPaquete1erNivel(string sLine)
        {
            // True when the first character is an ASCII digit 0-9, e.g. "2 TACOS"; false for "*SIN
            // SAL" or "->...".
            if (sLine.StartsWith("0") || sLine.StartsWith("1") || sLine.StartsWith("2") || sLine.StartsWith("3") || sLine.StartsWith("4") ||
                 sLine.StartsWith("5") || sLine.StartsWith("6") || sLine.StartsWith("7") || sLine.StartsWith("8") || sLine.StartsWith("9"))
                return true;
            return false;
        }
        private bool esPaquete2doNivel(string sLine)
        {
            // Needs at least three characters after a leading space, or Substring throws.
            if (sLine.StartsWith(" "))
                if (sLine.Substring(2, 1) != " ")
                    return true;
            return false;
        }
        private bool esArticulo1erNivel(string sLine)
        {
            // "-->" and "--->" do not match here, since their second character is '-'.
            if (sLine.StartsWith("->"))
                return true;
            return false;
        }
        private bool esArticulo2doNivel(string sLine)
        {
            if (sLine.StartsWith("-->"))
                return true;
            return false;      
        }
        private bool esArticulo3erNivel(string sLine)
        {
            if (sLine.StartsWith("--->"))
                return true;
            return false;      
        }
        private bool esComentario(string sLine)
        {
            if (sLine.StartsWith("*"))
                return true;
            return false;
        }

        private void actualizarArticuloPreparado(int iRowIndex, bool bCellValue)
        {
            // Matches the grid row to the database through folio, the key in column 0 and the row
            // number in column 5, which goes in unquoted.
            string strSQLInsert = "UPDATE tblComandas SET PREP_ART = " + (bCellValue ? "1" : "0") + " WHERE FOLIO = '" + sEscaparTextoSQL(frm_parent.strFolioActual)
                    + "' AND COD1_ART = '" + sEscaparTextoSQL(dgridviewComanda.Rows[iRowIndex].Cells[0].Value.ToString())
                    + "' AND NUM_REN = " + dgridviewComanda.Rows[iRowIndex].Cells[5].Value.ToString();
            ConectarBD.EjecutaSentencia(FrmIniciarSesion.conexionDB, strSQLInsert);
        }

        private void habilitaBotonCerrarComanda(bool bStatus)
        {
            if (bStatus == true)
            {
                // Lines whose article has a non-zero COD_AIM, plus lines with COD_AIM 0 that are
                // packages, make the total. The same two counts limited to PREP_ART <> 0 give the
                // prepared total.
                string strSQLComidasCantidades = "SELECT COUNT(*) AS TOTAL FROM tblComandas JOIN tblCatArticulos ON tblComandas.COD1_ART = tblCatArticulos.COD1_ART " +
                                                "WHERE tblComandas.FOLIO = '" + sEscaparTextoSQL(frm_parent.strFolioActual) + "' AND tblCatArticulos.COD_AIM <> 0 ";
                string strSQLComidasPaquetes = "SELECT COUNT(*) AS TOTAL FROM (tblComandas JOIN tblCatArticulos ON tblComandas.COD1_ART = tblCatArticulos.COD1_ART) " +
                                                "JOIN tblEncPaquetes ON tblCatArticulos.COD1_ART = tblEncPaquetes.COD1_PAQ WHERE tblComandas.FOLIO = '" + sEscaparTextoSQL(frm_parent.strFolioActual) + "' AND tblCatArticulos.COD_AIM = 0 ";
                string sTotalComidas = ConectarBD.DevuelveValorConSentencia(FrmIniciarSesion.conexionDB, strSQLComidasCantidades);
                string sTotalPaquetes = ConectarBD.DevuelveValorConSentencia(FrmIniciarSesion.conexionDB, strSQLComidasPaquetes);

                strSQLComidasCantidades += " AND PREP_ART <> 0"; strSQLComidasPaquetes += " AND PREP_ART <> 0"; 
                string sDespachasComidas = ConectarBD.DevuelveValorConSentencia(FrmIniciarSesion.conexionDB, strSQLComidasCantidades); 
                string sDespachasPaquetes = ConectarBD.DevuelveValorConSentencia(FrmIniciarSesion.conexionDB, strSQLComidasPaquetes);

                // Off again when lines arrive after everything was prepared.
                bttnCerrarComanda.Enabled = Convert.ToInt32("0" + sTotalComidas.ToString()) + Convert.ToInt32("0" + sTotalPaquetes.ToString()) ==
                    Convert.ToInt32("0" + sDespachasComidas.ToString()) + Convert.ToInt32("0" + sDespachasPaquetes.ToString());
            }
            else
                bttnCerrarComanda.Enabled = false;
            // The two buttons always end in opposite states.
            bttnPrepararTodos.Enabled = !bttnCerrarComanda.Enabled;
        }

        #endregion

        private void FrmMostrarComanda_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void FrmMostrarComanda_Activated(object sender, EventArgs e)
        {
        }

        private void tmrRevisaNvosArts_Tick(object sender, EventArgs e)
        {
            foreach (FrmMonitorComandas.BotonCreadoConFolios bt in frm_parent.listaDeBotones)
            {
                if (bt.sFOLIO.Equals(frm_parent.strFolioActual))
                {
                    // Any change in the non-empty line count of the current folio's ticket,
                    // checked at the designer's 5000 ms interval, clears and rebuilds the grid,
                    // then rechecks the buttons. A change that keeps the same count is not
                    // detected.
                    if (iRenglones != (bt.sImpresionTicketComanda.Split(Environment.NewLine.ToCharArray(),StringSplitOptions.RemoveEmptyEntries)).Length)
                    {
                        dgridviewComanda.Rows.Clear();
                        obtenerDetalleComanda();
                        habilitaBotonCerrarComanda(true);
                    }
                }
            }
        }
    }
}
