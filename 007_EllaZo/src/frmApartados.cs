/*
 * Runs a layaway (apartado) screen for one client. Items are looked up in the catalog, priced into
 * the grid dgvArticulos, and the running totals are kept in the form's decimal fields. The
 * document is then saved, paid, reprinted or cancelled through SQL statements and helper classes.
 * limpia resets to a new document holding one placeholder row, Articulo appends priced rows and
 * Graba saves them. DespliegaAbono reloads a saved document by replaying Articulo and then
 * overwriting prices and taxes with the stored values. The static frmBusquedaAbono.FolioNota tells
 * several methods whether a saved document is loaded, and traspaso and devolucion move the grid's
 * stock between warehouses.
 */
using System;
using System.Windows.Forms;
using LansaNixDLL;

namespace EllaZo
{
    public partial class frmApartados : Form
    {
        private System.Data.DataTable tablaPago = new System.Data.DataTable();
        /// <summary>
        /// Folio generator shared by the whole form: it gives a fresh "APAR" folio on load, on
        /// every limpia and after a rejected folio lookup, and it gives the general folio that
        /// Graba passes to GuardaEncAbono.
        /// </summary>
        PS_Folios.clsFolios objFolios = new PS_Folios.clsFoliosClass();
        /// <summary>
        /// Amount window shared by Graba and AbonoDelCliente. Both call Show with option 3, then
        /// read ImporteTotal as the amount and NumOpcion to learn what the user chose; a NumOpcion
        /// of 0 means no payment was taken.
        /// </summary>
        PS_FormasVB.clsFrmPtoImporte ventana1 = new PS_FormasVB.clsFrmPtoImporteClass();
        /// <summary>
        /// Running totals of the document. Articulo adds to Subtotal and TOTAL and derives Impuesto
        /// from them, while EliminaRenglon, CambiarPrecio and Descuento rebuild all three from the
        /// grid. cImpInt only grows in Articulo, is zeroed by limpia and DespliegaAbono, and is
        /// handed to PagoFinal when a layaway is settled.
        /// </summary>
        internal decimal Subtotal, Impuesto, TOTAL, cImpInt;
        /// <summary>
        /// Row and item counters shown in grbCantidad. Articulo increments both together and
        /// EliminaRenglon decrements both together, so they hold the same value unless ActivaF3
        /// zeroes them for an empty document.
        /// </summary>
        internal int CantidadArt, CantidadRen;
        internal string valida;
        /// <summary>
        /// Company of the document. 0 means no company is fixed yet; the first article Articulo
        /// accepts sets it, and every later article must belong to the same company or it is
        /// rejected.
        /// </summary>
        internal int COD_Empresa;
        /// <summary>
        /// Almacen and Saldado are filled by Verifica just before stock moves and are reset to
        /// false afterwards. F7Bandera is raised by any key in txtCodigo and cleared when it loses
        /// focus. Cancelado is set on load for restricted clients and makes every later limpia
        /// close the form.
        /// </summary>
        internal bool Almacen, Saldado, F7Bandera, Cancelado;

        public frmApartados()
        {
            InitializeComponent();
            // With KeyPreview on, frmApartados_KeyDown sees the function keys before the focused
            // control, so F2–F10 work from any field.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Sets up the screen from the client's status. Statuses 3 and 4 (or a missing status)
        /// allow only payments on existing layaways and open the search straight away. Every other
        /// status gets a blank new document.
        /// </summary>
        private void frmApartados_Load(object sender, EventArgs e)
        {
            System.Data.Common.DbConnection cnn = null;
            // One connection serves all the lookups below; each branch closes it before it calls
            // limpia or opens the search window, because those open their own connections.
            cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
            // --- Coloca la caja
            this.Text = "[Caja " + Apartado.iNumCaja + " " + PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT DES_CAJ FROM tblCajas WHERE COD_CAJ=" + Apartado.iNumCaja);
            // --- valida si el cliente no tiene problemas con sus apartados
            string stCodEstatus = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD_STS FROM tblCatClientes WHERE COD_CLI='" + Apartado.sCodCliente + "'");
            // An empty result, from a client with no status or no client row, becomes "3", so such
            // a client falls into the restricted branch below, the same as status 3.
            if (stCodEstatus == "")
            {
                stCodEstatus = "3";
            }

            // --- despliega datos
            short iCodEstatus = Convert.ToInt16(stCodEstatus);
            // Only statuses 3 and 4 are restricted. For example, status 1 takes the normal branch
            // and status 4 takes the payments-only branch.
            if (iCodEstatus != 3 && iCodEstatus != 4)
            {
                // Cancelado false lets limpia keep the form open; limpia also fills in the folio,
                // seller and client again, so those values are set twice on this path.
                Cancelado = false;
                txtFolio.Text = objFolios.GeneraFolio(false, "APAR", Apartado.sCadenaConexion, 1);
                txtCodigoV.Text = Apartado.sCodVendedor;
                btnAbonar.Enabled = false;
                txtNombreV.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT NOM_VEN FROM tblVendedores WHERE COD_VEN='" + Apartado.sCodVendedor + "';");
                txtClaveC.Text = Apartado.sCodCliente;
                txtNombreC.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI='" + Apartado.sCodCliente + "';");
                valida = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT PLA_CRE FROM tblCatClientes WHERE COD_CLI='" + Apartado.sCodCliente + "';");
                cnn.Close();
                // PLA_CRE is the client's term. When it is null or empty the term shows as "0",
                // and Graba later adds this many days to today and converts it to Int16.
                if (valida != "" && valida != null)
                {
                    txtPlazo.Text = valida;
                }
                else
                {
                    txtPlazo.Text = "0";
                }
                // Resets the grid, totals and buttons and adds the placeholder row that the rest
                // of the form treats as "no items yet".
                limpia();
            }
            else
            {
                // From here on any call to limpia closes the form. That includes the reset after a
                // payment, Esc, F2 and btnNuevo, so a restricted client can only take one action
                // per opening.
                Cancelado = true;
                btnNuevo.Enabled = false;
                txtFolio.Text = objFolios.GeneraFolio(false, "APAR", Apartado.sCadenaConexion, 1);
                txtCodigoV.Text = Apartado.sCodVendedor;
                btnAbonar.Enabled = false;
                txtNombreV.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT NOM_VEN FROM tblVendedores WHERE COD_VEN='" + Apartado.sCodVendedor + "';");
                txtClaveC.Text = Apartado.sCodCliente;
                txtNombreC.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI='" + Apartado.sCodCliente + "';");
                valida = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT PLA_CRE FROM tblCatClientes WHERE COD_CLI='" + Apartado.sCodCliente + "';");
                if (valida != "" && valida != null)
                {
                    txtPlazo.Text = valida;
                }
                else
                {
                    txtPlazo.Text = "0";
                }
                // The status description is read inside the message text, so the connection must
                // still be open here; it is closed right after the answer.
                DialogResult continuar = MessageBox.Show("El Estatus del usuario es: " + PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT DES_STS FROM tblEstatusCli WHERE COD_STS=" + iCodEstatus) + "\nSolamente es posible realizar pagos a sus apartados. ¿Desea Continuar?", "Apartado", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                cnn.Close();
                if (continuar == DialogResult.Yes)
                {
                    frmBusquedaAbono busqueda = new frmBusquedaAbono();
                    busqueda.ShowDialog();
                    // FolioNota is static and is filled by the search window; an empty value means
                    // nothing was chosen and the form stays on the blank folio.
                    if (frmBusquedaAbono.FolioNota.Length > 0)
                    {
                        DespliegaAbono(frmBusquedaAbono.FolioNota);
                    }
                }
                else
                {
                    // Answering No closes the form from inside Load, before it is ever used.
                    Close();
                }
            }
        }

        private void textBox9_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            limpia();
        }

        /// <summary>
        /// Switches between the notes box and the quantity group and moves focus to whichever is
        /// now visible; F5 in frmApartados_KeyDown does the same.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (txtNotas.Visible)
            {
                txtNotas.Visible = false;
                grbCantidad.Visible = true;
                txtCodigo.Focus();
            }
            else
            {
                txtNotas.Visible = true;
                grbCantidad.Visible = false;
                txtNotas.Focus();
            }
        }

        /// <summary>
        /// Opens the catalog search and adds the chosen article with the current quantity. Text
        /// already in txtCodigo filters by description; with no text the whole catalog is listed.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            System.Data.Common.DbConnection cnn = null;
            cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
            // The typed text is matched anywhere in DES1_ART, and single quotes are doubled so
            // they stay inside the LIKE pattern.
            if (txtCodigo.Text.Trim().Length > 0)
            {
                string stSentencia = "SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' ";
                stSentencia += "FROM tblCatArticulos ";
                // The list leaves out COD_TIPO 2 and 3 and the four reserved codes, the same
                // limits txtCodigo_KeyDown applies to typed codes.
                stSentencia += "WHERE (COD_TIPO NOT IN(2,3)) AND (COD1_ART NOT IN ('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT')) ";
                stSentencia += "AND DES1_ART LIKE '%" + txtCodigo.Text.Replace("'", "''") + "%' ";
                stSentencia += "ORDER BY COD1_ART";
                FrmBusqueda busqueda = new FrmBusqueda(stSentencia, cnn);
                busqueda.ShowDialog();
                // The code picked in the search replaces the typed text; closing the search
                // without a choice leaves idSeleccionado, and so the code, empty and skips to the
                // reset branch.
                txtCodigo.Text = busqueda.idSeleccionado;
                busqueda = null;
            }
            else
            {
                string stSentencia = "SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' ";
                stSentencia += "FROM tblCatArticulos ";
                stSentencia += "WHERE (COD_TIPO NOT IN(2,3)) AND (COD1_ART NOT IN ('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT')) ";
                stSentencia += "ORDER BY COD1_ART";
                FrmBusqueda busqueda = new FrmBusqueda(stSentencia, cnn);
                busqueda.ShowDialog();
                txtCodigo.Text = busqueda.idSeleccionado;
                busqueda = null;
            }
            // The connection is closed before Articulo, which opens its own.
            cnn.Close();
            if (txtCodigo.Text.Trim().Length > 0)
            {
                // The check here is case-sensitive, whereas txtCodigo_KeyDown upper-cases the code
                // before comparing it with the reserved codes.
                if (txtCodigo.Text != "DEPURADO" && txtCodigo.Text != "VTADIA" && txtCodigo.Text != "PSECOMISION" && txtCodigo.Text != "PS_CFDI33_GLOBAL_SAT")
                {
                    Articulo(txtCodigo.Text, txtCantidad.Text);
                }
                else
                {
                    MessageBox.Show("El código " + txtCodigo.Text.ToUpper() + " es reservado", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodigo.Text = "";
                    txtCodigo.Focus();
                }
            }
            else
            {
                txtCodigo.Text = "";
                txtCodigo.Focus();
            }
        }

        /// <summary>
        /// Enter in the code box validates the typed code step by step and adds the article when
        /// every check passes. Each failure shows a warning and leaves the focus in the box.
        /// </summary>
        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key, Enter included, raises the flag; F7 uses it to decide whether to filter the
            // search by the text in this box.
            F7Bandera = true;
            if (e.KeyCode == Keys.Return)
            {
                // Enter on an empty code moves to the quantity box instead of validating.
                if (txtCodigo.Text == "")
                {
                    txtCantidad.Focus();
                }
                else
                {
                    if (txtCodigo.Text.ToUpper() != "DEPURADO" && txtCodigo.Text.ToUpper() != "VTADIA" && txtCodigo.Text.ToUpper() != "PSECOMISION" && txtCodigo.Text.ToUpper() != "PS_CFDI33_GLOBAL_SAT")
                    {
                        System.Data.Common.DbConnection cnn = null;
                        cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                        // Step one: the code must exist and must not be reserved. Codes are quoted
                        // with single quotes doubled so they stay inside the SQL literal.
                        string stArtEnc = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD1_ART FROM tblCatArticulos WHERE COD1_ART='" + txtCodigo.Text.Replace("'", "''") + "' AND (COD1_ART NOT IN ('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT'))");
                        if (stArtEnc.Length > 0)
                        {
                            // Step two: articles with COD_TIPO 2 or 3 are refused with the
                            // segmentables message.
                            stArtEnc = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD1_ART FROM tblCatArticulos WHERE (COD1_ART='" + txtCodigo.Text.Replace("'", "''") + "') AND (COD_TIPO NOT IN (2,3))");
                            if (stArtEnc.Length > 0)
                            {
                                // Step three: TA_AGR from tblParametrosGenerales names an article
                                // group, and any article in that group is refused with the tiempo
                                // aire message.
                                string stAgrTmpAire = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT TA_AGR FROM tblParametrosGenerales");
                                stArtEnc = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD1_ART FROM tblGpoArticulos WHERE COD1_ART='" + txtCodigo.Text.Replace("'", "''") + "' AND COD_AGR=" + Convert.ToInt16(stAgrTmpAire));
                                if (stArtEnc.Length > 0)
                                {
                                    MessageBox.Show("El artículo es del grupo de tiempo aire", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    txtCodigo.Focus();
                                }
                                else
                                {
                                    Articulo(txtCodigo.Text, txtCantidad.Text);
                                }
                            }
                            else
                            {
                                MessageBox.Show("No se permite apartar segmentables/segmentos", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                txtCodigo.Focus();
                            }
                        }
                        else
                        {
                            MessageBox.Show("El artículo no existe", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCodigo.Focus();
                        }
                        // The connection is closed only on this path; the reserved-code branch
                        // never opens one.
                        cnn.Close();
                    }
                    else
                    {
                        MessageBox.Show("El código " + txtCodigo.Text.ToUpper() + " es reservado", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCodigo.Text = "";
                        txtCodigo.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Deleting a row changes what ActivaF3 shows, so the delete button and the row counter are
        /// refreshed whenever rows leave the grid.
        /// </summary>
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            ActivaF3();
        }

        /// <summary>
        /// Makes the user type a quantity before leaving the box, and normalises it to four
        /// decimals with group separators; for example "2" becomes "2.0000" and "1234.5" becomes
        /// "1,234.5000".
        /// </summary>
        private void txtCantidad_Leave(object sender, EventArgs e)
        {
            if (txtCantidad.Text == "")
            {
                txtCantidad.Focus();
            }
            else
            {
                decimal cCantidad = Convert.ToDecimal(txtCantidad.Text);
                txtCantidad.Text = cCantidad.ToString("#,##0.0000");
            }
        }

        /// <summary>
        /// A click can change the current row, so the "Renglón x de n" text is refreshed.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ActivaF3();
        }

        /// <summary>
        /// Resets the form to a new, empty document: a new folio, the seller and client names,
        /// zeroed totals, default buttons and one placeholder row. It closes the form when
        /// Cancelado is set.
        /// </summary>
        void limpia()
        {
            System.Data.Common.DbConnection cnn = null;
            cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
            txtFolio.Text = objFolios.GeneraFolio(false, "APAR", Apartado.sCadenaConexion, 1);
            txtCodigoV.Text = Apartado.sCodVendedor;
            txtNombreV.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT NOM_VEN FROM tblVendedores WHERE COD_VEN='" + Apartado.sCodVendedor + "';");
            txtClaveC.Text = Apartado.sCodCliente;
            txtNombreC.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI='" + Apartado.sCodCliente + "';");
            // Clearing FolioNota puts the form back into new-document mode; ActivaF3, Graba and
            // btnImprime all test it.
            frmBusquedaAbono.FolioNota = "";
            this.Text = "[Caja " + Apartado.iNumCaja + " " + PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT DES_CAJ FROM tblCajas WHERE COD_CAJ=" + Apartado.iNumCaja) + "]";
            cnn.Close();
            dgvArticulos.Rows.Clear();
            // F10 calls Graba only while the status reads "NUEVO", and btnGrabar switches to the
            // note-only update when it reads "ABIERTO".
            lblEstatus.Text = "NUEVO";
            lblPR.Text = "$ 0.00";
            lblS.Text = "$ 0.00";
            txtSubT.Text = "0.00";
            txtImp.Text = "0.00";
            txtTotal.Text = "0.00";
            lblFecha.Text = "";
            // Default quantity for the next article; Articulo also puts it back after each row it
            // adds.
            txtCantidad.Text = "1.0000";
            txtCodigo.Text = "";
            txtNotas.Text = "";
            // On a new document, cancel, pay, delete and print stay off until a saved document is
            // loaded or a real row exists; ActivaF3 turns on delete.
            btnCancelar.Enabled = false;
            btnAbonar.Enabled = false;
            txtCantidad.Enabled = true;
            txtCodigo.Enabled = true;
            btnArticulos.Enabled = true;
            btnGrabar.Enabled = true;
            btnBorrar.Enabled = false;
            Saldado = false;
            Almacen = false;
            txtNotas.Visible = false;
            btnImprime.Enabled = false;
            lblFNV1.Visible = false;
            lblFNV.Visible = false;

            // --- Para modificar cantidad y precio
            btnCambiarPrecio.Enabled = false;

            // --- Para descuentos
            btnDescuento.Enabled = false;

            // The totals and counters start at zero so that Articulo's running additions start
            // from an empty document.
            Subtotal = 0;
            Impuesto = 0;
            TOTAL = 0;
            CantidadArt = 0;
            CantidadRen = 0;
            COD_Empresa = 0;
            cImpInt = 0;

            // --- Permite inicializar
            object[] renglon = { "", "0.000", "0.0000", "", "0.00" };
            // Placeholder row with an empty first cell. ValidaDataGrid, ActivaF3, btnGrabar, Graba
            // and F10 all read an empty C1 in row 0 as "no articles", and Articulo clears this row
            // before it adds the first real one.
            dgvArticulos.Rows.Add(renglon);

            // --- Despliega datos de renglones / artículos
            grbCantidad.Visible = true;
            // With both counters at zero this shows "Renglón: 0 de 0   Artículo(s): 0".
            grbCantidad.Text = "Renglón: " + CantidadRen + " de " + CantidadRen + "   Artículo(s): " + CantidadArt;

            // The check comes after the reset, so a restricted client's form is cleared and then
            // closed.
            if (Cancelado)
            {
                Close();
            }

            txtFolio.Focus();
        }

        /// <summary>
        /// Validates one article, prices it through DevuelvePrecios, takes the taxes out of the
        /// price, appends a 25-value row and adds to the running totals. It is called for typed or
        /// searched codes and, from DespliegaAbono, once for each stored line of a saved layaway.
        /// </summary>
        void Articulo(string Codigo, string Cantidad)
        {
            // --- Habilitar botones
            btnCambiarPrecio.Enabled = true;

            // --- Para descuentos
            btnDescuento.Enabled = true;

            if (Codigo != "")
            {
                // --- Verifica si existe el artículo
                System.Data.Common.DbConnection cnn = null;
                cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                // COUNT returns "0" when the code is absent, which leads to the "No Existe"
                // message.
                int iExisteArt = Convert.ToInt32(PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COUNT(COD1_ART) FROM tblCatArticulos WHERE COD1_ART='" + Codigo + "'"));
                if (iExisteArt > 0)
                {
                    // --- Asigna la empresa de dicho artículo
                    if (COD_Empresa == 0)
                    {
                        // The first accepted article fixes the document's company; an article with
                        // no company is taken as company 1.
                        string st_stCodigoEmpresa = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD_EMPRESA FROM tblCatArticulos WHERE COD1_ART='" + Codigo + "'");
                        if (st_stCodigoEmpresa.Length == 0)
                        {
                            st_stCodigoEmpresa = "1";
                        }
                        COD_Empresa = Convert.ToInt16(st_stCodigoEmpresa);
                    }

                    // --- Creación de objetos a utilizar
                    decimal precio, impInt, imp1, imp2, importe, iImpto;
                    // One slot per grid column in column order. Slot 22 is never assigned, so that
                    // cell stays null.
                    object[] renglon = new object[25];
                    // The access object is started with EvalInicia before pricing and is passed by
                    // reference to DevuelvePrecio.
                    LansaNix acceso = new LansaNixClass();

                    int iCodLista;
                    // The article's own company, compared below with the document's company; for
                    // the first article it is the same value just stored in COD_Empresa.
                    short iCodEmp = Convert.ToInt16(PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD_EMPRESA FROM tblCatArticulos WHERE COD1_ART='" + Codigo + "'"));
                    System.Data.DataTable tablaCliente = new System.Data.DataTable();
                    string deSQLGFactura = Apartado.sCadenaConexion;
                    string stCodCliente = txtClaveC.Text;
                    // --- Inicia el servicio del sistema FACTURACION
                    acceso.EvalInicia();
                    // --- Verifica cual es la linea de precios actual del cliente
                    impInt = 0;
                    imp1 = 0;
                    imp2 = 0;
                    // The client's price list; when the client has no row, list 1 is used.
                    tablaCliente = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, "SELECT COD_LISTA FROM tblCatClientes WHERE COD_CLI='" + stCodCliente + "';");
                    if (tablaCliente.Rows.Count == 0)
                    {
                        iCodLista = 1;
                    }
                    else
                    {
                        iCodLista = Convert.ToInt32(tablaCliente.Rows[0]["COD_LISTA"].ToString());
                    }

                    if (iCodEmp == COD_Empresa)
                    {
                        string tipoArticulo = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT ART_CAD FROM tblCatArticulos WHERE COD1_ART='" + Codigo + "';");
                        // Only ART_CAD = "0" is accepted; any other value is refused as an article
                        // of tipo CADUCIDAD.
                        if (tipoArticulo == "0")
                        {
                            // --- Verifica los impuestos a los que afecta el artículo
                            string stCodImp1 = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD_IMP FROM tblCatArticulos WHERE COD1_ART='" + Codigo + "'");
                            string stCodImp2 = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT IMP2_ART FROM tblCatArticulos WHERE COD1_ART='" + Codigo + "'");
                            // The two tax codes are replaced by their INTEGRA_IMP flags, and only
                            // a flag of "1" lets that tax count toward impInt below.
                            stCodImp1 = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT INTEGRA_IMP FROM tblImpuestos WHERE COD_IMP=" + Convert.ToInt16(stCodImp1) + ";");
                            stCodImp2 = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT INTEGRA_IMP FROM tblImpuestos WHERE COD_IMP=" + Convert.ToInt16(stCodImp2) + ";");

                            // The sale unit is the article's unit whose EQV_UND is 1.
                            string cCodUnidad = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD_UND FROM tblUndCosPreArt WHERE COD1_ART = '" + Codigo + "' AND EQV_UND = 1");
                            iImpto = 0;
                            bool USS = false;
                            // The lines already in the grid go to DevuelvePrecio together with the
                            // new article.
                            Array articulos = LlenaArregloPartidas();
                            // A return of 0 means a price was found; any other value clears the
                            // code and adds nothing.
                            if (DevuelvePrecios.DevuelvePrecio(ref stCodCliente, Codigo, Convert.ToDecimal(Cantidad), cCodUnidad, iCodLista, ref acceso, ref deSQLGFactura, Apartado.bytManejadorBD, articulos, ref USS) == 0)
                            {
                                decimal precioIva = DevuelvePrecios.PrecioConImpuestos();
                                // The price with taxes is rounded to four places by formatting and
                                // parsing it back, then multiplied by the quantity, and the tax
                                // already inside the amount is taken off per unit. For example
                                // 11.60 × 2 = 23.20 when ImpuestoEnImporte is 0.
                                precio = Convert.ToDecimal(precioIva.ToString("#,##0.0000")) * Convert.ToDecimal(Cantidad);
                                precio = precio - DevuelvePrecios.ImpuestoEnImporte() * Convert.ToDecimal(Cantidad);

                                // --- Aplica subtotal
                                if (!DevuelvePrecios.Impuesto1Gravable() || DevuelvePrecios.PorcentajeImpuesto2() == 0)
                                {
                                    // --- Quita los impuestos al SubTotal
                                    precio = precio / ((DevuelvePrecios.PorcentajeImpuesto1() + DevuelvePrecios.PorcentajeImpuesto2()) / 100 + 1);

                                    // --- Acumula el total de los impuestos
                                    if (stCodImp1 == "1")
                                    {
                                        impInt = precio * (DevuelvePrecios.PorcentajeImpuesto1() / 100);
                                    }
                                    if (stCodImp2 == "1")
                                    {
                                        impInt = impInt + (precio * (DevuelvePrecios.PorcentajeImpuesto2() / 100));
                                    }
                                }
                                else
                                {
                                    // --- Quita los impuestos al SubTotal
                                    precio = precio / (DevuelvePrecios.PorcentajeImpuesto2() / 100 + 1);

                                    // --- Acumula el total de los impuestos del impuesto 2
                                    if (stCodImp2 == "1")
                                    {
                                        impInt = precio * (DevuelvePrecios.PorcentajeImpuesto2() / 100);
                                    }

                                    // --- Quita los impuestos al SubTotal
                                    precio = precio / (DevuelvePrecios.PorcentajeImpuesto1() / 100 + 1);

                                    // --- Acumula el total de los impuestos del impuesto 1
                                    if (stCodImp1 == "1")
                                    {
                                        impInt = impInt + (precio * (DevuelvePrecios.PorcentajeImpuesto1() / 100));
                                    }
                                }
                                // iImpto starts at 0 for this article, so it equals impInt here;
                                // cImpInt carries the sum across every article of the document.
                                iImpto = iImpto + impInt;
                                cImpInt = cImpInt + impInt;

                                // --- Subtotal
                                Subtotal = Subtotal + precio;

                                // --- Impuesto 1
                                imp1 = Math.Round((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte()) * (DevuelvePrecios.PorcentajeImpuesto1() / 100), 4);

                                // Per-unit tax 2 follows the same mode as above. In single-step
                                // mode it uses the base alone; in cascade mode it uses the base
                                // plus tax 1, for example (100 + 16) × 8 / 100 = 9.2800.
                                if (!DevuelvePrecios.Impuesto1Gravable() || DevuelvePrecios.PorcentajeImpuesto2() == 0)
                                {
                                    // --- Impuesto 2
                                    imp2 = Math.Round((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte()) * (DevuelvePrecios.PorcentajeImpuesto2() / 100), 4);
                                }
                                else
                                {
                                    // --- Impuesto 2
                                    imp2 = Math.Round(((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte()) + imp1) * (DevuelvePrecios.PorcentajeImpuesto2() / 100), 4);
                                }

                                // --- Almacena partidas
                                string tCodMon = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT TIP_CAM FROM (tblCatArticulos INNER JOIN tblMonedas ON tblCatArticulos.COD_MON=tblMonedas.COD_MON) INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART WHERE (tblCatArticulos.COD1_ART='" + Codigo + "' AND tblUndCosPreArt.COD_UND='" + cCodUnidad + "');");
                                string cCodigoImpuesto = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD_IMP FROM (tblCatArticulos INNER JOIN tblMonedas ON tblCatArticulos.COD_MON=tblMonedas.COD_MON) INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART WHERE (tblCatArticulos.COD1_ART='" + Codigo + "' AND tblUndCosPreArt.COD_UND='" + cCodUnidad + "');");
                                string cCodigoImpuestoAdicional = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT IMP2_ART FROM (tblCatArticulos INNER JOIN tblMonedas ON tblCatArticulos.COD_MON=tblMonedas.COD_MON) INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART WHERE (tblCatArticulos.COD1_ART='" + Codigo + "' AND tblUndCosPreArt.COD_UND='" + cCodUnidad + "');");
                                // Removes the placeholder row, if it is still there, before the
                                // first real row is added.
                                ValidaDataGrid();
                                renglon[0] = DevuelvePrecios.Descripcion1Articulo();                                    // Descripcion
                                renglon[1] = Cantidad;                                                                  // Cantidad
                                renglon[2] = DevuelvePrecios.PrecioConImpuestos().ToString("#,##0.0000");               // Precio
                                renglon[3] = cCodUnidad;                                                                // Unidad de salida del artículo
                                // The line amount is the unit price with taxes times the quantity,
                                // shown with two decimals; for example 11.6000 × 3 = 34.80.
                                importe = DevuelvePrecios.PrecioConImpuestos() * Convert.ToDecimal(Cantidad);
                                renglon[4] = importe.ToString("#,##0.00");                                              // Importe (Importe = Precio * CantidadPrecio)
                                renglon[5] = Codigo;                                                                    // Código del artículo
                                renglon[6] = DevuelvePrecios.ImpuestoEnImporte().ToString();                            // IMPTO_IMPTOT
                                renglon[7] = impInt.ToString();                                                         // IMPTO_INT
                                renglon[8] = DevuelvePrecios.PrecioSinImpuestos().ToString();                           // PCIO_VEN
                                renglon[9] = DevuelvePrecios.PorcentajeImpuesto1().ToString();                          // IMP1_ART
                                renglon[10] = DevuelvePrecios.PorcentajeImpuesto2().ToString();                         // IMP2_ART
                                // Conversion factor of the chosen unit; since that unit was picked
                                // with EQV_UND = 1, this reads the same unit's factor back.
                                renglon[11] = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT EQV_UND FROM tblUndCosPreart WHERE (COD_UND='" + cCodUnidad + "') AND (COD1_ART='" + Codigo + "');");                                                              // Cálculo de la cantidad
                                renglon[12] = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD_MON FROM tblCatArticulos WHERE (COD1_ART='" + Codigo + "');");                                                                                            // Código de la moneda
                                // Slots 13 and 14 hold the line's tax 1 and tax 2, each per-unit
                                // tax times the quantity; for example 16.0000 × 2 = 32.0000.
                                importe = Convert.ToDecimal(imp1) * Convert.ToDecimal(Cantidad);
                                renglon[13] = importe.ToString("#,##0.0000");
                                importe = Convert.ToDecimal(imp2) * Convert.ToDecimal(Cantidad);
                                renglon[14] = importe.ToString("#,##0.0000");
                                renglon[15] = tCodMon;
                                renglon[16] = cCodigoImpuesto;                                                                          // Código de Impuesto 1
                                renglon[17] = cCodigoImpuestoAdicional;                                                                 // Código de Impuesto 2
                                // Slot 18 is IMPTO_IMP of the unit times the quantity, formatted
                                // to four decimals.
                                decimal impuestoUnidad = Convert.ToDecimal(PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT IMPTO_IMP FROM tblundCosPreArt WHERE (COD1_ART='" + Codigo + "') AND (COD_UND='" + cCodUnidad + "');"));
                                impuestoUnidad = Convert.ToDecimal(Cantidad) * impuestoUnidad;
                                renglon[18] = impuestoUnidad.ToString("#,##0.0000");
                                renglon[19] = iImpto;                                                                                   // Impuesto internos
                                renglon[20] = (DevuelvePrecios.ImpuestoEnImporte() * Convert.ToDecimal(Cantidad)).ToString();           // Exento
                                renglon[21] = DevuelvePrecios.Impuesto1Gravable();                                                      // Gravable
                                renglon[23] = 0;                                                                                        // cTotFactura (Monto total del documento)
                                renglon[24] = DevuelvePrecios.PrecioConImpuestos().ToString("#,##0.0000");                              // PCIO_ORIG
                                dgvArticulos.Rows.Add(renglon);
                                DevuelvePrecios.ImpuestoEnImporte();
                                // TOTAL grows by quantity × price with taxes, and Impuesto is then
                                // whatever TOTAL has above Subtotal. For example TOTAL 23.20 and
                                // Subtotal 20.00 give Impuesto 3.20.
                                TOTAL = TOTAL + (Convert.ToDecimal(Cantidad) * DevuelvePrecios.PrecioConImpuestos());
                                Impuesto = TOTAL - Subtotal;

                                // --- Despliega totales
                                txtSubT.Text = Subtotal.ToString("#,##0.00");
                                txtImp.Text = Impuesto.ToString("#,##0.00");
                                txtTotal.Text = TOTAL.ToString("#,##0.00");

                                // --- Deja lo predefinido
                                txtCantidad.Text = "1.0000";
                                // Focus goes back to the code box with its text selected, ready
                                // for the next article.
                                txtCodigo.Focus();
                                txtCodigo.SelectAll();

                                // Both counters rise together, and ActivaF3 then shows the new row
                                // count and enables delete.
                                CantidadArt++;
                                CantidadRen++;
                                ActivaF3();
                            }
                            else
                            {
                                txtCodigo.Text = "";
                                txtCodigo.Focus();
                            }
                            // --- Activa la nueva línea
                            dgvArticulos.Rows[dgvArticulos.Rows.Count - 1].Selected = true;
                            dgvArticulos.CurrentCell = dgvArticulos.Rows[dgvArticulos.Rows.Count - 1].Cells[0];
                        }
                        else
                        {
                            MessageBox.Show("El artículo es de tipo CADUCIDAD", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCodigo.Text = "";
                            txtCodigo.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show("El artículo no pertenece a la misma empresa", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCodigo.Text = "";
                        txtCodigo.Focus();
                    }
                }
                else
                {
                    MessageBox.Show("No Existe el artículo", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodigo.Text = "";
                    txtCodigo.Focus();
                }
                cnn.Close();
            }
            else
            {
                MessageBox.Show("Favor de capturar un artículo", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodigo.Focus();
            }

            // The current row's header is set to a blank, so a row that has never been discounted
            // has a value that Descuento can call ToString on and that is not "D".
            var rowIndex = dgvArticulos.CurrentCellAddress.Y;
            dgvArticulos.Rows[rowIndex].HeaderCell.Value = " ";

        }

        /// <summary>
        /// Builds a 3 × n string array from the grid, one column per row: entry 0 is the c6 cell,
        /// entry 1 the c2 cell and entry 2 the c4 cell. DevuelvePrecio receives this as the list of
        /// lines already on the document.
        /// </summary>
        Array LlenaArregloPartidas()
        {
            int rowscount = dgvArticulos.RowCount;
            Array articulos = new string[3, rowscount];

            // Column 0 is preset to empty strings before the loop, so a first row whose c6 cell is
            // null still leaves empty strings there rather than nulls.
            if (rowscount > 0)
            {
                articulos.SetValue("", 0, 0);
                articulos.SetValue("", 1, 0);
                articulos.SetValue("", 2, 0);

                for (int i = 0; i < rowscount; i++)
                {
                    // Rows whose c6 cell is null are skipped and their slots stay null; for a row
                    // at index 0 they keep the preset empty strings.
                    if (dgvArticulos.Rows[i].Cells["c6"].Value != null)
                    {
                        string Articulo = dgvArticulos.Rows[i].Cells["c6"].Value.ToString();
                        string Cantidad = dgvArticulos.Rows[i].Cells["c2"].Value.ToString();
                        string Unidad = dgvArticulos.Rows[i].Cells["c4"].Value.ToString();
                        articulos.SetValue(Articulo, 0, i);
                        articulos.SetValue(Cantidad, 1, i);
                        articulos.SetValue(Unidad, 2, i);
                    }
                }
            }
            return articulos;
        }


        /// <summary>
        /// Clears the grid when row 0 is the placeholder (empty C1). It expects C1 of row 0 to hold
        /// a value, as limpia's placeholder and every Articulo row do.
        /// </summary>
        void ValidaDataGrid()
        {
            if (dgvArticulos.Rows.Count > 0)
            {
                if (dgvArticulos.Rows[0].Cells["C1"].Value.ToString() == "")
                {
                    dgvArticulos.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// Keeps the delete button and the row counter in line with the grid, but only while
        /// btnArticulos is enabled, which DespliegaAbono turns off for saved documents.
        /// </summary>
        void ActivaF3()
        {
            if (dgvArticulos.Rows.Count > 0 && btnArticulos.Enabled)
            {
                // Placeholder row with no loaded document: delete is disabled and the counters are
                // forced to zero.
                if (dgvArticulos.Rows[0].Cells["C1"].Value.ToString() == "" && frmBusquedaAbono.FolioNota == "")
                {
                    btnBorrar.Enabled = false;
                    CantidadRen = 0;
                    CantidadArt = 0;
                    grbCantidad.Text = "Renglón: " + CantidadRen + " de " + CantidadRen + "   Artículo(s): " + CantidadArt;
                }
                else
                {
                    btnBorrar.Enabled = true;
                    // Otherwise the current row is shown 1-based; for example with 3 rows and
                    // index 1 current it reads "Renglón: 2 de 3   Artículo(s): 3".
                    grbCantidad.Text = "Renglón: " + (dgvArticulos.CurrentCellAddress.Y + 1) + " de " + CantidadRen + "   Artículo(s): " + CantidadArt;
                }
            }
        }

        /// <summary>
        /// Removes the current row and, if rows remain, prices each one again through
        /// DevuelvePrecio to rebuild the totals from zero. When the grid becomes empty it calls
        /// limpia instead.
        /// </summary>
        void EliminaRenglon()
        {
            // RemoveAt raises RowsRemoved, so ActivaF3 runs with the old counters before they are
            // decremented below.
            dgvArticulos.Rows.RemoveAt(dgvArticulos.CurrentCellAddress.Y);
            if (dgvArticulos.Rows.Count > 0)
            {
                // --- Creación de objetos a utilizar
                LansaNix acceso = new LansaNixClass();

                // --- Variables necesarias
                int iCodLista;
                System.Data.DataTable tablaCliente = new System.Data.DataTable();
                string deSQLGFactura = Apartado.sCadenaConexion;
                string stCodCliente = txtClaveC.Text;

                // --- Inicia el servicio del sistema
                acceso.EvalInicia();
                System.Data.Common.DbConnection cnn = null;
                cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                // --- Verifica cual es la linea de precios actual del cliente
                tablaCliente = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, "SELECT COD_LISTA FROM tblCatClientes WHERE COD_CLI='" + stCodCliente + "';");
                cnn.Close();
                if (tablaCliente.Rows.Count == 0)
                {
                    iCodLista = 1;
                }
                else
                {
                    iCodLista = Convert.ToInt32(tablaCliente.Rows[0]["COD_LISTA"].ToString());
                }

                // The totals are rebuilt from fresh prices returned by DevuelvePrecio rather than
                // from the grid's price cells, so values set by CambiarPrecio or Descuento are not
                // used here.
                Subtotal = 0;
                Impuesto = 0;
                TOTAL = 0;
                bool USS = false;
                // The line array is built once, after the removal, so the removed row is no longer
                // among the lines sent to DevuelvePrecio.
                Array articulos = LlenaArregloPartidas();
                for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                {
                    string unidad = dgvArticulos.Rows[i].Cells["c4"].Value.ToString();
                    // A row whose price lookup fails adds nothing to the totals and is skipped.
                    if (DevuelvePrecios.DevuelvePrecio(ref stCodCliente, dgvArticulos.Rows[i].Cells["c6"].Value.ToString(), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()), unidad, iCodLista, ref acceso, ref deSQLGFactura, Apartado.bytManejadorBD, articulos, ref USS) == 0)
                    {
                        // --- Regresa los impuestos en el subtotal de los artículos
                        decimal impuesto = DevuelvePrecios.ImpuestoEnImporte();

                        // --- Regresa el impuesto total del artículo
                        Impuesto += Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * (DevuelvePrecios.PrecioConImpuestos() - DevuelvePrecios.PrecioSinImpuestos());

                        // --- Regresa el subtotal (es el SubTotal sin impuestos)
                        Subtotal += Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * (DevuelvePrecios.PrecioSinImpuestos());

                        // --- Regresa el total del artículo (SubTotal + Impuestos)
                        TOTAL += Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * DevuelvePrecios.PrecioConImpuestos();

                        // --- Despliega totales
                        txtSubT.Text = Subtotal.ToString("#,##0.00");
                        txtImp.Text = Impuesto.ToString("#,##0.00");
                        txtTotal.Text = TOTAL.ToString("#,##0.00");

                        // --- Deja lo predefinido
                        txtCantidad.Text = "1.0000";
                        txtCodigo.Focus();
                    }
                }
                // Both counters drop by one and the text shows the new current row.
                CantidadRen--;
                CantidadArt--;
                grbCantidad.Text = "Renglón: " + (dgvArticulos.CurrentCellAddress.Y + 1) + " de " + CantidadRen + "   Artículo(s): " + CantidadArt;
            }
            else
            {
                // With no rows left, limpia adds the placeholder row and starts a new folio.
                limpia();
            }
        }

        /// <summary>
        /// Deleting a row needs a successful authorization of type 1; the static Autorizado is read
        /// after the modal dialog closes. F3 does the same.
        /// </summary>
        private void btnBorrar_Click(object sender, EventArgs e)
        {
            frmAutoriza autoriza = new frmAutoriza(1);
            autoriza.ShowDialog();
            if (frmAutoriza.Autorizado)
            {
                EliminaRenglon();
            }
        }

        /// <summary>
        /// Saves only when there is a real row. A document whose status is not "ABIERTO" goes to
        /// Graba, and Graba itself refuses any document that was loaded through FolioNota.
        /// </summary>
        private void btnGrabar_Click(object sender, EventArgs e)
        {
            if (dgvArticulos.Rows.Count > 0)
            {
                if (dgvArticulos.Rows[0].Cells["C1"].Value.ToString() != "")
                {
                    if (lblEstatus.Text != "ABIERTO")
                    {
                        Graba();
                    }
                    else
                    {
                        System.Data.Common.DbConnection cnn = null;
                        cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                        // For an open saved layaway only the note can change, so just NOTA is
                        // updated, with single quotes doubled, and the form is reset.
                        PS_Conexiones.Conexiones.EjecutaSentencia(cnn, "UPDATE tblApartadosEnc SET NOTA='" + txtNotas.Text.Replace("'", "''") + "' WHERE REF_DOC='" + txtFolio.Text.Replace("'", "''") + "'");
                        cnn.Close();
                        limpia();
                    }
                }
            }
        }

        /// <summary>
        /// Fills two flags before stock is moved. Almacen becomes true when any warehouse has
        /// AP_ALM other than 0, and Saldado becomes true only when the layaway's SAL_DOC reads
        /// exactly "0.0000".
        /// </summary>
        void Verifica()
        {
            // --- verifica si existe un almacén para apartados (Los que se encuentran desactivados no se toman en cuenta)
            string stCodigoAlmacen = "";
            System.Data.Common.DbConnection cnn = null;
            cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            // --- Verifica si existe el almacen para apartados
            stCodigoAlmacen = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COD_ALM FROM tblCatalmacenes WHERE AP_ALM <> 0;");

            if (stCodigoAlmacen.Length > 0)
            {
                this.Almacen = true;
            }
            else
            {
                this.Almacen = false;
            }

            // --- Verifica si esta saldado
            stCodigoAlmacen = "";
            stCodigoAlmacen = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT SAL_DOC FROM tblApartadosEnc WHERE REF_DOC='" + txtFolio.Text.Replace("'", "''") + "';");
            cnn.Close();
            // The check compares text. "0.0000" sets Saldado, but an empty result for an unknown
            // folio, or any other way of writing zero, leaves it false.
            if (stCodigoAlmacen != "0.0000")
            {
                this.Saldado = false;
            }
            else
            {
                this.Saldado = true;
            }
        }

        /// <summary>
        /// Saves a new layaway: it asks for an optional down payment, writes the header and every
        /// line, may record the payment, moves the stock to the layaway warehouse when one exists,
        /// prints, and resets. It works only while FolioNota is empty, that is, for documents not
        /// loaded from the database.
        /// </summary>
        private void Graba()
        {
            if (dgvArticulos.Rows[0].Cells["C1"].Value.ToString() != "")
            {
                if (frmBusquedaAbono.FolioNota == "" || frmBusquedaAbono.FolioNota == null)
                {
                    bool PagoConTarjeta = false;
                    // Answering Yes opens the amount window; a NumOpcion other than 0 sets
                    // PagoConTarjeta, which selects the branch that also records the payment.
                    DialogResult respuesta = MessageBox.Show("¿Deseas capturar enganche?", "Apartado", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    decimal CantidadEfectivo;
                    clsOperaciones graba = new clsOperaciones();
                    if (respuesta == DialogResult.Yes)
                    {
                        MessageBox.Show("Favor de capturar el monto del abono", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ventana1.Show(Apartado.sCadenaConexion, 3, 0);
                        CantidadEfectivo = ventana1.ImporteTotal;
                        if (ventana1.NumOpcion == 0)
                        {
                            PagoConTarjeta = false;
                        }
                        else
                        {
                            PagoConTarjeta = true;
                        }
                    }
                    else
                    {
                        // Answering No leaves the amount at 0; with Yes and NumOpcion 0 the amount
                        // is kept and still printed on the ticket, though no payment is recorded.
                        CantidadEfectivo = 0;
                    }

                    if (PagoConTarjeta)
                    {
                        // The down payment must be strictly below the total. For example, with a
                        // total of 500.00 a payment of 499.99 is accepted and 500.00 is refused.
                        if (CantidadEfectivo < Convert.ToDecimal(txtTotal.Text))
                        {
                            // --- Actualiza los valores de este apartado
                            string tFechaAct = DateTime.Now.ToString("yyyy-MM-dd");
                            // The due date is today plus the term in days; for example a term of
                            // 30 gives a date 30 days from today, in yyyy-MM-dd.
                            string tFechaUC = DateTime.Now.AddDays(Convert.ToDouble(txtPlazo.Text)).ToString("yyyy-MM-dd");
                            decimal tTotDoc = Convert.ToDecimal(txtTotal.Text), impuestoAdicional = 0, subtotal = 0, tCosTot = 0;
                            for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                            {
                                // tCosTot sums c7 × c2 over all rows and impuestoAdicional sums
                                // the IMPTO_INT cells; both go into the header.
                                subtotal = Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c7"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString());
                                tCosTot += subtotal;
                                subtotal = Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMPTO_INT"].Value.ToString());
                                impuestoAdicional += subtotal;
                            }
                            // The header is written with status 9, the value DespliegaAbono treats
                            // as open. On success clsOperaciones.sFolioDoc holds the saved folio,
                            // which replaces the one on screen.
                            if (graba.GuardaEncAbono(txtFolio.Text, tFechaAct, Apartado.sCodCliente, Convert.ToDecimal(txtSubT.Text), Convert.ToDecimal(txtImp.Text), Convert.ToDecimal(txtTotal.Text), tTotDoc, 9, Convert.ToInt16(txtPlazo.Text), objFolios.RegresaFolioGrl(false, "APAR", Apartado.sCadenaConexion), txtNotas.Text, Apartado.sCodUsuario, tFechaUC, tFechaAct, tCosTot, impuestoAdicional))
                            {
                                txtFolio.Text = clsOperaciones.sFolioDoc;
                                for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                                {
                                    string stArticulo = dgvArticulos.Rows[i].Cells["c6"].Value.ToString();
                                    // Each cell is converted once on its own before the save call,
                                    // so a row with a cell that cannot be converted throws before
                                    // its line is written.
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString());
                                    string stUnidad = dgvArticulos.Rows[i].Cells["c4"].Value.ToString();
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString());
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP1_ART"].Value.ToString());
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP2_ART"].Value.ToString());
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString());
                                    Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD_MON"].Value.ToString());
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP1_REG"].Value.ToString());
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP2_REG"].Value.ToString());
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["TIP_CAM"].Value.ToString());
                                    Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD1_IMP"].Value.ToString());
                                    Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD2_IMP"].Value.ToString());
                                    Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMPTO_IMP"].Value.ToString());
                                    // Each grid row becomes one line under the saved folio and the
                                    // general folio set by GuardaEncAbono.
                                    graba.GuardaRenAbono(clsOperaciones.sFolioDoc, stArticulo, Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()), stUnidad, Convert.ToDecimal(dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP1_ART"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP2_ART"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString()), clsOperaciones.sFolioGral, Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD_MON"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP1_REG"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP2_REG"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["TIP_CAM"].Value.ToString()), Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD1_IMP"].Value.ToString()), Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD2_IMP"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMPTO_IMP"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["cTotFactura"].Value.ToString()));
                                }
                                // The down payment is recorded against the new folio together with
                                // the document total.
                                if (graba.Pago(0, tFechaAct, txtNombreC.Text, clsOperaciones.sFolioDoc, clsOperaciones.sFolioDoc, CantidadEfectivo, Convert.ToDecimal(txtTotal.Text)))
                                {
                                    // Verifica runs after the save so Almacen reflects the current
                                    // warehouses; traspaso gets the same connection as both source
                                    // and destination.
                                    Verifica();
                                    System.Data.Common.DbConnection cnn = null;
                                    cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                                    if (Almacen)
                                    {
                                        traspaso(cnn, cnn);
                                        Almacen = false;
                                        Saldado = false;
                                    }
                                    clsImprime imprime = new clsImprime();
                                    // IMP_APTICKET of the cash box decides between the ticket and
                                    // the on-screen report from NoTicket.
                                    if (PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT IMP_APTICKET FROM tblCajas WHERE COD_CAJ =" + Apartado.iNumCaja) != "0")
                                    {
                                        imprime.TicketApartado(Apartado.sRutaApp, clsOperaciones.sFolioDoc, txtNombreV.Text, txtNombreC.Text,dgvArticulos, txtTotal.Text, CantidadEfectivo.ToString());
                                    }
                                    else
                                    {
                                        NoTicket(clsOperaciones.sFolioDoc);
                                    }
                                    cnn.Close();
                                    MessageBox.Show("Apartado y abono realizado", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    limpia();
                                }
                                else
                                {
                                    // The layaway and its lines are already saved at this point,
                                    // so the form is reset even though the payment failed.
                                    MessageBox.Show("El enganche no se completó", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    limpia();
                                }
                            }
                            else
                            {
                                MessageBox.Show("No se pudo realizar el Apartado", "Apartado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            // A payment equal to or above the total is refused and nothing is
                            // saved, so the user can try again.
                            MessageBox.Show("El monto para el abono es mayor o igual al total del apartado" + Environment.NewLine + "No corresponde a un movimiento de apartado", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // --- Actualiza los valores de este apartado
                        string tFechaAct = DateTime.Now.ToString("yyyy-MM-dd");
                        // Branch with no recorded payment: same header and lines as above, then
                        // stock move, print and reset, without calling Pago.
                        string tFechaUC = DateTime.Now.AddDays(Convert.ToDouble(txtPlazo.Text)).ToString("yyyy-MM-dd");
                        decimal tTotDoc = Convert.ToDecimal(txtTotal.Text), impuestoAdicional = 0, subtotal = 0, tCosTot = 0;
                        for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                        {
                            subtotal = Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c7"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString());
                            tCosTot += subtotal;
                            subtotal = Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMPTO_INT"].Value.ToString());
                            impuestoAdicional += subtotal;
                        }
                        if (graba.GuardaEncAbono(txtFolio.Text, tFechaAct, Apartado.sCodCliente, Convert.ToDecimal(txtSubT.Text), Convert.ToDecimal(txtImp.Text), Convert.ToDecimal(txtTotal.Text), tTotDoc, 9, Convert.ToInt16(txtPlazo.Text), objFolios.RegresaFolioGrl(false, "APAR", Apartado.sCadenaConexion), txtNotas.Text, Apartado.sCodUsuario, tFechaUC, tFechaAct, tCosTot, impuestoAdicional))
                        {
                            txtFolio.Text = clsOperaciones.sFolioDoc;
                            for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                            {
                                string stArticulo = dgvArticulos.Rows[i].Cells["c6"].Value.ToString();
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString());
                                string stUnidad = dgvArticulos.Rows[i].Cells["c4"].Value.ToString();
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString());
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP1_ART"].Value.ToString());
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP2_ART"].Value.ToString());
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString());
                                Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD_MON"].Value.ToString());
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP1_REG"].Value.ToString());
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP2_REG"].Value.ToString());
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["TIP_CAM"].Value.ToString());
                                Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD1_IMP"].Value.ToString());
                                Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD2_IMP"].Value.ToString());
                                Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMPTO_IMP"].Value.ToString());
                                graba.GuardaRenAbono(clsOperaciones.sFolioDoc, stArticulo, Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()), stUnidad, Convert.ToDecimal(dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP1_ART"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP2_ART"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString()), clsOperaciones.sFolioGral, Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD_MON"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP1_REG"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMP2_REG"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["TIP_CAM"].Value.ToString()), Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD1_IMP"].Value.ToString()), Convert.ToInt16(dgvArticulos.Rows[i].Cells["COD2_IMP"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["IMPTO_IMP"].Value.ToString()), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["cTotFactura"].Value.ToString()));
                            }
                            Verifica();
                            System.Data.Common.DbConnection cnn = null;
                            cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                            if (Almacen)
                            {
                                traspaso(cnn, cnn);
                                Almacen = false;
                                Saldado = false;
                            }
                            clsImprime imprime = new clsImprime();
                            if (PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT IMP_APTICKET FROM tblCajas WHERE COD_CAJ =" + Apartado.iNumCaja) != "0")
                            {
                                imprime.TicketApartado(Apartado.sRutaApp, clsOperaciones.sFolioDoc, txtNombreV.Text, txtNombreC.Text, dgvArticulos, txtTotal.Text, CantidadEfectivo.ToString());
                            }
                            else
                            {
                                NoTicket(clsOperaciones.sFolioDoc);
                            }
                            cnn.Close();
                            MessageBox.Show("Apartado realizado", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            limpia();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("No hay artículo para realizar el abono", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("No hay artículo para realizar el abono", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button10_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAbonar_Click(object sender, EventArgs e)
        {
            AbonoDelCliente();
        }

        /// <summary>
        /// Takes a payment on the loaded layaway. A payment equal to the balance held in SAL_DOC
        /// calls PagoFinal, and any smaller payment calls Pago. It prints the receipt when the cash
        /// box allows it and then resets the form.
        /// </summary>
        private void AbonoDelCliente()
        {
            string tFechaAct = DateTime.Now.ToString("yyyy-MM-dd");
            clsOperaciones abono = new clsOperaciones();
            ventana1.Show(Apartado.sCadenaConexion, 3, 0);
            if (ventana1.NumOpcion != 0)
            {
                // Variables y Constantes
                decimal CantidadEfectivo = ventana1.ImporteTotal;
                // lblS holds text such as "$ 1,234.00", and dropping the first character leaves "
                // 1,234.00" for Convert.ToDecimal.
                string pendiente = lblS.Text.Substring(1).ToString();
                bool pagado = false;
                // Payments above the balance shown are refused; for example with 300.00 pending,
                // 300.00 and 120.00 pass and 300.01 does not.
                if (CantidadEfectivo <= Convert.ToDecimal(pendiente))
                {
                    Verifica();
                    System.Data.Common.DbConnection cnn = null;
                    // This connection is opened with only the connection string.
                    cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion);
                    // Chooses the final payment when the stored balance minus the payment is
                    // exactly 0. For example, with a balance of 300 a payment of 300 settles the
                    // account and a payment of 120 is an ordinary payment.
                    if ((Convert.ToDecimal(PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT SAL_DOC FROM tblApartadosEnc WHERE REF_DOC='" + txtFolio.Text.Replace("'", "''") + "';")) - CantidadEfectivo) == 0)
                    {
                        // The final payment also receives the grid, the Almacen flag from
                        // Verifica, the document totals and cImpInt, along with the amount and the
                        // pending balance.
                        if (abono.PagoFinal(0, tFechaAct, txtNombreC.Text, txtFolio.Text, txtFolio.Text, CantidadEfectivo, Convert.ToDecimal(pendiente), dgvArticulos, Almacen, Convert.ToDecimal(txtTotal.Text), Convert.ToDecimal(txtSubT.Text), txtFolio.Text, cImpInt))
                        {
                            MessageBox.Show("Cuenta saldada", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            pagado = true;
                        }
                        else
                        {
                            MessageBox.Show("No se realizó el abono", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            pagado = false;
                        }
                    }
                    else
                    {
                        if (abono.Pago(0, tFechaAct, txtNombreC.Text, txtFolio.Text, txtFolio.Text, CantidadEfectivo, Convert.ToDecimal(pendiente)))
                        {
                            MessageBox.Show("Abono realizado", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            pagado = true;
                        }
                        else
                        {
                            MessageBox.Show("No se realizó el abono", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            pagado = false;
                        }
                    }
                    if (pagado)
                    {
                        // The receipt depends on IMP_GRAFICA of the cash box, a different column
                        // from the IMP_APTICKET used elsewhere; lblPR also loses its leading "$"
                        // here.
                        if (PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT IMP_GRAFICA FROM tblCajas WHERE COD_CAJ =" + Apartado.iNumCaja) != "0")
                        {
                            clsImprime imprime = new clsImprime();
                            imprime.TicketAbono(Apartado.sRutaApp, txtFolio.Text, txtNombreV.Text, txtNombreC.Text, txtTotal.Text, CantidadEfectivo.ToString("#,##0.00"), lblPR.Text.Substring(1));
                        }

                        // Resetting here closes the form when Cancelado is set, so a restricted
                        // client ends the session after one payment.
                        limpia();
                    }
                    cnn.Close();
                }
                else
                {
                    MessageBox.Show("El monto para el abono es mayor al total del apartado", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Moves the grid's stock from the goods warehouse (Apartado.sAlmacenMercancia) to the
        /// first warehouse with AP_ALM other than 0. The first leg writes a "TALM"/"SALM" header
        /// and lines and takes stock out of the goods warehouse. The second leg writes an
        /// "RMER"/"EALM" header and lines, puts stock into the layaway warehouse and recalculates
        /// average costs.
        /// </summary>
        private void traspaso(System.Data.Common.DbConnection conexionOrigen, System.Data.Common.DbConnection ConexionProcesarDestino)
        {

            // --- Variables con valor inicial
            byte manejadorMotor = PS_Conexiones.Conexiones.DevuelveManejadorBaseDeDatos(Apartado.sCadenaConexion);
            byte ManejadorBaseDeDatos = manejadorMotor;
            PS_FuncionesVB.clsArticulos prmArticulos = new PS_FuncionesVB.clsArticulosClass();
            PS_Folios.clsFolios prmFolio = new PS_Folios.clsFoliosClass();
            PS_FuncionesVB.clsAlmacenClass prmAlmacen = new PS_FuncionesVB.clsAlmacenClass();
            PS_FuncionesVB.clsCostos prmCostos = new PS_FuncionesVB.clsCostosClass();

            // --- Variables Origen
            System.Data.DataTable tDatosUMed;
            // A new TALM folio and a general SALM folio identify the outgoing movement.
            string cFolio = prmFolio.GeneraFolio(false, "TALM", Apartado.sCadenaConexion, 1);
            string tFolioGral = prmFolio.RegresaFolioGrl(false, "SALM", Apartado.sCadenaConexion);
            string cCodAlm = Apartado.sAlmacenMercancia;
            // The layaway warehouse is the first row with AP_ALM other than 0, the same test
            // Verifica uses to set Almacen.
            string sAlmRef = PS_Conexiones.Conexiones.DevuelveValorConSentencia(ConexionProcesarDestino, "SELECT COD_ALM FROM tblCatAlmacenes WHERE AP_ALM <> 0");
            string cCodSucu = "";
            cCodSucu = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT COD_SUCU FROM tblCatAlmacenes WHERE COD_ALM='" + sAlmRef + "'");
            string cTipoMov = "TALM";
            string tHora = "";
            tHora = DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00");
            // Currency and exchange rate come from grid row 0, so the grid must hold at least one
            // row with COD_MON and TIP_CAM.
            int CodMonOrg = Convert.ToInt16(this.dgvArticulos.Rows[0].Cells["COD_MON"].Value.ToString());
            decimal TipoCam = Convert.ToDecimal(this.dgvArticulos.Rows[0].Cells["TIP_CAM"].Value.ToString());
            long CantidadArticulos = this.dgvArticulos.Rows.Count;
            decimal costoTotal = 0;
            decimal cantidadTotal = 0;
            string cFechaAct = "";
            // Today's date built as yyyy-MM-dd, the same form as ToString("yyyy-MM-dd").
            cFechaAct = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");

            // --- Asigna los valores de costo y cantidad
            CostoTotal(conexionOrigen, ref costoTotal, ref cantidadTotal);

            // --- Variables destino
            string uCodTipoMov = "SALM";
            string uFolioRef;
            string uCodMen = "TALM";
            string uFechaDoc = cFechaAct;
            string cFolioRef = txtFolio.Text;
            string cConcepto = "";
            string cCodVen = Apartado.sCodVendedor;
            string uAlmacenRef = cCodSucu;
            string RESPUESTA = "";
            string venta = "";

            // --- Traspaso ORIGEN
            Almacenes.GrabarGeneralAlmacen(conexionOrigen, Apartado.sCadenaConexion, false, cFolio, cFechaAct, tHora, cCodAlm, sAlmRef, cTipoMov, uCodTipoMov, CodMonOrg, TipoCam, CantidadArticulos, cantidadTotal, costoTotal, Almacenes.EstatusMovimientoAlmacen.APLICADO, tFolioGral, uCodMen, uFechaDoc, cFolioRef, cConcepto, cCodVen, uAlmacenRef, ref RESPUESTA, ref venta);


            // --- tblRenAlmacen
            string prmDEL = Apartado.sCadenaConexion;
            int CodMonArt = 0;
            decimal PCioCompra = 0, EqvUnidad = 0, PrmTipOri = 0, prmTCDOL = 0, costoPromedio = 0, CanVenta, TipoCanUnidad, CanTotal;
            string CodArticulo, CodUnidad;
            string StCodigoMoneda, StTipoCam;
            string prmCODMOV = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT NUM_MOV FROM tblGralAlmacen WHERE REF_MOV='" + cFolio + "';");
            for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
            {
                CodArticulo = this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString();
                CodUnidad = (string)Convert.ToString(this.dgvArticulos.Rows[i].Cells["c4"].Value.ToString());
                CanVenta = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString());
                EqvUnidad = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString());
                TipoCanUnidad = Convert.ToDecimal(1);
                PCioCompra = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value.ToString());
                StCodigoMoneda = this.dgvArticulos.Rows[i].Cells["COD_MON"].Value.ToString();
                decimal prmCOSCOM = PCioCompra;
                decimal tipoCambio = Convert.ToDecimal(PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT TIP_CAM FROM tblMonedas WHERE COD_MON=" + StCodigoMoneda + ";"));
                if (CodMonArt > 1)
                {
                    prmCOSCOM = PCioCompra * tipoCambio / prmTCDOL;
                }
                else
                {
                    prmCOSCOM = PCioCompra * tipoCambio;
                }

                CanTotal = 0;
                // Quantity in base units, sale quantity × unit factor; for example 3 × 1 = 3. It
                // drives the cost layer and the stock change.
                CanTotal = CanVenta * EqvUnidad;
                string codigoCaducidad = CodArticulo;
                // A copy of the code is passed by reference, so anything the call writes back does
                // not change CodArticulo.
                prmArticulos.ArticuloConCaducidadActiva(Apartado.sCadenaConexion, ref codigoCaducidad);
                // The line has an empty lot and the fixed expiry '18000101'; the unit cost is the
                // CantidadPrecio value set by CostoTotal.
                PS_Conexiones.Conexiones.EjecutaSentencia(conexionOrigen, "INSERT INTO tblRenAlmacen (NUM_MOV,REF_MOV,COD_ALM,ALM_REF,COD1_ART,CAN_REN,COD_UND,COS_UNI,COD_USU,FOL_GRL,EQV_UND,SUC_REF,TC_ART,NUM_LOT,FEC_CAD) VALUES (" + prmCODMOV + ",'" + cFolio + "','" + cCodAlm + "','" + sAlmRef + "','" + CodArticulo + "'," + CanVenta + ",'" + CodUnidad + "'," + PCioCompra + ",'" + cCodVen + "','" + tFolioGral + "'," + EqvUnidad + ",'" + cCodSucu + "'," + TipoCanUnidad + ",'','18000101');");

                // --- CAPAS
                prmCostos.GrabarCapaDeCostos(ref prmDEL, cFolio, PS_Formatos.Formatos.GenerarFecha(DateTime.Now, manejadorMotor), uCodTipoMov, CodArticulo, CanVenta, CodUnidad, EqvUnidad, PCioCompra, Convert.ToInt16(StCodigoMoneda), tipoCambio, cCodAlm, 0, CanTotal, "", "'18000101'", "");
                prmCostos.SalidaPromedioNET(cCodAlm, cFolio, ref costoPromedio, CodArticulo, Apartado.sCadenaConexion);
                // false takes CanTotal out of the goods warehouse's stock.
                Almacenes.ActualizarExistencia(conexionOrigen, CanTotal, CodArticulo, cCodAlm, false);
            }
            // The outgoing lines are read back by folio, and the second loop pairs row i of this
            // table with grid row i.
            tDatosUMed = PS_Conexiones.Conexiones.DevuelveDataTable(conexionOrigen, "SELECT * FROM tblRenAlmacen WHERE REF_MOV ='" + cFolio + "';");

            // --- Variables del destino
            cTipoMov = "RMER";
            uCodTipoMov = "EALM";
            string cFolioReg = prmFolio.GeneraFolio(false, cTipoMov, Apartado.sCadenaConexion, 1);
            uFolioRef = prmFolio.RegresaFolioGrl(false, uCodTipoMov, Apartado.sCadenaConexion);
            // For the incoming leg the roles swap: the layaway warehouse receives and the goods
            // warehouse is the reference.
            cCodAlm = PS_Conexiones.Conexiones.DevuelveValorConSentencia(ConexionProcesarDestino, "SELECT COD_ALM FROM tblCatAlmacenes WHERE AP_ALM <> 0");
            sAlmRef = Apartado.sAlmacenMercancia;
            uCodMen = cTipoMov;
            cCodVen = Apartado.sCodVendedor;
            // cFolio is passed in the concept position, which ties the incoming header to the
            // outgoing movement.
            Almacenes.GrabarGeneralAlmacen(ConexionProcesarDestino, Apartado.sCadenaConexion, true, cFolioReg, cFechaAct, tHora, cCodAlm, sAlmRef, cTipoMov, uCodTipoMov, CodMonOrg, TipoCam, CantidadArticulos, cantidadTotal, costoTotal, Almacenes.EstatusMovimientoAlmacen.APLICADO, uFolioRef, uCodMen, uFechaDoc, cFolioRef, cFolio, cCodVen, uAlmacenRef, ref RESPUESTA, ref venta);

            // --- tblRenAlmacen
            prmDEL = Apartado.sCadenaConexion;
            prmCODMOV = PS_Conexiones.Conexiones.DevuelveValorConSentencia(ConexionProcesarDestino, "SELECT NUM_MOV FROM tblGralAlmacen WHERE REF_MOV='" + cFolioReg + "';");
            // uAlmacenRef is set to cConcepto, an empty string, so SUC_REF of the incoming lines
            // is empty.
            uAlmacenRef = cConcepto;
            for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
            {
                PS_Conexiones.Conexiones.DevuelveDataTable(ConexionProcesarDestino, "SELECT COD1_ART,EQV_UND,COD_UND FROM tblUndCosPreArt WHERE COD1_ART='" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "';");

                // --- Actualiza al fecha de ultima compra
                PS_Conexiones.Conexiones.EjecutaSentencia(ConexionProcesarDestino, "UPDATE tblCatArticulos SET FEC_UCO=" + PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now, ManejadorBaseDeDatos) + " WHERE COD1_ART='" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "';");

                // --- Actualiza el costo en la unidad de compra

                PCioCompra = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value.ToString());
                PrmTipOri = PCioCompra;
                PS_Conexiones.Conexiones.EjecutaSentencia(ConexionProcesarDestino, "UPDATE tblUndCosPreArt SET COS_UCO=" + PrmTipOri + " WHERE COD1_ART='" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "' AND COD_UND='" + this.dgvArticulos.Rows[i].Cells["c4"].Value.ToString() + "';");


                // --- Tipo de cambio
                StCodigoMoneda = PS_Conexiones.Conexiones.DevuelveValorConSentencia(ConexionProcesarDestino, "SELECT COD_MON FROM tblCatArticulos WHERE COD1_ART='" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "';");
                // A missing currency counts as 1 and a missing exchange rate as 1, so the cost
                // layer always gets a usable rate.
                if (StCodigoMoneda == null || StCodigoMoneda == "")
                {
                    CodMonArt = 1;
                }
                else
                {
                    CodMonArt = Convert.ToInt32(StCodigoMoneda);
                }
                StTipoCam = PS_Conexiones.Conexiones.DevuelveValorConSentencia(ConexionProcesarDestino, "SELECT TIP_CAM FROM tblMonedas WHERE COD_MON=" + CodMonArt + ";");
                if (StTipoCam == null || StTipoCam == "")
                {
                    prmTCDOL = Convert.ToDecimal(1);
                }
                else
                {
                    prmTCDOL = Convert.ToDecimal(StTipoCam);
                }

                // --- Grabar movimientos

                CodArticulo = this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString();
                CanTotal = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString());
                prmArticulos.ArticuloConCaducidadActiva(prmDEL, ref CodArticulo);
                PS_Conexiones.Conexiones.EjecutaSentencia(ConexionProcesarDestino, "INSERT INTO tblRenAlmacen (NUM_MOV,REF_MOV,COD_ALM,ALM_REF,COD1_ART,CAN_REN,COD_UND,COS_UNI,COD_USU,FOL_GRL,EQV_UND,SUC_REF,TC_ART,NUM_LOT,FEC_CAD) VALUES (" + prmCODMOV + ",'" + cFolioReg + "','" + cCodAlm + "','" + sAlmRef + "','" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "'," + Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) + ",'" + this.dgvArticulos.Rows[i].Cells["c4"].Value.ToString() + "'," + Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value.ToString()) + ",'" + cCodVen + "','" + uFolioRef + "'," + Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString()) + ",'" + uAlmacenRef + "'," + Convert.ToDecimal(1) + ",'','18000101');");

                // --- CAPAS
                DateTime oFecha;
                oFecha = Convert.ToDateTime(cFechaAct);
                // The incoming cost layer takes article, quantity, unit and factor from the
                // read-back row and the cost from the grid.
                prmCostos.GrabarCapaDeCostos(ref prmDEL, cFolioReg, PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now, ManejadorBaseDeDatos), uCodTipoMov, tDatosUMed.Rows[i]["COD1_ART"].ToString(), Convert.ToDecimal(tDatosUMed.Rows[i]["CAN_REN"].ToString()), tDatosUMed.Rows[i]["COD_UND"].ToString(), Convert.ToDecimal(tDatosUMed.Rows[i]["EQV_UND"].ToString()), Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value.ToString()), Convert.ToInt16(CodMonArt), prmTCDOL, cCodAlm, 0, CanTotal, "", "'18000101'", "");
                // true adds CanTotal to the layaway warehouse's stock, and CalCostoPromedioNET
                // then recalculates the article's average cost.
                Almacenes.ActualizarExistencia(ConexionProcesarDestino, CanTotal, tDatosUMed.Rows[i]["COD1_ART"].ToString(), cCodAlm, true);
                prmCostos.CalCostoPromedioNET(tDatosUMed.Rows[i]["COD1_ART"].ToString(), prmDEL, PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now, ManejadorBaseDeDatos));
            }
        }

        /// <summary>
        /// Mirror of traspaso, used when a layaway is cancelled. The first leg takes the grid's
        /// stock out of the layaway warehouse toward the goods warehouse, and the second leg puts
        /// it into the goods warehouse. The folio types, the cost layers and the average-cost steps
        /// are the same.
        /// </summary>
        private void devolucion(System.Data.Common.DbConnection conexionOrigen, System.Data.Common.DbConnection ConexionProcesarDestino)
        {
            // --- Variables con valor inicial
            byte manejadorMotor = PS_Conexiones.Conexiones.DevuelveManejadorBaseDeDatos(Apartado.sCadenaConexion);
            byte ManejadorBaseDeDatos = manejadorMotor;
            PS_FuncionesVB.clsArticulos prmArticulos = new PS_FuncionesVB.clsArticulosClass();
            PS_Folios.clsFolios prmFolio = new PS_Folios.clsFoliosClass();
            PS_FuncionesVB.clsAlmacenClass prmAlmacen = new PS_FuncionesVB.clsAlmacenClass();
            PS_FuncionesVB.clsCostos prmCostos = new PS_FuncionesVB.clsCostosClass();

            // --- Variables Origen
            System.Data.DataTable tDatosUMed;
            string cFolio = prmFolio.GeneraFolio(false, "TALM", Apartado.sCadenaConexion, 1);
            string tFolioGral = prmFolio.RegresaFolioGrl(false, "SALM", Apartado.sCadenaConexion);
            // Here the source is the layaway warehouse and the reference is the goods warehouse,
            // the reverse of traspaso's first leg.
            string cCodAlm = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT COD_ALM FROM tblCatAlmacenes WHERE AP_ALM <> 0");
            string sAlmRef = Apartado.sAlmacenMercancia;
            string cCodSucu = "";
            cCodSucu = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT COD_SUCU FROM tblCatAlmacenes WHERE COD_ALM='" + sAlmRef + "'");
            string cTipoMov = "TALM";
            string tHora = "";
            tHora = DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00");
            int CodMonOrg = Convert.ToInt16(this.dgvArticulos.Rows[0].Cells["COD_MON"].Value.ToString());
            decimal TipoCam = Convert.ToDecimal(this.dgvArticulos.Rows[0].Cells["TIP_CAM"].Value.ToString());
            long CantidadArticulos = this.dgvArticulos.Rows.Count;
            decimal costoTotal = 0;
            decimal cantidadTotal = 0;
            string cFechaAct = "";
            cFechaAct = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");

            // --- Asigna los valores de costo y cantidad
            CostoTotal(conexionOrigen, ref costoTotal, ref cantidadTotal);

            // --- Variables destino
            string uCodTipoMov = "SALM";
            string uFolioRef;
            string uCodMen = "TALM";
            string uFechaDoc = cFechaAct;
            string cFolioRef = txtFolio.Text;
            string cConcepto = "";
            string cCodVen = Apartado.sCodVendedor;
            string uAlmacenRef = cCodSucu;
            string RESPUESTA = "";
            string venta = "";

            // --- Traspaso ORIGEN
            Almacenes.GrabarGeneralAlmacen(conexionOrigen, Apartado.sCadenaConexion, false, cFolio, cFechaAct, tHora, cCodAlm, sAlmRef, cTipoMov, uCodTipoMov, CodMonOrg, TipoCam, CantidadArticulos, cantidadTotal, costoTotal, Almacenes.EstatusMovimientoAlmacen.APLICADO, tFolioGral, uCodMen, uFechaDoc, cFolioRef, cConcepto, cCodVen, uAlmacenRef, ref RESPUESTA, ref venta);


            // --- tblRenAlmacen
            string prmDEL = Apartado.sCadenaConexion;
            int CodMonArt = 0;
            decimal PCioCompra = 0, EqvUnidad = 0, PrmTipOri = 0, prmTCDOL = 0, costoPromedio = 0, CanVenta, TipoCanUnidad, CanTotal;
            string CodArticulo, prmREFMOV, CodUnidad;
            string StCodigoMoneda, StTipoCam;
            string prmCODMOV = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT NUM_MOV FROM tblGralAlmacen WHERE REF_MOV='" + cFolio + "';");
            for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
            {
                CodArticulo = this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString();
                CodUnidad = (string)Convert.ToString(this.dgvArticulos.Rows[i].Cells["c4"].Value.ToString());
                CanVenta = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString());
                EqvUnidad = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString());
                TipoCanUnidad = Convert.ToDecimal(1);
                PCioCompra = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value.ToString());
                StCodigoMoneda = this.dgvArticulos.Rows[i].Cells["COD_MON"].Value.ToString();
                decimal prmCOSCOM = PCioCompra;
                decimal tipoCambio = Convert.ToDecimal(PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT TIP_CAM FROM tblMonedas WHERE COD_MON=" + StCodigoMoneda + ";"));
                if (CodMonArt > 1)
                {
                    prmCOSCOM = PCioCompra * tipoCambio / prmTCDOL;
                }
                else
                {
                    prmCOSCOM = PCioCompra * tipoCambio;
                }

                CanTotal = 0;
                CanTotal = CanVenta * EqvUnidad;
                string codigoCaducidad = CodArticulo;
                prmArticulos.ArticuloConCaducidadActiva(Apartado.sCadenaConexion, ref codigoCaducidad);
                PS_Conexiones.Conexiones.EjecutaSentencia(conexionOrigen, "INSERT INTO tblRenAlmacen (NUM_MOV,REF_MOV,COD_ALM,ALM_REF,COD1_ART,CAN_REN,COD_UND,COS_UNI,COD_USU,FOL_GRL,EQV_UND,SUC_REF,TC_ART,NUM_LOT,FEC_CAD) VALUES (" + prmCODMOV + ",'" + cFolio + "','" + cCodAlm + "','" + sAlmRef + "','" + CodArticulo + "'," + CanVenta + ",'" + CodUnidad + "'," + PCioCompra + ",'" + cCodVen + "','" + tFolioGral + "'," + EqvUnidad + ",'" + cCodSucu + "'," + TipoCanUnidad + ",'','18000101');");

                // --- CAPAS
                prmCostos.GrabarCapaDeCostos(ref prmDEL, cFolio, PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now, manejadorMotor), uCodTipoMov, CodArticulo, CanVenta, CodUnidad, EqvUnidad, PCioCompra, Convert.ToInt16(StCodigoMoneda), tipoCambio, cCodAlm, 0, CanTotal, "", "'18000101'", "");
                prmCostos.SalidaPromedioNET(cCodAlm, cFolio, ref costoPromedio, CodArticulo, Apartado.sCadenaConexion);
                // false takes the stock out of the layaway warehouse.
                Almacenes.ActualizarExistencia(conexionOrigen, CanTotal, CodArticulo, cCodAlm, false);
            }
            tDatosUMed = PS_Conexiones.Conexiones.DevuelveDataTable(conexionOrigen, "SELECT * FROM tblRenAlmacen WHERE REF_MOV ='" + cFolio + "';");
            prmREFMOV = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT REF_MOV FROM tblRenAlmacen WHERE REF_MOV ='" + cFolio + "';");

            // --- Variables del destino
            cTipoMov = "RMER";
            uCodTipoMov = "EALM";
            string cFolioReg = prmFolio.GeneraFolio(false, cTipoMov, Apartado.sCadenaConexion, 1);
            uFolioRef = prmFolio.RegresaFolioGrl(false, uCodTipoMov, Apartado.sCadenaConexion);
            // The second leg receives into the goods warehouse, and its lines carry the layaway
            // warehouse's branch in SUC_REF.
            cCodAlm = Apartado.sAlmacenMercancia;
            sAlmRef = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT COD_ALM FROM tblCatAlmacenes WHERE AP_ALM <> 0");
            cCodSucu = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexionOrigen, "SELECT COD_SUCU FROM tblCatAlmacenes WHERE COD_ALM='" + sAlmRef + "'");
            uCodMen = cTipoMov;
            cCodVen = Apartado.sCodVendedor;
            Almacenes.GrabarGeneralAlmacen(ConexionProcesarDestino, Apartado.sCadenaConexion, true, cFolioReg, cFechaAct, tHora, cCodAlm, sAlmRef, cTipoMov, uCodTipoMov, CodMonOrg, TipoCam, CantidadArticulos, cantidadTotal, costoTotal, Almacenes.EstatusMovimientoAlmacen.APLICADO, uFolioRef, uCodMen, uFechaDoc, cFolioRef, cFolio, cCodVen, uAlmacenRef, ref RESPUESTA, ref venta);

            // --- tblRenAlmacen
            prmDEL = Apartado.sCadenaConexion;
            prmCODMOV = PS_Conexiones.Conexiones.DevuelveValorConSentencia(ConexionProcesarDestino, "SELECT NUM_MOV FROM tblGralAlmacen WHERE REF_MOV='" + cFolioReg + "';");
            for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
            {
                PS_Conexiones.Conexiones.DevuelveDataTable(ConexionProcesarDestino, "SELECT COD1_ART,EQV_UND,COD_UND FROM tblUndCosPreArt WHERE COD1_ART='" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "';");

                // --- Actualiza al fecha de ultima compra
                PS_Conexiones.Conexiones.EjecutaSentencia(ConexionProcesarDestino, "UPDATE tblCatArticulos SET FEC_UCO=" + PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now, ManejadorBaseDeDatos) + " WHERE COD1_ART='" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "';");

                // --- Actualiza el costo en la unidad de compra
                PCioCompra = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value.ToString());
                PrmTipOri = PCioCompra;
                PS_Conexiones.Conexiones.EjecutaSentencia(ConexionProcesarDestino, "UPDATE tblUndCosPreArt SET COS_UCO=" + PrmTipOri + " WHERE COD1_ART='" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "' AND COD_UND='" + this.dgvArticulos.Rows[i].Cells["c4"].Value.ToString() + "';");
                // --- Tipo de cambio
                StCodigoMoneda = PS_Conexiones.Conexiones.DevuelveValorConSentencia(ConexionProcesarDestino, "SELECT COD_MON FROM tblCatArticulos WHERE COD1_ART='" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "';");
                if (StCodigoMoneda == null || StCodigoMoneda == "")
                {
                    CodMonArt = 1;
                }
                else
                {
                    CodMonArt = Convert.ToInt32(StCodigoMoneda);
                }
                StTipoCam = PS_Conexiones.Conexiones.DevuelveValorConSentencia(ConexionProcesarDestino, "SELECT TIP_CAM FROM tblMonedas WHERE COD_MON=" + CodMonArt + ";");
                if (StTipoCam == null || StTipoCam == "")
                {
                    prmTCDOL = Convert.ToDecimal(1);
                }
                else
                {
                    prmTCDOL = Convert.ToDecimal(StTipoCam);
                }

                // --- Grabar movimientos

                CodArticulo = this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString();
                CanTotal = Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString());
                prmArticulos.ArticuloConCaducidadActiva(prmDEL, ref CodArticulo);
                PS_Conexiones.Conexiones.EjecutaSentencia(ConexionProcesarDestino, "INSERT INTO tblRenAlmacen (NUM_MOV,REF_MOV,COD_ALM,ALM_REF,COD1_ART,CAN_REN,COD_UND,COS_UNI,COD_USU,FOL_GRL,EQV_UND,SUC_REF,TC_ART,NUM_LOT,FEC_CAD) VALUES (" + prmCODMOV + ",'" + cFolioReg + "','" + cCodAlm + "','" + sAlmRef + "','" + this.dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "'," + Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) + ",'" + this.dgvArticulos.Rows[i].Cells["c4"].Value.ToString() + "'," + Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value.ToString()) + ",'" + cCodVen + "','" + uFolioRef + "'," + Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["EQV_UND"].Value.ToString()) + ",'" + cCodSucu + "'," + Convert.ToDecimal(1) + ",'','18000101');");

                // --- CAPAS
                DateTime oFecha;
                oFecha = Convert.ToDateTime(cFechaAct);
                prmCostos.GrabarCapaDeCostos(ref prmDEL, cFolioReg, PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now, ManejadorBaseDeDatos), uCodTipoMov, tDatosUMed.Rows[i]["COD1_ART"].ToString(), Convert.ToDecimal(tDatosUMed.Rows[i]["CAN_REN"].ToString()), tDatosUMed.Rows[i]["COD_UND"].ToString(), Convert.ToDecimal(tDatosUMed.Rows[i]["EQV_UND"].ToString()), Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value.ToString()), Convert.ToInt16(CodMonArt), prmTCDOL, cCodAlm, 0, CanTotal, "", "'18000101'", "");
                // true adds the stock to the goods warehouse, followed by the average-cost
                // recalculation.
                Almacenes.ActualizarExistencia(ConexionProcesarDestino, CanTotal, tDatosUMed.Rows[i]["COD1_ART"].ToString(), cCodAlm, true);
                prmCostos.CalCostoPromedioNET(tDatosUMed.Rows[i]["COD1_ART"].ToString(), prmDEL, PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now, ManejadorBaseDeDatos));

            }
        }

        /// <summary>
        /// Sets each row's CantidadPrecio to the COS_PRO of its article and unit, and returns the
        /// total cost (quantity × cost) and the total quantity through the ref parameters.
        /// </summary>
        private void CostoTotal(System.Data.Common.DbConnection conexionOrigen, ref decimal cCostoTotal, ref decimal cCantidadTotal)
        {
            // --- Determina el costo total de las partidas(artículos) y la cantidad total de artículos
            decimal PCosCom = 0;
            cCostoTotal = 0;
            cCantidadTotal = 0;
            for (int i = 0; i < dgvArticulos.Rows.Count; i++)
            {
                System.Data.DataTable tCosPreMed = PS_Conexiones.Conexiones.DevuelveDataTable(conexionOrigen, "SELECT COS_REP,COS_PRO,COS_UCO FROM tblUndCosPreArt WHERE COD_UND='" + dgvArticulos.Rows[i].Cells["c4"].Value.ToString() + "' AND COD1_ART='" + dgvArticulos.Rows[i].Cells["c6"].Value.ToString() + "';");
                decimal CanVenta = Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString());
                // When no cost row exists, PCosCom keeps the previous row's value, or 0 for the
                // first row.
                if (tCosPreMed.Rows.Count > 0)
                {
                    PCosCom = Convert.ToDecimal(tCosPreMed.Rows[0]["COS_PRO"].ToString());
                }

                dgvArticulos.Rows[i].Cells["CantidadPrecio"].Value = PCosCom;
                // For example rows of 2 × 10.00 and 1 × 5.00 give a total cost of 25.00 and a
                // total quantity of 3; the quantity is in sale units, without the unit factor.
                cCostoTotal = cCostoTotal + (CanVenta * PCosCom);
                decimal CanTotal = CanVenta;
                cCantidadTotal = cCantidadTotal + CanTotal;
            }
        }

        /// <summary>
        /// Opens the layaway search and loads the chosen folio; F4 does the same.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            frmBusquedaAbono busqueda = new frmBusquedaAbono();
            busqueda.ShowDialog();
            if (frmBusquedaAbono.FolioNota.Length > 0)
            {
                DespliegaAbono(frmBusquedaAbono.FolioNota);
            }
        }

        /// <summary>
        /// Loads a saved layaway into the form. It reads the header and lines, replays Articulo for
        /// each line, overwrites the rows with the stored quantities, prices and taxes, applies
        /// stored discounts or prices, and finally shows the totals saved in the header. Row 0 of
        /// the header table is read directly, so the folio must exist.
        /// </summary>
        private void DespliegaAbono(string Folio)
        {
            System.Data.Common.DbConnection cnn = null;
            cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);

            // --- Carga el Apartado y sus artículos
            System.Data.DataTable tablaE = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, "SELECT * FROM tblApartadosEnc WHERE REF_DOC='" + Folio.Replace("'", "''") + "'");
            System.Data.DataTable tablaR = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, "SELECT * FROM tblApartadosRen WHERE REF_DOC='" + Folio.Replace("'", "''") + "'");
            txtFolio.Text = tablaE.Rows[0]["REF_DOC"].ToString();
            txtCodigoV.Text = Apartado.sCodVendedor;
            txtNombreV.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT NOM_VEN FROM tblVendedores WHERE COD_VEN='" + Apartado.sCodVendedor + "';");
            txtClaveC.Text = tablaE.Rows[0]["COD_CLI"].ToString();
            txtNombreC.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI='" + tablaE.Rows[0]["COD_CLI"].ToString() + "';");
            txtNotas.Text = tablaE.Rows[0]["NOTA"].ToString();
            txtPlazo.Text = tablaE.Rows[0]["PLA_PAG"].ToString();
            // The title uses the cash box stored with the layaway, not the current one.
            this.Text = "[Caja " + tablaE.Rows[0]["COD_CAJ"].ToString() + " " + PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT DES_CAJ FROM tblCajas WHERE COD_CAJ=" + Convert.ToInt16(tablaE.Rows[0]["COD_CAJ"].ToString()));
            dgvArticulos.Rows.Clear();
            // --- Los artículos se vuelven a sumar: se parte de cero, como en limpia()
            CantidadArt = 0;
            CantidadRen = 0;
            COD_Empresa = 0;
            cImpInt = 0;
            // The status text shown comes from tblStatusDoc; btnGrabar and F10 compare it with
            // "ABIERTO" and "NUEVO".
            lblEstatus.Text = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT DES_STS FROM tblStatusDoc WHERE COD_STS=" + Convert.ToInt16(tablaE.Rows[0]["STS_DOC"].ToString()));
            decimal a;
            a = 0;
            a = Convert.ToDecimal(tablaE.Rows[0]["TOT_PAG"].ToString());
            // Paid amount and balance are shown as "$ 1,234.00"; AbonoDelCliente and btnImprime
            // drop the first character to read them back.
            lblPR.Text = "$ " + a.ToString("#,##0.00");
            a = 0;
            a = Convert.ToDecimal(tablaE.Rows[0]["SAL_DOC"].ToString());
            lblS.Text = "$ " + a.ToString("#,##0.00");
            // The last payment date is shown as dd-MM-yyyy.
            DateTime b = Convert.ToDateTime(tablaE.Rows[0]["FEC_UPAG"].ToString());
            lblFecha.Text = b.ToString("dd-MM-yyyy");
            if (Convert.ToInt16(tablaE.Rows[0]["STS_DOC"].ToString()) == 9) // Abierto
            {
                btnCancelar.Enabled = true;
                btnAbonar.Enabled = true;
            }
            else
            {
                btnCancelar.Enabled = false;
                btnAbonar.Enabled = false;
            }
            // --- Carga los artículos
            for (int i = 0; i < tablaR.Rows.Count; i++)
            {
                // Each stored line is added again through Articulo at current catalog prices,
                // which also rebuilds the running totals and counters. The next loop pairs grid
                // row i with stored line i, so it relies on every stored line having produced a
                // row.
                Articulo(tablaR.Rows[i]["COD1_ART"].ToString(), tablaR.Rows[i]["CAN_ART"].ToString());
            }

            // --- Corrige la cantidad y el precio
            decimal TempPrecio = 0;
            decimal TempImporte = 0;
            decimal CantidadVale = 0;
            for (int i = 0; i < dgvArticulos.Rows.Count; i++)
            {
                TempPrecio = 0;
                TempImporte = 0;
                CantidadVale = 0;
                CantidadVale = Convert.ToDecimal(tablaR.Rows[i]["CAN_ART"].ToString());
                TempPrecio = Convert.ToDecimal(tablaR.Rows[i]["PCIO_VEN"].ToString());
                // The unit price with taxes is rebuilt from the stored values. For example
                // PCIO_VEN 100, IMP1_REG 32, IMP2_REG 0 and quantity 2 give 100 + 32 / 2 =
                // 116.0000, and an amount of 232.00.
                TempPrecio = TempPrecio + ((Convert.ToDecimal(tablaR.Rows[i]["IMP1_REG"].ToString())) + (Convert.ToDecimal(tablaR.Rows[i]["IMP2_REG"].ToString()))) / CantidadVale;
                // --- Cantidad
                dgvArticulos.Rows[i].Cells["c2"].Value = CantidadVale.ToString("#,##0.0000");
                // --- Unidad de salida
                dgvArticulos.Rows[i].Cells["c4"].Value = tablaR.Rows[i]["COD_UND"].ToString();
                // --- Precio
                dgvArticulos.Rows[i].Cells["c3"].Value = TempPrecio.ToString("#,##0.0000");
                // --- Importe (Importe = Precio * CantidadPrecio)
                TempImporte = CantidadVale * TempPrecio;
                dgvArticulos.Rows[i].Cells["c5"].Value = TempImporte.ToString("#,##0.00");
                //--- Precio
                dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value = tablaR.Rows[i]["PCIO_VEN"].ToString();
                //--- Impuestos
                dgvArticulos.Rows[i].Cells["IMP1_REG"].Value = tablaR.Rows[i]["IMP1_REG"].ToString();
                dgvArticulos.Rows[i].Cells["IMP2_REG"].Value = tablaR.Rows[i]["IMP2_REG"].ToString();

                // --- Establece el precio original
                dgvArticulos.Rows[i].Cells["PCIO_ORIG"].Value = dgvArticulos.Rows[i].Cells["c3"].Value;
            }

            // --- Habilita y deshabilita botones
            txtCantidad.Enabled = false;
            txtCodigo.Enabled = false;
            btnArticulos.Enabled = false;
            btnGrabar.Enabled = true;
            btnBorrar.Enabled = false;

            // --- Para descuentos y modificaciones
            btnCambiarPrecio.Enabled = false;
            btnDescuento.Enabled = false;

            // --- Muestra notas
            txtNotas.Visible = true;
            btnImprime.Enabled = true;

            // --- Texto del groupbox para el renglón
            grbCantidad.Text = "Renglón: " + CantidadRen + " de " + CantidadRen + "   Artículo(s): " + CantidadArt;
            grbCantidad.Visible = false;

            // --- Trae el folio nuevo de venta al apartado
            string fnv = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT FOLIO_NVEN FROM tblApartadosEnc WHERE REF_DOC='" + Folio.Replace("'", "''") + "';");
            if (fnv.Length >
                0)
            {
                lblFNV1.Text = fnv;
                lblFNV1.Visible = true;
                lblFNV.Visible = true;
            }
            // --- ACTUALIZA EL TIPO DE PRECIO (NETO O SUMA)
            System.Data.DataTable tablaR2 = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, "SELECT * FROM tblApartadosRen WHERE REF_DOC='" + txtFolio.Text.Replace("'", "''") + "';");
            for (int i = 0; i < tablaR2.Rows.Count; i++)
            {
                decimal descuento = 0;
                // A stored discount percentage is applied again through Descuento1, which also
                // marks the row "D".
                descuento = Convert.ToDecimal(tablaR2.Rows[i]["POR_DES"].ToString());
                if (descuento != 0)
                {
                    Descuento1(descuento, i);
                }
                else
                {
                    decimal cTotFactura = 0;
                    // Without a discount, the expected unit price with taxes is PCIO_VEN plus each
                    // line tax divided by the quantity. It is compared with the grid's PCIO_VEN,
                    // which still holds the stored untaxed price; for example 100 + 32 / 2 = 116
                    // differs from 100, so CambiarPrecio1 runs with 116.
                    cTotFactura = Convert.ToDecimal(tablaR2.Rows[i]["PCIO_VEN"].ToString()) + (Convert.ToDecimal(tablaR2.Rows[i]["IMP1_REG"].ToString()) / Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString())) + (Convert.ToDecimal(tablaR2.Rows[i]["IMP2_REG"].ToString()) / Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()));
                    decimal valor = Convert.ToDecimal(dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString());
                    if (valor != cTotFactura)
                    {
                        CambiarPrecio1(cTotFactura, i);
                    }
                }
            }

            // --- Despliega totales
            System.Data.DataTable totales = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, "SELECT SUB_DOC, IVA_DOC, TOT_DOC FROM tblApartadosEnc WHERE REF_DOC='" + txtFolio.Text.Replace("'", "''") + "'");
            cnn.Close();
            // The last two characters are cut before formatting; for example "1234.5600" becomes
            // "1234.56" and then "1,234.56".
            txtSubT.Text = totales.Rows[0]["SUB_DOC"].ToString().Substring(0, totales.Rows[0]["SUB_DOC"].ToString().Length - 2);
            txtImp.Text = totales.Rows[0]["IVA_DOC"].ToString().Substring(0, totales.Rows[0]["IVA_DOC"].ToString().Length - 2);
            txtTotal.Text = totales.Rows[0]["TOT_DOC"].ToString().Substring(0, totales.Rows[0]["TOT_DOC"].ToString().Length - 2);
            txtSubT.Text = Convert.ToDecimal(txtSubT.Text.ToString()).ToString("#,##0.00");
            txtImp.Text = Convert.ToDecimal(txtImp.Text.ToString()).ToString("#,##0.00");
            txtTotal.Text = Convert.ToDecimal(txtTotal.Text.ToString()).ToString("#,##0.00");
        }

        /// <summary>
        /// Cancels the loaded layaway after a type 2 authorization. Any payments found are voided,
        /// their sum is recorded as a client advance and taken off the client balance. The document
        /// gets STS_DOC 4 and the stock goes back through devolucion when a layaway warehouse
        /// exists.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // En apartado, si se abrió del cliente, se hará la comprobación de abono, de ser así el sistema como se entró en apartado, así se irá y se desabonará
            frmAutoriza autoriza = new frmAutoriza(2);
            autoriza.ShowDialog();
            if (frmAutoriza.Autorizado)
            {
                System.Data.DataTable tablaRenCA;
                decimal ImporteTotal = 0;
                System.Data.Common.DbConnection cnn = null;
                cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                // Payments are the tblRenCargosAbonos rows with CON_GRL 'ACLI' that reference this
                // folio; for example rows of 100 and 50 give ImporteTotal 150.
                tablaRenCA = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, "SELECT IMP_DOC, FOL_DOC FROM tblRenCargosAbonos WHERE (CON_GRL='ACLI') AND (FOL_REF='" + txtFolio.Text.Replace("'", "''") + "');");
                for (int i = 0; i < tablaRenCA.Rows.Count; i++)
                {
                    ImporteTotal = ImporteTotal + Convert.ToDecimal(tablaRenCA.Rows[i]["IMP_DOC"].ToString());
                }

                if (ImporteTotal > 0)
                {
                    PS_Conexiones.Conexiones.EjecutaSentencia(cnn, "UPDATE tblApartadosEnc SET STS_DOC=4 WHERE REF_DOC='" + txtFolio.Text.Replace("'", "''") + "';");
                    for (int i = 0; i < tablaRenCA.Rows.Count; i++)
                    {
                        // --- Cancela la cuenta del cliente del pago
                        PS_Conexiones.Conexiones.EjecutaSentencia(cnn, "UPDATE tblEncCargosAbonos SET COD_STS=2 WHERE FOL_DOC='" + tablaRenCA.Rows[i]["FOL_DOC"].ToString().Replace("'", "''") + "';");
                        PS_Conexiones.Conexiones.EjecutaSentencia(cnn, "UPDATE tblRenCargosAbonos SET COD_STS=2 WHERE FOL_DOC='" + tablaRenCA.Rows[i]["FOL_DOC"].ToString().Replace("'", "''") + "';");
                    }
                    string fecha;
                    fecha = DateTime.Now.ToString("yyyy-MM-dd");
                    // --- Guardar anticipo 
                    clsOperaciones Anticipo = new clsOperaciones();
                    // The full sum already paid becomes an advance for the client named on screen.
                    Anticipo.GrabaAnticipo(2, ImporteTotal, 0, fecha, txtNombreC.Text);
                    Verifica();
                    if (Almacen)
                    {
                        devolucion(cnn, cnn);
                        Almacen = false;
                        Saldado = false;
                    }
                    // SAL_CLI is reduced by the sum for Apartado.sCodCliente, the client the form
                    // was opened for.
                    PS_Conexiones.Conexiones.EjecutaSentencia(cnn, "UPDATE tblCatClientes SET SAL_CLI=SAL_CLI-" + ImporteTotal + " WHERE COD_CLI='" + Apartado.sCodCliente + "';");
                    MessageBox.Show("Apartado Cancelado", "Apartado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    limpia();
                }
                else
                {
                    // With no payments, only the status and the stock return are needed.
                    PS_Conexiones.Conexiones.EjecutaSentencia(cnn, "UPDATE tblApartadosEnc SET STS_DOC=4 WHERE REF_DOC='" + txtFolio.Text.Replace("'", "''") + "';");
                    Verifica();
                    if (Almacen)
                    {
                        devolucion(cnn, cnn);
                        Almacen = false;
                        Saldado = false;
                    }
                    MessageBox.Show("Apartado Cancelado", "Apartado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    limpia();
                }
                cnn.Close();
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the whole form. Esc resets and closes, F2 resets, F3 deletes a
        /// row after authorization, F4 searches a layaway, F5 toggles notes, F7 searches the
        /// catalog and F10 saves. Each key is tested separately.
        /// </summary>
        private void frmApartados_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // limpia runs before Close, and for a restricted client limpia already closes the
                // form itself.
                limpia();
                Close();
            }
            if (e.KeyCode == Keys.F2)
            {
                limpia();
            }
            if (e.KeyCode == Keys.F3)
            {
                frmAutoriza autoriza = new frmAutoriza(1);
                autoriza.ShowDialog();
                if (frmAutoriza.Autorizado)
                {
                    EliminaRenglon();
                }
            }
            if (e.KeyCode == Keys.F4)
            {
                frmBusquedaAbono busqueda = new frmBusquedaAbono();
                busqueda.ShowDialog();
                if (frmBusquedaAbono.FolioNota.Length > 0)
                {
                    DespliegaAbono(frmBusquedaAbono.FolioNota);
                }
            }
            if (e.KeyCode == Keys.F5)
            {
                if (txtNotas.Visible)
                {
                    txtNotas.Visible = false;
                    grbCantidad.Visible = true;
                    txtCodigo.Focus();
                }
                else
                {
                    txtNotas.Visible = true;
                    grbCantidad.Visible = false;
                    txtNotas.Focus();
                }
            }
            if (e.KeyCode == Keys.F7)
            {
                System.Data.Common.DbConnection cnn = null;
                cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                // --- Congela la ventana F7
                if (F7Bandera && txtCodigo.Text.Trim().Length > 0)
                {
                    string stSentencia = "SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' ";
                    stSentencia += "FROM tblCatArticulos ";
                    stSentencia += "WHERE (COD_TIPO NOT IN(2,3)) AND (COD1_ART NOT IN('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT')) ";
                    stSentencia += "AND DES1_ART LIKE '%" + txtCodigo.Text.Replace("'", "''") + "%' ";
                    stSentencia += "ORDER BY COD1_ART";
                    FrmBusqueda busqueda = new FrmBusqueda(stSentencia, cnn);
                    busqueda.ShowDialog();
                    txtCodigo.Text = busqueda.idSeleccionado;
                    busqueda = null;
                }
                else
                {
                    string stSentencia = "SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' ";
                    stSentencia += "FROM tblCatArticulos ";
                    stSentencia += "WHERE (COD_TIPO NOT IN(2,3)) AND (COD1_ART NOT IN('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT')) ";
                    stSentencia += "ORDER BY COD1_ART";
                    FrmBusqueda busqueda = new FrmBusqueda(stSentencia, cnn);
                    busqueda.ShowDialog();
                    txtCodigo.Text = busqueda.idSeleccionado;
                    busqueda = null;
                }
                cnn.Close();
                if (txtCodigo.Text.Trim().Length > 0)
                {
                    if (txtCodigo.Text != "DEPURADO" && txtCodigo.Text != "VTADIA" && txtCodigo.Text != "PSECOMISION" && txtCodigo.Text != "PS_CFDI33_GLOBAL_SAT")
                    {
                        Articulo(txtCodigo.Text, txtCantidad.Text);
                    }
                    else
                    {
                        MessageBox.Show("El código " + txtCodigo.Text.ToUpper() + " es reservado", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCodigo.Text = "";
                        txtCodigo.Focus();
                    }
                }
                else
                {
                    txtCodigo.Text = "";
                    txtCodigo.Focus();
                }
            }
            if (e.KeyCode == Keys.F10)
            {
                // Unlike btnGrabar, F10 calls Graba only when the status reads "NUEVO"; an
                // "ABIERTO" document gets only the note update.
                if (dgvArticulos.Rows.Count > 0 && dgvArticulos.Rows[0].Cells["C1"].Value.ToString() != "")
                {
                    if (lblEstatus.Text != "ABIERTO")
                    {
                        if (lblEstatus.Text == "NUEVO")
                        {
                            Graba();
                        }
                    }
                    else
                    {
                        System.Data.Common.DbConnection cnn = null;
                        cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                        PS_Conexiones.Conexiones.EjecutaSentencia(cnn, "UPDATE tblApartadosEnc SET NOTA='" + txtNotas.Text.Replace("'", "''") + "' WHERE REF_DOC='" + txtFolio.Text.Replace("'", "''") + "'");
                        cnn.Close();
                        limpia();
                    }
                }
            }
        }

        private void txtCodigo_Leave(object sender, EventArgs e)
        {
            // Leaving the code box clears the flag, so a later F7 from another field ignores text
            // left in the box.
            F7Bandera = false;
        }

        /// <summary>
        /// Enter in the folio box loads that layaway, but only when it belongs to the client the
        /// form was opened for; otherwise a new folio is put back.
        /// </summary>
        private void txtFolio_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Data.Common.DbConnection cnn = null;
                cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                // This local valida hides the field of the same name, so the field keeps the term
                // read on load.
                string valida = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT COUNT(REF_DOC) FROM tblApartadosEnc WHERE (REF_DOC='" + txtFolio.Text.Replace("'", "''") + "') AND (COD_CLI ='" + Apartado.sCodCliente + "')");
                cnn.Close();
                if (valida == "0")
                {
                    MessageBox.Show("El folio no pertenece a ningún apartado de este cliente", "Apartado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtFolio.Text = objFolios.GeneraFolio(false, "APAR", Apartado.sCadenaConexion, 1);
                }
                else
                {
                    // Setting FolioNota marks the form as showing a saved document, the same as
                    // choosing it in the search.
                    frmBusquedaAbono.FolioNota = txtFolio.Text;
                    DespliegaAbono(txtFolio.Text);
                }
            }
        }

        private void txtCantidad_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with any quantity moves to the code box; the value is formatted when the box
            // is left.
            if (e.KeyCode == Keys.Return)
            {
                if (txtCantidad.Text.Length > 0)
                {
                    txtCodigo.Focus();
                }
            }
        }

        /// <summary>
        /// Shows the on-screen report instead of a ticket, passing the grid, notes, totals and
        /// term. The balance and paid amount are read from tblApartadosEnc inside the call, so the
        /// connection stays open until Report returns.
        /// </summary>
        void NoTicket(string Folio)
        {
            frmPreliminar ventana = new frmPreliminar();
            System.Data.Common.DbConnection cnn = null;
            cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
            ventana.Report(cnn, Convert.ToInt16(Apartado.iNumeroEmpresaActiva), txtClaveC.Text, dgvArticulos, txtNotas.Text, txtTotal.Text, txtPlazo.Text, Folio, PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT SAL_DOC FROM tblApartadosEnc WHERE REF_DOC='" + Folio.Replace("'", "''") + "';"), PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT TOT_PAG FROM tblApartadosEnc WHERE REF_DOC='" + Folio.Replace("'", "''") + "';"));
            cnn.Close();
        }

        private void btnNuevo_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void btnImprime_Click(object sender, EventArgs e)
        {
            // Reprinting needs a loaded layaway; in new-document mode FolioNota is empty and
            // nothing happens.
            if (frmBusquedaAbono.FolioNota.Length > 0)
            {
                System.Data.Common.DbConnection cnn = null;
                cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                string ticket = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, "SELECT IMP_APTICKET FROM tblCajas WHERE COD_CAJ =" + Apartado.iNumCaja);
                cnn.Close();
                if (ticket != "0")
                {
                    clsImprime imprime = new clsImprime();
                    // The ticket gets the paid amount without its leading "$" and the status text
                    // shown on screen.
                    imprime.TicketApartadoR(Apartado.sRutaApp, txtFolio.Text, txtNombreV.Text, txtNombreC.Text, dgvArticulos, txtTotal.Text, lblPR.Text.Substring(1), lblEstatus.Text);
                    imprime = null;
                }
                else
                {
                    NoTicket(txtFolio.Text);
                }
            }
        }

        private void btnCambiarPrecio_Click(object sender, EventArgs e)
        {
            if (dgvArticulos.Rows.Count > 0 && dgvArticulos.Rows[0].Cells["C1"].Value.ToString() != "")
            {
                CambiarPrecio();
            }
        }

        /// <summary>
        /// Changes the price of the current row. It may ask for authorization, asks for the new
        /// price with taxes, and checks the discount policy when the price goes down and the cost
        /// when configured. It then rewrites the row's prices and taxes and rebuilds all totals
        /// from the grid.
        /// </summary>
        void CambiarPrecio()
        {
            // --- Creación de objetos a utilizar
            bool Autorizado;
            decimal precio, exento, totalF, precioConIVA;
            string usuarioAutoriza = "";
            int numOp;
            decimal Imp1_Art = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["IMP1_ART"].Value.ToString());
            decimal Imp2_Art = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["IMP2_ART"].Value.ToString());
            PS_FormasVB.clsFormsAutorizaciones autoriza = new PS_FormasVB.clsFormsAutorizacionesClass();
            PS_FormasVB.clsFrmPtoImporte element = new PS_FormasVB.clsFrmPtoImporteClass();
            PS_FormasVB.PSProyectos tipoPantalla = PS_FormasVB.PSProyectos.PS_PuntoDeVenta;

            // --- Determina si se requiere autorización del usuario
            //     (sin la clave, "(error)", o con un valor que no es número, se pide)
            if (!short.TryParse(PS_ArchivosTexto.ArchivosTexto.LeerArchivoINI("AUTORIZACION", "CAMBIO_DE_PRECIO", Apartado.sRutaApp + "\\Delfin.ini"), out short iCambioDePrecio) || iCambioDePrecio == 1)
            {
                // A failed authorization leaves the row unchanged.
                autoriza.MostrarPasswordAutorizacion(Apartado.sCadenaConexion, false, tipoPantalla, PS_FormasVB.PSOpcionesDeAutorizacion.PS_AutorizarCambioDePrecio);
                Autorizado = autoriza.AutorizacionExitosa;
                usuarioAutoriza = autoriza.UsuarioAutoriza;
                if (!Autorizado)
                {
                    usuarioAutoriza = "";
                    return;
                }
            }

            // --- Especifica el monto que requiere para informar sobre la solicitud realizada
            numOp = 3;
            // Option 3 asks for an amount; ImporteTotal is taken as the new price with taxes, and
            // NumOpcion 0 means the user cancelled.
            element.Show(Apartado.sCadenaConexion, Convert.ToInt16(numOp), 0);
            totalF = element.ImporteTotal;
            numOp = element.NumOpcion;

            // --- Verifica la opción solicitada
            if (numOp == 0)
            {
                usuarioAutoriza = "";
            }
            else
            {
                precioConIVA = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c3"].Value);
                string usuario = Apartado.sCodUsuario;
                // When someone authorized, the policy checks below run as that user instead of the
                // logged-in one.
                if (usuarioAutoriza.Length > 0)
                {
                    usuario = usuarioAutoriza;
                }
                usuarioAutoriza = "";

                // --- verificar restricción de usuario si el precio es menor a la factura
                bool StockConstanteAut = false;
                // Lowering the price, for example from 116.00 to 100.00, also requires
                // PermitirDescuento for that user, and StockConstanteAut tells the price routine
                // it is a reduction.
                if (precioConIVA > totalF)
                {
                    StockConstanteAut = true;
                    PS_PoliticasPrecios.clsDescuentos objDescuentos = new PS_PoliticasPrecios.clsDescuentosClass();
                    if (!objDescuentos.PermitirDescuento(Apartado.sCadenaConexion, ref usuario))
                    {
                        return;
                    }
                }

                // --- Obtiene los datos del artículo
                string codigo = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value.ToString();
                string unidad = (string)Convert.ToString(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c4"].Value.ToString());
                exento = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["Exento"].Value.ToString());
                precio = (decimal)Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["PCIO_VEN"].Value.ToString());

                PS_PoliticasPrecios.clsPrecios prmEngPre = new PS_PoliticasPrecios.clsPreciosClass();
                PS_PoliticasPrecios.clsArticulo prmArticulo = new PS_PoliticasPrecios.clsArticuloClass();
                bool p_ValidarCosto = PS_ArchivosTexto.ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1";
                // The price routine returns false to refuse the change; when it accepts, it
                // provides the untaxed price, the taxed price and the article cost.
                if (!prmEngPre.PrecioModificadoConImpuesto(ref Apartado.sCadenaConexion, ref usuario, ref codigo, ref unidad, ref precio, ref exento, ref totalF, ref StockConstanteAut, ref p_ValidarCosto))
                {
                    return;
                }

                decimal precioSinImpuesto = prmEngPre.PrecioSinImpuesto;
                decimal precioConImpuestos = prmEngPre.PrecioConImpuesto;
                decimal costoArticulo = prmEngPre.CostoArticulo;
                PS_Mensajes.clsMensajesClass Mensaje = new PS_Mensajes.clsMensajesClass();
                // With VALIDA_PCIO set to "1", an untaxed price below cost is refused with message
                // 904.
                if (p_ValidarCosto && precioSinImpuesto < costoArticulo)
                {
                    Mensaje.MensajePS(904, (PS_Mensajes.TipoIdiomaPacific)PS_Mensajes.TipoIdiomaPacific.enumIdioma_Espanol, "", 0, PS_Mensajes.IconosMensaje.Warning);
                    return;
                }

                //	Calculo los impuestos a aplicar
                decimal imp1 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString())) * (Imp1_Art / 100), 4);
                decimal imp2;
                if (!Convert.ToBoolean(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["Gravable"].Value.ToString()) || Imp2_Art == 0)
                {
                    imp2 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString())) * (Imp2_Art / 100), 4);
                }
                else
                {
                    imp2 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString()) + imp1) * (Imp2_Art / 100), 4);
                }

                // --- Actualiza datos en los renglones
                decimal TempImporte = Convert.ToDecimal(imp1) * Convert.ToDecimal(Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString()));
                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["IMP1_REG"].Value = TempImporte.ToString("#,##0.0000");

                TempImporte = Convert.ToDecimal(imp2) * Convert.ToDecimal(Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString()));
                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["IMP2_REG"].Value = TempImporte.ToString("#,##0.0000");

                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c3"].Value = precioConImpuestos.ToString("#,##0.0000"); // Precio con botón

                decimal TempImp = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString()) * precioConImpuestos;
                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value = TempImp.ToString("#,##0.00");  // Importe con botón

                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["PCIO_VEN"].Value = precioSinImpuesto.ToString("#,##0.0000"); // Precio sin impuestos

                // cTotFactura goes back to "0", the cell Descuento uses for the percentage.
                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["cTotFactura"].Value = "0";

                // --- Suma totales y evento para reflejarlos
                Impuesto = 0;
                Subtotal = 0;
                TOTAL = 0;
                for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
                {
                    Impuesto = Impuesto + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c3"].Value.ToString()) - Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString())));
                    Subtotal = Subtotal + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString()));
                    TOTAL = TOTAL + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c3"].Value.ToString()));
                }

                // --- Despliega totales
                this.txtSubT.Text = Subtotal.ToString("#,##0.00");
                this.txtImp.Text = Impuesto.ToString("#,##0.00");
                this.txtTotal.Text = TOTAL.ToString("#,##0.00");
                txtCodigo.Focus();
            }
        }

        private void btnDescuento_Click(object sender, EventArgs e)
        {
            if (this.dgvArticulos.Rows.Count > 0 && dgvArticulos.Rows[0].Cells["C1"].Value.ToString() != "")
            {
                Descuento();
            }
        }

        /// <summary>
        /// Applies a percentage discount to the current row. A row already marked "D" is refused.
        /// Otherwise it may ask for authorization, asks for the percentage, always checks the
        /// discount policy and the cost when configured, then rewrites the row, rebuilds the totals
        /// and marks the row "D".
        /// </summary>
        void Descuento()
        {
            // --- Creación de objetos a utilizar
            bool Autorizado;
            decimal precio, exento;
            string usuarioAutoriza = "";
            decimal porDesc, precioConImpuesto;
            int numOp;
            decimal Imp1_Art = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["IMP1_ART"].Value.ToString());
            decimal Imp2_Art = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["IMP2_ART"].Value.ToString());
            PS_FormasVB.clsFormsAutorizaciones autoriza = new PS_FormasVB.clsFormsAutorizacionesClass();
            PS_FormasVB.clsFrmPtoImporte element = new PS_FormasVB.clsFrmPtoImporteClass();
            PS_FormasVB.PSProyectos tipoPantalla = PS_FormasVB.PSProyectos.PS_PuntoDeVenta;
            PS_Mensajes.clsMensajesClass Mensaje = new PS_Mensajes.clsMensajesClass();
            // The row header is "D" once discounted and a blank after Articulo, so each row
            // accepts one discount.
            string descuento = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].HeaderCell.Value.ToString();

            if (descuento == "D")
            {
                MessageBox.Show(Mensaje.RecursosDeMensajes(1004, (PS_Mensajes.TipoIdiomaPacific)PS_Mensajes.TipoIdiomaPacific.enumIdioma_Espanol), Mensaje.RecursosDeMensajes(100, (PS_Mensajes.TipoIdiomaPacific)PS_Mensajes.TipoIdiomaPacific.enumIdioma_Espanol), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // --- Determina si se requiere autorización del usuario
            //     (sin la clave o con un valor que no es número se pide, como en el cambio de precio)
            if (!short.TryParse(PS_ArchivosTexto.ArchivosTexto.LeerArchivoINI("AUTORIZACION", "DESCUENTO", Apartado.sRutaApp + "\\Delfin.ini"), out short iDescuento) || iDescuento == 1)
            {
                // Discounts use the same authorization option as price changes.
                autoriza.MostrarPasswordAutorizacion(Apartado.sCadenaConexion, false, tipoPantalla, PS_FormasVB.PSOpcionesDeAutorizacion.PS_AutorizarCambioDePrecio);
                Autorizado = autoriza.AutorizacionExitosa;
                usuarioAutoriza = autoriza.UsuarioAutoriza;
                if (!Autorizado)
                {
                    usuarioAutoriza = "";
                    return;
                }

            }

            // --- Especifica el monto que requiere para informar sobre la solicitud realizada
            numOp = 4;
            // Option 4 asks for the percentage in ImporteTotal; 0, or NumOpcion 0, leaves the row
            // unchanged.
            element.Show(Apartado.sCadenaConexion, Convert.ToInt16(numOp), 0);
            porDesc = element.ImporteTotal;
            numOp = element.NumOpcion;

            // --- Verifica la opción solicitada
            if (numOp == 0)
            {
                usuarioAutoriza = "";
            }
            else
            {
                if (porDesc != 0)
                {
                    string usuario = Apartado.sCodUsuario;

                    // --- verificar restricción de usuario si el precio es menor a la factura
                    if (usuarioAutoriza.Length > 0)
                    {
                        usuario = usuarioAutoriza;
                    }
                    usuarioAutoriza = "";
                    PS_PoliticasPrecios.clsDescuentos objDescuentos = new PS_PoliticasPrecios.clsDescuentosClass();

                    // --- Si existe restricción al descuento, se pone en la última línea de validación para que al principio se permita modificar las líneas de precio y cantidad
                    if (!objDescuentos.PermitirDescuento(Apartado.sCadenaConexion, ref usuario))
                    {
                        return;
                    }

                    // --- Obtiene los datos del artículo
                    string codigo = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value.ToString();
                    string unidad = (string)Convert.ToString(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c4"].Value.ToString());
                    exento = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["Exento"].Value.ToString());
                    precio = (decimal)Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["PCIO_VEN"].Value.ToString());

                    PS_PoliticasPrecios.clsPrecios prmEngPre = new PS_PoliticasPrecios.clsPreciosClass();
                    bool p_ValidarCosto = PS_ArchivosTexto.ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1";
                    // The discounted prices and the cost are read from the properties of prmEngPre
                    // after this call.
                    prmEngPre.PrecioDescuentoConImpuesto(ref Apartado.sCadenaConexion, ref codigo, ref unidad, ref precio, ref exento, ref porDesc, ref p_ValidarCosto);

                    precio = prmEngPre.PrecioSinImpuesto;
                    precioConImpuesto = prmEngPre.PrecioConImpuesto;
                    decimal costoArticulo = prmEngPre.CostoArticulo;
                    if (p_ValidarCosto && precio < costoArticulo)
                    {
                        Mensaje.MensajePS(904, (PS_Mensajes.TipoIdiomaPacific)PS_Mensajes.TipoIdiomaPacific.enumIdioma_Espanol, "", 0, PS_Mensajes.IconosMensaje.Warning);
                        return;
                    }

                    //	Calculo los impuestos a aplicar
                    decimal imp1 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString())) * (Imp1_Art / 100), 4);
                    decimal imp2;
                    if (!Convert.ToBoolean(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["Gravable"].Value.ToString()) || Imp2_Art == 0)
                    {
                        imp2 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString())) * (Imp2_Art / 100), 4);
                    }
                    else
                    {
                        imp2 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString()) + imp1) * (Imp2_Art / 100), 4);
                    }

                    //	Actualiza datos en los renglones
                    decimal tempImp1 = (decimal)imp1;
                    decimal tempImp1Art = tempImp1 * Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString());

                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["IMP1_REG"].Value = tempImp1Art.ToString("#,##0.0000");
                    decimal tempImp2 = (decimal)imp2;
                    decimal tempImp2Art = tempImp2 * Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString());

                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["IMP2_REG"].Value = tempImp2Art.ToString("#,##0.0000");

                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c3"].Value = precioConImpuesto.ToString("#,##0.0000"); // Precio con botón

                    decimal importe = Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString()) * precioConImpuesto;
                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value = importe.ToString("#,##0.00");  // Importe con botón

                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["PCIO_VEN"].Value = precio.ToString("#,##0.0000"); // Precio sin impuestos

                    // The percentage is kept in cTotFactura, for example "10", and GuardaRenAbono
                    // reads it from this cell when the layaway is saved.
                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["cTotFactura"].Value = porDesc.ToString();

                    // --- Suma totales y evento para reflejarlos
                    Impuesto = 0;
                    Subtotal = 0;
                    TOTAL = 0;
                    for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
                    {
                        Impuesto = Impuesto + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c3"].Value.ToString()) - Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString())));
                        Subtotal = Subtotal + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString()));
                        TOTAL = TOTAL + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c3"].Value.ToString()));
                    }
                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].HeaderCell.Value = "D";

                    // --- Despliega totales
                    this.txtSubT.Text = Subtotal.ToString("#,##0.00");
                    this.txtImp.Text = Impuesto.ToString("#,##0.00");
                    this.txtTotal.Text = TOTAL.ToString("#,##0.00");
                    txtCodigo.Focus();
                }
            }
        }

        /// <summary>
        /// Applies a target price with taxes to one row without dialogs or authorization;
        /// DespliegaAbono uses it to restore stored prices. usuarioAutoriza is always empty here,
        /// so the price routine runs as the logged-in user with StockConstanteAut false.
        /// </summary>
        void CambiarPrecio1(decimal cTotFactura, int renglon)
        {
            // --- Creación de objetos a utilizar
            decimal precio, exento, precioConIVA;
            string usuarioAutoriza = "";
            decimal Imp1_Art = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["IMP1_ART"].Value.ToString());
            decimal Imp2_Art = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["IMP2_ART"].Value.ToString());
            PS_FormasVB.clsFormsAutorizaciones autoriza = new PS_FormasVB.clsFormsAutorizacionesClass();
            PS_FormasVB.clsFrmPtoImporte element = new PS_FormasVB.clsFrmPtoImporteClass();

            precioConIVA = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c3"].Value);
            string usuario = Apartado.sCodUsuario;
            if (usuarioAutoriza.Length > 0)
            {
                usuario = usuarioAutoriza;
            }
            usuarioAutoriza = "";

            // --- verificar restricción de usuario si el precio es menor a la factura
            bool StockConstanteAut = false;

            // --- Obtiene los datos del artículo
            string codigo = this.dgvArticulos.Rows[renglon].Cells["c6"].Value.ToString();
            string unidad = (string)Convert.ToString(this.dgvArticulos.Rows[renglon].Cells["c4"].Value.ToString());
            exento = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["Exento"].Value.ToString());
            precio = (decimal)Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["PCIO_VEN"].Value.ToString());

            PS_PoliticasPrecios.clsPrecios prmEngPre = new PS_PoliticasPrecios.clsPreciosClass();
            bool p_ValidarCosto = PS_ArchivosTexto.ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1";
            // A refused price leaves the row as DespliegaAbono built it.
            if (!prmEngPre.PrecioModificadoConImpuesto(ref Apartado.sCadenaConexion, ref usuario, ref codigo, ref unidad, ref precio, ref exento, ref cTotFactura, ref StockConstanteAut, ref p_ValidarCosto))
            {
                return;
            }

            decimal precioSinImpuesto = prmEngPre.PrecioSinImpuesto;
            decimal precioConImpuestos = prmEngPre.PrecioConImpuesto;
            decimal costoArticulo = prmEngPre.CostoArticulo;
            PS_Mensajes.clsMensajesClass Mensaje = new PS_Mensajes.clsMensajesClass();
            if (p_ValidarCosto && precioSinImpuesto < costoArticulo)
            {
                Mensaje.MensajePS(904, (PS_Mensajes.TipoIdiomaPacific)PS_Mensajes.TipoIdiomaPacific.enumIdioma_Espanol, "", 0, PS_Mensajes.IconosMensaje.Warning);
                return;
            }

            //	Calculo los impuestos a aplicar
            decimal imp1 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString())) * (Imp1_Art / 100), 4);
            decimal imp2;
            if (!Convert.ToBoolean(this.dgvArticulos.Rows[renglon].Cells["Gravable"].Value.ToString()) || Imp2_Art == 0)
            {
                imp2 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString())) * (Imp2_Art / 100), 4);
            }
            else
            {
                imp2 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString()) + imp1) * (Imp2_Art / 100), 4);
            }
            // --- Actualiza datos en los renglones
            decimal TempImporte = Convert.ToDecimal(imp1) * Convert.ToDecimal(Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString()));
            this.dgvArticulos.Rows[renglon].Cells["IMP1_REG"].Value = TempImporte.ToString("#,##0.0000");

            TempImporte = Convert.ToDecimal(imp2) * Convert.ToDecimal(Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString()));
            this.dgvArticulos.Rows[renglon].Cells["IMP2_REG"].Value = TempImporte.ToString("#,##0.0000");

            decimal TempImp = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString()) * precioConImpuestos;

            // Only PCIO_VEN and the line taxes change; c3 and c5 keep the values DespliegaAbono
            // rebuilt from the stored line.
            this.dgvArticulos.Rows[renglon].Cells["PCIO_VEN"].Value = precioSinImpuesto.ToString("#,##0.0000"); // Precio sin impuestos

            this.dgvArticulos.Rows[renglon].Cells["cTotFactura"].Value = "0";

            // --- Suma totales y evento para reflejarlos
            Impuesto = 0;
            Subtotal = 0;
            TOTAL = 0;
            for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
            {
                Impuesto = Impuesto + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c3"].Value.ToString()) - Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString())));
                Subtotal = Subtotal + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString()));
                TOTAL = TOTAL + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c3"].Value.ToString()));
            }

            // --- Despliega totales
            this.txtSubT.Text = Subtotal.ToString("#,##0.00");
            this.txtImp.Text = Impuesto.ToString("#,##0.00");
            this.txtTotal.Text = TOTAL.ToString("#,##0.00");
        }

        /// <summary>
        /// Applies a stored discount percentage to one row without dialogs or policy checks, for
        /// DespliegaAbono. cTotFactura is the percentage here, not a price, and it is written back
        /// to the row's cTotFactura cell.
        /// </summary>
        void Descuento1(decimal cTotFactura, int renglon)
        {
            // --- Creación de objetos a utilizar
            decimal precio, exento;
            decimal precioConImpuesto;
            decimal Imp1_Art = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["IMP1_ART"].Value.ToString());
            decimal Imp2_Art = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["IMP2_ART"].Value.ToString());
            PS_FormasVB.clsFormsAutorizaciones autoriza = new PS_FormasVB.clsFormsAutorizacionesClass();
            PS_FormasVB.clsFrmPtoImporte element = new PS_FormasVB.clsFrmPtoImporteClass();
            PS_Mensajes.clsMensajesClass Mensaje = new PS_Mensajes.clsMensajesClass();

            // --- Obtiene los datos del artículo
            string codigo = this.dgvArticulos.Rows[renglon].Cells["c6"].Value.ToString();
            string unidad = (string)Convert.ToString(this.dgvArticulos.Rows[renglon].Cells["c4"].Value.ToString());
            exento = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["Exento"].Value.ToString());
            // --- PCIO_VEN es el guardado, ya con el descuento: se parte del precio antes de él (con 100 % queda en 0 de todos modos)
            precio = (decimal)Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["PCIO_VEN"].Value.ToString()) * 100 / (cTotFactura == 100 ? 100 : 100 - cTotFactura);

            PS_PoliticasPrecios.clsPrecios prmEngPre = new PS_PoliticasPrecios.clsPreciosClass();
            bool p_ValidarCosto = PS_ArchivosTexto.ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1";
            prmEngPre.PrecioDescuentoConImpuesto(ref Apartado.sCadenaConexion, ref codigo, ref unidad, ref precio, ref exento, ref cTotFactura, ref p_ValidarCosto);

            precio = prmEngPre.PrecioSinImpuesto;
            precioConImpuesto = prmEngPre.PrecioConImpuesto;
            decimal costoArticulo = prmEngPre.CostoArticulo;
            if (p_ValidarCosto && precio < costoArticulo)
            {
                Mensaje.MensajePS(904, (PS_Mensajes.TipoIdiomaPacific)PS_Mensajes.TipoIdiomaPacific.enumIdioma_Espanol, "", 0, PS_Mensajes.IconosMensaje.Warning);
                return;
            }

            //	Calculo los impuestos a aplicar
            decimal imp1 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString())) * (Imp1_Art / 100), 4);
            decimal imp2;
            if (!Convert.ToBoolean(this.dgvArticulos.Rows[renglon].Cells["Gravable"].Value.ToString()) || Imp2_Art == 0)
            {
                imp2 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString())) * (Imp2_Art / 100), 4);
            }
            else
            {
                imp2 = Math.Round((prmEngPre.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString()) + imp1) * (Imp2_Art / 100), 4);
            }

            //	Actualiza datos en los renglones
            decimal tempImp1 = (decimal)imp1;
            decimal tempImp1Art = tempImp1 * Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString());

            this.dgvArticulos.Rows[renglon].Cells["IMP1_REG"].Value = tempImp1Art.ToString("#,##0.0000");
            decimal tempImp2 = (decimal)imp2;
            decimal tempImp2Art = tempImp2 * Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString());

            this.dgvArticulos.Rows[renglon].Cells["IMP2_REG"].Value = tempImp2Art.ToString("#,##0.0000");

            this.dgvArticulos.Rows[renglon].Cells["c3"].Value = precioConImpuesto.ToString("#,##0.0000"); // Precio con botón

            decimal importe = Convert.ToDecimal(this.dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString()) * precioConImpuesto;
            this.dgvArticulos.Rows[renglon].Cells["c5"].Value = importe.ToString("#,##0.00");  // Importe con botón

            this.dgvArticulos.Rows[renglon].Cells["PCIO_VEN"].Value = precio.ToString("#,##0.0000"); // Precio sin impuestos

            this.dgvArticulos.Rows[renglon].Cells["cTotFactura"].Value = cTotFactura.ToString();

            // --- Suma totales y evento para reflejarlos
            Impuesto = 0;
            Subtotal = 0;
            TOTAL = 0;
            for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
            {
                Impuesto = Impuesto + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c3"].Value.ToString()) - Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString())));
                Subtotal = Subtotal + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value.ToString()));
                TOTAL = TOTAL + (Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * Convert.ToDecimal(this.dgvArticulos.Rows[i].Cells["c3"].Value.ToString()));
            }

            // The "D" mark makes the interactive Descuento refuse a second discount on this row.
            this.dgvArticulos.Rows[renglon].HeaderCell.Value = "D";
            // TOTAL − Impuesto equals the sum of quantity × PCIO_VEN, so this gives the same
            // subtotal the loop produced.
            Subtotal = TOTAL - Impuesto;
            this.txtSubT.Text = Subtotal.ToString("#,##0.00");
            this.txtImp.Text = Impuesto.ToString("#,##0.00");
            this.txtTotal.Text = TOTAL.ToString("#,##0.00");
        }
    }
}
