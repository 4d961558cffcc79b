/*
 * Shows a live summary of one cash register's current shift: sales, income by currency and payment
 * form, withdrawals and the resulting balance. The constructor stores the register, cashier and
 * shift and builds a second connection from the DSN. On load, a one-second UI timer starts; each
 * tick re-runs eleven aggregate queries over that connection and rewrites the labels and
 * textboxes. The play/pause button toggles the timer, and closing the form by Salir, Escape or the
 * window always stops it first.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace BribeVio
{

    public partial class FrmAC017MonitorCaja : System.Windows.Forms.Form
    {

        #region Declaración de Variables Internas o Privadas
        /// <summary>
        /// Computed once at construction, so every query keeps this date for the form's lifetime;
        /// if the form stays open past midnight, lblFecha shows the new day while the totals still
        /// filter on the old one.
        /// </summary>
        internal String fecha = DateTime.Now.ToString("yyyy-MM-dd");
        #endregion
        #region Declaración de Variables Globales o Públicas
        internal string caja;
        internal string cajero;
        internal string turno;
        internal DbConnection conexion;
        /// <summary>
        /// All queries in OnTimerTick run against this connection; the conexion argument is stored
        /// but not used by the code here.
        /// </summary>
        internal DbConnection conexion1;
        internal int codigoCaja;
        internal decimal mn;
        internal decimal me;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so OnTimerTick can update controls
        /// directly without marshalling.
        /// </summary>
        internal System.Windows.Forms.Timer lee2 = new System.Windows.Forms.Timer();
        /// <summary>
        /// mn, me and retiro are kept between ticks and combined into importe; a sum that comes
        /// back empty leaves the previous tick's value in place.
        /// </summary>
        internal decimal retiro;
        internal decimal importe;
        internal decimal cargoventa;

        internal DataTable empresa;
        internal DataTable notaVta;

        internal DataTable vtasTurno;
        internal DataTable contado;
        internal DataTable credito;
        internal DataTable MN;
        internal DataTable ME;
        internal DataTable efectivo;
        internal DataTable otrasFormas;
        internal DataTable retiros;
        internal DataTable Cargosventas;
        #endregion

        public FrmAC017MonitorCaja(int codigoCaja, string caja, string cajero, string turno, DbConnection conexion, string dsn)
        {
            InitializeComponent();
            // Lets the form see KeyDown before the focused control does, so Escape closes it from
            // any control.
            this.KeyPreview = true;
            this.caja = caja;
            this.cajero = cajero;
            this.turno = turno;
            this.conexion = conexion;
            this.codigoCaja = codigoCaja;

            String TmpCnn = dsn;
            conexion1 = null;
            DbProviderFactory fabrica = null;
            // The connection comes from the ODBC provider factory, so dsn must be an ODBC
            // connection string.
            fabrica = DbProviderFactories.GetFactory("System.Data.Odbc");
            conexion1 = fabrica.CreateConnection();
            conexion1.ConnectionString = TmpCnn;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            lee2.Enabled = false;
            this.Close();
        }

        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
            }
        }

        private void FrmAC017MonitorCaja_Load(object sender, EventArgs e)
        {
            // 1000 ms: the figures refresh once per second until paused or closed.
            lee2.Interval = 1000;
            lee2.Tick += OnTimerTick;
            lee2.Enabled = true;
        }

        /// <summary>
        /// Pausing only stops refreshes; the last figures stay on screen until the timer is enabled
        /// again.
        /// </summary>
        private void btnPlayPause_Click(object sender, EventArgs e)
        {
            if (lee2.Enabled == true)
            {
                lee2.Enabled = false;
            }
            else
            {
                lee2.Enabled = true;
            }
        }

        /// <summary>
        /// Stopping the timer here covers every close path, including Escape, which does not
        /// disable it itself.
        /// </summary>
        private void FrmAC017MonitorCaja_FormClosing(object sender, FormClosingEventArgs e)
        {
            lee2.Enabled = false;
        }

        /// <summary>
        /// Each SUM without GROUP BY returns exactly one row, so Rows[0] exists; when no rows
        /// match, the sum is DBNull, whose ToString() is "", which the checks below use to skip
        /// that field. turno must parse as an integer for Convert.ToInt32.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {

            empresa = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT NOM_EMP, NOM_COM FROM tblEmpresa", conexion1);

            notaVta = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT ULTIMA_NV FROM tblCajas WHERE COD_CAJ = " + codigoCaja, conexion1);

            //vtas del turno
            vtasTurno = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(TOT_DOC) AS vtasTurno FROM tblGralVentas WHERE FEC_REG = '" + fecha + "' AND CAJA_DOC = " + codigoCaja + " AND CAJA_TUR = " + Convert.ToInt32(turno), conexion1);

            // Contado and credito split the same shift sales by the CREDITO flag 0 or 1, so
            // together they add up to vtasTurno when CREDITO holds only those values.
            contado = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(TOT_DOC) AS contado FROM tblGralVentas WHERE FEC_REG = '" + fecha + "' AND CAJA_DOC = " + codigoCaja + " AND CAJA_TUR = " + Convert.ToInt32(turno) + " AND CREDITO =0", conexion1);

            credito = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(TOT_DOC) AS credito FROM tblGralVentas WHERE FEC_REG = '" + fecha + "' AND CAJA_DOC = " + codigoCaja + " AND CAJA_TUR = " + Convert.ToInt32(turno) + " AND CREDITO =1", conexion1);

            // The national total adds IMP_CAR charges to IMP_MBA, while the foreign total below
            // uses IMP_MBA only. Withdrawals (RCAJ) are not income: they are subtracted below, as in FrmAC016.
            MN = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(IMP_MBA + IMP_CAR) AS nacional FROM tblAuxCaja WHERE FEC_DOC = '" + fecha + "' AND COD_CAJ = " + codigoCaja + " AND TUR_CAJ = " + Convert.ToInt32(turno) + " AND IMP_EXT = 0 AND COD_CON <> 'RCAJ'", conexion1);

            ME = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(IMP_MBA) AS extranjera FROM tblAuxCaja WHERE FEC_DOC = '" + fecha + "' AND COD_CAJ = " + codigoCaja + " AND TUR_CAJ = " + Convert.ToInt32(turno) + " AND IMP_EXT <> 0", conexion1);

            efectivo = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(IMP_MBA) AS efectivo FROM tblAuxCaja WHERE FEC_DOC = '" + fecha + "' AND COD_CAJ = " + codigoCaja + " AND TUR_CAJ = " + Convert.ToInt32(turno) + " AND COD_FRP =1", conexion1);

            // Rows with COD_FRP 5 are counted in neither efectivo nor otrasFormas.
            otrasFormas = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT  SUM(IMP_MBA) AS otrasFormas FROM tblAuxCaja WHERE FEC_DOC = '" + fecha + "' AND COD_CAJ = " + codigoCaja + " AND TUR_CAJ = " + Convert.ToInt32(turno) + " AND COD_FRP <> 1 AND COD_FRP <> 5", conexion1);

            retiros = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(IMP_MBA) AS retiros FROM tblAuxCaja WHERE FEC_DOC = '" + fecha + "' AND COD_CAJ = " + codigoCaja + " AND TUR_CAJ = " + Convert.ToInt32(turno) + " AND COD_CON = 'RCAJ'", conexion1);

            Cargosventas = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(IMP_CAR) AS cargos FROM tblAuxCaja WHERE FEC_DOC = '" + fecha + "' AND COD_CAJ = " + codigoCaja + " AND TUR_CAJ = " + Convert.ToInt32(turno), conexion1);

            lblDescripcionDeLaCaja.Text = caja;
            lblNombreDelCajero.Text = cajero;
            // Requires tblEmpresa to return at least one row; only the first is shown.
            lblNombreDeLaEmpresa.Text = empresa.Rows[0]["NOM_EMP"].ToString();
            lblNombreComercial.Text = empresa.Rows[0]["NOM_COM"].ToString();
            lblTurno.Text = turno;
            lblFecha.Text = DateTime.Now.ToString("dd/MM/yyyy");

            lblFolio.Text = notaVta.Rows[0]["ULTIMA_NV"].ToString();

            if (contado.Rows[0]["contado"].ToString() != "")
            {
                // The format "#,##0.00" groups thousands and fixes two decimals: 1234.5 shows as
                // 1,234.50 under a culture that groups with commas. Textboxes for empty sums keep
                // their last text, starting from the designer's "0.00".
                txtContado.Text = Convert.ToDecimal(contado.Rows[0]["contado"]).ToString("#,##0.00");
            }

            if (credito.Rows[0]["credito"].ToString() != "")
            {
                txtCredito.Text = Convert.ToDecimal(credito.Rows[0]["credito"]).ToString("#,##0.00");
            }

            if (efectivo.Rows[0]["efectivo"].ToString() != "")
            {
                txtEfectivo.Text = Convert.ToDecimal(efectivo.Rows[0]["efectivo"]).ToString("#,##0.00");
            }

            if (ME.Rows[0]["extranjera"].ToString() != "")
            {
                me = Convert.ToDecimal(ME.Rows[0]["extranjera"]);
                txtMonedaExtranjera.Text = me.ToString("#,##0.00");
            }

            if (MN.Rows[0]["nacional"].ToString() != "")
            {
                mn = Convert.ToDecimal(MN.Rows[0]["nacional"]);
                txtMonedaNacional.Text = mn.ToString("#,##0.00");
            }

            if (otrasFormas.Rows[0]["otrasFormas"].ToString() != "")
            {
                txtOtrasFormas.Text = Convert.ToDecimal(otrasFormas.Rows[0]["otrasFormas"]).ToString("#,##0.00");
            }

            if (retiros.Rows[0]["retiros"].ToString() != "")
            {
                retiro = Convert.ToDecimal(retiros.Rows[0]["retiros"]);
                txtRetirosDeCaja.Text = retiro.ToString("#,##0.00");
            }

            if (vtasTurno.Rows[0]["vtasTurno"].ToString() != "")
            {
                txtVentasDelTurno.Text = Convert.ToDecimal(vtasTurno.Rows[0]["vtasTurno"]).ToString("#,##0.00");
            }

            // Example: nacional 1,500.00 plus extranjera 200.00 minus retiros 300.00 gives
            // 1,400.00. The foreign amount is added as summed from IMP_MBA, with no conversion
            // here.
            importe = (mn + me) - retiro;
            txtImporteEnCaja.Text = importe.ToString("#,##0.00");

            // Charges are shown on their own, but they already enter importe through the IMP_CAR
            // term of the national sum.
            if (Cargosventas.Rows[0]["cargos"].ToString() != "")
            {
                cargoventa = Convert.ToDecimal(Cargosventas.Rows[0]["cargos"]);
                txtCargosVentas.Text = cargoventa.ToString("#,##0.00");
            }

        }

        private void gpbIngresos_Enter(object sender, EventArgs e)
        {

        }

        private void gpbSaldo_Enter(object sender, EventArgs e)
        {

        }
        
    }
}
