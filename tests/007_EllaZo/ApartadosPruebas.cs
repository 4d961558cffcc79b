/*
 * Drives the layaway form frmApartados end to end against the T07 database rows. Each test opens
 * the form through Datos.Forma, types codes, presses keys or calls private handlers through
 * reflection, answers the modal windows with the Datos responders, then checks grid cells, totals
 * and database rows. The constructor reloads datos.sql and rewrites Delfin.ini, so the tests
 * expect the folio counter at AP000001. The last tests call the price lookup type directly through
 * reflection, and read its results from static members after each DevuelvePrecio call.
 */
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
    public class ApartadosPruebas
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reload runs before every one. Tests
        /// that need other authorization keys call Preparar again with their own Delfin.ini text.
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
        /// Moving CurrentCell to the row's first cell selects that row for the delete, price and
        /// discount handlers invoked afterwards.
        /// </summary>
        static void Elige(Form forma, int renglon)
        {
            Rejilla(forma).CurrentCell = Rejilla(forma).Rows[renglon].Cells[0];
        }

        [Fact]
        public void AbreLaVentanaDelClienteConElSiguienteFolioDeApartado()
        {
            frmApartados forma = Datos.Forma();
            Assert.Equal("AP000001", Datos.Texto(forma, "txtFolio"));
            Assert.Equal("CLIENTA APARTADOS T07", Datos.Texto(forma, "txtNombreC"));
            Assert.Equal("VENDEDORA T07", Datos.Texto(forma, "txtNombreV"));
            Assert.Equal("30", Datos.Texto(forma, "txtPlazo"));
            Assert.Equal("NUEVO", Datos.Texto(forma, "lblEstatus"));
            // The window title begins with register 907, the value Datos.Forma sets in
            // Apartado.iNumCaja, followed by its description.
            Assert.StartsWith("[Caja 907 CAJA APARTADOS T07", forma.Text);
            // The APAR counter in tblConceptos still holds the folio shown, so opening the form
            // reads the next folio without moving it.
            Assert.Equal("AP000001", Valor("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON='APAR'"));
            forma.Close();
        }

        [Fact]
        public void ClienteBloqueadoSoloPuedeAbonarYVeSuEstatus()
        {
            bool abrioBusqueda = false;
            // Opening the form for T07C2 must show the blocked message and open frmBusquedaAbono.
            // The handler flags that window and closes each one before the form itself is closed.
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
            // The text in txtCodigo seeds the F7 search. The handler picks the result row whose
            // first cell is T07A2 and confirms with Enter, which must put PLANCHA T07 in the first
            // grid row.
            Control<TextBox>(forma, "txtCodigo").Text = "PLANCHA";
            ConDialogos(() => Tecla(forma, Keys.F7), f =>
            {
                DataGridView dgv = Control<DataGridView>(f, "dgvBusqueda");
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
            // In the grid, c3 is the unit price with tax (580) and c5 the line total (2 × 290 =
            // 580). Taking tax out, 580 / 1.16 = 500 and 290 / 1.16 = 250, so the subtotal is 500
            // + 2 × 250 = 1,000, tax is 160 and the total is 1,160.
            Datos.Captura(forma, "T07A1");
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
            // Each rejected code returns its message from Captura and adds no row, so only T07A1
            // stays in the grid.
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
            // A wrong password for T07S leaves both rows. Only the second attempt deletes row 0,
            // leaving T07A2, whose 290 becomes the whole total.
            ConDialogos(() => Invoca(forma, "btnBorrar_Click", null, null), Datos.Responde("T07S", "mala", ""), DialogResult.Yes);
            Assert.Equal(2, Rejilla(forma).Rows.Count);
            ConDialogos(() => Invoca(forma, "btnBorrar_Click", null, null), Datos.Responde("T07S", "super7", ""), DialogResult.Yes);
            Assert.Equal(1, Rejilla(forma).Rows.Count);
            Assert.Equal("PLANCHA T07", Datos.Celda(forma, 0, "C1"));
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
            // The new price 464 replaces c3, and PCIO_VEN holds it without tax: 464 / 1.16 = 400.
            ConDialogos(() => Invoca(forma, "btnCambiarPrecio_Click", null, null), Datos.Responde("T07S", "super7", "464"), DialogResult.Yes);
            Assert.Equal("464.0000", Datos.Celda(forma, 0, "c3"));
            Assert.Equal("400.0000", Datos.Celda(forma, 0, "PCIO_VEN"));
            Elige(forma, 1);
            // A 10 % discount on row 1's 290 gives 261, marks the row header with D and stores the
            // percentage in cTotFactura. The total becomes 464 + 261 = 725.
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
            // 200 is below T07A1's cost, so the authorized change is refused with the cost message
            // and c3 keeps 580.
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
            // button5_Click shows the notes box, whose text must reach NOTA when the layaway is
            // saved.
            Invoca(forma, "button5_Click", null, null);
            Assert.True(Control<TextBox>(forma, "txtNotas").Visible);
            Control<TextBox>(forma, "txtNotas").Text = "Entrega en tienda";
            // F10 saves. Paga types 250 as received in the window that has txtRecibido, and 200 as
            // the amount in the other windows.
            List<string> mensajes = ConDialogos(() => Tecla(forma, Keys.F10), Datos.Paga("200", "250"), DialogResult.Yes);
            Assert.Contains("Apartado y abono realizado", mensajes);
            // The total is 580 + 290 = 870, paid 200, balance 870 − 200 = 670, status 9. The
            // payment AB000001 references AP000001, and the register row records 200 paid with 250
            // − 200 = 50 change.
            Assert.Equal("870.0000|200.0000|670.0000|9|Entrega en tienda", Valor("Empresa", "SELECT CONCAT_WS('|', TOT_DOC, TOT_PAG, SAL_DOC, STS_DOC, NOTA) FROM tblApartadosEnc WHERE REF_DOC='AP000001'"));
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblApartadosRen WHERE REF_DOC='AP000001'"));
            Assert.Equal("AB000001|200.0000", Valor("Empresa", "SELECT CONCAT_WS('|', E.FOL_DOC, R.IMP_DOC) FROM tblEncCargosAbonos E JOIN tblRenCargosAbonos R ON R.NUM_MOV=E.NUM_MOV WHERE R.FOL_REF='AP000001'"));
            Assert.Equal("1|200.0000|50.0000", Valor("Empresa", "SELECT CONCAT_WS('|', COD_FRP, IMP_MBA, IMP_CAM) FROM tblAuxCaja WHERE COD_CAJ=907 AND REF_DOC='AB000001'"));
            // One piece of T07A1 ends in T07APA and nine in T07MER. tblGralAlmacen gets two rows
            // referencing the folio, one for each of the two lines.
            Assert.Equal("9.0000|1.0000", Valor("Empresa", "SELECT CONCAT_WS('|', M.EXI_ALM, A.EXI_ALM) FROM tblExiPorAlmacen M JOIN tblExiPorAlmacen A ON A.COD1_ART=M.COD1_ART WHERE M.COD1_ART='T07A1' AND M.COD_ALM='T07MER' AND A.COD_ALM='T07APA'"));
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblGralAlmacen WHERE REF_ADI='AP000001'"));
            // A text copy of the layaway is written under Temp in the program folder, and the form
            // moves on to the next folio.
            Assert.True(File.Exists(Path.Combine(Datos.Ruta, "Temp", "Apartado_AP000001.txt")));
            Assert.Equal("AP000002", Datos.Texto(forma, "txtFolio"));
            forma.Close();
        }

        [Fact]
        public void ActualizaLasNotasDeUnApartadoAbierto()
        {
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            // Graba is called directly, and each window it raises is answered No.
            ConDialogos(() => Invoca(forma, "Graba"), f => { f.DialogResult = DialogResult.No; }, DialogResult.Yes);
            Control<TextBox>(forma, "txtFolio").Text = "AP000001";
            // Entering the saved folio with Enter loads the layaway as ABIERTO, and
            // btnGrabar_Click then writes the edited notes to its header.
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
            // Six pieces of T07A2 take one volume tier (255.20 = 220 × 1.16) and twelve take the
            // next (232 = 200 × 1.16), both below the 290 single-piece price.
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
            // Two pieces of T07IE give a 200 subtotal and a 242 total. The saved header keeps
            // SUB_DOC 200 and 10 in IMPTO_IMPTOT for the two pieces, so the per-amount tax is not
            // added a second time.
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
            // This Delfin.ini has no CAMBIO_DE_PRECIO key, so the handler must open the login
            // window (txtUsuario found) before it accepts 464.
            Datos.Preparar("VALIDA_PCIO=1\r\n");
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            bool pidio = false;
            ConDialogos(() => Invoca(forma, "btnCambiarPrecio_Click", null, null), f =>
            {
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
            // The header and its row must both be saved under AP000005, the folio typed by hand.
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
            // T07OF takes its offer price of 232. Client T07C3 gets 10 % off T07A2's 290, giving
            // 261, and T07C4 gets 278.40 for the same article.
            Datos.Captura(forma, "T07OF");
            Assert.Equal("232.0000", Datos.Celda(forma, 0, "c3"));
            forma.Close();
            forma = Datos.Forma("T07C3");
            Datos.Captura(forma, "T07A2");
            Assert.Equal("261.0000", Datos.Celda(forma, 0, "c3"));
            forma.Close();
            forma = Datos.Forma("T07C4");
            Datos.Captura(forma, "T07A2");
            Assert.Equal("278.4000", Datos.Celda(forma, 0, "c3"));
            forma.Close();
        }

        /// <summary>
        /// The price type is found by name in frmApartados' assembly, so the tests can call it
        /// through reflection. Later Invoca calls read its results from static members.
        /// </summary>
        static readonly System.Type Precios = typeof(frmApartados).Assembly.GetType("EllaZo.DevuelvePrecios");

        /// <summary>DevuelvePrecio de una pieza como lo llama la forma (lista 1, sin partidas); los mensajes quedan en mensajes.</summary>
        static byte Precio(string sCliente, string sCodigo, string sUnidad, List<string> mensajes = null)
        {
            // EvalInicia runs on a new evaluator before the lookup, which receives the evaluator
            // as an argument.
            LansaNixDLL.LansaNix acceso = new LansaNixDLL.LansaNixClass();
            acceso.EvalInicia();
            // Arguments in call order: client, code, quantity 1, unit, list 1, the evaluator, the
            // connection string, database handler 4 as in Datos.Forma, an empty 3 × 0 array of
            // lines, and false.
            object[] args = { sCliente, sCodigo, 1m, sUnidad, 1, acceso, Datos.Empresa, (byte)4, new string[3, 0], false };
            byte retorno = 0;
            // Windows raised during the lookup are answered OK. Their messages are copied out only
            // when the caller passes a list.
            List<string> m = ConDialogos(() => retorno = (byte)Invoca(Precios, "DevuelvePrecio", args), null, DialogResult.OK);
            if (mensajes != null) mensajes.AddRange(m);
            return retorno;
        }

        /// <summary>Un servicio (ES_SERVICIO) con código de barras: sin listas, ofertas ni descuento del cliente.</summary>
        static void Servicio()
        {
            // T07SRV is flagged ES_SERVICIO, with barcode 7500000000079, a price of 100, and 116
            // with tax.
            Ejecuta("Empresa", "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, COD_MON, COD_EMPRESA, ES_SERVICIO) VALUES ('T07SRV', 'INSTALACION T07', 907, 1, 1, 1)",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, COD_BARRAS, PRE_UND, PRE_IVA, COS_PRO, COS_UCO, COS_REP, IMPTO_IMP) VALUES ('T07SRV', 'SER', 1, '7500000000079', 100, 116, 0, 0, 0, 0)");
        }

        [Fact]
        public void ElCodigoDeBarrasSeBuscaComoElArticuloPrincipal()
        {
            Servicio();
            // This clears tblArtTiposAlmacen for T07 codes and gives T07ALM warehouse type 2, so
            // its barcode lookup fails with code 2.
            Ejecuta("Empresa", "DELETE FROM tblArtTiposAlmacen WHERE COD1_ART LIKE 'T07%'",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, COD_MON, COD_EMPRESA) VALUES ('T07ALM', 'VITRINA T07', 907, 1, 1)",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, COD_BARRAS, PRE_UND, PRE_IVA, COS_PRO, COS_UCO, COS_REP, IMPTO_IMP) VALUES ('T07ALM', 'PZA', 1, '7500000000078', 100, 116, 50, 50, 50, 0)",
                "INSERT INTO tblArtTiposAlmacen (COD1_ART, COD_TIP) VALUES ('T07ALM', 2)");
            List<string> mensajes = new List<string>();
            // Barcode 7500000000071 resolves to a 580 price with tax and raises no messages. The
            // service barcode for T07C3 then gives the full 116, without that client's 10 %
            // discount.
            Assert.Equal(0, Precio("T07C1", "7500000000071", "PZA", mensajes));
            Assert.Empty(mensajes);
            Assert.Equal(580m, Invoca(Precios, "PrecioConImpuestos"));
            Assert.Equal(0, Precio("T07C3", "7500000000079", ""));
            Assert.Equal(116m, Invoca(Precios, "PrecioConImpuestos"));
            Assert.Equal(2, Precio("T07C1", "7500000000078", "", mensajes));
            Assert.Contains("El Artículo no pertenece al almacén", mensajes);
        }

        [Fact]
        public void ElDescuentoAplicadoNoSeQuedaDelArticuloAnterior()
        {
            Servicio();
            // T07C3 gets 10 % on T07A2. The next lookup, for a service, must report 0 and not keep
            // the 10.
            Assert.Equal(0, Precio("T07C3", "T07A2", "PZA"));
            Assert.Equal(10m, Invoca(Precios, "DescuentoAplicadoAlPrecio"));
            Assert.Equal(0, Precio("T07C3", "T07SRV", "SER"));
            Assert.Equal(0m, Invoca(Precios, "DescuentoAplicadoAlPrecio"));
        }

        [Fact]
        public void ConDescuentoYDosImpuestosElImpuestoPorImporteSeQuitaDelPrecioSinImpuestos()
        {
            // Impuesto 1 gravable de 8 % (el 2, de 16 %, va encima) y 5 por pieza: 105 sin impuestos, (105 - 5) × 1.08 × 1.16 + 5 con ellos.
            Ejecuta("Empresa", "DELETE FROM tblImpuestos WHERE COD_IMP = 9071",
                "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP, GRAVA_IMP, INTEGRA_IMP) VALUES (9071, 'IEPS T07', 8, 1, 0)",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, IMP2_ART, COD_MON, PTO_MAR, COD_EMPRESA, EXI_ACT) VALUES ('T07IG', 'VINO T07', 9071, 907, 1, 30, 1, 10)",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, PRE_UND, PRE_IVA, COS_PRO, COS_UCO, COS_REP, IMPTO_IMP) VALUES ('T07IG', 'PZA', 1, 105, 130.28, 50, 50, 50, 5)");
            // The 130.28 with tax × 0.9 gives 117.252 in c3. Without taxes, (117.252 − 5) / 1.08 /
            // 1.16 = 89.6009 in PCIO_VEN.
            frmApartados forma = Datos.Forma("T07C3");
            Datos.Captura(forma, "T07IG");
            Assert.Equal("117.2520", Datos.Celda(forma, 0, "c3"));
            Assert.Equal("89.6009", Datos.Celda(forma, 0, "PCIO_VEN"));
            forma.Close();
        }

        [Fact]
        public void ConElFolioDeApartadoYaUsadoSeGrabaConElSiguiente()
        {
            // AP000001 already exists for T07C2, so the save lands on AP000002 for T07C1 and the
            // APAR counter moves past it to AP000003.
            Ejecuta("Empresa", "INSERT INTO tblApartadosEnc (REF_DOC, FOL_GRL, COD_CLI) VALUES ('AP000001', 'GA000001', 'T07C2')");
            frmApartados forma = Datos.Forma();
            Datos.Captura(forma, "T07A1");
            ConDialogos(() => Invoca(forma, "Graba"), f => { f.DialogResult = DialogResult.No; }, DialogResult.Yes);
            Assert.Equal("T07C1", Valor("Empresa", "SELECT COD_CLI FROM tblApartadosEnc WHERE REF_DOC='AP000002'"));
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblApartadosRen WHERE REF_DOC='AP000002'"));
            Assert.Equal("AP000003", Valor("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON='APAR'"));
            forma.Close();
        }
    }
}
