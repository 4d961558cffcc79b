/*
 * Drives the comanda monitor forms in-process. Each test seeds the Empresa rows, logs in through
 * the login form and opens the monitor for an area. It then works on detail forms by clicking
 * buttons, calling private handlers through reflection and reading grid cells. Results are checked
 * both on the forms and with SQL against the same database, so the tests depend on the seeded keys
 * and on folios T01-1 to T01-4 following each other.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace MonComandas.Tests
{
    public class MonitorPruebas
    {
        /// <summary>
        /// Seeds first, then runs any extra SQL so a test can change the seeded rows before the
        /// forms read them. The login must leave the static bIngresar true. The area is assigned
        /// before the monitor is shown: tests pass 91 to filter by area and keep -1 otherwise.
        /// </summary>
        static FrmMonitorComandas AbreMonitor(int iArea = -1, string sCambios = null)
        {
            Datos.Siembra();
            if (sCambios != null) Guion("Empresa", sCambios);
            FrmIniciarSesion frm = new FrmIniciarSesion();
            frm.Show();
            Control<TextBox>(frm, "txtUsuario").Text = "T01USR";
            Control<TextBox>(frm, "txtPassword").Text = "123";
            Control<Button>(frm, "bttnAceptar").PerformClick();
            Assert.True(FrmIniciarSesion.bIngresar);
            FrmMonitorComandas monitor = new FrmMonitorComandas();
            monitor.iAreaClave = iArea;
            monitor.Show();
            return monitor;
        }

        /// <summary>
        /// The folio is put in the monitor's strFolioActual before the detail form is built from
        /// that monitor and shown with it as owner.
        /// </summary>
        static FrmMostrarComanda AbreDetalle(FrmMonitorComandas monitor, string sFolio)
        {
            monitor.strFolioActual = sFolio;
            FrmMostrarComanda frm = new FrmMostrarComanda(monitor);
            frm.Show(monitor);
            return frm;
        }

        /// <summary>
        /// Looks the folio up among the monitor's buttons and returns its ticket text with newlines
        /// turned into \n, so the expected strings can use \n. Null means the monitor made no
        /// button for that folio.
        /// </summary>
        static string Ticket(FrmMonitorComandas monitor, string sFolio)
        {
            foreach (FrmMonitorComandas.BotonCreadoConFolios bt in monitor.listaDeBotones)
                if (bt.sFOLIO == sFolio) return bt.sImpresionTicketComanda.Replace(Environment.NewLine, "\n");
            return null;
        }

        /// <summary>Da clic en Cerrar comanda y contesta Sí a su FrmMessageBox, como la cocinera.</summary>
        static void CierraComanda(FrmMostrarComanda frm)
        {
            ConDialogos(() => Control<Button>(frm, "bttnCerrarComanda").PerformClick(), f => Control<Button>(f, "bttnSi").PerformClick());
        }

        [Fact]
        public void IniciaSesionYDejaLaConexionCerrada()
        {
            FrmMonitorComandas monitor = AbreMonitor();
            Assert.Equal("DSN=Empresa", FrmIniciarSesion.conexionDB.ConnectionString);
            Assert.Equal(System.Data.ConnectionState.Closed, FrmIniciarSesion.conexionDB.State);
            monitor.Close();
        }

        [Fact]
        public void ArmaElTextoDeCadaComandaPorArea()
        {
            // El refresco pasa al área 1, y "1|" cabe en "91|": el área 1 sale con su renglón junto al 91.
            FrmMonitorComandas monitor = AbreMonitor(-1, "DELETE FROM tblAreasImpresion WHERE COD_AIM=1; INSERT INTO tblAreasImpresion (COD_AIM,TIPO) VALUES (1,1); UPDATE tblCatArticulos SET COD_AIM=1 WHERE COD1_ART='T01REF'");
            // On T01-1 the note follows the hamburguesa line on its own line, marked with an
            // asterisk, and the refresco line ends with area 1.
            Assert.Equal("2.0000 HAMBURGUESA||T01HAMB|1|91\n*sin cebolla|T01HAMB|T01HAMB|1\n1.0000 REFRESCO||T01REF|2|1\n", Ticket(monitor, "T01-1"));
            // T01-2 is a package with parts in two areas, so the ticket has one package line per
            // area, each followed by its parts: area 91 with the hamburguesa and papas, and area 1
            // with the refresco.
            Assert.Equal("1.0000 PAQUETE HAMBURGUESA|T01PAQ|T01PAQ|1|91\n->1 HAMBURGUESA|T01PAQ|T01HAMB|1|91\n->1 PAPAS|T01PAQ|T01PAPAS|1|91\n"
                       + "1.0000 PAQUETE HAMBURGUESA|T01PAQ|T01PAQ|1|1\n->1 REFRESCO|T01PAQ|T01REF|1|1\n", Ticket(monitor, "T01-2"));
            // Paquete modificable: lo fijo (la hamburguesa) no se imprime; sí lo elegido, cada quien en su área.
            Assert.Equal("1.0000 COMBO|T01COMBO|T01COMBO|1|91\n->2 PAPAS|T01COMBO|T01PAPAS|1|91\n"
                       + "1.0000 COMBO|T01COMBO|T01COMBO|1|1\n->1 REFRESCO|T01COMBO|T01REF|1|1\n", Ticket(monitor, "T01-3"));
            monitor.Close();
        }

        [Fact]
        public void ElAreaFiltraFoliosYRenglones()
        {
            // With area 91, T01-4, which holds only a refresco in area 92, gets no button. The
            // detail of T01-1 keeps only its hamburguesa row.
            FrmMonitorComandas monitor = AbreMonitor(91);
            Assert.Null(Ticket(monitor, "T01-4"));
            Assert.NotNull(Ticket(monitor, "T01-1"));
            FrmMostrarComanda frm = AbreDetalle(monitor, "T01-1");
            Assert.Equal(1, frm.dgridviewComanda.Rows.Count);
            Assert.Equal("T01HAMB", frm.dgridviewComanda.Rows[0].Cells[0].Value);
            Assert.Equal("HAMBURGUESA", frm.dgridviewComanda.Rows[0].Cells[3].Value);
            frm.Close();
            monitor.Close();
        }

        [Fact]
        public void PreparaYCierraLaComanda()
        {
            FrmMonitorComandas monitor = AbreMonitor();
            FrmMostrarComanda frm = AbreDetalle(monitor, "T01-1");
            Assert.Equal(2, frm.dgridviewComanda.Rows.Count);
            Assert.Equal("2.0000", frm.dgridviewComanda.Rows[0].Cells[2].Value);
            Assert.Equal("HAMBURGUESA" + Environment.NewLine + "*sin cebolla", frm.dgridviewComanda.Rows[0].Cells[3].Value);
            Assert.Equal("ver", frm.dgridviewComanda.Rows[0].Cells[4].Value);

            // Clicks column 1 of row 0 through the private handler, which marks the first row
            // prepared. The close button stays off while the refresco row is not prepared.
            Invoca(frm, "dgridviewComanda_CellMouseClick", frm.dgridviewComanda, new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Assert.Equal("1", Valor("Empresa", "SELECT PREP_ART FROM tblComandas WHERE FOLIO='T01-1' AND NUM_REN=1"));
            Assert.False(Control<Button>(frm, "bttnCerrarComanda").Enabled);

            Control<Button>(frm, "bttnPrepararTodos").PerformClick();
            Assert.Equal("2", Valor("Empresa", "SELECT SUM(PREP_ART) FROM tblComandas WHERE FOLIO='T01-1'"));
            Assert.True(Control<Button>(frm, "bttnCerrarComanda").Enabled);

            // After closing, the rows of T01-1 are gone, its button is removed and the monitor's
            // current folio moves to the next one, T01-2.
            CierraComanda(frm);
            Assert.Equal("0", Valor("Empresa", "SELECT COUNT(*) FROM tblComandas WHERE FOLIO='T01-1'"));
            Assert.Null(Ticket(monitor, "T01-1"));
            Assert.Equal("T01-2", monitor.strFolioActual);
            monitor.Close();
        }

        [Fact]
        public void LaComandaDeOrigenDosNoSeBorra()
        {
            FrmMonitorComandas monitor = AbreMonitor();
            // T01-4 is marked prepared first so its close button is on. Its ORIGEN 2 row must
            // still exist after the close.
            Ejecuta("Empresa", "UPDATE tblComandas SET PREP_ART=1 WHERE FOLIO='T01-4'");
            FrmMostrarComanda frm = AbreDetalle(monitor, "T01-4");
            Assert.True(Control<Button>(frm, "bttnCerrarComanda").Enabled);
            CierraComanda(frm);
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblComandas WHERE FOLIO='T01-4'"));
            monitor.Close();
        }

        [Fact]
        public void SiguienteAnteriorYRenglonesNuevos()
        {
            FrmMonitorComandas monitor = AbreMonitor();
            FrmMostrarComanda frm = AbreDetalle(monitor, "T01-2");
            // Siguiente and Anterior move strFolioActual, and the detail for the new folio is then
            // found open by its title.
            Control<Button>(frm, "bttnSiguiente").PerformClick();
            Assert.Equal("T01-3", monitor.strFolioActual);
            Control<Button>(AbiertoDe("T01-3"), "bttnAnterior").PerformClick();
            Assert.Equal("T01-2", monitor.strFolioActual);

            FrmMostrarComanda frm2 = AbiertoDe("T01-2");
            Assert.Equal(1, frm2.dgridviewComanda.Rows.Count);
            Control<Button>(frm2, "bttnPrepararTodos").PerformClick();
            Assert.True(Control<Button>(frm2, "bttnCerrarComanda").Enabled);
            // A row is added straight to the table, then the handlers run with the monitor's timer
            // before the detail's. After that the new row shows with quantity 3.0000.
            Ejecuta("Empresa", "INSERT INTO tblComandas (FOLIO,COD_MESA,NUM_COM,NUM_CTA,NUM_REN,COD1_ART,CAN_ART) VALUES ('T01-2','7',2,1,2,'T01HAMB',3)");
            Invoca(monitor, "tmrRevisaComandas_Tick", monitor, EventArgs.Empty);
            Invoca(frm2, "tmrRevisaNvosArts_Tick", frm2, EventArgs.Empty);
            Assert.Equal(2, frm2.dgridviewComanda.Rows.Count);
            Assert.Equal("3.0000", frm2.dgridviewComanda.Rows[1].Cells[2].Value);
            // Lo nuevo aún no está preparado: la comanda no se puede cerrar.
            Assert.False(Control<Button>(frm2, "bttnCerrarComanda").Enabled);
            monitor.Close();
        }

        /// <summary>
        /// Finds the visible detail form for a folio by its title, which carries the folio between
        /// brackets with two spaces on each side. Returns null when there is none.
        /// </summary>
        static FrmMostrarComanda AbiertoDe(string sFolio)
        {
            foreach (Form f in Application.OpenForms)
                if (f is FrmMostrarComanda && f.Visible && f.Text.Contains("[  " + sFolio + "  ]"))
                    return (FrmMostrarComanda)f;
            return null;
        }

        [Fact]
        public void MuestraIngredientesYNotas()
        {
            FrmMonitorComandas monitor = AbreMonitor();
            FrmMostrarComanda frm = AbreDetalle(monitor, "T01-2");
            // The selected row is set on the detail before the ingredients form is created from
            // it. Row 0 of T01-2 is the package, whose three parts the list shows as ->1 lines.
            frm.iRowIndexSelected = 0;
            FrmMostrarIngredientes ing = new FrmMostrarIngredientes(frm);
            ing.Show();
            ListBox lst = Control<ListBox>(ing, "lstIngredientes");
            Assert.Equal(new[] { "->1 HAMBURGUESA", "->1 PAPAS", "->1 REFRESCO" }, new[] { lst.Items[0], lst.Items[1], lst.Items[2] });
            ing.Close();
            frm.Close();

            frm = AbreDetalle(monitor, "T01-1");
            frm.iRowIndexSelected = 0;
            ing = new FrmMostrarIngredientes(frm);
            ing.Show();
            // The note of the hamburguesa row of T01-1 shows in txtNotas once trimmed.
            Assert.Equal("sin cebolla", Control<TextBox>(ing, "txtNotas").Text.Trim());
            ing.Close();
            monitor.Close();
        }

        [Fact]
        public void GuardaPosicionYTamañoDelDetalle()
        {
            FrmMonitorComandas monitor = AbreMonitor();
            FrmMostrarComanda frm = AbreDetalle(monitor, "T01-1");
            frm.Location = new System.Drawing.Point(40, 30);
            frm.Size = new System.Drawing.Size(820, 520);
            // The resize handler is called directly because no real drag happens. The values are
            // then read back from the program's config file on disk, so the test passes only if
            // the handler saved them there.
            Invoca(frm, "FrmMostrarComanda_ResizeEnd", frm, EventArgs.Empty);
            Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            Assert.Equal("40", cfg.AppSettings.Settings["formMostrar1_PosX"].Value);
            Assert.Equal("30", cfg.AppSettings.Settings["formMostrar1_PosY"].Value);
            Assert.Equal("820", cfg.AppSettings.Settings["formMostrar1_Width"].Value);
            Assert.Equal("520", cfg.AppSettings.Settings["formMostrar1_Height"].Value);
            monitor.Close();
        }
    }
}
