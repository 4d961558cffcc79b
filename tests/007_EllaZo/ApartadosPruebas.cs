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
    /// <summary>
    /// Every test expects folio AP000001 and the same stock, so each one needs freshly prepared
    /// data.
    /// </summary>
    public class ApartadosPruebas
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Preparar runs before each test.
        /// </summary>
        public ApartadosPruebas()
        {
            Datos.Preparar();
        }

        static DataGridView Rejilla(Form forma)
        {
            return Control<DataGridView>(forma, "dgvArticulos");
        }

        /// <summary>
        /// Setting CurrentCell picks the row that the delete, price and discount buttons act on.
        /// </summary>
        static void Elige(Form forma, int renglon)
        {
            Rejilla(forma).CurrentCell = Rejilla(forma).Rows[renglon].Cells[0];
        }

        [Fact]
        public void AbreLaVentanaDelClienteConElSiguienteFolioDeApartado()
        {
            frmApartados forma = Datos.Forma();
            // Opening the window shows the next folio without using it up. The concept folio stays
            // at AP000001 until a save, and after a save the screen moves on to AP000002.
            Assert.Equal("AP000001", Datos.Texto(forma, "txtFolio"));
            Assert.Equal("CLIENTA APARTADOS T07", Datos.Texto(forma, "txtNombreC"));
            Assert.Equal("VENDEDORA T07", Datos.Texto(forma, "txtNombreV"));
            Assert.Equal("30", Datos.Texto(forma, "txtPlazo"));
            Assert.Equal("NUEVO", Datos.Texto(forma, "lblEstatus"));
            Assert.StartsWith("[Caja 907 CAJA APARTADOS T07", forma.Text);
            Assert.Equal("AP000001", Valor("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON='APAR'"));
            forma.Close();
        }

        [Fact]
        public void ClienteBloqueadoSoloPuedeAbonarYVeSuEstatus()
        {
            bool abrioBusqueda = false;
            // Every dialog is answered Yes and each form is closed. Blocking is confirmed by the
            // message and by the payment search opening, not by an edit.
            List<string> mensajes = ConDialogos(() => Datos.Forma("T07C2").Close(), f =>
            {
                abrioBusqueda |= f is frmBusquedaAbono;
                f.Close();
            }, DialogResult.Yes);
            Assert.Contains(mensajes, m => m.Contains("BLOQUEADO") && m.Contains("Solamente es posible realizar pagos"));
            Assert.True(abrioBusqueda);
        }

        [Fact]
        public void LaBusquedaF7DejaElArticuloElegidoEnElApartado()
        {
            frmApartados forma = Datos.Forma();
            Control<TextBox>(forma, "txtCodigo").Text = "PLANCHA";
            ConDialogos(() => Tecla(forma, Keys.F7), f =>
            {
                DataGridView dgv = Control<DataGridView>(f, "dgvBusqueda");
                // The match is on the code in the first cell, so the result does not depend on the
                // row order of the search.
                dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "T07A2").Cells[0];
                Tecla(dgv, Keys.Return);
            }, DialogResult.Yes);
            Assert.Equal("PLANCHA T07", Datos.Celda(forma, 0, "C1"));
            forma.Close();
        }

        [Fact]
        public void AgregaElArticuloConSuPrecioYTotales()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            // c3 holds the price with tax. 580 + 2 × 290 = 1,160, which splits into a subtotal of
            // 1,000 and 16 % tax of 160.
            Datos.Captura(forma, "T07A2", "2.0000");
            Assert.Equal(2, Rejilla(forma).Rows.Count);
            Assert.Equal("LICUADORA T07", Datos.Celda(forma, 0, "C1"));
            Assert.Equal("580.0000", Datos.Celda(forma, 0, "c3"));
            Assert.Equal("580.00", Datos.Celda(forma, 1, "c5"));
            Assert.Equal("1,000.00", Datos.Texto(forma, "txtSubT"));
            Assert.Equal("160.00", Datos.Texto(forma, "txtImp"));
            Assert.Equal("1,160.00", Datos.Texto(forma, "txtTotal"));
            forma.Close();
        }

        [Fact]
        public void RechazaArticulosQueNoSePuedenApartar()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            // Each rejected capture returns its message and adds no row, so only the T07A1 row
            // remains.
            Assert.Contains("El artículo no existe", Datos.Captura(forma, "T07NADA"));
            Assert.Contains("No se permite apartar segmentables/segmentos", Datos.Captura(forma, "T07SEG"));
            Assert.Contains("El artículo es del grupo de tiempo aire", Datos.Captura(forma, "T07TA"));
            Assert.Contains("El artículo es de tipo CADUCIDAD", Datos.Captura(forma, "T07CAD"));
            Assert.Contains("El artículo no pertenece a la misma empresa", Datos.Captura(forma, "T07EMP"));
            Assert.Equal(1, Rejilla(forma).Rows.Count);
            forma.Close();
        }

        [Fact]
        public void BorraUnRenglonConAutorizacionYRecalculaLosDemas()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            Datos.Captura(forma, "T07A2");
            Elige(forma, 0);
            // The Responde arguments are user, password and value. A wrong password must leave
            // both rows in place, and the right one removes row 0.
            ConDialogos(() => Invoca(forma, "btnBorrar_Click", null, null), Datos.Responde("T07S", "mala", ""), DialogResult.Yes);
            Assert.Equal(2, Rejilla(forma).Rows.Count);
            ConDialogos(() => Invoca(forma, "btnBorrar_Click", null, null), Datos.Responde("T07S", "super7", ""), DialogResult.Yes);
            Assert.Equal(1, Rejilla(forma).Rows.Count);
            Assert.Equal("PLANCHA T07", Datos.Celda(forma, 0, "C1"));
            // Only the 290 row is left, so the total is recalculated from it alone.
            Assert.Equal("290.00", Datos.Texto(forma, "txtTotal"));
            forma.Close();
        }

        [Fact]
        public void CambiaElPrecioYAplicaUnDescuentoConAutorizacion()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            Datos.Captura(forma, "T07A2");
            Elige(forma, 0);
            // 464 with tax is 400 before the 16 % tax, which is the value kept in PCIO_VEN.
            ConDialogos(() => Invoca(forma, "btnCambiarPrecio_Click", null, null), Datos.Responde("T07S", "super7", "464"), DialogResult.Yes);
            Assert.Equal("464.0000", Datos.Celda(forma, 0, "c3"));
            Assert.Equal("400.0000", Datos.Celda(forma, 0, "PCIO_VEN"));
            Elige(forma, 1);
            // 10 % off 290 gives 261. The row header is marked "D" and cTotFactura keeps the
            // percentage. The total is 464 + 261 = 725.
            ConDialogos(() => Invoca(forma, "btnDescuento_Click", null, null), Datos.Responde("T07S", "super7", "10"), DialogResult.Yes);
            Assert.Equal("261.0000", Datos.Celda(forma, 1, "c3"));
            Assert.Equal("D", Rejilla(forma).Rows[1].HeaderCell.Value);
            Assert.Equal("10", Datos.Celda(forma, 1, "cTotFactura"));
            Assert.Equal("725.00", Datos.Texto(forma, "txtTotal"));
            forma.Close();
        }

        [Fact]
        public void UnPrecioMenorQueElCostoDaElMensaje904YNoCambia()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            // 200 is below the cost, so the price must stay at 580.
            List<string> mensajes = ConDialogos(() => Invoca(forma, "btnCambiarPrecio_Click", null, null), Datos.Responde("T07S", "super7", "200"), DialogResult.Yes);
            Assert.Contains(mensajes, m => m.Contains("menor que el costo"));
            Assert.Equal("580.0000", Datos.Celda(forma, 0, "c3"));
            forma.Close();
        }

        [Fact]
        public void GrabaElApartadoConEngancheCajaYTraspaso()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            Datos.Captura(forma, "T07A2");
            // button5 reveals the notes box, and the note must be saved with the header.
            Invoca(forma, "button5_Click", null, null);
            Assert.True(Control<TextBox>(forma, "txtNotas").Visible);
            Control<TextBox>(forma, "txtNotas").Text = "Entrega en tienda";
            // A payment of 200 with 250 tendered leaves 50 in change, which shows up as IMP_CAM in
            // the cash record.
            List<string> mensajes = ConDialogos(() => Tecla(forma, Keys.F10), Datos.Paga("200", "250"), DialogResult.Yes);
            Assert.Contains("Apartado y abono realizado", mensajes);
            // 870 = 580 + 290. The balance is 870 − 200 = 670.
            Assert.Equal("870.0000|200.0000|670.0000|9|Entrega en tienda", Valor("Empresa", "SELECT CONCAT_WS('|', TOT_DOC, TOT_PAG, SAL_DOC, STS_DOC, NOTA) FROM tblApartadosEnc WHERE REF_DOC='AP000001'"));
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblApartadosRen WHERE REF_DOC='AP000001'"));
            Assert.Equal("AB000001|200.0000", Valor("Empresa", "SELECT CONCAT_WS('|', E.FOL_DOC, R.IMP_DOC) FROM tblEncCargosAbonos E JOIN tblRenCargosAbonos R ON R.NUM_MOV=E.NUM_MOV WHERE R.FOL_REF='AP000001'"));
            Assert.Equal("1|200.0000|50.0000", Valor("Empresa", "SELECT CONCAT_WS('|', COD_FRP, IMP_MBA, IMP_CAM) FROM tblAuxCaja WHERE COD_CAJ=907 AND REF_DOC='AB000001'"));
            // Saving moves one piece of T07A1 from T07MER to T07APA.
            Assert.Equal("9.0000|1.0000", Valor("Empresa", "SELECT CONCAT_WS('|', M.EXI_ALM, A.EXI_ALM) FROM tblExiPorAlmacen M JOIN tblExiPorAlmacen A ON A.COD1_ART=M.COD1_ART WHERE M.COD1_ART='T07A1' AND M.COD_ALM='T07MER' AND A.COD_ALM='T07APA'"));
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblGralAlmacen WHERE REF_ADI='AP000001'"));
            Assert.True(File.Exists(Path.Combine(Datos.Ruta, "Temp", "Apartado_AP000001.txt")));
            Assert.Equal("AP000002", Datos.Texto(forma, "txtFolio"));
            forma.Close();
        }

        [Fact]
        public void ActualizaLasNotasDeUnApartadoAbierto()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            // Graba is called directly and every dialog it opens is answered No. The folio is then
            // reloaded by typing it and pressing Enter.
            ConDialogos(() => Invoca(forma, "Graba"), f => { f.DialogResult = DialogResult.No; }, DialogResult.Yes);
            Control<TextBox>(forma, "txtFolio").Text = "AP000001";
            ConDialogos(() => Tecla(Control<TextBox>(forma, "txtFolio"), Keys.Return), null, DialogResult.Yes);
            Assert.Equal("ABIERTO", Datos.Texto(forma, "lblEstatus"));
            Control<TextBox>(forma, "txtNotas").Text = "Llamar antes";
            Invoca(forma, "btnGrabar_Click", null, null);
            Assert.Equal("Llamar antes", Valor("Empresa", "SELECT NOTA FROM tblApartadosEnc WHERE REF_DOC='AP000001'"));
            forma.Close();
        }

        [Fact]
        public void ElPrecioPorVolumenTomaElEscalonQueAlcanzaLaCantidad()
        {
            frmApartados forma = Datos.Forma();
            // Each capture adds a new row, so the 12-unit price is read from row 1. Against the
            // plain 290, 6 units give 255.20 and 12 give 232.
            Datos.Captura(forma, "T07A2", "6.0000");
            Assert.Equal("255.2000", Datos.Celda(forma, 0, "c3"));
            Datos.Captura(forma, "T07A2", "12.0000");
            Assert.Equal("232.0000", Datos.Celda(forma, 1, "c3"));
            forma.Close();
        }

        [Fact]
        public void ElImpuestoPorImporteCuentaUnaVezPorPiezaEnSubtotalYEncabezado()
        {
            frmApartados forma = Datos.Forma();
            // On screen the total is 42 above the 200 subtotal. The header stores 10 in
            // IMPTO_IMPTOT.
            Datos.Captura(forma, "T07IE", "2.0000");
            Assert.Equal("200.00", Datos.Texto(forma, "txtSubT"));
            Assert.Equal("242.00", Datos.Texto(forma, "txtTotal"));
            ConDialogos(() => Invoca(forma, "Graba"), f => { f.DialogResult = DialogResult.No; }, DialogResult.Yes);
            Assert.Equal("200.0000|10.0000", Valor("Empresa", "SELECT CONCAT_WS('|', SUB_DOC, IMPTO_IMPTOT) FROM tblApartadosEnc WHERE REF_DOC='AP000001'"));
            forma.Close();
        }

        [Fact]
        public void SinLaClaveCambioDePrecioEnDelfinIniPideAutorizacion()
        {
            // The text is passed as the ini contents for this test only.
            Datos.Preparar("VALIDA_PCIO=1\r\n");
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            bool pidio = false;
            ConDialogos(() => Invoca(forma, "btnCambiarPrecio_Click", null, null), f =>
            {
                // The authorization form is recognized by its txtUsuario box.
                pidio |= f.Controls.Find("txtUsuario", true).Length > 0;
                Datos.Responde("T07S", "super7", "464")(f);
            }, DialogResult.Yes);
            Assert.True(pidio);
            Assert.Equal("464.0000", Datos.Celda(forma, 0, "c3"));
            forma.Close();
        }

        [Fact]
        public void LosRenglonesQuedanConElFolioQueSeGraboEnElEncabezado()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            // A folio typed by hand must be used by both the header and the rows.
            Control<TextBox>(forma, "txtFolio").Text = "AP000005";
            ConDialogos(() => Invoca(forma, "Graba"), f => { f.DialogResult = DialogResult.No; }, DialogResult.Yes);
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblApartadosEnc WHERE REF_DOC='AP000005'"));
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblApartadosRen WHERE REF_DOC='AP000005'"));
            forma.Close();
        }

        [Fact]
        public void ElPrecioTomaLaOfertaElDescuentoDelClienteYSuLista()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07OF");
            Assert.Equal("232.0000", Datos.Celda(forma, 0, "c3"));
            forma.Close();
            forma = Datos.Forma("T07C3");
            Datos.Captura(forma, "T07A2");
            // 261 is 290 less 10 %.
            Assert.Equal("261.0000", Datos.Celda(forma, 0, "c3"));
            forma.Close();
            forma = Datos.Forma("T07C4");
            Datos.Captura(forma, "T07A2");
            // 278.40 is 240 plus 16 % tax.
            Assert.Equal("278.4000", Datos.Celda(forma, 0, "c3"));
            forma.Close();
        }
    }
}
