/*
 * Shows a borderless dialog where the user picks the modifiers of one package row in one of three
 * modes: Opcional (check boxes), Intercambiable (pick one row) and Seleccionable (count clicks up
 * to a maximum). The constructor loads the first modifier group for the package and mode through
 * clsBLL and fills the grid with MostrarDatosEnGrid. Grid events reprice decPrecio from
 * decPrecioBase and the Costo column. GuardaDatosYCerrarVentana passes the chosen rows to
 * clsBLL.RenglonXmlInsertar and then either loads the next group, excluded through strCodArts, or
 * closes. Callers read Precio, Matriz and boolCerrarBoton after the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVo
{
    /// <summary>
    /// Ventana para agregar modificadores a un paquete.
    /// </summary>
    public class FrmAgregarModificadores : Form
    {
        /// <summary>
        /// Set to true only by bttnCerrar_Click, so the caller can tell the cancel button apart
        /// from a normal finish.
        /// </summary>
        public bool boolCerrarBoton = false;

        /// <summary>
        /// Fixed by the argument constructor; every event handler and MostrarDatosEnGrid branch on
        /// it.
        /// </summary>
        private modosOperacion modoOperacionVentana;
        /// <summary>
        /// Seleccionable only: the maximum count, taken from column 3 of the modifier rows. When
        /// several rows are loaded, the last one wins.
        /// </summary>
        private decimal ingredSeleccMaximos;
        /// <summary>
        /// Running total of Agrega clicks minus Limpia resets across all rows of the current group.
        /// It is reset to zero when the next group loads.
        /// </summary>
        private decimal ingredSeleccContador;
        /// <summary>
        /// Extra charge for each unit counted above ingredSeleccMaximos.
        /// </summary>
        private decimal ingredSeleccPrecio;
        /// <summary>
        /// Total shown in lblPrecio. Handlers rebuild it from decPrecioBase instead of adding to it
        /// repeatedly, except the Opcional check box, which adds or subtracts.
        /// </summary>
        private decimal decPrecio;
        /// <summary>
        /// Price before the extras of the group on screen. It grows as Intercambiable and
        /// Seleccionable groups are confirmed.
        /// </summary>
        private decimal decPrecioBase;
        /// <summary>
        /// Comma-terminated list of the chosen COD_ART codes across all groups. It is set to empty
        /// in the Load handler, which Matriz depends on.
        /// </summary>
        private string arrElementosSeleccion;
        /// <summary>
        /// Package code, kept for later queries and inserts.
        /// </summary>
        private string strCodPaqs = "";
        /// <summary>
        /// Comma-separated list of quoted, escaped COD_ART group codes already shown, used in the
        /// NOT IN filter that finds the next group.
        /// </summary>
        private string strCodArts = "";
        /// <summary>
        /// Comma-terminated list of Seleccionable counts, kept in the same order as the codes in
        /// arrElementosSeleccion.
        /// </summary>
        private string strNumArts = "";
        /// <summary>
        /// Row number passed unchanged to RenglonXmlInsertar and RenglonXMLEliminar.
        /// </summary>
        private int iRenglonXML;
        /// <summary>
        /// Package quantity; it multiplies every quantity and amount passed to RenglonXmlInsertar.
        /// </summary>
        private decimal decCantidad;
        private string strPath;

        private System.ComponentModel.IContainer components;
        private Label lblTitulo;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Label lblPrecio;
        private Button bttnPrecio;
        private ImageList imageList1;
        private Label lblMaximo;
        public clsDataGrid dgvModificadores;
        private DataGridViewTextBoxColumn COD_ART;
        private DataGridViewCheckBoxColumn Agregar;
        private DataGridViewButtonColumn AddSelec1;
        private DataGridViewButtonColumn AddSelec2;
        private DataGridViewTextBoxColumn Descripcion;
        private DataGridViewTextBoxColumn Costo;
        private DataGridViewTextBoxColumn CANT_ING;
        private DataGridViewTextBoxColumn UND_ING;
        private Button bttnCerrar;

        public decimal Precio
        {
            get { return decPrecio; }
            // Rounds to two decimals with Decimal.Round's default to-even rule, so 12.345 becomes
            // 12.34 and 12.355 becomes 12.36. It also resets decPrecioBase, so it should be set
            // before the user interacts with the grid.
            set { decPrecio = Decimal.Round(Convert.ToDecimal(value), 2); decPrecioBase = decPrecio; }
        }

        public string Matriz
        {
            // Cuts the trailing comma from each list. For example, strNumArts "2,1," and
            // arrElementosSeleccion "A,B," give "2,1|A,B". With no codes chosen it returns "".
            // Counts appear only when Seleccionable rows were saved.
            get
            {
                string retVal = "";
                if (arrElementosSeleccion.Length != 0)
                {
                    if (strNumArts.Length != 0)
                    {
                        retVal = strNumArts.Substring(0, strNumArts.Length - 1) + "|" + arrElementosSeleccion.Substring(0, arrElementosSeleccion.Length - 1);
                    }
                    else
                    {
                        retVal = arrElementosSeleccion.Substring(0, arrElementosSeleccion.Length - 1);
                    }
                }
                return retVal;
            }
        }


        // Indices de columnas en DataGrid
        private enum ColumnasEnDataGrid : int
        {
            COD_ART,
            Agregar,
            BttnAgregar,
            BttnLimpiar,
            Descripcion,
            Costo,
            CantidadIngredientes,
            UnidadIngrediente
        }

        
        /// <summary>
        /// Format for the counter and the Agrega cell values. "{0:0}" prints a whole number with no
        /// decimals, so 3 shows as "3".
        /// </summary>
        private string sDummyFormat = "{0:0}";

        /// <summary>
        /// Builds only the controls. Mode, package and path keep their default values.
        /// </summary>
        public FrmAgregarModificadores()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Metodo constructor con argumentos
        /// </summary>
        /// <param name="strCodPaq">Paquete al que se va a escoger los modificadores</param>
        /// <param name="enuModoOperacion">Modo de operacion (seleccionable, intercambiable, opcional)</param>
        /// <param name="intRenglonXml">Renglon en el XML donde se agregaran dichos modificadores.</param>
        /// <param name="decCantidad">Cantidad del paquete al que se va a agregar</param>
        /// <param name="strPath">Ruta del atchivo XML.</param>
        public FrmAgregarModificadores(string strCodPaq, modosOperacion enuModoOperacion, int intRenglonXml, decimal decCantidad, string strPath)
        {
            InitializeComponent();
            modoOperacionVentana = enuModoOperacion;

            // Expects at least one row; column 0 of that row becomes the title.
            DataTable dttTemp = clsBLL.GetPaqueteNombreYCosto(strCodPaq);
            lblTitulo.Text = dttTemp.Rows[0][0].ToString();
            // Opcional hides the two button columns and keeps the check box. Intercambiable also
            // hides the check box and widens the description by 80, because the current row is the
            // choice. Seleccionable hides the check box and the cost column and widens the
            // description by 40. Its lblMaximo text is set later by MuestraContador.
            switch (enuModoOperacion)
            {
                case modosOperacion.Opcional:
                    dgvModificadores.Columns[2].Visible = false;
                    dgvModificadores.Columns[3].Visible = false;
                    lblMaximo.Text = "";
                    break;
                case modosOperacion.Intercambiable:
                    dgvModificadores.Columns[2].Visible = false;
                    dgvModificadores.Columns[3].Visible = false;
                    dgvModificadores.Columns[1].Visible = false;
                    dgvModificadores.Columns[4].Width += 80;
                    lblMaximo.Text = "";
                    break;
                case modosOperacion.Seleccionable:
                    dgvModificadores.Columns[1].Visible = false;
                    dgvModificadores.Columns[5].Visible = false;
                    dgvModificadores.Columns[4].Width += 40;
                    break;
            }
            iRenglonXML = intRenglonXml;
            this.decCantidad = decCantidad;
            this.strPath = strPath;

            dttTemp.Clear();
            // Takes the first modifier group for this package, with the mode's enum value as
            // TIPO_MOD, ordered by ORDEN_MOD and then COD_ART.
            dttTemp = clsBLL.ExecuteSearchQuery("SELECT COD_ART, LISTA FROM tblModificadores WHERE COD_PAQ = '" + EscaparTexto(strCodPaq) + "' AND TIPO_MOD = " + (byte)enuModoOperacion + " ORDER BY ORDEN_MOD,COD_ART");
            strCodPaqs = strCodPaq;

            // The raw code goes to MostrarDatosEnGrid. Afterwards strCodArts becomes its quoted,
            // escaped form, which starts the NOT IN list; for example, A'B becomes 'A''B'.
            strCodArts = dttTemp.Rows[0][0].ToString();
            MostrarDatosEnGrid(strCodPaq, strCodArts, dttTemp.Rows[0][1].ToString());
            strCodArts = "'" + EscaparTexto(dttTemp.Rows[0][0].ToString()) + "'";
        }

        /// <summary>
        /// Duplica las comillas simples para usar el valor dentro de una consulta.
        /// </summary>
        private static string EscaparTexto(string strValor)
        {
            // Doubles each single quote, so A'B becomes A''B. A null value returns null.
            return strValor == null ? null : strValor.Replace("'", "''");
        }

        /// <summary>
        /// Muestra el producto en el DataGrid con sus elementos.
        /// </summary>
        private void MostrarDatosEnGrid(string strCodPaq, string strCodArt, string strCodLista)
        {
            // The first table gives, per row, the code (0), description (1), extra cost (2),
            // maximum (3), ingredient quantity (4) and unit (5). Every added row starts with
            // Agrega "0" and Limpia "X".
            DataTable dttTemp = clsBLL.GetModificadoresParaAgregar(strCodPaq, strCodArt, Convert.ToString(modoOperacionVentana));
            for (int i = 0; i < dttTemp.Rows.Count; i++)
            {
                decimal extraCosto = Decimal.Round(Convert.ToDecimal(dttTemp.Rows[i][2].ToString()), 2);
                bool isSel = false;
                switch (modoOperacionVentana)
                {
                    case modosOperacion.Opcional:
                        // A modifier with no extra cost starts checked. Because its cost is zero,
                        // the price does not change.
                        if (extraCosto == 0)
                        {
                            isSel = true;
                        }
                        dgvModificadores.Rows.Add(dttTemp.Rows[i][0].ToString(), isSel, "0", "X", dttTemp.Rows[i][1].ToString(), extraCosto.ToString(), dttTemp.Rows[i][4].ToString(), dttTemp.Rows[i][5].ToString());
                        break;
                    case modosOperacion.Intercambiable:
                        dgvModificadores.Rows.Add(dttTemp.Rows[i][0].ToString(), isSel, "0", "X", dttTemp.Rows[i][1].ToString(), extraCosto.ToString(), dttTemp.Rows[i][4].ToString(), dttTemp.Rows[i][5].ToString());
                        break;
                    case modosOperacion.Seleccionable:
                        // Sets "{0:0}" when the quantity times the maximum is whole; otherwise the
                        // format keeps its current value.
                        if ((decCantidad * Convert.ToInt32(dttTemp.Rows[i][3])) % 1 == 0)
                        {
                            sDummyFormat = "{0:0}";
                        }
                        // Seleccionable adds no rows in this loop. It only sets the maximum, the
                        // unit price and the label prefix, and the last row processed wins.
                        ingredSeleccMaximos = Convert.ToInt32(dttTemp.Rows[i][3].ToString());
                        ingredSeleccPrecio = extraCosto;
                        // The Tag holds the "Max: N-" prefix that MuestraContador adds the count
                        // to. GuardaDatosYCerrarVentana later parses the digits after '-'. With a
                        // maximum of 3 and a count of 0 the label reads "Max: 3-0".
                        lblMaximo.Tag = "Max: " + string.Format(sDummyFormat, Convert.ToInt32(dttTemp.Rows[i][3])) + "-";
                        MuestraContador(0);
                        break;
                }
            }

            // Second pass. Intercambiable appends the alternative articles, whose quantity and
            // unit sit in columns 3 and 4. Seleccionable replaces the title with the list name and
            // fills the grid from that list.
            switch (modoOperacionVentana)
            {
                case modosOperacion.Intercambiable:
                    dttTemp = clsBLL.GetModificadoresParaAgregarIntercambiables(strCodPaq, strCodArt);
                    for (int i = 0; i < dttTemp.Rows.Count; i++)
                    {
                        decimal extraCosto = Decimal.Round(Convert.ToDecimal(dttTemp.Rows[i][2].ToString()), 2);
                        dgvModificadores.Rows.Add(dttTemp.Rows[i][0].ToString(), false, "0", "X", dttTemp.Rows[i][1].ToString(), extraCosto.ToString(), dttTemp.Rows[i][3].ToString(), dttTemp.Rows[i][4].ToString());
                    }
                    break;
                case modosOperacion.Seleccionable:
                    DataTable dttNomLista = clsBLL.ExecuteSearchQuery("SELECT NOM_LISTA FROM tbllistasseleccnombre WHERE COD_LISTA = " + strCodLista);
                    lblTitulo.Text = dttNomLista.Rows[0][0].ToString();
                    dttTemp.Clear();
                    dttTemp = clsBLL.GetModificadoresParaAgregarSeleccionables(strCodLista);
                    for (int i = 0; i < dttTemp.Rows.Count; i++)
                    {
                        decimal extraCosto = Decimal.Round(Convert.ToDecimal(dttTemp.Rows[i][2].ToString()), 2);
                        dgvModificadores.Rows.Add(dttTemp.Rows[i][0].ToString(), false, "0", "X", dttTemp.Rows[i][1].ToString(), extraCosto.ToString(), dttTemp.Rows[i][3].ToString(), dttTemp.Rows[i][4].ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Muestra el contador de modificadores seleccionados
        /// </summary>
        /// <param name="decContador">Valor del contador.</param>
        private void MuestraContador(decimal decContador)
        {
            // Adds the count to the prefix stored in Tag; for example, the Tag "Max: 3-" and a
            // count of 2 give "Max: 3-2".
            lblMaximo.Text = lblMaximo.Tag + string.Format(sDummyFormat, decContador);
        }

        private void frmAgregarModificadores_Load(object sender, EventArgs e)
        {
            // Shows the price set through Precio before the form loaded.
            MuestraPrecioTotal();
            // Matriz reads this field, so it works only after the form has loaded.
            arrElementosSeleccion = "";
            // In Intercambiable the current row is the user's choice and is priced by RowEnter, so
            // the selection is kept there.
            if (modoOperacionVentana != modosOperacion.Intercambiable)
            {
                dgvModificadores.ClearSelection();
            }

        }

        


        /// <summary>
        /// Muestra el Precio del producto que se le estan agregando los modificadores, segun los modificadores seleccionados.
        /// </summary>
        private void MuestraPrecioTotal()
        {
            // Formats with the current culture's currency format. GuardaDatosYCerrarVentana parses
            // this text back after removing "$", so the two must stay in step.
            lblPrecio.Text = string.Format("{0:c}", decPrecio);
        }

        private void bttnPrecio_Click(object sender, EventArgs e)
        {
            GuardaDatosYCerrarVentana();
        }

        /// <summary>
        /// Accion a realizar al dar clic sobre el DataGrid.
        /// </summary>
        private void dgvModificadores_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks (RowIndex -1) are ignored. The Agregar column is read-only, so the
            // check box is toggled here by hand.
            switch (modoOperacionVentana)
            {
                case modosOperacion.Opcional:
                    if (e.RowIndex == -1) return;
                    switch (e.ColumnIndex)
                    {
                        case (int)ColumnasEnDataGrid.Agregar:
                            DataGridViewCheckBoxCell selCell = (DataGridViewCheckBoxCell)dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.Agregar];
                            selCell.Value = !(bool)(selCell.Value);
                            dgvModificadores.Refresh();
                            if ((bool)selCell.Value == true)
                            {
                                // Adds or subtracts this row's cost. For example, a price of 50
                                // with a cost of 5.50 becomes 55.50 when checked and 50 again when
                                // unchecked.
                                decPrecio += Convert.ToDecimal(dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.Costo].Value.ToString());
                            }
                            else
                            {
                                decPrecio -= Convert.ToDecimal(dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.Costo].Value.ToString());
                            }
                            MuestraPrecioTotal();
                            break;
                    }
                    break;
                    
                case modosOperacion.Seleccionable:
                    if (e.RowIndex == -1) return;
                    decimal intAdd = 1;
                    switch (e.ColumnIndex)
                    {
                        case (int)ColumnasEnDataGrid.BttnAgregar:
                            // Agrega adds one to the row's count cell and to the running total.
                            DataGridViewButtonCell celda = (DataGridViewButtonCell)dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.BttnAgregar];
                            celda.Value = string.Format(sDummyFormat, Convert.ToDecimal(celda.Value.ToString()) + intAdd);
                            ingredSeleccContador += intAdd;
                            break;
                        case (int)ColumnasEnDataGrid.BttnLimpiar:
                            // Limpia reads and zeroes the count in the Agrega column of the same
                            // row, not its own cell, and subtracts that count from the total.
                            DataGridViewButtonCell celdaLimpiar = (DataGridViewButtonCell)dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.BttnAgregar];
                            ingredSeleccContador -= Convert.ToDecimal(celdaLimpiar.Value.ToString());
                            celdaLimpiar.Value = 0;
                            break;
                    }
                    // Only units above the maximum are charged. For example, with a base of 80, a
                    // maximum of 3, a unit price of 10 and a count of 5, the price is 80 + 2 × 10
                    // = 100. Clicks on other columns still run this recalculation.
                    if (ingredSeleccContador <= ingredSeleccMaximos)
                    {
                        decPrecio = decPrecioBase;
                    }
                    else
                    {
                        decPrecio = decPrecioBase + ((ingredSeleccContador - ingredSeleccMaximos) * ingredSeleccPrecio);
                    }
                    MuestraPrecioTotal();
                    MuestraContador(ingredSeleccContador);
                    break;
            }


        }

        /// <summary>
        /// Does nothing in every mode.
        /// </summary>
        private void dgvModificadores_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            switch (modoOperacionVentana)
            {
                case modosOperacion.Opcional:
                    break;
                case modosOperacion.Intercambiable:
                    break;
                case modosOperacion.Seleccionable:
                    break;
            }
        }

        private void dgvModificadores_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            switch (modoOperacionVentana)
            {
                case modosOperacion.Opcional:
                    break;
                case modosOperacion.Intercambiable:
                    // Replaces the price, rather than adding to it, with the base plus the entered
                    // row's cost, so moving between alternatives never adds their costs together.
                    decPrecio = decPrecioBase + Convert.ToDecimal(dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.Costo].Value.ToString());
                    MuestraPrecioTotal();
                    break;
                case modosOperacion.Seleccionable:
                    break;
            }
        }

        private void dgvModificadores_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) confirms only in Intercambiable mode.
            if (e.KeyChar == 13)
            {
                switch (modoOperacionVentana)
                {
                    case modosOperacion.Opcional:
                        break;
                    case modosOperacion.Intercambiable:
                        GuardaDatosYCerrarVentana();
                        break;
                    case modosOperacion.Seleccionable:
                        break;
                }
            }
        }

        private void GuardaDatosYCerrarVentana()
        {



            DataTable dttTemp;
            switch (modoOperacionVentana)
            {
                case modosOperacion.Opcional:
                    // Sends each checked row with type "OPCIONAL", the package quantity, and the
                    // quantity times CANT_ING. For example, a quantity of 2 and CANT_ING 0.5 give
                    // "1.0". The form then closes.
                    for (int i = 0; i < dgvModificadores.Rows.Count; i++)
                    {
                        if ((bool)dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.Agregar].Value)
                        {
                            arrElementosSeleccion = arrElementosSeleccion + dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.COD_ART].Value.ToString() + ",";
                            clsBLL.RenglonXmlInsertar(
                                strCodPaqs,
                                iRenglonXML.ToString(),
                                dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.COD_ART].Value.ToString(),
                                "OPCIONAL",
                                Convert.ToString(0),
                                Convert.ToString(decCantidad),
                                Convert.ToString(decCantidad * Convert.ToDecimal(dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.CantidadIngredientes].Value)),
                                dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.UnidadIngrediente].Value.ToString(),
                                strPath
                                );
                        }
                    }
                    Close();
                    break;

                    
                case modosOperacion.Intercambiable:
                    
                    // The current row is the chosen alternative.
                    arrElementosSeleccion = arrElementosSeleccion + dgvModificadores.Rows[dgvModificadores.CurrentRow.Index].Cells[(int)ColumnasEnDataGrid.COD_ART].Value.ToString() + ",";

                    string strUnidad = dgvModificadores.Rows[dgvModificadores.CurrentRow.Index].Cells[(int)ColumnasEnDataGrid.UnidadIngrediente].Value.ToString();
                    // An empty unit is looked up in tblRenPaquetes by package and article code.
                    // That query must return a row.
                    if (strUnidad == "")
                    {
                        strUnidad = clsBLL.ExecuteSearchQuery("SELECT COD_UND FROM tblRenPaquetes WHERE COD1_PAQ = '" + EscaparTexto(strCodPaqs) + "' AND COD1_ART = '" + EscaparTexto(dgvModificadores.Rows[dgvModificadores.CurrentRow.Index].Cells[(int)ColumnasEnDataGrid.COD_ART].Value.ToString()) + "'").Rows[0][0].ToString();
                    }
                    clsBLL.RenglonXmlInsertar(
                                             strCodPaqs,
                                             iRenglonXML.ToString(),
                                             dgvModificadores.Rows[dgvModificadores.CurrentRow.Index].Cells[(int)ColumnasEnDataGrid.COD_ART].Value.ToString(),
                                             "INTERCAMBIABLE",
                                             Convert.ToString(0),
                                             Convert.ToString(decCantidad),
                                             Convert.ToString(decCantidad * Convert.ToDecimal(dgvModificadores.Rows[dgvModificadores.CurrentRow.Index].Cells[(int)ColumnasEnDataGrid.CantidadIngredientes].Value)),
                                             strUnidad,
                                             strPath
                                             );
                    

                    // The chosen cost is read before the grid is cleared, because the reload
                    // replaces the rows.
                    decimal dIng = Convert.ToDecimal(dgvModificadores.Rows[dgvModificadores.CurrentRow.Index].Cells[(int)ColumnasEnDataGrid.Costo].Value.ToString());

                    // Looks for the next group whose code is not already in strCodArts; when none
                    // is left, the form closes.
                    dttTemp = clsBLL.ExecuteSearchQuery("SELECT COD_ART, LISTA FROM tblModificadores WHERE COD_PAQ = '" + EscaparTexto(strCodPaqs) + "' AND TIPO_MOD = " + (byte)modoOperacionVentana + " AND COD_ART NOT IN (" + strCodArts + ") ORDER BY ORDEN_MOD,COD_ART");
                    if (dttTemp.Rows.Count == 0)
                    {
                        Close();
                        // Close does not end the method, so the break stops the code that would
                        // reload the grid.
                        break;
                    }
                    strCodArts = strCodArts + ",'" + EscaparTexto(dttTemp.Rows[0][0].ToString()) + "'";


                    dgvModificadores.Rows.Clear();
                    MostrarDatosEnGrid(strCodPaqs, dttTemp.Rows[0][0].ToString(), dttTemp.Rows[0][1].ToString());


                    // Keeps the chosen alternative's cost in the base. For example, a base of 50
                    // with a choice costing 5 becomes 55; if the current row after the reload
                    // costs 3, the price shows 58.
                    decPrecioBase += dIng;
                    decPrecio = decPrecioBase + Convert.ToDecimal(dgvModificadores.Rows[dgvModificadores.CurrentRow.Index].Cells[(int)ColumnasEnDataGrid.Costo].Value.ToString());
                    MuestraPrecioTotal();

                    break;

                    

                case modosOperacion.Seleccionable:
                    // Parses the count after '-' in lblMaximo. A count of zero shows a message and
                    // leaves the form open.
                    if (Convert.ToInt32(lblMaximo.Text.Substring(lblMaximo.Text.IndexOf('-') + 1)) == 0)
                    {
                        FrmMessageBox boxMensaje = new FrmMessageBox("Debe seleccionar al menos un", "ingrediente de la lista.", true);
                        boxMensaje.ShowDialog();
                        break;
                    }

                    for (int i = 0; i < dgvModificadores.Rows.Count; i++)
                    {
                        // Each row with a nonzero count is sent with quantity decCantidad × count
                        // and amount decCantidad × count × CANT_ING. For example, a quantity of 2,
                        // a count of 3 and CANT_ING 0.25 give 6 and 1.50. The count is also
                        // appended to strNumArts.
                        if (dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.BttnAgregar].Value.ToString() != "0")
                        {
                            arrElementosSeleccion = arrElementosSeleccion + dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.COD_ART].Value.ToString() + ",";
                            strNumArts = strNumArts + dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.BttnAgregar].Value.ToString() + ",";
                            clsBLL.RenglonXmlInsertar(
                                                     strCodPaqs,
                                                     iRenglonXML.ToString(),
                                                     dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.COD_ART].Value.ToString(),
                                                     "SELECCIONABLE",
                                                     Convert.ToString(0),
                                                     Convert.ToString(decCantidad * Convert.ToDecimal(dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.BttnAgregar].Value)),
                                                     Convert.ToString(decCantidad * Convert.ToDecimal(dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.BttnAgregar].Value) * Convert.ToDecimal(dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.CantidadIngredientes].Value)),
                                                     dgvModificadores.Rows[i].Cells[(int)ColumnasEnDataGrid.UnidadIngrediente].Value.ToString(),
                                                     strPath
                                                     );
                        }
                    }

                    // Same next-group lookup as in Intercambiable. Here return ends the method
                    // once the form is closed.
                    dttTemp = clsBLL.ExecuteSearchQuery("SELECT COD_ART, LISTA FROM tblModificadores WHERE COD_PAQ = '" + EscaparTexto(strCodPaqs) + "' AND TIPO_MOD = " + (byte)modoOperacionVentana + " AND COD_ART NOT IN (" + strCodArts + ") ORDER BY ORDEN_MOD,COD_ART");
                    if (dttTemp.Rows.Count == 0)
                    {
                        Close();
                        return;
                    }
                    strCodArts = strCodArts + ",'" + EscaparTexto(dttTemp.Rows[0][0].ToString()) + "'";
                    dgvModificadores.Rows.Clear();
                    MostrarDatosEnGrid(strCodPaqs, dttTemp.Rows[0][0].ToString(), dttTemp.Rows[0][1].ToString());
                    // The new base is parsed from the label, so any charge over the maximum
                    // carries into later groups. The counter is cleared, and MostrarDatosEnGrid
                    // has already shown it as zero.
                    decPrecioBase = Convert.ToDecimal(lblPrecio.Text.ToString().Replace("$", ""));
                    decPrecio = decPrecioBase;
                    MuestraPrecioTotal();
                    ingredSeleccContador = 0;
                    break;
            }
        }

        private void dgvModificadores_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the editable Costo column gets the key filter; the handler is attached each
            // time an editor is shown for that column.
            if (dgvModificadores.CurrentCell.ColumnIndex != (int)ColumnasEnDataGrid.Costo) return;

            e.Control.KeyPress += new KeyPressEventHandler(CellKeyPressPREC);
        }

        private void dgvModificadores_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Checks the current cell rather than e.ColumnIndex, and returns when no cell is
            // current.
            if (dgvModificadores.CurrentCell == null) return;
            if (dgvModificadores.CurrentCell.ColumnIndex != (int)ColumnasEnDataGrid.Costo) return;

            decimal valor = Convert.ToDecimal(dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.Costo].Value.ToString());
            // Stores the cost back as two-decimal text, so 5.5 becomes "5.50".
            dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.Costo].Value = string.Format("{0:0.00}", valor);

            // In Opcional the price changes only when the edited row is checked, and it becomes
            // the base plus this cost. Other modes always use the base plus this cost.
            if (modoOperacionVentana == modosOperacion.Opcional)
            {
                if ((bool)dgvModificadores.Rows[e.RowIndex].Cells[(int)ColumnasEnDataGrid.Agregar].Value == true)
                {
                    decPrecio = decPrecioBase + valor;
                }
            }
            else
            {
                decPrecio = decPrecioBase + valor;
            }
            MuestraPrecioTotal();
        }

        private void CellKeyPressPREC(object sender, KeyPressEventArgs e)
        {
            string f = null;
            f = dgvModificadores.CurrentCell.EditedFormattedValue.ToString();


            // While the edited text differs from the stored value and is not "0.00", a digit is
            // blocked once the text from the dot onward is longer than two characters. For
            // example, "12.34" gives ".34" and blocks the digit, while "12.3" still allows one.
            if (dgvModificadores.CurrentCell.Value.ToString() != dgvModificadores.CurrentCell.EditedFormattedValue.ToString() & f != "0.00" && Char.IsDigit(e.KeyChar))
            {
                int ind = f.IndexOf('.');

                if (ind > -1 && f.Substring(ind).Length > 2)
                {
                    e.Handled = true;
                    return;
                }
            }

            // Lets digits, '.' and backspace (0x8) through; every other key is swallowed.
            if ((Char.IsDigit(e.KeyChar) | (e.KeyChar == '.' | (e.KeyChar == 0x8))) | (e.KeyChar == '.'))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void bttnCerrar_Click(object sender, EventArgs e)
        {
            // Eliminar el renglon de modificador del XML.
            boolCerrarBoton = true;
            // Passes the same row number and path that the inserts used.
            clsTordaVoFormas formas = new clsTordaVoFormas();
            formas.RenglonXMLEliminar(iRenglonXML, strPath);
            Close();
        }

        /// <summary>
        /// Disposes the designer container, which owns imageList1, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The AddRange order fixes the column indexes used by
        /// ColumnasEnDataGrid and the constructor. Agregar is read-only, so it is toggled only by
        /// the click handler. Costo is editable, which feeds the CellValueChanged handler. Because
        /// AllowUserToAddRows is false, Rows.Count counts only data rows, so the save loops never
        /// meet an empty row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAgregarModificadores));
            DataGridViewCellStyle estiloAlterno = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloRenglones = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloAgregar = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloDescripcion = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCosto = new DataGridViewCellStyle();
            this.lblTitulo = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.bttnCerrar = new Button();
            this.imageList1 = new ImageList(this.components);
            this.panel3 = new Panel();
            this.lblPrecio = new Label();
            this.lblMaximo = new Label();
            this.bttnPrecio = new Button();
            this.dgvModificadores = new clsDataGrid();
            this.COD_ART = new DataGridViewTextBoxColumn();
            this.Agregar = new DataGridViewCheckBoxColumn();
            this.AddSelec1 = new DataGridViewButtonColumn();
            this.AddSelec2 = new DataGridViewButtonColumn();
            this.Descripcion = new DataGridViewTextBoxColumn();
            this.Costo = new DataGridViewTextBoxColumn();
            this.CANT_ING = new DataGridViewTextBoxColumn();
            this.UND_ING = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModificadores)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.BackColor = Color.Transparent;
            this.lblTitulo.Font = new Font("Calibri", 17.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new Point(3, 3);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(91, 28);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "lblTitulo";
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(750, 500);
            this.panel1.TabIndex = 29;
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.BackColor = Color.FromArgb(245, 255, 255);
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.bttnCerrar);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.bttnPrecio);
            this.panel2.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(748, 498);
            this.panel2.TabIndex = 30;
            // 
            // bttnCerrar
            // 
            this.bttnCerrar.BackColor = Color.FromArgb(210, 230, 245);
            this.bttnCerrar.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bttnCerrar.ImageKey = "Cancelar.ico";
            this.bttnCerrar.ImageList = this.imageList1;
            this.bttnCerrar.Location = new Point(4, 0);
            this.bttnCerrar.Name = "bttnCerrar";
            this.bttnCerrar.Size = new Size(42, 40);
            this.bttnCerrar.TabIndex = 32;
            this.bttnCerrar.UseVisualStyleBackColor = false;
            this.bttnCerrar.Click += new EventHandler(this.bttnCerrar_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ARROW7C.ICO");
            this.imageList1.Images.SetKeyName(1, "CLOSE.ICO");
            this.imageList1.Images.SetKeyName(2, "Cancelar.ico");
            this.imageList1.Images.SetKeyName(3, "Siguiente.ico");
            // 
            // panel3
            // 
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel3.BackColor = Color.FromArgb(210, 230, 245);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lblPrecio);
            this.panel3.Controls.Add(this.lblMaximo);
            this.panel3.Controls.Add(this.lblTitulo);
            this.panel3.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new Point(52, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(641, 33);
            this.panel3.TabIndex = 31;
            // 
            // lblPrecio
            // 
            this.lblPrecio.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblPrecio.BackColor = Color.Transparent;
            this.lblPrecio.Location = new Point(493, 3);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.Size = new Size(147, 24);
            this.lblPrecio.TabIndex = 1;
            this.lblPrecio.Text = "$ 0.00";
            this.lblPrecio.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblMaximo
            // 
            this.lblMaximo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblMaximo.BackColor = Color.Transparent;
            this.lblMaximo.Font = new Font("Calibri", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaximo.Location = new Point(372, 3);
            this.lblMaximo.Name = "lblMaximo";
            this.lblMaximo.Size = new Size(187, 24);
            this.lblMaximo.TabIndex = 2;
            this.lblMaximo.Text = "Max 12-12";
            this.lblMaximo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // bttnPrecio
            // 
            this.bttnPrecio.BackColor = Color.FromArgb(210, 230, 245);
            this.bttnPrecio.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bttnPrecio.ImageKey = "Siguiente.ico";
            this.bttnPrecio.ImageList = this.imageList1;
            this.bttnPrecio.Location = new Point(699, 0);
            this.bttnPrecio.Name = "bttnPrecio";
            this.bttnPrecio.Size = new Size(42, 40);
            this.bttnPrecio.TabIndex = 0;
            this.bttnPrecio.UseVisualStyleBackColor = false;
            this.bttnPrecio.Click += new EventHandler(this.bttnPrecio_Click);
            // 
            // dgvModificadores
            // 
            this.dgvModificadores.AllowUserToAddRows = false;
            this.dgvModificadores.AllowUserToDeleteRows = false;
            this.dgvModificadores.AllowUserToResizeColumns = false;
            this.dgvModificadores.AllowUserToResizeRows = false;
            estiloAlterno.BackColor = Color.FromArgb(224, 224, 224);
            this.dgvModificadores.AlternatingRowsDefaultCellStyle = estiloAlterno;
            this.dgvModificadores.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvModificadores.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModificadores.BackgroundColor = Color.FromArgb(245, 249, 255);
            this.dgvModificadores.CausesValidation = false;
            this.dgvModificadores.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModificadores.Columns.AddRange(new DataGridViewColumn[] {
            this.COD_ART,
            this.Agregar,
            this.AddSelec1,
            this.AddSelec2,
            this.Descripcion,
            this.Costo,
            this.CANT_ING,
            this.UND_ING});
            this.dgvModificadores.GridColor = Color.FromArgb(150, 160, 190);
            this.dgvModificadores.Location = new Point(8, 43);
            this.dgvModificadores.MultiSelect = false;
            this.dgvModificadores.Name = "dgvModificadores";
            this.dgvModificadores.RowHeadersVisible = false;
            estiloRenglones.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dgvModificadores.RowsDefaultCellStyle = estiloRenglones;
            this.dgvModificadores.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvModificadores.Size = new Size(734, 450);
            this.dgvModificadores.TabIndex = 1;
            this.dgvModificadores.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvModificadores_CellDoubleClick);
            this.dgvModificadores.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvModificadores_CellMouseClick);
            this.dgvModificadores.CellValueChanged += new DataGridViewCellEventHandler(this.dgvModificadores_CellValueChanged);
            this.dgvModificadores.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvModificadores_EditingControlShowing);
            this.dgvModificadores.RowEnter += new DataGridViewCellEventHandler(this.dgvModificadores_RowEnter);
            this.dgvModificadores.KeyPress += new KeyPressEventHandler(this.dgvModificadores_KeyPress);
            // 
            // COD_ART
            // 
            this.COD_ART.HeaderText = "COD_ART";
            this.COD_ART.Name = "COD_ART";
            this.COD_ART.Visible = false;
            // 
            // Agregar
            // 
            estiloAgregar.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloAgregar.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloAgregar.NullValue = false;
            this.Agregar.DefaultCellStyle = estiloAgregar;
            this.Agregar.HeaderText = "Agregar";
            this.Agregar.Name = "Agregar";
            this.Agregar.ReadOnly = true;
            this.Agregar.Resizable = DataGridViewTriState.False;
            this.Agregar.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Agregar.Width = 80;
            // 
            // AddSelec1
            // 
            this.AddSelec1.HeaderText = "Agrega";
            this.AddSelec1.Name = "AddSelec1";
            this.AddSelec1.ReadOnly = true;
            this.AddSelec1.Width = 75;
            // 
            // AddSelec2
            // 
            this.AddSelec2.HeaderText = "Limpia";
            this.AddSelec2.Name = "AddSelec2";
            this.AddSelec2.ReadOnly = true;
            this.AddSelec2.Width = 70;
            // 
            // Descripcion
            // 
            estiloDescripcion.WrapMode = DataGridViewTriState.True;
            this.Descripcion.DefaultCellStyle = estiloDescripcion;
            this.Descripcion.HeaderText = "Descripción";
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.ReadOnly = true;
            this.Descripcion.Width = 511;
            // 
            // Costo
            // 
            estiloCosto.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Costo.DefaultCellStyle = estiloCosto;
            this.Costo.HeaderText = "$ Extra";
            this.Costo.Name = "Costo";
            this.Costo.Width = 105;
            // 
            // CANT_ING
            // 
            this.CANT_ING.HeaderText = "CANT_ING";
            this.CANT_ING.Name = "CANT_ING";
            this.CANT_ING.Visible = false;
            // 
            // UND_ING
            // 
            this.UND_ING.HeaderText = "UND_ING";
            this.UND_ING.Name = "UND_ING";
            this.UND_ING.Visible = false;
            // 
            // FrmAgregarModificadores
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(750, 500);
            this.ControlBox = false;
            this.Controls.Add(this.dgvModificadores);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(6);
            this.Name = "FrmAgregarModificadores";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TITULO";
            this.Load += new EventHandler(this.frmAgregarModificadores_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModificadores)).EndInit();
            this.ResumeLayout(false);
        }


    }
}
