/*
 * A Windows Forms catalog screen for customer records, working through the shared connection
 * passed to its constructor. Navigation buttons, a typed code or a search dialog pick a customer,
 * and AC_DespliegaDatos fills the controls. The combo handlers turn each selected item into a
 * lookup code and keep it in a field. Saving through AC_Guardar passes those cached codes rather
 * than the combo text, so a combo must have raised SelectedIndexChanged before a save for its code
 * to be current. Delete and clear go through AC_Borrar and AC_Limpiar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using EvsaNor;

namespace BribeVio
{
    public partial class FrmAC005Clientes : Form
    {
        #region Declaración de variables

        /// <summary>
        /// Connection received in the constructor and passed to every query and helper call; this
        /// form never opens or closes it.
        /// </summary>
        internal System.Data.Common.DbConnection conexion;
        /// <summary>
        /// Zero-based record position used only by the arrow buttons; it stays between 0 and the
        /// total row count minus 2.
        /// </summary>
        internal int contador;
        /// <summary>
        /// The six fields from here on hold lookup codes, not display text, written by the matching
        /// SelectedIndexChanged handler and read only when saving.
        /// </summary>
        internal string ciudad;
        internal string estado;
        internal string pais;
        internal string ruta;
        internal string estatus;
        internal string listaPrecios;
        #endregion

        #region Constructor
        /// <summary>
        /// Método constructor de la clase
        /// </summary>
        public FrmAC005Clientes(System.Data.Common.DbConnection conexion)
        {
            InitializeComponent();
            // Lets the form's KeyDown handler see function keys and Escape before the focused
            // control does, so the shortcuts work from any field.
            KeyPreview = true;
            this.conexion = conexion;
        }
        #endregion

        #region Métodos
        private void FrmAC005Clientes_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form, but the switch below still runs for the same key event.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            switch (e.KeyCode)
            {
                case Keys.F2:
                    // F2 does the same clearing as btnNuevo_Click, except that it does not
                    // re-enable txtCodigo.
                    AC_Limpiar.LimpiarFrmAC005Clientes(txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, cmbRuta, txtmail, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles);
                    break;
                case Keys.F3:
                    // F3 deletes whatever code is in txtCodigo, with no confirmation in this
                    // handler, then clears the screen.
                    AC_Borrar.EliminaClientes(txtCodigo.Text, conexion);
                    AC_Limpiar.LimpiarFrmAC005Clientes(txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, cmbRuta, txtmail, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles);
                    break;
                case Keys.F10:
                    // F10 saves straight away, without the required-field and 18-character CURP
                    // checks of btnGrabar_Click, and leaves the values on screen instead of
                    // clearing them.
                    AC_Guardar.GuardaFrmAC005Clientes(txtCodigo.Text, txtNombre.Text, txtCalleNumero.Text, txtColonia.Text, txtCodigoPostal.Text, listaPrecios, ciudad, estado, pais, txtTelefono1.Text, txtTelefono2.Text, txtTelefono3.Text, txtRFC.Text, txtCURP.Text, txtGrupo.Text, ruta, txtmail.Text, txtLimiteCredito.Text, txtPlazoPago.Text, dtpFechaIngreso.Value, dtpFechaUltimoPago.Value, dtpFechaUltimaVenta.Value, txtPorcentajeDescuento.Text, estatus, txtSaldoActual.Text, txtPuntosAcumulados.Text, txtPuntosConsumidos.Text, txtPuntosDisponibles.Text, conexion, txtRazonSocial.Text, txtNumEx.Text, txtNumInt.Text);
                    txtCodigo.Enabled = true;
                    break;
            }


            if (e.KeyCode == Keys.F6)
            {
                // The search dialog stores the user's pick in the static
                // FrmAC035Busqueda.codigoBuscado, which is read as soon as the call returns.
                ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_CLI AS Código, NOM_CLI AS Nombre FROM tblCatClientes WHERE COD_CLI <> 'PUBLIC'", false, conexion);
                txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                if (txtCodigo.Text != "")
                {
                    txtCodigo.Enabled = true;
                    // Putting focus on txtCodigo and then moving it away raises txtCodigo's Leave
                    // event, and txtCodigo_Leave is what loads the chosen customer.
                    txtCodigo.Focus();
                    txtCodigo.Enabled = false;
                    txtNombre.Focus();
                }
            }
        }

        private void FrmAC005Clientes_Load(object sender, EventArgs e)
        {
            // Fills the seven combos, including the hidden payment-method one, whose item order
            // the SelectedIndexChanged handlers rely on.
            ConstruirForms.cargaFrmAccederDependenciaClientes(cmbFormaPago,  cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, cmbRuta, cmbEstatus, conexion);
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Same search as F6, but txtCodigo stays enabled until the Leave handler disables it
            // after loading.
            ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_CLI AS Código, NOM_CLI AS Nombre FROM tblCatClientes WHERE COD_CLI <> 'PUBLIC'", false, conexion);
            txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
            if (txtCodigo.Text != "")
            {
                txtCodigo.Enabled = true;
                txtCodigo.Focus();
                // Moving focus off txtCodigo raises its Leave event, which loads the record.
                txtNombre.Focus();
            }
        }

        private void btnDerecha_Click(object sender, EventArgs e)
        {
            // The count covers the whole table, with no filter on the 'PUBLIC' code.
            int cuentaRegistro = System.Convert.ToInt32(ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatClientes", conexion));
            // Wraps to the first record after position count minus 2. Example with 5 rows:
            // contador 2 becomes 3, and from 3 the test 3 + 1 == 4 holds, so it returns to 0. An
            // empty code box also restarts at 0.
            if (contador + 1 == cuentaRegistro - 1 || txtCodigo.Text.Length == 0)
            {
                contador = 0;
            }
            else
            {
                contador++;
            }
            // Here the first argument is the table's total row count, whereas the code lookups
            // pass the number of rows matching a code.
            AC_DespliegaDatos.DespliegaFrmAC005Clientes(cuentaRegistro, txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, txtmail, cmbRuta, contador, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles, conexion, txtRazonSocial, txtNumEx, txtNumInt);
            txtNombre.Focus();
        }

        private void btnIzquierda_Click(object sender, EventArgs e)
        {
            int cuentaRegistro = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatClientes", conexion);
            // From the first record, or with no code loaded, it jumps to the last position, count
            // minus 2. This matches the upper limit in btnDerecha_Click, so the two buttons step
            // through the same range.
            if (contador == 0 || txtCodigo.Text.Length == 0)
            {
                // This repeats the COUNT(*) query instead of reusing cuentaRegistro.
                contador = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatClientes", conexion) - 2;
            }
            else
            {
                contador--;
            }
            AC_DespliegaDatos.DespliegaFrmAC005Clientes(cuentaRegistro, txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, txtmail, cmbRuta, contador, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles, conexion, txtRazonSocial, txtNumEx, txtNumInt);
            txtNombre.Focus();
        }

        private void txtCodigo_Leave(object sender, EventArgs e)
        {
            // Doubling any single quote keeps a typed code inside the SQL string literal. The
            // result is the number of rows with exactly this code.
            int cuentaRegistro = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatClientes WHERE COD_CLI = '" + txtCodigo.Text.Replace("'", "''") + "'", conexion);
            // The position comes from the code's place in the list that leaves out 'PUBLIC', the
            // same list the search dialog shows.
            int posicion = ComponentesNetGeneral.ObtienePosicionEnTabla(ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CLI FROM tblCatClientes WHERE COD_CLI <> 'PUBLIC'", conexion), "COD_CLI", txtCodigo.Text);
            AC_DespliegaDatos.DespliegaFrmAC005Clientes(cuentaRegistro, txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, txtmail, cmbRuta, posicion, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles, conexion, txtRazonSocial, txtNumEx, txtNumInt);
            // The key field is locked once a record is shown; btnNuevo_Click, a successful save or
            // F10 unlock it again.
            txtCodigo.Enabled = false;
        }

        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same lookup as leaving the field, so the record loads without
                // tabbing out.
                int cuentaRegistro = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatClientes WHERE COD_CLI = '" + txtCodigo.Text.Replace("'", "''") + "'", conexion);
                int posicion = ComponentesNetGeneral.ObtienePosicionEnTabla(ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CLI FROM tblCatClientes WHERE COD_CLI <> 'PUBLIC'", conexion), "COD_CLI", txtCodigo.Text);
                AC_DespliegaDatos.DespliegaFrmAC005Clientes(cuentaRegistro, txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, txtmail, cmbRuta, posicion, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles, conexion, txtRazonSocial, txtNumEx, txtNumInt);
                txtNombre.Focus();
                // Disabling txtCodigo after focus has already moved to txtNombre locks the key
                // field.
                txtCodigo.Enabled = false;
            }
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            AC_Limpiar.LimpiarFrmAC005Clientes(txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, cmbRuta, txtmail, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles);
            // The clear leaves the cached lookup codes as they were; a combo's code changes only
            // when its SelectedIndexChanged handler runs.
            txtCodigo.Enabled = true;
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            // Code, commercial name, street, colonia and RFC must all be filled in; other fields
            // may be empty.
            if (txtCodigo.Text != "" && txtNombre.Text != "" && txtCalleNumero.Text != "" && txtColonia.Text != "" && txtRFC.Text != "")
            {
                // txtCURP's MaxLength is 18, so this check only rejects shorter values, for
                // example one with 17 characters.
                if (txtCURP.Text.Length == 18)
                {
                    // City, state, country, price list, route and status are sent as the codes
                    // cached in the fields, not as the combo text.
                    AC_Guardar.GuardaFrmAC005Clientes(txtCodigo.Text, txtNombre.Text, txtCalleNumero.Text, txtColonia.Text, txtCodigoPostal.Text, listaPrecios, ciudad, estado, pais, txtTelefono1.Text, txtTelefono2.Text, txtTelefono3.Text, txtRFC.Text, txtCURP.Text, txtGrupo.Text, ruta, txtmail.Text, txtLimiteCredito.Text, txtPlazoPago.Text, dtpFechaIngreso.Value, dtpFechaUltimoPago.Value, dtpFechaUltimaVenta.Value, txtPorcentajeDescuento.Text, estatus, txtSaldoActual.Text, txtPuntosAcumulados.Text, txtPuntosConsumidos.Text,txtPuntosDisponibles.Text, conexion,txtRazonSocial.Text, txtNumEx.Text,txtNumInt.Text);
                    AC_Limpiar.LimpiarFrmAC005Clientes(txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, cmbRuta, txtmail, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles);
                    txtCodigo.Enabled = true;
                }
                else
                {
                    MessageBox.Show("La CURP debe de tener 18 caracteres.", "AC", MessageBoxButtons.OK);
                }
            }
            else
            {
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
            }
        }

        private void cmbCiudad_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is used as a row number in a fresh query, in the loader's order, which
            // assumes an item is selected.
            DataTable consulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CID, DES_CID FROM tblCiudad ORDER BY DES_CID ASC", conexion);
            // The row number from the combo is used against a table just read back, so both must
            // list the items in the same DES_CID order.
            ciudad = consulta.Rows[cmbCiudad.SelectedIndex]["COD_CID"].ToString();
        }

        private void cmbEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable consulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_EST, DES_EST FROM tblEstado ORDER BY DES_EST ASC", conexion);
            // The state code is found the same way, by row position, in the DES_EST order.
            estado = consulta.Rows[cmbEstado.SelectedIndex]["COD_EST"].ToString();
        }

        private void cmbPais_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable consulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_PAIS, DES_PAIS FROM tblPAIS ORDER BY DES_PAIS ASC", conexion);
            // The country code is found by row position in the DES_PAIS order.
            pais = consulta.Rows[cmbPais.SelectedIndex]["COD_PAIS"].ToString();
        }

        private void cmbListadePrecios_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable consulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_LISTA, DES_LISTA FROM tblListasPrecios ORDER BY DES_LISTA ASC", conexion);
            // The price-list code is found by row position in the DES_LISTA order.
            listaPrecios = consulta.Rows[cmbListadePrecios.SelectedIndex]["COD_LISTA"].ToString();
        }

        private void cmbRuta_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable consulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_RUTA, DES_RUTA FROM tblRutas ORDER BY DES_RUTA ASC", conexion);
            // The route code is found by row position in the DES_RUTA order.
            ruta = consulta.Rows[cmbRuta.SelectedIndex]["COD_RUTA"].ToString();
        }

        private void cmbEstatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This query has no ORDER BY, so the row for a given index depends on the order the
            // database returns. That order has to match the order the combo was loaded in.
            DataTable consulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_STS, DES_STS FROM tblEstatusCli", conexion);
            estatus = consulta.Rows[cmbEstatus.SelectedIndex]["COD_STS"].ToString();
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            // Deletes by the code shown in txtCodigo, with no confirmation, then clears the
            // screen.
            AC_Borrar.EliminaClientes(txtCodigo.Text, conexion);
            AC_Limpiar.LimpiarFrmAC005Clientes(txtCodigo, txtNombre, txtCalleNumero, txtColonia, txtCodigoPostal, cmbListadePrecios, cmbCiudad, cmbEstado, cmbPais, txtTelefono1, txtTelefono2, txtTelefono3, txtRFC, txtCURP, txtGrupo, cmbRuta, txtmail, txtLimiteCredito, txtPlazoPago, dtpFechaIngreso, dtpFechaUltimoPago, dtpFechaUltimaVenta, txtPorcentajeDescuento, cmbEstatus, txtSaldoVencido, txtPorVencer, txtCreditoDisponible, txtSaldoActual, txtPuntosAcumulados, txtPuntosConsumidos, txtPuntosDisponibles);
        }

        private void btnBusqueda_Click(object sender, EventArgs e)
        {
            // This is the customer search, but the chosen code goes into txtGrupo instead of
            // txtCodigo.
            ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_CLI AS Código, NOM_CLI AS Nombre FROM tblCatClientes WHERE COD_CLI <> 'PUBLIC'", false, conexion);
            txtGrupo.Text = FrmAC035Busqueda.codigoBuscado;
            // If the search returns nothing, txtGrupo is left empty, replacing its designer
            // default of "0", and focus returns to it for another try.
            if (txtGrupo.Text == "")
            {
                txtGrupo.Focus();
            }
        }

        private void txtCodigo_DoubleClick(object sender, EventArgs e)
        {
            // The on-screen keyboard's result replaces the box even if it is empty; the length
            // argument 10 equals txtCodigo's MaxLength.
            txtCodigo.Text = Teclados.LlamaTeclado(false, false, false, 10, 0, 0);
            if (txtCodigo.Text != "")
            {
                // Moving focus off txtCodigo raises its Leave event, which looks up the typed
                // code.
                txtNombre.Focus();
            }
        }

        private void txtNombre_DoubleClick(object sender, EventArgs e)
        {
            // The length passed is 70, while txtNombre's MaxLength is 120.
            txtNombre.Text = Teclados.LlamaTeclado(false, false, false, 70, 0, 0);
        }

        private void txtCalleNumero_DoubleClick(object sender, EventArgs e)
        {
            // Each handler from here on passes a length equal to its box's MaxLength: 70 for the
            // street, 30 for the colonia, 10 for the postal code, 15 for each phone, 20 for RFC,
            // 18 for CURP, 10 for the group and 50 for the e-mail.
            txtCalleNumero.Text = Teclados.LlamaTeclado(false, false, false, 70, 0, 0);
        }

        private void txtColonia_DoubleClick(object sender, EventArgs e)
        {
            txtColonia.Text = Teclados.LlamaTeclado(false, false, false, 30, 0, 0);
        }

        private void txtCodigoPostal_DoubleClick(object sender, EventArgs e)
        {
            txtCodigoPostal.Text = Teclados.LlamaTeclado(false, false, false, 10, 0, 0);
        }

        private void txtTelefono1_DoubleClick(object sender, EventArgs e)
        {
            txtTelefono1.Text = Teclados.LlamaTeclado(false, false, false, 15, 0, 0);
        }

        private void txtTelefono2_DoubleClick(object sender, EventArgs e)
        {
            txtTelefono2.Text = Teclados.LlamaTeclado(false, false, false, 15, 0, 0);
        }

        private void txtTelefono3_DoubleClick(object sender, EventArgs e)
        {
            txtTelefono3.Text = Teclados.LlamaTeclado(false, false, false, 15, 0, 0);
        }

        private void txtRFC_DoubleClick(object sender, EventArgs e)
        {
            txtRFC.Text = Teclados.LlamaTeclado(false, false, false, 20, 0, 0);
        }

        private void txtCURP_DoubleClick(object sender, EventArgs e)
        {
            txtCURP.Text = Teclados.LlamaTeclado(false, false, false, 18, 0, 0);
        }

        private void txtGrupo_DoubleClick(object sender, EventArgs e)
        {
            txtGrupo.Text = Teclados.LlamaTeclado(false, false, false, 10, 0, 0);
        }

        private void txtmail_DoubleClick(object sender, EventArgs e)
        {
            txtmail.Text = Teclados.LlamaTeclado(false, false, false, 50, 0, 0);
        }

        /// <summary>
        /// Carga el manual de amdinistración central
        /// </summary>
        private void btnAyuda_Click(object sender, EventArgs e)
        {
            string archivo;
            // The path is relative to the folder of the running executable.
            archivo = Path.Combine(Application.StartupPath, @"Ayuda\PS_PVManual.pdf");
            // A missing manual shows the full path it looked for and returns before Process.Start
            // is reached.
            if (!File.Exists(archivo)) { MessageBox.Show("No se encontró el manual: " + archivo, "AC"); return; }
            // Starting a document path opens it in whatever program the system has registered for
            // PDF files.
            Process.Start(archivo);
        }
        #endregion
    }
}
