/*
 * Shows each pending folio from tblComandas as a button and refreshes the set every five seconds.
 * cargarComandas reads every line ordered by folio and line, passes each folio's lines to
 * clsFastFoodVB60 to build its print text, and, when an area is configured, keeps only folios with
 * lines for that area. The buttons are replaced only when a signature of folio, table and text
 * differs from the previous one. strFolioActual names the folio whose detail is open; the public
 * methods let FrmMostrarComanda step to the next or previous folio, pick a new current folio after
 * a close, and give focus back to the matching button.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MonComandas
{
    /// <summary>
    /// Ventana principal: un botón por folio pendiente de tblComandas (del área iAreaClave, -1 todas),
    /// cada uno con el texto de impresión de su comanda que arma clsFastFoodVB60; al pulsarlo abre el
    /// detalle (FrmMostrarComanda). Revisa tblComandas cada pocos segundos para ver lo nuevo.
    /// </summary>
    public class FrmMonitorComandas : Form
    {
        public class BotonCreadoConFolios : Button
        {
            public string sFOLIO = "";
            public string sImpresionTicketComanda = "";
        }

        /// <summary>
        /// Empty means no folio is current. Every navigation method finds its position by comparing
        /// this value with each button's sFOLIO.
        /// </summary>
        public string strFolioActual = "";
        /// <summary>
        /// -1 shows every folio. Any other value comes from the iAreaClave app setting and filters
        /// both folios and ingredient lines by the fifth field of the print text.
        /// </summary>
        public int iAreaClave = -1;
        /// <summary>
        /// Kept in query order (by FOLIO), so list positions give the next and previous folio.
        /// </summary>
        public List<BotonCreadoConFolios> listaDeBotones = new List<BotonCreadoConFolios>();
        /// <summary>
        /// Null before the first load, so even an empty first result ("") differs from it and the
        /// panel is drawn once.
        /// </summary>
        private string sFirmaComandas = null;

        public FrmMonitorComandas()
        {
            InitializeComponent();
            iAreaClave = Convert.ToInt32(ConfigurationManager.AppSettings["iAreaClave"].ToString());
        }

        private void FrmMonitorComandas_Load(object sender, EventArgs e)
        {
            scMonitor.Panel2MinSize = 0;
            // With Panel2MinSize at 0 the splitter can reach the right edge, giving the folio
            // panel the whole width. Panel2 is the fixed panel, so resizing the form only grows
            // Panel1.
            scMonitor.SplitterDistance = scMonitor.Width - scMonitor.SplitterWidth;
            if (iAreaClave != -1)
                this.Text = this.Text + " - Área " + iAreaClave.ToString();
            mostrarComandasMonitor();
        }

        private void tmrRevisaComandas_Tick(object sender, EventArgs e)
        {
            cargarComandas();
        }

        private void bttnComanda_Click(object sender, EventArgs e)
        {
            strFolioActual = ((BotonCreadoConFolios)sender).sFOLIO;
            abrirDetalle();
        }

        #region Metodos que usa el detalle

        public void mostrarComandasMonitor()
        {
            cargarComandas();
            asignarFocoABotonDespuesDeModal();
        }

        public void mostrarSiguienteComanda()
        {
            int i = indiceFolioActual();
            // Past the last folio, or when the current folio is no longer listed (index -1), no
            // detail opens and the monitor is shown instead.
            if (i >= 0 && i + 1 < listaDeBotones.Count)
            {
                strFolioActual = listaDeBotones[i + 1].sFOLIO;
                abrirDetalle();
            }
            else
                mostrarComandasMonitor();
        }

        public void mostrarAnteriorComanda()
        {
            int i = indiceFolioActual();
            // The same test also catches -1, so a folio that is no longer listed falls back to the
            // monitor.
            if (i > 0)
            {
                strFolioActual = listaDeBotones[i - 1].sFOLIO;
                abrirDetalle();
            }
            else
                mostrarComandasMonitor();
        }

        /// <summary>
        /// The closed folio is gone from tblComandas: the one that took its place becomes current.
        /// </summary>
        public void mostrarComandasDespuesDeCerrar()
        {
            // The index is taken before reloading. With A, B, C and B current (1), the reload
            // gives A, C and index 1 selects C. Closing C (2) gives A, B and Min(2, 1) selects B.
            // An index of -1 becomes 0.
            int i = indiceFolioActual();
            cargarComandas();
            if (listaDeBotones.Count == 0)
                strFolioActual = "";
            else
                strFolioActual = listaDeBotones[Math.Min(Math.Max(i, 0), listaDeBotones.Count - 1)].sFOLIO;
        }

        public void asignarFocoABotonDespuesDeModal()
        {
            // No button gets focus when strFolioActual is empty or no longer listed.
            foreach (BotonCreadoConFolios bt in listaDeBotones)
            {
                if (bt.sFOLIO.Equals(strFolioActual))
                    bt.Focus();
            }
        }

        #endregion

        private void abrirDetalle()
        {
            FrmMostrarComanda frmDetalle = new FrmMostrarComanda(this);
            // The detail is shown modeless with the monitor as its owner, so the timer keeps
            // refreshing the buttons while it is open.
            frmDetalle.Show(this);
        }

        private int indiceFolioActual()
        {
            for (int i = 0; i < listaDeBotones.Count; i++)
            {
                if (listaDeBotones[i].sFOLIO.Equals(strFolioActual))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Reads the pending lines of every folio, builds each folio's print text (GrabaPartida per
        /// line, then ImprimeComanda) and redraws the buttons when anything changed.
        /// </summary>
        private void cargarComandas()
        {
            // Ordering by FOLIO then NUM_REN keeps each folio's lines next to each other, which
            // the grouping loop below needs. The LEFT JOIN keeps lines whose article is absent
            // from tblCatArticulos; their COD_AIM is null and is passed as 0.
            string strSQL = "SELECT tblComandas.FOLIO, tblComandas.COD_MESA, tblComandas.NUM_COM, tblComandas.NUM_REN, tblComandas.COD1_ART, tblComandas.CAN_ART, tblComandas.NOTA_COM, tblCatArticulos.COD_AIM "
                          + "FROM tblComandas LEFT JOIN tblCatArticulos ON tblComandas.COD1_ART = tblCatArticulos.COD1_ART ORDER BY tblComandas.FOLIO, tblComandas.NUM_REN";
            DataTable datTabla = ConectarBD.DevuelveDataTable(FrmIniciarSesion.conexionDB, strSQL);

            ADODB.Connection cnxAdo = new ADODB.Connection();
            // A separate ADO connection for clsFastFoodVB60 is opened on every refresh and closed
            // after the loop.
            cnxAdo.Open(ConectarBD.sCadenaDeConexionGlobalADO, null, null, 0);
            clsFastFoodVB60.Class_Initialize_ArregloTicket();
            List<BotonCreadoConFolios> lista = new List<BotonCreadoConFolios>();
            string sFirma = "";
            int iRen = 0;
            while (iRen < datTabla.Rows.Count)
            {
                string sFolio = datTabla.Rows[iRen]["FOLIO"].ToString();
                string sMesa = datTabla.Rows[iRen]["COD_MESA"].ToString();
                clsFastFoodVB60.Class_DeleteRows_ArregloTicket();
                // Consumes one folio's consecutive rows and leaves iRen on the first row of the
                // next folio, so the outer loop still advances when a folio is skipped.
                for (; iRen < datTabla.Rows.Count && datTabla.Rows[iRen]["FOLIO"].ToString() == sFolio; iRen++)
                {
                    DataRow r = datTabla.Rows[iRen];
                    clsFastFoodVB60.GrabaPartida(cnxAdo, Convert.ToDecimal(r["CAN_ART"]), r["COD1_ART"].ToString(), "", 0, 0, Convert.ToInt32(r["NUM_REN"]),
                                                 r["COD_AIM"] is DBNull ? (short)0 : Convert.ToInt16(r["COD_AIM"]), Convert.ToInt32(r["NUM_COM"]), r["NOTA_COM"].ToString());
                }
                string sTicket = "";
                clsFastFoodVB60.ImprimeComanda(cnxAdo, sFolio, ref sTicket);
                // With an area set, a folio is kept only if some line of its text belongs to that
                // area. A skipped folio is also left out of the signature.
                if (iAreaClave != -1 && !tieneLineasDelArea(sTicket))
                    continue;
                BotonCreadoConFolios bt = new BotonCreadoConFolios();
                bt.sFOLIO = sFolio;
                bt.sImpresionTicketComanda = sTicket;
                bt.Text = sFolio + Environment.NewLine + "Mesa " + sMesa;
                bt.Size = new Size(150, 100);
                bt.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
                bt.BackColor = Color.LightYellow;
                bt.Click += new EventHandler(bttnComanda_Click);
                lista.Add(bt);
                // For example, folio 12 at table 4 appends "12|4|" plus its text plus "#". Any
                // change in the folios, their tables or their texts changes the whole string.
                sFirma += sFolio + "|" + sMesa + "|" + sTicket + "#";
            }
            cnxAdo.Close();

            // When nothing changed, the existing buttons stay in place and the newly built ones
            // are dropped, so focus and the panel are left undisturbed.
            if (sFirma == sFirmaComandas)
                return;
            sFirmaComandas = sFirma;
            listaDeBotones = lista;
            flpComandas.SuspendLayout();
            flpComandas.Controls.Clear();
            foreach (BotonCreadoConFolios bt in listaDeBotones)
                flpComandas.Controls.Add(bt);
            flpComandas.ResumeLayout();
        }

        private bool tieneLineasDelArea(string sTicket)
        {
            // Splitting on both CR and LF with RemoveEmptyEntries drops the empty piece between
            // them. A line counts only when it has exactly five fields separated by '|' and the
            // fifth equals the area; for example, "a|b|c|d|3" counts for area 3.
            foreach (string line in sTicket.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                string[] strToken = line.Split('|');
                if (strToken.Length == 5 && strToken[4] == iAreaClave.ToString())
                    return true;
            }
            return false;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.scMonitor = new System.Windows.Forms.SplitContainer();
            this.flpComandas = new System.Windows.Forms.FlowLayoutPanel();
            this.tmrRevisaComandas = new System.Windows.Forms.Timer(this.components);
            this.scMonitor.Panel1.SuspendLayout();
            this.scMonitor.SuspendLayout();
            this.SuspendLayout();
            // 
            // scMonitor
            // 
            this.scMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMonitor.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scMonitor.Location = new System.Drawing.Point(0, 0);
            this.scMonitor.Name = "scMonitor";
            this.scMonitor.Panel1.Controls.Add(this.flpComandas);
            this.scMonitor.Panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.scMonitor.Size = new System.Drawing.Size(1000, 700);
            this.scMonitor.TabIndex = 0;
            // 
            // flpComandas
            // 
            this.flpComandas.AutoScroll = true;
            this.flpComandas.BackColor = System.Drawing.Color.AliceBlue;
            this.flpComandas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpComandas.Name = "flpComandas";
            this.flpComandas.Padding = new System.Windows.Forms.Padding(6);
            this.flpComandas.TabIndex = 0;
            // 
            // tmrRevisaComandas
            // 
            this.tmrRevisaComandas.Enabled = true;
            this.tmrRevisaComandas.Interval = 5000;
            this.tmrRevisaComandas.Tick += new System.EventHandler(this.tmrRevisaComandas_Tick);
            // 
            // FrmMonitorComandas
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.scMonitor);
            this.Name = "FrmMonitorComandas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MONITOR DE COMANDAS";
            this.Load += new System.EventHandler(this.FrmMonitorComandas_Load);
            this.scMonitor.Panel1.ResumeLayout(false);
            this.scMonitor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer scMonitor;
        private System.Windows.Forms.FlowLayoutPanel flpComandas;
        private System.Windows.Forms.Timer tmrRevisaComandas;
    }
}
