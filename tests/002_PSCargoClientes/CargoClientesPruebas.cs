/*
 * Drives the mass customer-charge form end to end against the Empresa database, using the rows
 * that DatosCargo lays down. The constructor re-seeds those rows before each test. Forma puts the
 * static globals the form reads in place and then shows the form. Captura fills in one valid
 * charge. Buttons are clicked and private methods are invoked through reflection. Dialogs opened
 * along the way are handled in a ConDialogos callback that checks the form type. Results are
 * checked on the form's controls, on the list ConDialogos returns and on the database rows the
 * save writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PS_CargoClientes;
using PS_VariablesGlobales;
using Xunit;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Reflexion;

namespace PSCargoClientes.Tests
{
    public class CargoClientesPruebas
    {
        public CargoClientesPruebas()
        {
            // xUnit builds a new instance for every test, so this reset runs before each one.
            // Counts such as the zero saved charges asserted at the end of the rejection test
            // depend on it.
            DatosCargo.Preparar();
        }

        static FrmCargoCliente Forma()
        {
            // These statics must be set before the constructor runs. The save test shows they end
            // up in the saved header: COD_USU, COD_CAJ and COD_SUCU come back as T02U|7|T2.
            Globales.sCadenaDeConexionBD = DatosCargo.Empresa;
            // 4 is the handler code that Conexiones gives to a "DSN=" string, matching the ODBC
            // DSN above.
            Globales.bytManejadorBD = 4;
            clsCargoClientes.sUsuReg = "T02U";
            clsCargoClientes.iCajaCXC = 7;
            clsCargoClientes.sCodSucu = "T2";
            FrmCargoCliente forma = new FrmCargoCliente();
            // Show raises the form's Load event, so the controls and catalogs are in place before
            // the test touches them.
            forma.Show();
            return forma;
        }

        static void Elige(FrmCargoCliente forma, string combo, string texto)
        {
            ComboBox cmb = Control<ComboBox>(forma, combo);
            // Going through -1 first makes the next assignment a real change, so
            // SelectedIndexChanged fires even when the same item was already selected. If the text
            // is not in the list, IndexOf gives -1 and the combo stays empty.
            cmb.SelectedIndex = -1;
            cmb.SelectedIndex = cmb.Items.IndexOf(texto);
        }

        /// <summary>Concepto T02A, importe 10.01 con IVA T02 (total 11.61) y rango T02C1..T02C4.</summary>
        static void Captura(FrmCargoCliente forma)
        {
            Elige(forma, "cmbConcepto", "CARGO T02");
            Control<TextBox>(forma, "txtImporte").Text = "10.01";
            Elige(forma, "cmbImporte", "IVA T02");
            // With 10.01 and IVA T02 at 16 %, Calculo gives 10.01 × 1.16 = 11.6116, shown as
            // 11.61. The tax part is 1.6016, saved as 1.60.
            Invoca(forma, "Calculo");
            Control<TextBox>(forma, "txtDelCliente").Text = "T02C1";
            Control<TextBox>(forma, "txtAlCliente").Text = "T02C4";
        }

        [Fact]
        public void LaClaseDeEntradaAbreLaFormaConSusCatalogos()
        {
            List<string> conceptos = null, ciudades = null, nodos = null;
            // The entry point opens the form inside ConDialogos. The catalogs are read in the
            // callback, before the form is closed, because the callback may also see other dialog
            // forms and skips them.
            ConDialogos(() => new clsCargoClientes().CargoClientes("DSN=Empresa", "T02U", 3, "S1"), f =>
            {
                if (!(f is FrmCargoCliente)) return;
                conceptos = Control<ComboBox>(f, "cmbConcepto").Items.Cast<object>().Select(o => o.ToString()).ToList();
                ciudades = Control<ComboBox>(f, "cmbRegion1").Items.Cast<object>().Select(o => o.ToString()).ToList();
                // Nodes are keyed by group code. Its children come out in DatosCargo's order:
                // NORTE T02 (1), then SUR T02 (2).
                TreeNode zona = Control<TreeView>(f, "trwGA").Nodes["9201"];
                nodos = zona.Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                f.Close();
            });
            Assert.Contains("CARGO T02", conceptos);
            Assert.Contains("CIUDAD T02", ciudades);
            Assert.Equal(new[] { "NORTE T02", "SUR T02" }, nodos);
            // After the form closes, the entry point's arguments remain in the statics. The
            // handler is 4, the code for a "DSN=" string.
            Assert.Equal("DSN=Empresa", Globales.sCadenaDeConexionBD);
            Assert.Equal(4, Globales.bytManejadorBD);
            Assert.Equal("T02U", clsCargoClientes.sUsuReg);
            Assert.Equal(3, clsCargoClientes.iCajaCXC);
            Assert.Equal("S1", clsCargoClientes.sCodSucu);
        }

        [Fact]
        public void BuscaClientesParaDelYAl()
        {
            FrmCargoCliente forma = Forma();
            // Each F6 click opens a search. The first pick fills "del cliente" and the second
            // fills "al cliente". "T02 UNO" finds CLIENTE T02 UNO (T02C1) and "T02 TRES" finds
            // T02C3, and row 0 is chosen each time.
            foreach (string filtro in new[] { "T02 UNO", "T02 TRES" })
                ConDialogos(() => Control<Button>(forma, "btnf6").PerformClick(), f =>
                {
                    if (!(f is FrmBusqueda)) return;
                    Control<TextBox>(f, "txtFiltro").Text = filtro;
                    Invoca(f, "Seleccionar", 0);
                });
            Assert.Equal("T02C1", Control<TextBox>(forma, "txtDelCliente").Text);
            Assert.Equal("T02C3", Control<TextBox>(forma, "txtAlCliente").Text);
            forma.Close();
        }

        [Fact]
        public void CalculaElTotalConImpuesto()
        {
            FrmCargoCliente forma = Forma();
            Control<TextBox>(forma, "txtImporte").Text = "10.01";
            Elige(forma, "cmbImporte", "IVA T02");
            Invoca(forma, "Calculo");
            // 10.01 × 1.16 = 11.6116, shown as "11.61". With IEPS at 8 %, 10.01 × 1.08 = 10.8108,
            // shown as "10.81".
            Assert.Equal("11.61", Control<Label>(forma, "txtTotal").Text);
            Elige(forma, "cmbImporte", "IEPS T02");
            Invoca(forma, "Calculo");
            Assert.Equal("10.81", Control<Label>(forma, "txtTotal").Text);
            // Un importe borrado o que no es número queda en cero al salir de la caja.
            Control<TextBox>(forma, "txtImporte").Text = "abc";
            Invoca(forma, "Calculo");
            Assert.Equal("0.00 0.00", Control<TextBox>(forma, "txtImporte").Text + " " + Control<Label>(forma, "txtTotal").Text);
            forma.Close();
        }

        [Fact]
        public void EligeClientesVistaPreviaYGraba()
        {
            FrmCargoCliente forma = Forma();
            Captura(forma);
            // Por región, solo la ciudad (estado y país vacíos); sin el grupo SUR: queda T02C1.
            Control<CheckBox>(forma, "chbRegion").Checked = true;
            Elige(forma, "cmbRegion1", "CIUDAD T02");
            Control<TreeView>(forma, "trwGA").Nodes["9201"].Nodes["2"].Checked = false;
            List<string> listados = null;
            List<string> mensajes = ConDialogos(() => Control<Button>(forma, "btnf10").PerformClick(), f =>
            {
                if (!(f is FrmVistaPrevia)) return;
                listados = Control<DataGridView>(f, "dgvClientes").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
                Control<Button>(f, "btnGrabar").PerformClick();
            });
            Assert.Equal(new[] { "T02C1" }, listados);
            // The message carries the number of charges generated.
            Assert.Equal(new[] { "Se generaron 1 movimientos de cargo" }, mensajes);
            // The document folio is taken from the concept's FOL_CON, T02A0001, and the concept's
            // counter then moves to T02A0002. PLA_PAG 15 is T02C1's PLA_CRE, and SAL_CLI goes from
            // 0 to 11.61.
            Assert.Equal("T02A0001", Escalar("Empresa", "SELECT FOL_DOC FROM tblEncCargosAbonos WHERE COD_CLI = 'T02C1'"));
            Assert.Equal(11.61m, Escalar("Empresa", "SELECT SAL_DOC FROM tblEncCargosAbonos WHERE COD_CLI = 'T02C1'"));
            Assert.Equal(1.60m, Escalar("Empresa", "SELECT IVA_DOC FROM tblEncCargosAbonos WHERE COD_CLI = 'T02C1'"));
            Assert.Equal("T02U|7|T2|15", Escalar("Empresa", "SELECT CONCAT(COD_USU, '|', COD_CAJ, '|', COD_SUCU, '|', PLA_PAG) FROM tblEncCargosAbonos WHERE COD_CLI = 'T02C1'"));
            Assert.Equal(11.61m, Escalar("Empresa", "SELECT SAL_CLI FROM tblCatClientes WHERE COD_CLI = 'T02C1'"));
            Assert.Equal("T02A0002", Escalar("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON = 'T02A'"));
            // Limpiar después de grabar.
            Assert.Equal("", Control<TextBox>(forma, "txtDelCliente").Text);

            // Sin región ni grupos marcados: todo el rango (T02C1..T02C4); cancelar la vista previa no graba.
            Captura(forma);
            // Only the top-level nodes are unchecked here. Leaving the vista previa with btnSalir
            // writes nothing: no message appears and the charge count stays at the 1 from the
            // first save.
            foreach (TreeNode n in Control<TreeView>(forma, "trwGA").Nodes) n.Checked = false;
            listados = null;
            mensajes = ConDialogos(() => Control<Button>(forma, "btnf10").PerformClick(), f =>
            {
                if (!(f is FrmVistaPrevia)) return;
                listados = Control<DataGridView>(f, "dgvClientes").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
                Control<Button>(f, "btnSalir").PerformClick();
            });
            Assert.Empty(mensajes);
            Assert.Equal(new[] { "T02C1", "T02C2", "T02C3", "T02C4" }, listados);
            Assert.Equal(1L, Convert.ToInt64(Escalar("Empresa", "SELECT COUNT(*) FROM tblEncCargosAbonos WHERE COD_CLI LIKE 'T02C%'")));

            // El cliente PUBLIC nunca entra aunque caiga en el rango.
            Ejecuta("Empresa", "INSERT IGNORE INTO tblCatClientes (COD_CLI, NOM_CLI) VALUES ('PUBLIC', 'PUBLICO EN GENERAL')");
            Captura(forma);
            Control<TextBox>(forma, "txtDelCliente").Text = "PUBLIC";
            Control<TextBox>(forma, "txtAlCliente").Text = "T02C1";
            foreach (TreeNode n in Control<TreeView>(forma, "trwGA").Nodes) n.Checked = false;
            listados = null;
            ConDialogos(() => Control<Button>(forma, "btnf10").PerformClick(), f =>
            {
                if (!(f is FrmVistaPrevia)) return;
                listados = Control<DataGridView>(f, "dgvClientes").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
                Control<Button>(f, "btnSalir").PerformClick();
            });
            Assert.Contains("T02C1", listados);
            Assert.DoesNotContain("PUBLIC", listados);
            forma.Close();
        }

        [Fact]
        public void RechazaSinConceptoSinFolioExtraOSinImporte()
        {
            FrmCargoCliente forma = Forma();
            Button f10 = Control<Button>(forma, "btnf10");
            // The checks run in a fixed order: concept, then the extra folio, then the amount.
            // Each failing step shows a single message and writes nothing, as the zero count at
            // the end shows.
            Assert.Equal(new[] { "Favor de seleccionar un concepto" }, ConDialogos(() => f10.PerformClick(), null));
            // Un concepto escrito que no está en la lista no queda: se pide elegir uno (no truena).
            Control<ComboBox>(forma, "cmbConcepto").Text = "CONCEPTO QUE NO EXISTE";
            Assert.Equal(new[] { "Favor de seleccionar un concepto" }, ConDialogos(() => f10.PerformClick(), null));
            Elige(forma, "cmbConcepto", "CARGO T02 SIN EXTRA");
            // CARGO T02 SIN EXTRA is concept T02B, whose FOL_EXTRA is empty.
            Assert.Equal(new[] { "Revisa foliación extra para los conceptos de cargo a clientes" }, ConDialogos(() => f10.PerformClick(), null));
            Elige(forma, "cmbConcepto", "CARGO T02");
            Assert.Equal(new[] { "Favor de introducir el importe para el cargo" }, ConDialogos(() => f10.PerformClick(), null));
            Control<TextBox>(forma, "txtImporte").Text = "abc";
            Assert.Equal(new[] { "Favor de introducir el importe para el cargo" }, ConDialogos(() => f10.PerformClick(), null));
            Assert.Equal(0L, Convert.ToInt64(Escalar("Empresa", "SELECT COUNT(*) FROM tblEncCargosAbonos WHERE COD_CLI LIKE 'T02C%'")));
            forma.Close();
        }

        [Fact]
        public void LimpiaYSale()
        {
            FrmCargoCliente forma = Forma();
            Captura(forma);
            // F2 clears the form: the text fields become empty, the amounts go back to "0.00" and
            // the concept is cleared.
            Control<Button>(forma, "btnf2").PerformClick();
            Assert.Equal("", Control<TextBox>(forma, "txtDelCliente").Text);
            Assert.Equal("0.00", Control<TextBox>(forma, "txtImporte").Text);
            Assert.Equal("0.00", Control<Label>(forma, "txtTotal").Text);
            Assert.Equal("", Control<ComboBox>(forma, "cmbConcepto").Text);
            // Esc closes the form. Closing a form opened with Show also disposes it, which is what
            // IsDisposed checks.
            Control<Button>(forma, "btnEsc").PerformClick();
            Assert.True(forma.IsDisposed);
        }
    }
}
