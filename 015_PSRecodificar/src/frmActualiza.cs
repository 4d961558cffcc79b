/*
 * Renames an article code across the database. The user enters or picks the current code, checks
 * it with ValidaCodigo, types a new code and confirms. Validaciones then checks that no till is in
 * use and that the new code appears in none of the code tables. Only after every check passes does
 * CambiaMysql run one UPDATE for each table/column pair that CargaTabla put in `tablas` on Load,
 * then one more on an optional external consulting-room database. The static fields `sCodActual`
 * and `dialogResult` carry values back from the search and confirmation dialogs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PS_Conexiones;
using PS_VariablesGlobales;

namespace PS_Recodificar
{
    public partial class frmActualiza : Form
    {
        public DataTable Montos = new DataTable();
        public frmActualiza()
        {
            InitializeComponent();
            // With KeyPreview on, the form's KeyDown sees F7, F10 and Esc before the focused
            // control, so the shortcuts work from inside the text boxes too.
            this.KeyPreview = true;
        }

        private void frmActualiza_Load(object sender, EventArgs e)
        {
            // `tablas` must be filled before any save, because CambiaMysql walks its rows and
            // would hit a null table if Load had not run.
            CargaTabla();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // objeto conexion
            System.Data.Common.DbConnection Conexion = null;

            // A new connection is opened on each search and closed at the end of this handler.
            Conexion = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            // Leaves out the four special codes that ValidaCodigo also rejects, so the search
            // cannot offer a code that will fail validation.
            string sSQL = "SELECT COD1_ART AS Código, DES1_ART AS Descripción FROM tblCatArticulos WHERE COD1_ART NOT IN('VTADIA', 'DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT') ORDER BY COD1_ART;";
            FrmBusqueda obj = new FrmBusqueda(sSQL, Conexion);
            // The dialog is modal, so the next line runs only after it closes. `sCodActual` is
            // public static, so code outside this form can set it before that read.
            obj.ShowDialog();
            txtCodActual.Text = sCodActual;
            // Fills the description label straight away. ValidaCodigo later sets it again from its
            // own query.
            lblDescrip.Text = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='" + Escapa(sCodActual) + "';");
            Conexion.Close();
        }
        private void btnGrabar_Click(object sender, EventArgs e)
        {
            // Both codes are required. Each text box is limited to 20 characters by its MaxLength.
            if (txtCodActual.Text!="" && txtCodigoNuevo.Text!="")
            {
                // Validates only the current code here. The checks on the new code run later, in
                // Validaciones, after the user confirms.
                if (ValidaCodigo())
                {
                    try
                    {
                        frmMensaje msg = new frmMensaje();
                        // The confirmation form is modal. Its answer is read from the public
                        // static `dialogResult`, not from the return value of ShowDialog.
                        msg.ShowDialog();

                        // Yes goes on to the checks and the update, No returns focus to the
                        // current-code box, and any other value does nothing.
                        if (dialogResult == DialogResult.Yes)
                        {
                            Validaciones();
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            txtCodActual.Focus();
                        }
                    }
                    catch
                    {
                        // This catch also covers exceptions thrown from inside Validaciones and
                        // CambiaMysql, so a failure partway through the UPDATE loop lands here.
                        MessageBox.Show("Error en el proceso, favor de restaurar la base de datos.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show("Falta capturar los códigos", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            // Resets the shared global state before closing. Closing with Esc through
            // frmActualiza_KeyDown skips this call.
            Globales.InicializarVariables();
            this.Close();
        }
        public static string sCodActual;
        public static DialogResult dialogResult;

        /// <summary>
        /// Holds one row per (table, column) pair whose value holds an article code. The same table
        /// can appear several times with different columns, and each row becomes its own UPDATE.
        /// </summary>
        private DataTable tablas;

        private void CargaTabla()
        {

            // Rebuilt from scratch on every call, so calling it again gives the same rows with no
            // duplicates.
            tablas = new DataTable();
            tablas.Columns.Add("tabla", typeof(string));
            tablas.Columns.Add("campo", typeof(string));

            //tablas
            tablas.Rows.Add("tblAdicionalCapas", "COD1_ART");
            tablas.Rows.Add("tblCostos", "COD1_ART");
            tablas.Rows.Add("tblPromedios", "COD1_ART");
            tablas.Rows.Add("tblRenAlmacen", "COD1_ART");
            tablas.Rows.Add("tblRenInvFisico", "COD1_ART");
            tablas.Rows.Add("tblComandas", "COD1_ART");
            tablas.Rows.Add("tblRenMesas", "COD1_ART");
            tablas.Rows.Add("tblModifComanda", "COD1_ART");
            tablas.Rows.Add("tblModifComanda", "INGREDIENTE");
            tablas.Rows.Add("tblBitacoraPV", "CODART_PV");
            tablas.Rows.Add("tblBitacoraComanda", "COD1_ART");
            tablas.Rows.Add("tblApartadosRen", "COD1_ART");
            tablas.Rows.Add("tblCargas", "COD1_ART");
            tablas.Rows.Add("tblFacturasRen", "COD1_ART");
            tablas.Rows.Add("tblFEDescripciones", "COD_ART");
            tablas.Rows.Add("tblPedimentosVtas", "COD1_ART");
            tablas.Rows.Add("tblRenDevolucion", "COD1_ART");
            tablas.Rows.Add("tblRenDevolucion", "SUS1_ART");
            tablas.Rows.Add("tblRenPedidos", "COD1_ART");
            tablas.Rows.Add("tblRenVentas", "COD1_ART");
            tablas.Rows.Add("tblVentaEnEspera", "COD1_ART");
            //compras
            tablas.Rows.Add("tblComprasRen", "COD1_ART");
            tablas.Rows.Add("tblCotizacionesRen", "COD1_ART");
            tablas.Rows.Add("tblDevolucionRen", "COD1_ART");
            tablas.Rows.Add("tblDifRecepcion", "COD_ART");
            tablas.Rows.Add("tblOCOMRen", "COD1_ART");
            tablas.Rows.Add("tblPrevioCompraRen", "COD1_ART");
            tablas.Rows.Add("tblRequisicionesRen", "COD1_ART");
            //Artículos
            tablas.Rows.Add("tblCatArticulos", "COD1_ART");
            tablas.Rows.Add("tblCodArticuloExtra", "COD_ART");
            tablas.Rows.Add("tblEncPaquetes", "COD1_PAQ");
            tablas.Rows.Add("tblRenPaquetes", "COD1_PAQ");
            tablas.Rows.Add("tblRenPaquetes", "COD1_ART");
            tablas.Rows.Add("tblArtiProveedor", "COD1_ART");
            tablas.Rows.Add("tblArtRestringe", "COD1_ART");
            tablas.Rows.Add("tblArtTiposAlmacen", "COD1_ART");
            tablas.Rows.Add("tblExiPorAlmacen", "COD1_ART");
            tablas.Rows.Add("tblGpoArticulos", "COD1_ART");
            tablas.Rows.Add("tblGruposPVRen", "COD1_ART");
            tablas.Rows.Add("tblIntercambiables", "COD_PAQ");
            tablas.Rows.Add("tblIntercambiables", "COD_INT");
            tablas.Rows.Add("tblIntercambiables", "COD_ART");
            tablas.Rows.Add("tblListasSeleccionables", "COD_ART");
            tablas.Rows.Add("tblModificadores", "COD_PAQ");
            tablas.Rows.Add("tblModificadores", "COD_ART");
            tablas.Rows.Add("tblPrecios", "COD1_ART");
            tablas.Rows.Add("tblSegmentables", "COD_ART");
            tablas.Rows.Add("tblSegmentables", "COD_SEG");
            tablas.Rows.Add("tblUbicaciones", "COD_ART");
            tablas.Rows.Add("tblUndCosPreArt", "COD1_ART");
            tablas.Rows.Add("tblArtCliente", "COD1_ART");
            //ventas en línea
            tablas.Rows.Add("tblListaDeOfertas", "COD1_ART");
            tablas.Rows.Add("tblPrecVolum", "COD1_ART");
            // tienda virtual
            tablas.Rows.Add("tblGpoKioscoRen", "COD_ART");
            // tblUndCosPreArt is listed a second time here with COD_BARRAS. Because of this, a
            // barcode equal to the old code is also renamed, not only the COD1_ART column.
            tablas.Rows.Add("tblUndCosPreArt", "COD_BARRAS");

            // The start and end columns of offer ranges are listed separately. A range that begins
            // or ends at the old code is moved to the new code.
            tablas.Rows.Add("tblOfertas", "ART_INI");
            tablas.Rows.Add("tblOfertas", "ART_FIN");

            tablas.Rows.Add("tblPagoRestringe", "COD_ART");
        }
        /// <summary>
        /// Runs the checks in a fixed order and stops at the first one that fails, closing the
        /// connection before each return. Only when every check passes does it call CambiaMysql on
        /// the same open connection.
        /// </summary>
        private void Validaciones()
        {
            System.Data.Common.DbConnection Conexion = null;

            Conexion = Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD, PS_VariablesGlobales.Globales.bytManejadorBD);
            string sSQL = ""; bool bDatos=false;
            //Caja en Uso
            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT COD_CAJ FROM tblCajas WHERE USO_CAJ<>0;");
            // The right-hand test adds nothing once the string equals "", so only an empty result
            // sets bDatos. Any other result, null included, leaves it false and stops the process.
            if (sSQL == "" && sSQL != null)
                bDatos = true; 

            if (bDatos == false)
            {
                MessageBox.Show("Se encuentra caja en uso, no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }
            // buscar que no exista el código a capturar
            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT COD1_ART FROM tblCatArticulos WHERE COD1_ART='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;


            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe en el catálogo de artículos, no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }
            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT COD_ART FROM tblCodArticuloExtra WHERE COD_ART='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe en tabla de códigos extra, no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }
            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT CODART_EXTRA FROM tblCodArticuloExtra WHERE CODART_EXTRA='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe como código adicional, no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }

            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT COD_BARRAS FROM tblUndCosPreArt WHERE COD_BARRAS='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe como código por unidad, no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }

            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT ART_CLI FROM tblArtCliente WHERE ART_CLI='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe como código de artículo dado por un cliente, no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }
            //Un código puede estar asignado a varios código de proveedor
            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT ART_PROV FROM tblArtiProveedor WHERE ART_PROV='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe como código asignado por el proveedor , no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }
            //artículos que falta capturar
            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT COD_ART FROM tblArtNoEncontrado WHERE COD_ART='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe entre los artículos pendientes de agregar (consulte Herramientas - Artículos no encontrados en Punto de Venta), no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }

            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT CLAVE_TA FROM tblMontosTA WHERE CLAVE_TA='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe para tiempo aire electrónico, no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }
            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT ART_INI FROM tblOfertas WHERE ART_INI='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe como inicio de rango de una oferta , no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Conexion.Close();
                return;
            }
            sSQL = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT ART_FIN FROM tblOfertas WHERE ART_FIN='" + Escapa(txtCodigoNuevo.Text) + "'");
            if (sSQL == "" && sSQL != null)
                bDatos = false;
            else
                bDatos = true;

            if (bDatos == true)
            {
                // A hit on ART_FIN stops the process with a message. When there is no hit, the
                // else branch runs the rename.
                MessageBox.Show("El código " + txtCodigoNuevo.Text + " existe como inicio o fin de rango de una oferta, no es posible continuar.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Runs only after every check above found the new code free.
                CambiaMysql(Conexion);
                MessageBox.Show("Recodificación completada", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Conexion.Close();
        }

        private void CambiaMysql(System.Data.Common.DbConnection conexionDB)
        {
            Barra.Value = 0;
            Barra.Step = 1;
            Barra.Maximum = tablas.Rows.Count + 1;
            string sCodigo = "";
            foreach (DataRow row in tablas.Rows)
            {
                // The table and column names come from `tablas` and are put into the SQL
                // unescaped. Both code values go through Escapa. Rows that hold the old code are
                // set to the new one, and rows that do not match are left as they are.
                sCodigo = "UPDATE "+row["tabla"].ToString()+" SET "+row["campo"].ToString()+"= '"+ Escapa(txtCodigoNuevo.Text) + "' WHERE "+ row["campo"].ToString() + "= '" + Escapa(txtCodActual.Text) + "'";
                // Each statement runs on its own in list order. An exception on one row stops the
                // loop, leaving the rows before it already updated.
                Conexiones.EjecutaSentencia(conexionDB, sCodigo);
                Barra.PerformStep();
            }
            
            //tabla externa del consultorio
            if (Globales.sConexionConsultorio != "" && Globales.sConexionConsultorio != null)
            {
                System.Data.Common.DbConnection ConexionC = null;
                ConexionC = Conexiones.Conexion(PS_VariablesGlobales.Globales.sConexionConsultorio);
                sCodigo = "UPDATE tblHistorialRecetas SET Cod_Art= '" + Escapa(txtCodigoNuevo.Text) + "' WHERE Cod_Art= '" + Escapa(txtCodActual.Text) + "'";
                Conexiones.EjecutaSentencia(ConexionC, sCodigo);
                ConexionC.Close();
            }
            // Runs whether or not the external update took place, so the bar always ends at its
            // Maximum.
            Barra.PerformStep();
        }

        private void frmActualiza_KeyDown(object sender, KeyEventArgs e)
        {
            // Calls the button handlers directly, so a shortcut goes through the same path and
            // checks as a click.
            if (e.KeyCode == Keys.F7)
                btnBuscar_Click(sender, e);

            if (e.KeyCode == Keys.F10)
                btnGrabar_Click(sender, e);

            // Closes without calling Globales.InicializarVariables, unlike btnSalir_Click.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Returns true only when the current code is not a time-air key and is in the catalog
        /// outside the four special codes. It also updates lblDescrip: the description on success,
        /// empty otherwise.
        /// </summary>
        private bool ValidaCodigo()
        {
            string sCod = "", sDes = "";string sMonto = "";
            System.Data.Common.DbConnection myConnectionLocal = null;
            myConnectionLocal = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            sCod = Conexiones.DevuelveValorConSentencia(myConnectionLocal, "SELECT COD1_ART FROM tblCatArticulos WHERE COD1_ART='" + Escapa(txtCodActual.Text) + "' AND COD1_ART NOT IN('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT')");
            sMonto = Conexiones.DevuelveValorConSentencia(myConnectionLocal, "SELECT CLAVE_TA FROM tblMontosTA WHERE CLAVE_TA='" + Escapa(txtCodActual.Text) + "'");
            sDes = Conexiones.DevuelveValorConSentencia(myConnectionLocal, "SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='" + Escapa(txtCodActual.Text) + "' AND COD1_ART NOT IN('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT')");
            // The connection is closed before the results are checked, because all three values
            // are already read.
            myConnectionLocal.Close();

            // The time-air check comes first. A code found in tblMontosTA is rejected even if it
            // is also in the catalog.
            if (sMonto == "")
            {
                // The catalog lookup shares the special-code filter with the description query, so
                // sDes is empty whenever sCod is.
                if (sCod!="" && sCod!= null)
                {
                    lblDescrip.Text = sDes;
                    return true;
                }
                else
                {
                    lblDescrip.Text = "";
                    MessageBox.Show("El artículo no existe", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            else
            {
                lblDescrip.Text = "";
                MessageBox.Show("El código pertenece a tiempo aire electrónico", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        private void txtCodActual_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter only validates and shows the result in the label or a message. The true/false
            // result is not used here.
            if (e.KeyCode == Keys.Return)
                ValidaCodigo();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL literal. For example, A'1
        /// becomes A''1. A null input comes back as null.
        /// </summary>
        private static string Escapa(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
