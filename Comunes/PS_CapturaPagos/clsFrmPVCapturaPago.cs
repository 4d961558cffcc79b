/*
 * Shows a modal dialog for paying an amount with one form of payment read from tblFormasPago. It
 * prefills the amount received, shows the change while typing, and closes only when the input is
 * valid. After acceptance, the payment is built as a one-row in-memory ADODB recordset, the change
 * is stored and Modifica is set. A cancel leaves Modifica false and does not touch the other
 * results.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PS_Folios;

namespace PS_CapturaPagos
{
    // Biblioteca propia del fabricante (PS_CapturaPagos), escrita desde sus llamadas (007 clsOperaciones):
    // la ventana del punto de venta que captura cómo paga el cliente un importe. Aquí: una forma de
    // pago de tblFormasPago y lo recibido, en moneda base; el cambio es lo recibido menos el importe.
    // No hay terminal de tarjetas en línea: ReferenciaPacificTC queda vacía.
    public enum PSTipoDeTransaccionCaja
    {
        /// <summary>
        /// Only the member needed by the callers exists.
        /// </summary>
        PSTApartados = 1
    }

    public enum PSEdicionCaja
    {
        PSENuevo = 1
    }

    public class clsFrmPVCapturaPagoClass
    {
        /// <summary>Verdadero cuando el usuario aceptó la captura.</summary>
        public bool Modifica { get; private set; }

        /// <summary>
        /// Los pagos capturados, un renglón por pago, con los 17 campos en el orden que lee
        /// clsOperaciones.ArmaTablaPagos (NUM_CAJ ... ANTICIPO).
        /// </summary>
        public ADODB.Recordset rstArregloPago { get; private set; }
        /// <summary>
        /// Exchange rate of the change. A successful capture always leaves it at 1, the base
        /// currency.
        /// </summary>
        public decimal TCCambio { get; private set; }
        /// <summary>
        /// Change in base currency, i.e. received minus amount. It is never negative after an
        /// accepted capture.
        /// </summary>
        public decimal TotalCambio { get; private set; }
        public decimal TotalCambioME { get; private set; }
        public int MonedaCambio { get; private set; }
        public string ReferenciaPacificTC { get; private set; } = "";

        public void Show(string sCadenaConexion, bool bEsDependencia, string sRutaApp, string sRutaManual, PSTipoDeTransaccionCaja eTipo, short iCaja,
            bool bTarjetaEnLinea, byte bytServicioTC, string sIdSitio, string sLlave, string sEmpresa, string sCliente, decimal cImporte,
            string sVendedor, string sVendedor2, PSEdicionCaja eEdicion, ref Array mPagos, string sUsuarioServicios, string sPasswordServicios,
            short iOpcion, bool bSoloConsulta, string sOpcional)
        {
            // Cleared first, so a cancelled dialog reports false even after an earlier successful
            // call.
            Modifica = false;
            DataTable formas;
            // The form-of-payment codes and names are read before the dialog opens and feed the
            // combo box. With no rows, SelectedValue stays null and Aceptar refuses.
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
                formas = Conexion.Tabla(cn, "SELECT COD_FRP, DES_FRP FROM tblFormasPago ORDER BY COD_FRP");

            using (Form frm = new Form())
            {
                frm.Text = "Captura de pago";
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.MinimizeBox = frm.MaximizeBox = false;
                frm.ClientSize = new Size(320, 190);
                ComboBox cboForma = new ComboBox { Name = "cboForma", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 45), Width = 178, DataSource = formas, DisplayMember = "DES_FRP", ValueMember = "COD_FRP" };
                // Prefilled with the amount, so accepting at once means exact payment and zero
                // change.
                TextBox txtRecibido = new TextBox { Name = "txtRecibido", Location = new Point(130, 80), Width = 178, TextAlign = HorizontalAlignment.Right, Text = cImporte.ToString("0.00") };
                Label lblCambio = new Label { Name = "lblCambio", Location = new Point(130, 115), AutoSize = true, Text = "$ 0.00" };
                Button btnAceptar = new Button { Text = "Aceptar", Location = new Point(152, 150), Width = 75 };
                Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(233, 150), Width = 75 };
                frm.Controls.AddRange(new Control[] {
                    new Label { Text = "Importe:", Location = new Point(12, 15), AutoSize = true },
                    new Label { Text = "$ " + cImporte.ToString("#,##0.00"), Location = new Point(130, 15), AutoSize = true },
                    new Label { Text = "Forma de pago:", Location = new Point(12, 48), AutoSize = true }, cboForma,
                    new Label { Text = "Recibido:", Location = new Point(12, 83), AutoSize = true }, txtRecibido,
                    new Label { Text = "Cambio:", Location = new Point(12, 115), AutoSize = true }, lblCambio, btnAceptar, btnCancelar });
                frm.AcceptButton = btnAceptar;
                frm.CancelButton = btnCancelar;
                decimal cRecibido = 0;
                txtRecibido.TextChanged += delegate
                {
                    decimal r;
                    // Change is shown only when what was received parses and exceeds the amount.
                    // For 87.50 owed and 100 received, it shows $ 12.50; otherwise it shows $
                    // 0.00.
                    lblCambio.Text = decimal.TryParse(txtRecibido.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out r) && r > cImporte ? "$ " + (r - cImporte).ToString("#,##0.00") : "$ 0.00";
                };
                btnAceptar.Click += delegate
                {
                    // On invalid input DialogResult is not set, so the dialog stays open. The
                    // parse also fills cRecibido, which is used after the dialog closes.
                    if (cboForma.SelectedValue == null || !decimal.TryParse(txtRecibido.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out cRecibido) || cRecibido < cImporte)
                    {
                        MessageBox.Show("Capture una forma de pago y un importe recibido no menor que " + cImporte.ToString("#,##0.00"), frm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    frm.DialogResult = DialogResult.OK;
                };
                // Cancel, Esc or closing the window leaves Modifica false and creates no
                // recordset.
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                // Fields are appended before Open, so the recordset lives only in memory. Their
                // order must match the values array below.
                ADODB.Recordset rst = new ADODB.Recordset();
                rst.Fields.Append("NUM_CAJ", ADODB.DataTypeEnum.adInteger);
                rst.Fields.Append("COD_FRP", ADODB.DataTypeEnum.adInteger);
                rst.Fields.Append("REF_PAG", ADODB.DataTypeEnum.adVarWChar, 50);
                rst.Fields.Append("MON_PAG", ADODB.DataTypeEnum.adInteger);
                rst.Fields.Append("TIP_CAM", ADODB.DataTypeEnum.adCurrency);
                rst.Fields.Append("TOT_PAG", ADODB.DataTypeEnum.adCurrency);
                rst.Fields.Append("TOT_PAG_PTOS", ADODB.DataTypeEnum.adCurrency);
                rst.Fields.Append("TOT_APA", ADODB.DataTypeEnum.adCurrency);
                rst.Fields.Append("USU_AUT", ADODB.DataTypeEnum.adVarWChar, 20);
                rst.Fields.Append("IMP_CAR", ADODB.DataTypeEnum.adCurrency);
                rst.Fields.Append("POR_CAR", ADODB.DataTypeEnum.adCurrency);
                rst.Fields.Append("RENGLON", ADODB.DataTypeEnum.adInteger);
                rst.Fields.Append("IMP_MB", ADODB.DataTypeEnum.adCurrency);
                rst.Fields.Append("DIF_TC", ADODB.DataTypeEnum.adCurrency);
                rst.Fields.Append("NUM_REF_FE", ADODB.DataTypeEnum.adVarWChar, 50);
                rst.Fields.Append("REFER_TARJETA", ADODB.DataTypeEnum.adVarWChar, 50);
                rst.Fields.Append("ANTICIPO", ADODB.DataTypeEnum.adCurrency);
                rst.Open();
                rst.AddNew();
                // The values follow the field order: cash box, form of payment, base currency 1
                // with rate 1, and the amount received in both TOT_PAG and IMP_MB, on row 1. All
                // the other amounts are zero and all the other texts are empty.
                object[] valores = { iCaja, cboForma.SelectedValue, "", 1, 1m, cRecibido, 0m, 0m, "", 0m, 0m, 1, cRecibido, 0m, "", "", 0m };
                for (int i = 0; i < valores.Length; i++)
                    rst.Fields[i].Value = valores[i];
                rst.Update();
                rstArregloPago = rst;
                // With 87.50 owed and 100 received, TotalCambio is 12.50. The validation in
                // Aceptar guarantees it is not negative.
                TotalCambio = cRecibido - cImporte;
                TCCambio = 1;
                TotalCambioME = 0;
                MonedaCambio = 1;
                Modifica = true;
            }
        }
    }
}
