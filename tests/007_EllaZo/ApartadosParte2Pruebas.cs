/*
 * UI tests that drive the layaway form through reflection and simulated keys, then check its
 * labels, grid and database rows. Each test builds the same layaway: two articles, a 10% discount
 * on the second, and a 200 down payment. The test then reloads it with F4 and pays on it, settles
 * it, cancels it, prints it or saves it again. Dialogs opened during each call are answered by the
 * handler passed to ConDialogos, and the dialog messages it returns are checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace EllaZo.Tests
{
    /// <summary>Buscar, abonar, liquidar, cancelar e imprimir apartados hechos con la misma forma.</summary>
    public class ApartadosParte2Pruebas
    {
        public ApartadosParte2Pruebas()
        {
            // xUnit creates a new instance for every test, so each test starts from freshly
            // prepared data.
            Datos.Preparar();
        }

        /// <summary>Apartado AP000001 de la licuadora (580) y la plancha con 10 % de descuento (261), enganche de 200.</summary>
        static frmApartados Apartado()
        {
            // Worked totals used by the tests: 580 + 261 = 841, and after the 200 down payment the
            // balance is 641. The 10% discount turns a price of 290 into 261.
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            Datos.Captura(forma, "T07A2");
            // The discount must be applied after both articles are captured, because the 10% lands
            // on the second row (the iron), not the first.
            ConDialogos(() => Invoca(forma, "btnDescuento_Click", null, null), Datos.Paga("10", ""), DialogResult.Yes);
            ConDialogos(() => Tecla(forma, Keys.F10), Datos.Paga("200", "200"), DialogResult.Yes);
            return forma;
        }

        /// <summary>F4 y se elige el folio en la búsqueda de apartados del cliente.</summary>
        static void Busca(frmApartados forma, string sFolio)
        {
            // F4 opens the customer's layaway search. The handler picks the grid row whose Folio
            // matches and calls Elige. First throws if the folio is missing, which fails the test
            // instead of loading the wrong layaway.
            ConDialogos(() => Tecla(forma, Keys.F4), f =>
            {
                DataGridView dgv = Control<DataGridView>(f, "dgvApartados");
                dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Folio"].Value.ToString() == sFolio).Cells[0];
                Invoca(f, "Elige");
            }, DialogResult.Yes);
        }

        [Fact]
        public void MuestraUnApartadoConSusPreciosYDescuentosGuardados()
        {
            frmApartados forma = Apartado();
            Busca(forma, "AP000001");
            // Prices come back as saved, with the discount already applied: 580 and 261, four
            // decimals in the grid and two in the total.
            Assert.Equal("ABIERTO", Datos.Texto(forma, "lblEstatus"));
            Assert.Equal("580.0000", Datos.Celda(forma, 0, "c3"));
            Assert.Equal("261.0000", Datos.Celda(forma, 1, "c3"));
            Assert.Equal("841.00", Datos.Texto(forma, "txtTotal"));
            Assert.Equal("$ 200.00", Datos.Texto(forma, "lblPR"));
            Assert.Equal("$ 641.00", Datos.Texto(forma, "lblS"));
            forma.Close();
        }

        [Fact]
        public void MuestraUnApartadoConDescuentoDelCienPorCiento()
        {
            // Sin la clave DESCUENTO el descuento pide la autorización, como con DESCUENTO=1.
            Datos.Preparar("CAMBIO_DE_PRECIO=1\r\n");
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            Datos.Captura(forma, "T07A2");
            ConDialogos(() => Invoca(forma, "btnDescuento_Click", null, null), Datos.Paga("100", ""), DialogResult.Yes);
            ConDialogos(() => Tecla(forma, Keys.F10), Datos.Paga("200", "200"), DialogResult.Yes);
            Busca(forma, "AP000001");
            // 100% of 290 leaves 0 on the iron, so the total is just the blender's 580.
            Assert.Equal("0.0000", Datos.Celda(forma, 1, "c3"));
            Assert.Equal("580.00", Datos.Texto(forma, "txtTotal"));
            forma.Close();
        }

        [Fact]
        public void F4ConArticulosCapturadosCuentaSoloLosDelApartado()
        {
            // Impuesto integrado (interno): 80 de la licuadora y 40 de la plancha al cargar el apartado.
            Ejecuta("Empresa", "UPDATE tblImpuestos SET INTEGRA_IMP=1 WHERE COD_IMP=907");
            // The layaway is saved before T07EMP is captured, so that extra row must be cleared
            // when AP000001 loads.
            frmApartados forma = Apartado();
            Datos.Captura(forma, "T07EMP");
            Busca(forma, "AP000001");
            // Two rows remain after loading, which shows the captured T07EMP was dropped.
            Assert.Equal("Renglón: 2 de 2   Artículo(s): 2", Control<GroupBox>(forma, "grbCantidad").Text);
            ConDialogos(() => Invoca(forma, "btnAbonar_Click", null, null), Datos.Paga("641", "641"), DialogResult.Yes);
            // The built-in tax on the resulting sale is 80 + 40 = 120. A higher figure would mean
            // T07EMP was counted.
            Assert.Equal("120.0000", Valor("Empresa", "SELECT IMPTO_INT FROM tblGralVentas WHERE COD_CLI='T07C1'"));
            forma.Close();
        }

        [Fact]
        public void UnAbonoQueNoEsElUltimoBajaElSaldoYEntraACaja()
        {
            frmApartados forma = Apartado();
            Busca(forma, "AP000001");
            // 300 is less than the 641 balance, so this is a partial payment.
            List<string> mensajes = ConDialogos(() => Invoca(forma, "btnAbonar_Click", null, null), Datos.Paga("300", "300"), DialogResult.Yes);
            Assert.Contains("Abono realizado", mensajes);
            // Trace: paid 200 + 300 = 500, balance 841 − 500 = 341, and the status becomes 9.
            Assert.Equal("500.0000|341.0000|9", Valor("Empresa", "SELECT CONCAT_WS('|', TOT_PAG, SAL_DOC, STS_DOC) FROM tblApartadosEnc WHERE REF_DOC='AP000001'"));
            // Two ACLI rows are expected: one for the down payment and one for this payment.
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblRenCargosAbonos WHERE FOL_REF='AP000001' AND CON_GRL='ACLI'"));
            // The cash register total adds both payments, 200 + 300.
            Assert.Equal("500.0000", Valor("Empresa", "SELECT SUM(IMP_MBA) FROM tblAuxCaja WHERE COD_CAJ=907"));
            // El ticket da lo pagado con este abono: 200 de enganche y 300.
            Assert.Contains("PAGADO   500.00", File.ReadAllText(Path.Combine(Datos.Ruta, "Temp", "Abono_AP000001.txt")));
            forma.Close();
        }

        [Fact]
        public void ElUltimoAbonoGeneraLaNotaDeVentaDesdeElAlmacenDeApartados()
        {
            frmApartados forma = Apartado();
            Busca(forma, "AP000001");
            // Paying 641 with 700 clears the balance, which triggers the sale note.
            List<string> mensajes = ConDialogos(() => Invoca(forma, "btnAbonar_Click", null, null), Datos.Paga("641", "700"), DialogResult.Yes);
            Assert.Contains("Cuenta saldada", mensajes);
            // Status 10 with a note folio shows the layaway was closed into a sale note.
            string sNota = Valor("Empresa", "SELECT FOLIO_NVEN FROM tblApartadosEnc WHERE REF_DOC='AP000001' AND STS_DOC=10");
            Assert.NotEqual("", sNota);
            Assert.Equal("841.0000", Valor("Empresa", "SELECT TOT_DOC FROM tblGralVentas WHERE REF_DOC='" + sNota + "'"));
            // Both note rows must be taken from the layaway warehouse T07APA, not the merchandise
            // warehouse.
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblRenVentas WHERE REF_DOC='" + sNota + "' AND COD_ALM='T07APA'"));
            // T07APA stock for the blender drops to 0 while the article's total stock is 9.
            Assert.Equal("0.0000|9.0000", Valor("Empresa", "SELECT CONCAT_WS('|', E.EXI_ALM, A.EXI_ACT) FROM tblExiPorAlmacen E JOIN tblCatArticulos A ON A.COD1_ART=E.COD1_ART WHERE E.COD1_ART='T07A1' AND E.COD_ALM='T07APA'"));
            // Two charge/payment headers are expected for the note's folio.
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblEncCargosAbonos WHERE FOL_DOC='" + sNota + "'"));
            Assert.True(File.Exists(Path.Combine(Datos.Ruta, "Temp", "Ticket_" + sNota + ".txt")));
            forma.Close();
        }

        [Fact]
        public void CancelarDejaElPagoComoAnticipoYRegresaLaMercancia()
        {
            frmApartados forma = Apartado();
            Busca(forma, "AP000001");
            // Cancelling takes no payment, so Paga gets empty amounts. The Yes answer confirms the
            // cancellation.
            List<string> mensajes = ConDialogos(() => Invoca(forma, "btnCancelar_Click", null, null), Datos.Paga("", ""), DialogResult.Yes);
            Assert.Contains("Apartado Cancelado", mensajes);
            // After cancelling, the layaway header has status 4 and AB000001 has status 2.
            Assert.Equal("4", Valor("Empresa", "SELECT STS_DOC FROM tblApartadosEnc WHERE REF_DOC='AP000001'"));
            Assert.Equal("2", Valor("Empresa", "SELECT COD_STS FROM tblEncCargosAbonos WHERE FOL_DOC='AB000001'"));
            // The 200 down payment is kept as a customer advance (concept ANTI) for the full
            // amount, with status 3.
            Assert.Equal("200.0000|3", Valor("Empresa", "SELECT CONCAT_WS('|', IMP_DOC, COD_STS) FROM tblEncCargosAbonos WHERE COD_CLI='T07C1' AND COD_CON='ANTI'"));
            // The blender is back in T07MER with 10 and T07APA is 0, so the stock transfer was
            // reversed.
            Assert.Equal("10.0000|0.0000", Valor("Empresa", "SELECT CONCAT_WS('|', M.EXI_ALM, A.EXI_ALM) FROM tblExiPorAlmacen M JOIN tblExiPorAlmacen A ON A.COD1_ART=M.COD1_ART WHERE M.COD1_ART='T07A1' AND M.COD_ALM='T07MER' AND A.COD_ALM='T07APA'"));
            forma.Close();
        }

        [Fact]
        public void LasCapasDeSalidaDelTraspasoLlevanLaMonedaDelArticulo()
        {
            frmApartados forma = Apartado();
            Busca(forma, "AP000001");
            // Saving moves stock out of T07MER, and cancelling moves it out of T07APA.
            ConDialogos(() => Invoca(forma, "btnCancelar_Click", null, null), Datos.Paga("", ""), DialogResult.Yes);
            // Al grabar sale de T07MER y al cancelar de T07APA: moneda 1 (tipo de cambio 1), como las de entrada.
            Assert.Equal("1|1.0000", Valor("Empresa", "SELECT GROUP_CONCAT(DISTINCT CONCAT_WS('|', COD_MON, TIP_CAM)) FROM tblCostos WHERE COD1_ART LIKE 'T07%' AND CON_GRL='SALM'"));
            // Two articles times two outgoing transfers gives 4 SALM rows.
            Assert.Equal("4", Valor("Empresa", "SELECT COUNT(*) FROM tblCostos WHERE COD1_ART LIKE 'T07%' AND CON_GRL='SALM'"));
            forma.Close();
        }

        [Fact]
        public void UnaReferenciaDePagoConEspacioQuedaEnSuColumna()
        {
            ADODB.Recordset rst = new ADODB.Recordset();
            // Builds a disconnected recordset with one text column per payment field, in the order
            // the values below are assigned.
            foreach (string campo in new[] { "NUM_CAJ", "COD_FRP", "REF_PAG", "MON_PAG", "TIP_CAM", "TOT_PAG", "TOT_PAG_PTOS", "TOT_APA", "USU_AUT", "IMP_CAR", "POR_CAR", "RENGLON", "IMP_MB", "DIF_TC", "NUM_REF_FE", "REFER_TARJETA", "ANTICIPO" })
                rst.Fields.Append(campo, ADODB.DataTypeEnum.adVarWChar, 50);
            rst.Open();
            rst.AddNew();
            // The reference contains a space, which checks it is not split across columns. Every
            // value is stored as text.
            object[] valores = { "907", "2", "VOUCHER 123", "1", "1", "641", "0", "0", "T07S", "0", "0", "1", "641", "0", "", "", "0" };
            for (int i = 0; i < valores.Length; i++)
                rst.Fields[i].Value = valores[i];
            rst.Update();
            // clsOperaciones is created through reflection with nonPublic set to true, so a
            // non-public constructor is allowed.
            object operaciones = Activator.CreateInstance(typeof(frmApartados).Assembly.GetType("EllaZo.clsOperaciones"), true);
            System.Data.DataTable pagos = (System.Data.DataTable)Invoca(operaciones, "ArmaTablaPagos", rst);
            Assert.Equal("VOUCHER 123", pagos.Rows[0]["REF_PAG"]);
            // The values come through as strings because every recordset column is text.
            Assert.Equal("641", pagos.Rows[0]["TOT_PAG"]);
            Assert.Equal("T07S", pagos.Rows[0]["USU_AUT"]);
        }

        [Fact]
        public void ImprimeElTicketOLaVistaPreliminarSegunLaCaja()
        {
            frmApartados forma = Apartado();
            Busca(forma, "AP000001");
            // With the register's default setting, printing writes the ticket file instead of
            // opening a preview.
            Invoca(forma, "btnImprime_Click", null, null);
            Assert.Contains("ESTATUS  ABIERTO", File.ReadAllText(Path.Combine(Datos.Ruta, "Temp", "ApartadoR_AP000001.txt")));
            // Turning off IMP_APTICKET for register 907 switches the same button to the preview
            // form.
            Ejecuta("Empresa", "UPDATE tblCajas SET IMP_APTICKET=0 WHERE COD_CAJ=907");
            string reporte = null;
            ConDialogos(() => Invoca(forma, "btnImprime_Click", null, null), f =>
            {
                // Reads the preview text before closing the form. Any other dialog is just closed.
                if (f is frmPreliminar) reporte = Control<TextBox>(f, "txtReporte").Text;
                f.Close();
            }, DialogResult.Yes);
            Assert.Contains("APARTADO AP000001", reporte);
            Assert.Contains("CLIENTA APARTADOS T07", reporte);
            forma.Close();
        }

        [Fact]
        public void GrabarUnApartadoAbiertoPorSuFolioNoLoDuplica()
        {
            frmApartados forma = Apartado();
            // Marks the layaway cancelled directly in the database, so loading it by folio must
            // show that status.
            Ejecuta("Empresa", "UPDATE tblApartadosEnc SET STS_DOC=4 WHERE REF_DOC='AP000001'");
            Control<TextBox>(forma, "txtFolio").Text = "AP000001";
            // Typing the folio and pressing Return loads the existing layaway without going
            // through the F4 search.
            ConDialogos(() => Tecla(Control<TextBox>(forma, "txtFolio"), Keys.Return), null, DialogResult.Yes);
            Assert.Equal("CANCELADO", Datos.Texto(forma, "lblEstatus"));
            // The save is declined with No. A single header for the customer confirms no second
            // layaway was inserted.
            ConDialogos(() => Invoca(forma, "btnGrabar_Click", null, null), f => { f.DialogResult = DialogResult.No; }, DialogResult.Yes);
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblApartadosEnc WHERE COD_CLI='T07C1'"));
            forma.Close();
        }
    }
}
