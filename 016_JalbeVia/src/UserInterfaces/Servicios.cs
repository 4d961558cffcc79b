/*
 * Shows the carriers available to the user stored in usuarioPS and clavePS as clickable tiles and
 * opens a capture form for the chosen one. On load, the form resets clsServicios.folio, styles the
 * panorama and builds one tile per row returned by carriersServicio. A tile click passes that
 * carrier's id, name and credentials to frmCaptura, waits for that modal form to close, then
 * closes this form. Carga is a separate path that reads the company list from the web service's
 * XML into the public dc table. Both paths read the credentials, so they must be set before either
 * runs.
 */
namespace JalbeVia.UserInterfaces
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using Telerik.WinControls.UI;

    public partial class Servicios : RadForm
    {
        private clsBaseDatos funcionesBD = new clsBaseDatos();
        private DataTable dtCarriers;
        private Color color;
        private string[] Acolor;
        public DataTable dc;
        private int _idCarrier;
        private string nombreCarrier;
        private IContainer components;
        private RadPanel radPanel1;
        private RadPanorama radPanBotones;
        private System.Windows.Forms.ToolTip toolTip1;
        private JalbeVia.WServicios1.JalbeViaPDS serviciospacific = new JalbeVia.WServicios1.JalbeViaPDS();
        public string usuarioPS = "";
        public string clavePS = "";

        public Servicios()
        {
            this.InitializeComponent();
        }

        public void Carga()
        {
            // The response must contain an Empresas element; otherwise the indexer yields null and
            // the chained call throws.
            string s = serviciospacific.Empresas(usuarioPS, clavePS);
            // A new table is built on each call, so calling Carga again replaces earlier rows
            // instead of appending to them.
            this.dc = new DataTable();
            this.dc.Columns.Add("IdCarrier", typeof(string));
            this.dc.Columns.Add("Nombre", typeof(string));
            XmlDocument document = new XmlDocument();
            // A null resolver keeps LoadXml from fetching any external DTD or entity that the
            // response refers to.
            document.XmlResolver = null;
            document.LoadXml(s);
            foreach (XmlElement element in ((XmlElement) document.GetElementsByTagName("Empresas")[0]).GetElementsByTagName("Empresa"))
            {
                // GetAttribute returns an empty string for a missing attribute, so such rows hold
                // empty strings, not nulls.
                string str = element.GetAttribute("Id").ToString();
                string str2 = element.GetAttribute("Nombre").ToString();
                this.dc.Rows.Add(new object[] { str, str2 });
            }
        }

        private void dtcarriers()
        {
            this.Cursor = Cursors.WaitCursor;
            this.dtCarriers = this.funcionesBD.carriersServicio(this.usuarioPS,this.clavePS);
            int num = 0;
            foreach (DataRow row in this.dtCarriers.Rows)
            {
                RadTileElement element1 = new RadTileElement();
                element1.Text = row["Nombre"].ToString();
                // The id is kept as text in Tag, and tile_Click converts it back with
                // Convert.ToInt32, so a non-numeric id fails there, not here.
                element1.Tag = row["IdCarrier"].ToString();
                element1.ToolTipText = row["IdCarrier"].ToString() + "    " + row["Nombre"].ToString();
                element1.TextWrap = true;
                element1.TextAlignment = ContentAlignment.MiddleCenter;
                element1.AllowDrag = false;
                this.color = Color.FromArgb(0xf5, 0xff, 0xff);
                element1.BackColor = this.color;
                element1.BackColor2 = this.color;
                element1.ForeColor = Color.Black;
                element1.Click += new EventHandler(this.tile_Click);
                element1.Row = 0;
                element1.Column = 0;
                element1.ColSpan = 2;
                element1.Font = new Font(element1.Font, FontStyle.Bold);
                element1.CellPadding = new Padding(5);
                this.radPanBotones.Items.Add(element1);
                num++;
            }
            this.Cursor = Cursors.Default;
        }

        private void radPanBotones_Click(object sender, EventArgs e)
        {
        }

        private void Servicios_Load(object sender, EventArgs e)
        {
            // The folio is cleared on every load, before any capture form can run.
            clsServicios.folio = "";
            this.radPanBotones.ScrollBarThickness = 0x19;
            this.radPanBotones.AutoScroll = true;
            this.radPanBotones.BackColor = Color.FromArgb(210, 230, 245);
            this.radPanBotones.Refresh();
            // Tiles are added only after the panorama's scrolling and colours are set.
            this.dtcarriers();
        }

        private void tile_Click(object sender, EventArgs e)
        {
            frmCaptura captura = new frmCaptura();
            // For example, a Tag of "12" gives idCarrier 12.
            captura.idCarrier = Convert.ToInt32(((RadTileElement) sender).Tag);
            captura.NombreCarrier = ((RadTileElement) sender).Text;
            captura.usuarioPS = this.usuarioPS;
            captura.clavePS = this.clavePS;
            // ShowDialog blocks until the capture form closes, so this form stays hidden for that
            // time and then closes. Each selection therefore ends this form.
            base.Visible = false;
            captura.ShowDialog();
            // Se libera aquí: en Mono, si la deja al finalizador, suelta las cajas de mensaje que mostró y
            // reacomoda sus cajas de texto con fuentes ya finalizadas (ArgumentException de GDI+ que tumba el proceso).
            captura.Dispose();
            base.Visible = true;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not when called from the
            // finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
