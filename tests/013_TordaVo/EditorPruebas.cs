/*
 * Drives the modifier editor FrmModificadores the way a user would, through function keys (F2, F3,
 * F7, F9, F10), Enter in the code box, and private handlers invoked by reflection. ConDialogos
 * runs each action and hands every form it opens to a callback. Responde is the usual callback: it
 * picks a code in a search and answers Yes to confirmations while collecting their text. Each case
 * reseeds with Datos.Semilla and checks what was saved by querying the Empresa database.
 * AbrePaquete loads a package, Celda and Clic move the current cell, and Renglon finds a row by
 * ingredient name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace TordaVo.Tests
{
    /// <summary>
    /// xUnit does not run classes of one collection in parallel, which matters here because the
    /// cases reseed the shared database and one of them renames a table.
    /// </summary>
    [Collection("TordaVo")]
    public class EditorPruebas
    {
        private static FrmModificadores AbrePaquete(string strCodigo)
        {
            FrmModificadores frm = new FrmModificadores();
            frm.Show();
            TextBox txtCodigo = (TextBox)Campo(frm, "txtCodigo");
            txtCodigo.Text = strCodigo;
            Tecla(txtCodigo, Keys.Enter);
            // Lets queued window messages run so the grid loaded by Enter is in place before the
            // form is handed back.
            Application.DoEvents();
            return frm;
        }

        /// <summary>
        /// Mueve la celda actual como un clic (en Mono, asignar CurrentCell a una forma sin foco no la mueve).
        /// </summary>
        private static void Celda(DataGridView grid, int columna, int renglon)
        {
            // The arguments are column, row, set the anchor cell, skip validating the cell being
            // left, and not through a mouse click.
            Invoca(grid, "SetCurrentCellAddressCore", columna, renglon, true, false, false);
        }

        /// <summary>Contesta la búsqueda con doble clic en el código dado y cada FrmMessageBox con Sí (su texto va a preguntas).</summary>
        private static Action<Form> Responde(string strCodigo, List<string> preguntas = null)
        {
            return f =>
            {
                // Confirmations return early so they are never passed to Elige; every other form
                // is taken as the search dialog and answered with strCodigo.
                if (f is FrmMessageBox)
                {
                    if (preguntas != null) preguntas.Add(((Label)Campo(f, "lblMensaje")).Text);
                    Control<Button>(f, "bttnSi").PerformClick();
                    return;
                }
                Elige(f, strCodigo);
            };
        }

        /// <summary>Clic en la celda: la rejilla toma el foco (su Enter) y elige el renglón (su SelectionChanged).</summary>
        private static void Clic(DataGridView grid, int columna, int renglon)
        {
            // The point is the centre of the cell's displayed rectangle. Select runs first so the
            // grid's Enter handler fires before OnMouseDown selects the row.
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(columna, renglon, false);
            MouseEventArgs m = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            grid.Select();
            Invoca(grid, "OnMouseDown", m);
        }

        private static int Renglon(FrmModificadores frm, string strNombre)
        {
            foreach (DataGridViewRow r in frm.dgvIngredientes.Rows)
            {
                // Column 1 holds the ingredient name; -1 means no row has it, which the removal
                // checks rely on.
                if (r.Cells[1].Value.ToString() == strNombre) return r.Index;
            }
            return -1;
        }

        [Fact]
        public void F9BuscaElPaqueteYLoMuestraConSusModificadores()
        {
            Datos.Semilla();
            FrmModificadores frm = new FrmModificadores();
            frm.Show();
            // F9 opens the search and Responde double-clicks T13-HAMB; the package then shows five
            // ingredient rows. Column 2 holds the type, 3 the cost, 5 the list and 6 the quantity.
            ConDialogos(() => Tecla(frm, Keys.F9), Responde("T13-HAMB"));
            Assert.Equal("T13-HAMB", ((TextBox)Campo(frm, "txtCodigo")).Text);
            Assert.Contains("ADEREZOS", ((DataGridViewComboBoxColumn)Campo(frm, "Lista")).Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("HAMBURGUESA", ((TextBox)Campo(frm, "txtDescripcion")).Text);
            Assert.Equal(5, frm.dgvIngredientes.Rows.Count);
            DataGridViewRow queso = frm.dgvIngredientes.Rows[Renglon(frm, "QUESO")];
            Assert.Equal("Opcional", queso.Cells[2].Value);
            Assert.Equal("5.0000", queso.Cells[3].Value);
            DataGridViewRow aderezo = frm.dgvIngredientes.Rows[Renglon(frm, "ADEREZOS")];
            Assert.Equal("Seleccionable", aderezo.Cells[2].Value);
            Assert.Equal("ADEREZOS", aderezo.Cells[5].Value);
            Assert.Equal("2", aderezo.Cells[6].Value);
            Assert.Equal("Ninguno", frm.dgvIngredientes.Rows[Renglon(frm, "PAN")].Cells[2].Value);
            frm.Close();
        }

        [Fact]
        public void F3QuitaElIngredienteTrasPreguntarYF10GuardaSinLosNinguno()
        {
            Datos.Semilla();
            FrmModificadores frm = AbrePaquete("T13-HAMB");
            // The cost is edited before removal so the save shows that edits on kept rows survive:
            // 7.5 is stored as 7.5000.
            frm.dgvIngredientes.Rows[Renglon(frm, "QUESO")].Cells[3].Value = "7.5";
            Celda(frm.dgvIngredientes, 1, Renglon(frm, "CEBOLLA"));
            List<string> preguntas = new List<string>();
            ConDialogos(() => Tecla(frm, Keys.F3), Responde(null, preguntas));
            Assert.Equal(new[] { "¿Está seguro que desea quitar" + Environment.NewLine + "el ingrediente?" }, preguntas);
            Assert.Equal(-1, Renglon(frm, "CEBOLLA"));
            Tecla(frm, Keys.F10);
            Assert.Equal("7.5000", Valor("Empresa", "SELECT COSTO_ADI FROM tblModificadores WHERE COD_PAQ='T13-HAMB' AND COD_ART='T13-QUESO'"));
            Assert.Equal("913", Valor("Empresa", "SELECT LISTA FROM tblModificadores WHERE COD_PAQ='T13-HAMB' AND COD_ART='T13-ADEREZO'"));
            // Of the five rows only three are written: CEBOLLA was removed with F3, and PAN, of
            // type Ninguno, is not saved. A successful save also empties the grid.
            Assert.Equal("T13-ADEREZO,T13-CARNE,T13-QUESO", Valor("Empresa", "SELECT GROUP_CONCAT(COD_ART ORDER BY COD_ART) FROM tblModificadores WHERE COD_PAQ='T13-HAMB'"));
            Assert.Equal(0, frm.dgvIngredientes.Rows.Count);
            frm.Close();
        }

        /// <summary>Sin receta (al abrir y tras F2) Borrar está apagado y F3 no pregunta ni quita nada; F2 vacía la rejilla.</summary>
        [Fact]
        public void SinRecetaF3NoQuitaNadaYF2LimpiaLaRejilla()
        {
            Datos.Semilla();
            List<string> preguntas = new List<string>();
            FrmModificadores frm = new FrmModificadores();
            frm.Show();
            // F3 on a fresh form and again after F2 both pass through Responde, and preguntas
            // stays empty in both cases.
            ConDialogos(() => Tecla(frm, Keys.F3), Responde(null, preguntas));
            frm.Close();
            frm = AbrePaquete("T13-HAMB");
            Tecla(frm, Keys.F2);
            Assert.Equal(0, frm.dgvIngredientes.Rows.Count);
            ConDialogos(() => Tecla(frm, Keys.F3), Responde(null, preguntas));
            Assert.Empty(preguntas);
            frm.Close();
        }

        /// <summary>F2 descarta los intercambiables pendientes, como Nuevo: guardar luego otro paquete no los escribe.</summary>
        [Fact]
        public void F2DescartaLosIntercambiablesPendientes()
        {
            Datos.Semilla();
            FrmModificadores frm = AbrePaquete("T13-HAMB");
            // Column 4 holds the interchangeable code. The value typed on CARNE is pending when F2
            // runs, and saving T13-COMBO afterwards must not write it under T13-HAMB.
            Celda(frm.dgvIngredientes, 4, Renglon(frm, "CARNE"));
            frm.dgvIngredientes.CurrentCell.Value = "T13-MOSTAZA";
            Tecla(frm, Keys.F2);
            TextBox txtCodigo = (TextBox)Campo(frm, "txtCodigo");
            txtCodigo.Text = "T13-COMBO";
            Tecla(txtCodigo, Keys.Enter);
            Tecla(frm, Keys.F10);
            Assert.Equal(0, frm.dgvIngredientes.Rows.Count);
            Assert.Equal("0", Valor("Empresa", "SELECT COUNT(*) FROM tblIntercambiables WHERE COD_PAQ='T13-HAMB' AND COD_INT='T13-MOSTAZA'"));
            frm.Close();
        }

        [Fact]
        public void CambiarDosVecesElTipo_HabilitaLasCeldasDelUltimoYEsasSeEditan()
        {
            Datos.Semilla();
            FrmModificadores frm = AbrePaquete("T13-HAMB");
            int queso = Renglon(frm, "QUESO");
            DataGridViewCellCollection celdas = frm.dgvIngredientes.Rows[queso].Cells;
            Celda(frm.dgvIngredientes, 2, queso);
            // Only the latest type decides which cells are editable. Intercambiable opens column
            // 4; Seleccionable closes it again and opens the list column 5 as a combo box; Ninguno
            // makes the cost column 3 read-only.
            celdas[2].Value = "Intercambiable";
            Assert.False(celdas[4].ReadOnly);
            celdas[2].Value = "Seleccionable";
            Assert.True(celdas[4].ReadOnly);
            Celda(frm.dgvIngredientes, 5, queso);
            Assert.True(frm.dgvIngredientes.BeginEdit(true));
            Assert.IsAssignableFrom<ComboBox>(frm.dgvIngredientes.EditingControl);
            frm.dgvIngredientes.EndEdit();
            celdas[2].Value = "Ninguno";
            Assert.True(celdas[3].ReadOnly);
            frm.Close();
        }

        [Fact]
        public void DobleClicEnCeldaApagada_NoEscribeNiGuardaElValor()
        {
            Datos.Semilla();
            FrmModificadores frm = AbrePaquete("T13-HAMB");
            int queso = Renglon(frm, "QUESO");
            // The double-click handler is called directly on column 6 of QUESO, a cell that is
            // read-only for its Opcional type. The keypad is answered with key 4 and Aceptar, and
            // the saved CANT_MAX must still be empty.
            ConDialogos(() => Invoca(frm, "dgvIngredientes_CellDoubleClick", frm.dgvIngredientes, new DataGridViewCellEventArgs(6, queso)), f =>
            {
                ((Button)((Control)Campo(f, "pnlTeclas")).Controls["btnTecla4"]).PerformClick();
                ((Button)Campo(f, "btnAceptar")).PerformClick();
            });
            Tecla(frm, Keys.F10);
            Assert.Equal(0, frm.dgvIngredientes.Rows.Count);
            Assert.Equal("", Valor("Empresa", "SELECT CANT_MAX FROM tblModificadores WHERE COD_PAQ='T13-HAMB' AND COD_ART='T13-QUESO'"));
            frm.Close();
        }

        [Fact]
        public void SalirDelCodigo_RecargaSoloOtroPaquete()
        {
            Datos.Semilla();
            FrmModificadores frm = AbrePaquete("T13-HAMB");
            TextBox txtCodigo = (TextBox)Campo(frm, "txtCodigo");
            frm.dgvIngredientes.Rows[Renglon(frm, "QUESO")].Cells[3].Value = "9";
            // Leaving the code box with the same code keeps the edited cost, whereas a different
            // code reloads: T13-COMBO shows its two rows.
            Invoca(frm, "txtCodigo_Leave", txtCodigo, EventArgs.Empty);
            Assert.Equal("9.0000", frm.dgvIngredientes.Rows[Renglon(frm, "QUESO")].Cells[3].Value);
            txtCodigo.Text = "T13-COMBO";
            Invoca(frm, "txtCodigo_Leave", txtCodigo, EventArgs.Empty);
            Assert.Equal(2, frm.dgvIngredientes.Rows.Count);
            // After cmdNuevo the same code T13-COMBO counts as new again and is loaded once more.
            Invoca(frm, "cmdNuevo_Click", null, EventArgs.Empty);
            txtCodigo.Text = "T13-COMBO";
            Invoca(frm, "txtCodigo_Leave", txtCodigo, EventArgs.Empty);
            Assert.Equal(2, frm.dgvIngredientes.Rows.Count);
            frm.Close();
        }

        /// <summary>Si falla leer los modificadores (aquí falta una tabla), la rejilla del paquete anterior no queda para guardarse sobre este.</summary>
        [Fact]
        public void FallaAlLeerLosModificadores_AvisaYNoGuardaLaRejillaAnterior()
        {
            Datos.Semilla();
            FrmModificadores frm = AbrePaquete("T13-COMBO");
            TextBox txtCodigo = (TextBox)Campo(frm, "txtCodigo");
            List<string> avisos = new List<string>();
            // Removing the table makes reading T13-PAQ fail. The finally restores it so later
            // cases find it, even if the step inside fails.
            Ejecuta("Empresa", "RENAME TABLE tblListasSeleccNombre TO t13_listas");
            try
            {
                txtCodigo.Text = "T13-PAQ";
                ConDialogos(() => Tecla(txtCodigo, Keys.Enter), Responde(null, avisos));
            }
            finally
            {
                Ejecuta("Empresa", "RENAME TABLE t13_listas TO tblListasSeleccNombre");
            }
            ConDialogos(() => Tecla(frm, Keys.F10), Responde(null, avisos));
            // T13-PAQ keeps its single seeded modifier, so the two T13-COMBO rows still in memory
            // were not saved over it. Only the read error was reported; the save added no message.
            Assert.Equal("T13-COMBO", Valor("Empresa", "SELECT GROUP_CONCAT(COD_ART) FROM tblModificadores WHERE COD_PAQ='T13-PAQ'"));
            Assert.Equal(new[] { "Ha ocurrido un error al querer" + Environment.NewLine + "leer los datos." }, avisos);
            frm.Close();
        }

        [Fact]
        public void RevisionFallidaAlGuardar_ElEditorSigueMostrandoYGuardaLosIntercambiables()
        {
            Datos.Semilla();
            FrmModificadores frm = AbrePaquete("T13-HAMB");
            int carne = Renglon(frm, "CARNE"), aderezo = Renglon(frm, "ADEREZOS");
            Celda(frm.dgvIngredientes, 4, carne);
            frm.dgvIngredientes.CurrentCell.Value = "T13-MOSTAZA";
            // A cost of 0 on the ADEREZOS row makes the save refuse with "Debe definir un costo";
            // the callback reads and closes that message.
            frm.dgvIngredientes.Rows[aderezo].Cells[3].Value = "0";
            string mensaje = null;
            ConDialogos(() => Invoca(frm, "GuardaModificadoresActuales"), f => { mensaje = ((Label)Campo(f, "lblMensaje")).Text; f.Close(); });
            Assert.StartsWith("Debe definir un costo", mensaje);
            Celda(frm.dgvIngredientes, 1, carne);
            Invoca(frm, "dgvIngredientes_SelectionChanged", frm.dgvIngredientes, EventArgs.Empty);
            // After the failed save, reselecting CARNE still lists the pending T13-MOSTAZA among
            // its two interchangeables. With a cost of 3 the save goes through and stores it.
            Assert.Equal(2, ((DataGridView)Campo(frm, "dgvSelecciones")).Rows.Count);
            frm.dgvIngredientes.Rows[aderezo].Cells[3].Value = "3";
            Invoca(frm, "GuardaModificadoresActuales");
            Assert.Equal(0, frm.dgvIngredientes.Rows.Count);
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblIntercambiables WHERE COD_PAQ='T13-HAMB' AND COD_INT='T13-MOSTAZA'"));
            frm.Close();
        }

        [Fact]
        public void F7AgregaElIntercambiableQueSeGuardaBajoSuComponenteAunqueElRenglonActualSeaOtro()
        {
            Datos.Semilla();
            FrmModificadores frm = AbrePaquete("T13-HAMB");
            Celda(frm.dgvIngredientes, 4, Renglon(frm, "CARNE"));
            Invoca(frm, "dgvIngredientes_SelectionChanged", frm.dgvIngredientes, EventArgs.Empty);
            ConDialogos(() => Tecla(frm, Keys.F7), Responde("T13-MOSTAZA"));
            DataGridView dgvSelecciones = (DataGridView)Campo(frm, "dgvSelecciones");
            Assert.Equal(2, dgvSelecciones.Rows.Count);
            Assert.Equal("MOSTAZA", dgvSelecciones.Rows[1].Cells[1].Value);
            // The current row is moved to QUESO before saving, yet the interchangeable added with
            // F7 is stored under T13-CARNE, its component.
            Celda(frm.dgvIngredientes, 1, Renglon(frm, "QUESO"));
            Invoca(frm, "GuardaModificadoresActuales");
            Assert.Equal("T13-CARNE", Valor("Empresa", "SELECT COD_ART FROM tblIntercambiables WHERE COD_PAQ='T13-HAMB' AND COD_INT='T13-MOSTAZA'"));
            Assert.Equal("POR", Valor("Empresa", "SELECT COD_UND FROM tblIntercambiables WHERE COD_PAQ='T13-HAMB' AND COD_INT='T13-MOSTAZA'"));
            frm.Close();
        }

        [Fact]
        public void F3EnElIntercambiableLoQuitaTrasPreguntarYF10BorraSoloEse()
        {
            Datos.Semilla();
            // Gives CARNE a second interchangeable. Once F3 removes the row at index 0, only this
            // T13-QUESO row must remain after F10.
            Ejecuta("Empresa", "INSERT INTO tblIntercambiables (COD_PAQ, COD_ART, COD_INT, COSTO_ADI, COD_UND) VALUES ('T13-HAMB','T13-CARNE','T13-QUESO',2,'REB')");
            FrmModificadores frm = AbrePaquete("T13-HAMB");
            Clic(frm.dgvIngredientes, 1, Renglon(frm, "CARNE"));
            Clic((DataGridView)Campo(frm, "dgvSelecciones"), 1, 0);
            List<string> preguntas = new List<string>();
            ConDialogos(() => Tecla(frm, Keys.F3), Responde(null, preguntas));
            Assert.Equal(new[] { "¿Está seguro de quitar el" + Environment.NewLine + "ingrediente intercambiable?" }, preguntas);
            Tecla(frm, Keys.F10);
            Assert.Equal("T13-QUESO", Valor("Empresa", "SELECT GROUP_CONCAT(COD_INT) FROM tblIntercambiables WHERE COD_PAQ='T13-HAMB'"));
            frm.Close();
        }

        [Fact]
        public void DefinirListas_CreaCambiaYEliminaListasYElEditorLasVe()
        {
            Datos.Semilla();
            FrmModificadores frm = new FrmModificadores();
            frm.Show();
            List<string> preguntas = new List<string>();
            ConDialogos(() => Control<Button>(frm, "cmdDefinirListas").PerformClick(), f =>
            {
                // Message boxes from the list dialog go to Responde. FrmListaIngredientes itself
                // is driven by hand, and closing it with Escape ends the call.
                if (!(f is FrmListaIngredientes)) { Responde(null, preguntas)(f); return; }
                TextBox txtNombre = Control<TextBox>(f, "txtNombre"), txtIngrediente = Control<TextBox>(f, "txtIngrediente");
                ComboBox cboListas = Control<ComboBox>(f, "cboListas");
                DataGridView dgvIngredientes = Control<DataGridView>(f, "dgvIngredientes");
                // Lista nueva (la clave siguiente) con catsup; F10 la guarda y deja otra nueva.
                Assert.Equal("914", Control<TextBox>(f, "txtCodLista").Text);
                txtNombre.Text = "SALSAS";
                txtIngrediente.Text = "T13-CATSUP";
                Tecla(txtIngrediente, Keys.Enter);
                Tecla(f, Keys.F10);
                // Saving with F10 stores list 914 and prepares the next free code, 915.
                Assert.Equal("915", Control<TextBox>(f, "txtCodLista").Text);
                // Se elige, cambia de nombre, gana mostaza y pierde catsup (F3 pregunta); luego se elimina la 913.
                cboListas.SelectedIndex = cboListas.Items.IndexOf("914 - SALSAS");
                Assert.Equal("SALSAS T13-CATSUP CATSUP", txtNombre.Text + " " + dgvIngredientes[0, 0].Value + " " + dgvIngredientes[1, 0].Value);
                txtNombre.Text = "SALSAS DOS";
                txtIngrediente.Text = "T13-MOSTAZA";
                Tecla(txtIngrediente, Keys.Enter);
                // Row 0 is CATSUP, since MOSTAZA was added after it, so F3 removes CATSUP after
                // the confirmation.
                Celda(dgvIngredientes, 0, 0);
                Tecla(f, Keys.F3);
                Tecla(f, Keys.F10);
                cboListas.SelectedIndex = cboListas.Items.IndexOf("913 - ADEREZOS");
                ((Button)Campo(f, "cmdEliminar")).PerformClick();
                Tecla(f, Keys.Escape);
            });
            Assert.Equal(new[] { "¿Está seguro que desea quitar" + Environment.NewLine + "el ingrediente?", "¿Está seguro que desea eliminar" + Environment.NewLine + "la lista?" }, preguntas);
            // List 914 ends up renamed with MOSTAZA as its only ingredient, and 913 is gone from
            // both the name table and the items table.
            Assert.Equal("SALSAS DOS|T13-MOSTAZA", Valor("Empresa", "SELECT CONCAT(N.NOM_LISTA, '|', GROUP_CONCAT(L.COD_ART)) FROM tblListasSeleccNombre N JOIN tblListasSeleccionables L ON L.COD_LISTA = N.COD_LISTA WHERE N.COD_LISTA = 914"));
            Assert.Equal("0", Valor("Empresa", "SELECT (SELECT COUNT(*) FROM tblListasSeleccNombre WHERE COD_LISTA = 913) + (SELECT COUNT(*) FROM tblListasSeleccionables WHERE COD_LISTA = 913)"));
            // Al volver, el editor ya ofrece las listas como quedaron.
            Assert.Equal(new[] { "SALSAS DOS" }, ((DataGridViewComboBoxColumn)Campo(frm, "Lista")).Items.Cast<object>().Select(o => o.ToString()));
            frm.Close();
        }
    }
}
