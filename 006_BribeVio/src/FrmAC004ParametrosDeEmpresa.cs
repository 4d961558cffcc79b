/*
 * Edits one dependency's company parameters. The constructor takes the dependency connection. On
 * load, cargaFrmParametrosDeEmpresa fills every control from that connection. CheckedChanged
 * handlers enable the text boxes that depend on a check box. Grabar checks the required texts and
 * turns check boxes into 0/1 with N. It derives the remaining numbers and runs two UPDATEs with
 * positional parameters, and neither UPDATE has a WHERE, so every row of each table is written.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Parámetros de empresa de una dependencia (según
    /// ConstruirForms.cargaFrmParametrosDeEmpresa y AC_Guardar.GuardaFrmAC004ParametrosDeEmpresa). Graba
    /// tblParametrosGenerales y tblParamPropinas con sus valores como parámetros (GuardaFrmAC004ParametrosDeEmpresa
    /// recibe las sentencias ya armadas, sin parámetros, y ya no se llama).
    /// </summary>
    public class FrmAC004ParametrosDeEmpresa : Form
    {
        /// <summary>
        /// This is the dependency connection that both loading and saving use.
        /// </summary>
        private DbConnection conexion;

        private Label lblNombre, lblComercial;
        private CheckBox chkLimite, chkModificar, chkIncluirPropina, chkAgregarClientes, chkActiva, chkLeerDocumentosAlmacen, chkImprimirNotaVenta,
            chkFolioFactura, chkFacturaMostrador, chkRestringirPresupuesto, chkTipoDocumento, chkConceptosPresupuesto, chkMoneda, chkSucursal,
            chkImpRegimen, chkCosto, chkMesero, chkActualizar, chbPermitir, chkSinMesero, chkNoPersonas, chkSolicitarLote, chkSoloPpal, chkDiasBO,
            chkConfiguraFE, chkDescuentoFE, chkUnidadFE, chkFolioNumFE, chkCancelaSAT;
        private TextBox txtNumeroRenglon, txtPropina, txtCargaAPartida, txtDias, txtMinutos, txtDiasBO;
        private ComboBox cmbCampanaRedondeo, cmbPrecioBase, cmbTruncar, cmbDecimales;
        private RadioButton rbPrecio, rbCosto, rbUnidad, rbTodas, rdbRemision, rdbPrevio;
        private Button btnGrabar, btnSalir;

        public FrmAC004ParametrosDeEmpresa(DbConnection conexion)
        {
            this.conexion = conexion;
            InitializeComponent();
        }

        private void FrmAC004ParametrosDeEmpresa_Load(object sender, EventArgs e)
        {
            ConstruirForms.cargaFrmParametrosDeEmpresa(lblNombre, lblComercial, chkLimite, txtNumeroRenglon, chkModificar, chkIncluirPropina, txtPropina,
                txtCargaAPartida, cmbCampanaRedondeo, chkAgregarClientes, chkActiva, txtDias, txtMinutos, chkLeerDocumentosAlmacen, chkImprimirNotaVenta,
                chkFolioFactura, chkFacturaMostrador, chkRestringirPresupuesto, chkTipoDocumento, chkConceptosPresupuesto, chkMoneda, chkSucursal, conexion,
                cmbPrecioBase, cmbTruncar, cmbDecimales, chkImpRegimen, chkCosto, chkMesero, chkActualizar, rbPrecio, rbCosto, rbUnidad, rbTodas,
                rdbRemision, rdbPrevio, chbPermitir, chkSinMesero, chkNoPersonas, chkSolicitarLote, chkSoloPpal, chkDiasBO, txtDiasBO,
                chkConfiguraFE, chkDescuentoFE, chkUnidadFE, chkFolioNumFE, chkCancelaSAT);
        }

        /// <summary>
        /// The handlers run only when a value changes, so any initial enabled state is left to the
        /// loader.
        /// </summary>
        private void chkLimite_CheckedChanged(object sender, EventArgs e)
        {
            txtNumeroRenglon.Enabled = chkLimite.Checked;
        }

        private void chkActiva_CheckedChanged(object sender, EventArgs e)
        {
            txtDias.Enabled = chkActiva.Checked;
            txtMinutos.Enabled = chkActiva.Checked;
        }

        private void chkIncluirPropina_CheckedChanged(object sender, EventArgs e)
        {
            txtPropina.Enabled = chkIncluirPropina.Checked;
            txtCargaAPartida.Enabled = chkIncluirPropina.Checked;
        }

        /// <summary>
        /// Permitir is enabled only while Previo is the chosen option.
        /// </summary>
        private void rdbPrevio_CheckedChanged(object sender, EventArgs e)
        {
            chbPermitir.Enabled = rdbPrevio.Checked;
        }

        /// <summary>
        /// true becomes 1 and false becomes 0, the form in which every flag column is written.
        /// </summary>
        private static int N(bool valor)
        {
            return Convert.ToInt32(valor);
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            // A text is required only when its check box is on. A non-numeric text still reaches
            // Convert below, which throws FormatException.
            if ((chkLimite.Checked && txtNumeroRenglon.Text == "") || (chkActiva.Checked && (txtDias.Text == "" || txtMinutos.Text == "")) || (chkDiasBO.Checked && txtDiasBO.Text == ""))
            {
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
                return;
            }
            // Updating on purchase gives 2 with rbCosto and 1 with rbPrecio; when it is off the
            // value is 0.
            int actPrecom = chkActualizar.Checked ? (rbCosto.Checked ? 2 : 1) : 0;
            // rbTodas gives 2; anything else, including neither option, gives 1.
            int undPrecom = rbTodas.Checked ? 2 : 1;
            // A disabled option stores 0, whatever its text box holds.
            int plazoBO = chkDiasBO.Checked ? Convert.ToInt32(txtDiasBO.Text) : 0, renglones = chkLimite.Checked ? Convert.ToInt32(txtNumeroRenglon.Text) : 0;
            int campana = cmbCampanaRedondeo.Text == "" ? 0 : Convert.ToInt32(cmbCampanaRedondeo.ValueMember);
            int dias = chkActiva.Checked ? Convert.ToInt32(txtDias.Text) : 0, horas = chkActiva.Checked ? Convert.ToInt32(txtMinutos.Text) : 0;
            // Empty tip texts store 0 even when Incluir propina is checked.
            double porcentaje = txtPropina.Text == "" ? 0 : Convert.ToDouble(txtPropina.Text), limite = txtCargaAPartida.Text == "" ? 0 : Convert.ToDouble(txtCargaAPartida.Text);
            // The 36 values bind by position to the 36 "?" placeholders, so a field added or moved
            // needs its value at the same position. An unselected combo stores -1 as its
            // SelectedIndex.
            AC_General.Ejecuta(conexion, "UPDATE tblParametrosGenerales SET PRECIO_BASE = ?, PRECIO_TRUNCAR = ?, PRECIO_DECIMAL = ?, PV_PRINTREG = ?, PV_COSTOREP = ?, " +
                "FF_MESERO = ?, FF_SINMESERO = ?, FF_NUMPERS = ?, PV_LOTCAD = ?, INV_SUCPPAL = ?, CP_PLAZOBACK = ?, CFD_FACT = ?, FE_DESCTO = ?, FE_DESCUND = ?, " +
                "FE_FOLIONUM = ?, FE_CANCELASAT = ?, LIM_RENVTA = ?, MOD_FECPED = ?, CAMP_REDN = ?, LDV_CLIENTE = ?, NOTA_FACTURA = ?, FACT_POREMP = ?, FACT_MOSTRA = ?, " +
                "CAD_ACT = ?, DIAS_CAD = ?, HORAS_CAD = ?, LDA = ?, CP_RESTPRES = ?, LDC_TIPODOC = ?, LDC_PRESUP = ?, LDC_MONEDA = ?, LDC_SUCURSAL = ?, " +
                "ACT_PRECOM = ?, UND_PRECOM = ?, CP_PREVIO = ?, CP_RECPREV = ?",
                cmbPrecioBase.SelectedIndex, cmbTruncar.SelectedIndex, cmbDecimales.SelectedIndex, N(chkImpRegimen.Checked), N(chkCosto.Checked),
                N(chkMesero.Checked), N(chkSinMesero.Checked), N(chkNoPersonas.Checked), N(chkSolicitarLote.Checked), N(chkSoloPpal.Checked), plazoBO,
                N(chkConfiguraFE.Checked), N(chkDescuentoFE.Checked), N(chkUnidadFE.Checked), N(chkFolioNumFE.Checked), N(chkCancelaSAT.Checked), renglones,
                N(chkModificar.Checked), campana, N(chkAgregarClientes.Checked), N(chkImprimirNotaVenta.Checked), N(chkFolioFactura.Checked),
                N(chkFacturaMostrador.Checked), N(chkActiva.Checked), dias, horas, N(chkLeerDocumentosAlmacen.Checked), N(chkRestringirPresupuesto.Checked),
                N(chkTipoDocumento.Checked), N(chkConceptosPresupuesto.Checked), N(chkMoneda.Checked), N(chkSucursal.Checked), actPrecom, undPrecom,
                N(rdbPrevio.Checked), N(chbPermitir.Checked));
            // The tips are saved in a second statement after the general parameters, and like the
            // first it has no WHERE.
            AC_General.Ejecuta(conexion, "UPDATE tblParamPropinas SET INCLUIR_TIPS = ?, PORCENT_TIPS = ?, LIMINF_TIPS = ?", N(chkIncluirPropina.Checked), porcentaje, limite);
            MessageBox.Show("Grabado con éxito");
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The default width is 290; pairs that share a row are narrowed to 185 after creation.
        /// </summary>
        private CheckBox Casilla(Control padre, string nombre, string texto, int x, int y)
        {
            CheckBox casilla = FrmACDisenio.Campo<CheckBox>(padre, nombre, null, x, y, 290);
            casilla.Text = texto;
            return casilla;
        }

        private RadioButton Opcion(Control padre, string nombre, string texto, int x, int y)
        {
            RadioButton opcion = FrmACDisenio.Campo<RadioButton>(padre, nombre, null, x, y, 120);
            opcion.Text = texto;
            return opcion;
        }

        /// <summary>
        /// Every group is 390 wide and goes straight onto the form.
        /// </summary>
        private GroupBox Grupo(string texto, int x, int y, int alto)
        {
            GroupBox grupo = new GroupBox();
            grupo.Text = texto;
            grupo.Location = new Point(x, y);
            grupo.Size = new Size(390, alto);
            this.Controls.Add(grupo);
            return grupo;
        }

        /// <summary>
        /// The unidades and previo panels each hold their own radio buttons. Because radio buttons
        /// are exclusive only within their container, the purchase-update, units and
        /// remission/previo choices stay independent.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblNombre = FrmACDisenio.Campo<Label>(this, "lblNombre", "Empresa:", 15, 10, 300);
            this.lblComercial = FrmACDisenio.Campo<Label>(this, "lblComercial", "Nombre comercial:", 15, 32, 300);
            GroupBox precios = Grupo("Punto de venta", 15, 60, 235);
            this.cmbPrecioBase = FrmACDisenio.Campo<ComboBox>(precios, "cmbPrecioBase", "Precio base:", 10, 20, 200);
            this.cmbPrecioBase.Items.AddRange(new object[] { "Precio sin impuestos", "Precio con impuestos" });
            this.cmbTruncar = FrmACDisenio.Campo<ComboBox>(precios, "cmbTruncar", "Precio:", 10, 47, 200);
            this.cmbTruncar.Items.AddRange(new object[] { "Redondear", "Truncar" });
            this.cmbDecimales = FrmACDisenio.Campo<ComboBox>(precios, "cmbDecimales", "Decimales:", 10, 74, 200);
            this.cmbDecimales.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
            this.chkImpRegimen = Casilla(precios, "chkImpRegimen", "Imprimir régimen fiscal", 10, 101);
            this.chkCosto = Casilla(precios, "chkCosto", "Costo de reposición", 10, 124);
            this.chkSolicitarLote = Casilla(precios, "chkSolicitarLote", "Solicitar lote y caducidad", 10, 147);
            this.chkLimite = Casilla(precios, "chkLimite", "Límite de renglones por venta", 10, 170);
            this.chkLimite.CheckedChanged += new EventHandler(this.chkLimite_CheckedChanged);
            this.txtNumeroRenglon = FrmACDisenio.Campo<TextBox>(precios, "txtNumeroRenglon", null, 310, 170, 60);
            this.chkAgregarClientes = Casilla(precios, "chkAgregarClientes", "Agregar clientes en la venta", 10, 193);
            this.chkAgregarClientes.Width = 185;
            this.chkModificar = Casilla(precios, "chkModificar", "Modificar fecha de pedidos", 200, 193);
            this.chkModificar.Width = 185;
            GroupBox ff = Grupo("Restaurante y propinas", 15, 300, 150);
            this.chkMesero = Casilla(ff, "chkMesero", "Pedir mesero", 10, 20);
            this.chkMesero.Width = 185;
            this.chkSinMesero = Casilla(ff, "chkSinMesero", "Permitir sin mesero", 200, 20);
            this.chkSinMesero.Width = 185;
            this.chkNoPersonas = Casilla(ff, "chkNoPersonas", "Pedir número de personas", 10, 43);
            this.chkIncluirPropina = Casilla(ff, "chkIncluirPropina", "Incluir propina", 10, 66);
            this.txtPropina = FrmACDisenio.Campo<TextBox>(ff, "txtPropina", "Porcentaje de propina:", 10, 89, 80);
            this.txtCargaAPartida = FrmACDisenio.Campo<TextBox>(ff, "txtCargaAPartida", "Cargar a partir de:", 10, 116, 80);
            this.chkIncluirPropina.CheckedChanged += new EventHandler(this.chkIncluirPropina_CheckedChanged);
            GroupBox redondeo = Grupo("Redondeo y caducidad", 15, 460, 110);
            this.cmbCampanaRedondeo = FrmACDisenio.Campo<ComboBox>(redondeo, "cmbCampanaRedondeo", "Campaña de redondeo:", 10, 20, 200);
            this.chkActiva = Casilla(redondeo, "chkActiva", "Caducidad de la sesión activa", 10, 47);
            this.chkActiva.CheckedChanged += new EventHandler(this.chkActiva_CheckedChanged);
            this.txtDias = FrmACDisenio.Campo<TextBox>(redondeo, "txtDias", "Días:", 10, 72, 50);
            this.txtMinutos = FrmACDisenio.Campo<TextBox>(redondeo, "txtMinutos", null, 240, 72, 50);
            GroupBox facturas = Grupo("Facturación", 420, 60, 190);
            this.chkImprimirNotaVenta = Casilla(facturas, "chkImprimirNotaVenta", "Imprimir nota de venta en la factura", 10, 20);
            this.chkFolioFactura = Casilla(facturas, "chkFolioFactura", "Folio de factura por empresa", 10, 43);
            this.chkFacturaMostrador = Casilla(facturas, "chkFacturaMostrador", "Factura de mostrador", 10, 66);
            this.chkConfiguraFE = Casilla(facturas, "chkConfiguraFE", "Factura electrónica", 10, 89);
            this.chkDescuentoFE = Casilla(facturas, "chkDescuentoFE", "Descuento en la factura electrónica", 10, 112);
            this.chkUnidadFE = Casilla(facturas, "chkUnidadFE", "Descripción de la unidad", 10, 135);
            this.chkFolioNumFE = Casilla(facturas, "chkFolioNumFE", "Folio numérico", 10, 158);
            this.chkFolioNumFE.Width = 185;
            this.chkCancelaSAT = Casilla(facturas, "chkCancelaSAT", "Cancelar ante el SAT", 200, 158);
            this.chkCancelaSAT.Width = 185;
            GroupBox compras = Grupo("Compras e inventario", 420, 260, 310);
            this.chkLeerDocumentosAlmacen = Casilla(compras, "chkLeerDocumentosAlmacen", "Leer documentos en almacén", 10, 20);
            this.chkRestringirPresupuesto = Casilla(compras, "chkRestringirPresupuesto", "Restringir al presupuesto", 10, 43);
            this.chkTipoDocumento = Casilla(compras, "chkTipoDocumento", "Por tipo de documento", 10, 66);
            this.chkConceptosPresupuesto = Casilla(compras, "chkConceptosPresupuesto", "Conceptos del presupuesto", 10, 89);
            this.chkMoneda = Casilla(compras, "chkMoneda", "Por moneda", 10, 112);
            this.chkMoneda.Width = 185;
            this.chkSucursal = Casilla(compras, "chkSucursal", "Por sucursal", 200, 112);
            this.chkSucursal.Width = 185;
            this.chkSoloPpal = Casilla(compras, "chkSoloPpal", "Inventario solo en la sucursal principal", 10, 135);
            this.chkDiasBO = Casilla(compras, "chkDiasBO", "Plazo de backorder (días)", 10, 158);
            this.txtDiasBO = FrmACDisenio.Campo<TextBox>(compras, "txtDiasBO", null, 310, 158, 60);
            this.chkActualizar = Casilla(compras, "chkActualizar", "Actualizar al comprar", 10, 181);
            this.rbPrecio = Opcion(compras, "rbPrecio", "El precio", 30, 204);
            this.rbCosto = Opcion(compras, "rbCosto", "El costo", 160, 204);
            Panel unidades = new Panel();
            unidades.Location = new Point(10, 227);
            unidades.Size = new Size(370, 23);
            compras.Controls.Add(unidades);
            this.rbUnidad = Opcion(unidades, "rbUnidad", "De la unidad", 20, 0);
            this.rbTodas = Opcion(unidades, "rbTodas", "De todas", 150, 0);
            Panel previo = new Panel();
            previo.Location = new Point(10, 252);
            previo.Size = new Size(370, 50);
            compras.Controls.Add(previo);
            this.rdbRemision = Opcion(previo, "rdbRemision", "Remisión", 0, 0);
            this.rdbPrevio = Opcion(previo, "rdbPrevio", "Previo", 130, 0);
            this.rdbPrevio.CheckedChanged += new EventHandler(this.rdbPrevio_CheckedChanged);
            this.chbPermitir = Casilla(previo, "chbPermitir", "Permitir recibir el previo", 0, 25);
            this.btnGrabar = FrmACDisenio.Boton(this, "btnGrabar", "Grabar", 620, 585, new EventHandler(this.btnGrabar_Click));
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 715, 585, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(825, 635);
            this.Name = "FrmAC004ParametrosDeEmpresa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Parámetros de empresa";
            this.Load += new EventHandler(this.FrmAC004ParametrosDeEmpresa_Load);
            this.ResumeLayout(false);
        }
    }
}
