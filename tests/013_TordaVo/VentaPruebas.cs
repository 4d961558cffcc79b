/*
 * Drives FrmAgregarModificadores and the clsBLL helpers against the T13 seed. A form test seeds
 * the data, gets a fresh folder, opens the form in one mode with a starting Precio and fires the
 * private grid and button handlers through reflection. It then checks the running price, the
 * Matriz string and the ROW elements written to modificadores.xml. The later tests call clsBLL
 * directly to insert XML rows, save them to tblModifComanda, read them back, delete the file and
 * classify articles.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Reflexion;

namespace TordaVo.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other, which matters because
    /// they share the T13 rows in the database.
    /// </summary>
    [Collection("TordaVo")]
    public class VentaPruebas
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test runs with the es-MX culture that
        /// the "$50.50" label check expects.
        /// </summary>
        public VentaPruebas()
        {
            // El anfitrión corre con LANG=es_MX.UTF-8: "$" en {0:c}.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
        }

        /// <summary>
        /// Returns the index of the first grid row whose first cell text equals the code, or -1
        /// when no row matches.
        /// </summary>
        private static int Renglon(FrmAgregarModificadores frm, string strCodigo)
        {
            foreach (DataGridViewRow r in frm.dgvModificadores.Rows)
            {
                if (r.Cells[0].Value.ToString() == strCodigo) return r.Index;
            }
            return -1;
        }

        /// <summary>
        /// Calls the form's private click handler with a single left click at the given column and
        /// row, so no real mouse input is needed.
        /// </summary>
        private static void Clic(FrmAgregarModificadores frm, int columna, int renglon)
        {
            Invoca(frm, "dgvModificadores_CellMouseClick", frm.dgvModificadores,
                new DataGridViewCellMouseEventArgs(columna, renglon, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        /// <summary>
        /// Reads the file the form wrote into the folder and returns every ROW element in document
        /// order.
        /// </summary>
        private static XmlNodeList Renglones(string carpeta)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(carpeta + "modificadores.xml");
            return xml.SelectNodes("//ROW");
        }

        [Fact]
        public void Opcionales_PrecioEnVivoYRenglonesEnElXml()
        {
            Datos.Semilla();
            string carpeta = Datos.Carpeta();
            FrmAgregarModificadores frm = new FrmAgregarModificadores("T13-HAMB", modosOperacion.Opcional, 1, 1, carpeta);
            frm.Precio = 45.5m;
            frm.Show();
            // Optional mode shows only the two optional modifiers of T13-HAMB, the cheese and the
            // onion.
            Assert.Equal(2, frm.dgvModificadores.Rows.Count);
            Assert.Equal(true, frm.dgvModificadores.Rows[Renglon(frm, "T13-CEBOLLA")].Cells[1].Value);
            // The onion starts checked at no cost. Clicking the cheese adds its COSTO_ADI, 45.5 +
            // 5 = 50.5.
            Clic(frm, 1, Renglon(frm, "T13-QUESO"));
            Assert.Equal(50.5m, frm.Precio);
            Assert.Equal("$50.50", ((Label)Campo(frm, "lblPrecio")).Text);
            Invoca(frm, "bttnPrecio_Click", null, System.EventArgs.Empty);
            // Matriz lists the checked codes in grid order, separated by commas.
            Assert.Equal("T13-QUESO,T13-CEBOLLA", frm.Matriz);
            XmlNodeList renglones = Renglones(carpeta);
            Assert.Equal(2, renglones.Count);
            // The cheese row is written first, with the REB unit from its recipe line.
            Assert.Equal("OPCIONAL", renglones[0].Attributes["TIPOMOD"].Value);
            Assert.Equal("REB", renglones[0].Attributes["UND_ING"].Value);
        }

        [Fact]
        public void Seleccionables_CobraLosQuePasanDelMaximo()
        {
            Datos.Semilla();
            string carpeta = Datos.Carpeta();
            FrmAgregarModificadores frm = new FrmAgregarModificadores("T13-HAMB", modosOperacion.Seleccionable, 1, 1, carpeta);
            frm.Precio = 40m;
            frm.Show();
            // The price stays at the base 40 until the choices pass CANT_MAX 2. Each further
            // choice adds COSTO_ADI 3, so 40 + 3 = 43, and column 3 takes the choice back off,
            // returning to 40.
            Clic(frm, 2, Renglon(frm, "T13-CATSUP"));
            Clic(frm, 2, Renglon(frm, "T13-CATSUP"));
            Assert.Equal(40m, frm.Precio);
            Clic(frm, 2, Renglon(frm, "T13-MOSTAZA"));
            Assert.Equal(43m, frm.Precio);
            Clic(frm, 3, Renglon(frm, "T13-CATSUP"));
            Assert.Equal(40m, frm.Precio);
            Clic(frm, 2, Renglon(frm, "T13-CATSUP"));
            Invoca(frm, "bttnPrecio_Click", null, System.EventArgs.Empty);
            // Matriz holds the counts before the bar and the codes after it, in matching
            // positions.
            Assert.Equal("1,1|T13-CATSUP,T13-MOSTAZA", frm.Matriz);
            XmlNodeList renglones = Renglones(carpeta);
            Assert.Equal(2, renglones.Count);
            Assert.Equal("SELECCIONABLE", renglones[1].Attributes["TIPOMOD"].Value);
            Assert.Equal("POR", renglones[1].Attributes["UND_ING"].Value);
        }

        [Fact]
        public void Intercambiable_ElegidoVaAlXmlConSuCosto()
        {
            Datos.Semilla();
            string carpeta = Datos.Carpeta();
            // With the 2 passed here, the recipe's 0.15 KG of meat is written for the chosen
            // chicken as 0.3000.
            FrmAgregarModificadores frm = new FrmAgregarModificadores("T13-HAMB", modosOperacion.Intercambiable, 1, 2, carpeta);
            frm.Precio = 45m;
            frm.Show();
            Application.DoEvents();
            // Moves the grid's current cell to column 4 of the chicken row through the grid's
            // non-public method, which makes the swap. The price rises by the swap cost, 45 + 10 =
            // 55.
            Invoca(frm.dgvModificadores, "SetCurrentCellAddressCore", 4, Renglon(frm, "T13-POLLO"), true, false, false);
            Assert.Equal(55m, frm.Precio);
            Invoca(frm, "bttnPrecio_Click", null, System.EventArgs.Empty);
            XmlNode renglon = Renglones(carpeta)[0];
            Assert.Equal("T13-POLLO", renglon.Attributes["INGREDIENTE"].Value);
            Assert.Equal("0.3000", renglon.Attributes["CANT_ING"].Value);
            Assert.Equal("KG", renglon.Attributes["UND_ING"].Value);
        }

        [Fact]
        public void Cancelar_QuitaLosModificadoresDelRenglonYRecorreLosSiguientes()
        {
            Datos.Semilla();
            string carpeta = Datos.Carpeta();
            clsBLL.RenglonXmlInsertar("T13-HAMB", "1", "T13-QUESO", "OPCIONAL", "0", "1", "1", "REB", carpeta);
            clsBLL.RenglonXmlInsertar("T13-HAMB", "2", "T13-POLLO", "INTERCAMBIABLE", "0", "1", "0.15", "KG", carpeta);
            FrmAgregarModificadores frm = new FrmAgregarModificadores("T13-HAMB", modosOperacion.Intercambiable, 1, 1, carpeta);
            frm.Show();
            Invoca(frm, "bttnCerrar_Click", null, System.EventArgs.Empty);
            Assert.True(frm.boolCerrarBoton);
            XmlNodeList renglones = Renglones(carpeta);
            Assert.Equal(1, renglones.Count);
            Assert.Equal("T13-POLLO", renglones[0].Attributes["INGREDIENTE"].Value);
            Assert.Equal("1", renglones[0].Attributes["NUM_REN"].Value);
        }

        [Fact]
        public void GrabaModifComanda_EscribeLaComandaYLeeYBorraElXml()
        {
            Datos.Semilla();
            string carpeta = Datos.Carpeta();
            clsBLL.RenglonXmlInsertar("T13-HAMB", "1", "T13-QUESO", "OPCIONAL", "0", "1", "1", "REB", carpeta);
            clsBLL.RenglonXmlInsertar("T13-HAMB", "1", "T13-POLLO", "INTERCAMBIABLE", "0", "2", "0.3", "KG", carpeta);
            // Both rows are saved under folio T13-F1 with table M1, comanda 7 and joined table M2,
            // so the count is 2.
            Assert.True(clsBLL.GrabaModifComanda("M1", "7", "1", "M2", "T13-F1", carpeta));
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblModifComanda WHERE FOLIO='T13-F1' AND COD_MESA='M1' AND NUM_COM=7 AND MESA_ADJ='M2'"));
            Assert.Equal("0.3000", Valor("Empresa", "SELECT CANT_ING FROM tblModifComanda WHERE FOLIO='T13-F1' AND INGREDIENTE='T13-POLLO'"));
            string[,] matriz = clsBLL.RegresaMatrizModificadores(carpeta);
            Assert.Equal(2, matriz.GetLength(0));
            // RegresaMatrizModificadores returns one array row per ROW element. Column 2 of the
            // second row is the "2" passed above, written with four decimals.
            Assert.Equal("2.0000", matriz[1, 2]);
            clsBLL.ArchivoXmlBorrarTodo(carpeta);
            Assert.False(File.Exists(carpeta + "modificadores.xml"));
        }

        [Fact]
        public void GrabaModifComanda_SiFallaUnRenglonNoDejaLosAnteriores()
        {
            Datos.Semilla();
            string carpeta = Datos.Carpeta();
            clsBLL.RenglonXmlInsertar("T13-HAMB", "1", "T13-QUESO", "OPCIONAL", "0", "1", "1", "REB", carpeta);
            // The second line has an empty NUM_REN, so the save fails, and the first row, which
            // was valid, is not left in the table either.
            clsBLL.RenglonXmlInsertar("T13-HAMB", "", "T13-CEBOLLA", "OPCIONAL", "0", "1", "1", "KG", carpeta);
            Assert.False(clsBLL.GrabaModifComanda("M1", "8", "1", "", "T13-F2", carpeta));
            Assert.Equal("0", Valor("Empresa", "SELECT COUNT(*) FROM tblModifComanda WHERE FOLIO='T13-F2'"));
        }

        [Fact]
        public void IngredienteQueEsPaquete_CadaComponenteConSuPropioModificable()
        {
            Datos.Semilla();
            // T13-DOBLE is a package made of one combo and two refrescos, added here so that it
            // can be used as an ingredient.
            Ejecuta("Empresa", "INSERT INTO tblEncPaquetes (COD1_PAQ, DES1_PAQ, REC_BASE, REC_MODIF) VALUES ('T13-DOBLE','DOBLE',0,0)",
                "INSERT INTO tblRenPaquetes (COD1_PAQ, COD1_ART, CAN_ART, COD_UND) VALUES ('T13-DOBLE','T13-COMBO',1,'PZA'), ('T13-DOBLE','T13-REF',2,'PZA')");
            string carpeta = Datos.Carpeta();
            // A package used as an ingredient is expanded into its own ROW plus one per component,
            // giving three rows. The combo is marked modifiable and the refresco is not. The
            // refresco amount 2 is written as 2.0000.
            clsBLL.RenglonXmlInsertar("T13-PAQ", "1", "T13-DOBLE", "OPCIONAL", "0", "1", "1", "PZA", carpeta);
            XmlNodeList renglones = Renglones(carpeta);
            Assert.Equal(3, renglones.Count);
            Assert.Equal("T13-COMBO", renglones[1].Attributes["INGREDIENTE"].Value);
            Assert.Equal("1", renglones[1].Attributes["MODIFICABLE"].Value);
            Assert.Equal("T13-REF", renglones[2].Attributes["INGREDIENTE"].Value);
            Assert.Equal("0", renglones[2].Attributes["MODIFICABLE"].Value);
            Assert.Equal("2.0000", renglones[2].Attributes["CANT_ING"].Value);
        }

        [Fact]
        public void Clasificacion_DeArticulosYPaquetes()
        {
            Datos.Semilla();
            // The results follow the seed: PAN has ART_PAQ 0, HAMB and COMBO have REC_MODIF 1, and
            // BASE has REC_BASE 1.
            Assert.True(clsBLL.EsIngrediente("T13-PAN"));
            Assert.False(clsBLL.EsIngrediente("T13-HAMB"));
            Assert.True(clsBLL.EsReceta_Modificable("T13-HAMB"));
            Assert.False(clsBLL.EsReceta_Fija("T13-HAMB"));
            Assert.True(clsBLL.EsReceta_Base("T13-BASE"));
            Assert.True(clsBLL.EsCombo_Modificable("T13-COMBO"));
            Assert.False(clsBLL.EsCombo_Fijo("T13-COMBO"));
            Assert.True(clsBLL.EsPaquete_Modificable("T13-PAQ"));
            Assert.False(clsBLL.EsPaquete_Fijo("T13-PAQ"));
        }
    }
}
