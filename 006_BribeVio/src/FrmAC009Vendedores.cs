/*
 * Lets the user create, look up, save and delete salespeople and salesperson types from a two-tab
 * form, with F2, F3, F6, F10 and Escape mirroring the buttons. Every database step goes through
 * the connection given to the constructor and through helper classes that receive the form's
 * controls. The vendedores flag, flipped on each tab change, tells each helper which tab's record
 * to act on. Picking a route, type, vehicle or user writes that item's code into the combo's
 * ValueMember, and picking a status sets estatus, so those choices must be made before a save
 * reads them.
 */
using EvsaNor;
using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BribeVio
{
    public partial class FrmAC009Vendedores : Form
    {
        /// <summary>
        /// True while the salespeople tab is active and false for the types tab; it starts true for
        /// page 0 and tbcVendedores_SelectedIndexChanged flips it.
        /// </summary>
        internal bool vendedores = true;
        /// <summary>
        /// Status code passed to the save: empty until cmbEstatus changes, then "1" for ACTIVO and
        /// "2" for any other choice.
        /// </summary>
        internal string estatus = "";
        /// <summary>
        /// Connection shared by every lookup, search, save, delete and load call; the shown code
        /// never opens or closes it.
        /// </summary>
        internal DbConnection conexion;

        public FrmAC009Vendedores(DbConnection conexion)
        {
            InitializeComponent();
            // KeyPreview lets the form's KeyDown handler see the function keys and Escape before
            // the focused control does, so the shortcuts work from any field.
            this.KeyPreview = true;
            this.conexion = conexion;
        }

        private void FrmAC009Vendedores_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form; the switch below has no Escape case, so nothing else runs
            // for it.
            if (e.KeyCode == Keys.Escape) Close();
            switch (e.KeyCode)
            {
                // F2 does the same as btnNuevo_Click: the clearing helper uses vendedores to pick
                // which tab's fields to reset.
                case Keys.F2: AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion); break;
                // F3 deletes and then clears, in the same order as btnBorrar_Click.
                case Keys.F3: AC_Borrar.EliminaVendedores(vendedores, txtCodigo.Text, cmbTipoVendedor.ValueMember.ToString(), txtCodigoTV.Text, conexion); AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion); break;
                // F6 repeats btnBuscar_Click step for step, so a change to one search should be
                // made in both.
                case Keys.F6: if (vendedores == true)
                    {
                        ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_VEN AS Código, NOM_VEN AS Nombre FROM tblVendedores", false, conexion);
                        txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                        if (txtCodigo.Text != "")
                        {
                            int existe;
                            existe = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblVendedores WHERE COD_VEN = '" + txtCodigo.Text.Replace("'", "''") + "'", conexion);
                            AC_DespliegaDatos.DespliegaFrmAC009Vendedores(true, existe, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus,
                                cmbVehiculo, txtComision, txtCodigoTV, txtDescripcionTV, cmbUsuario, conexion);
                        }
                    }
                    else
                    {
                        ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_TIP, DES_TIP FROM tblTipoVendedor", true, conexion);
                        txtCodigoTV.Text = FrmAC035Busqueda.datoBuscado.ToString();
                        int existe = 0;
                        if (txtCodigoTV.Text != "0")
                            AC_DespliegaDatos.DespliegaFrmAC009Vendedores(false, existe, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo,
                                txtComision, txtCodigoTV, txtDescripcionTV, cmbUsuario, conexion);
                        else
                            AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion);
                    }
                    break;
                // F10 saves and then clears like btnGrabar_Click, but without its required-field
                // checks.
                case Keys.F10: AC_Guardar.GuardaFrmAC009Vendedores(vendedores, cmbUsuario.ValueMember, txtCodigo.Text, txtContrasena.Text, txtNombre.Text, txtDireccion.Text, txtTelefono1.Text, cmbRuta.ValueMember.ToString(), cmbTipoVendedor.ValueMember.ToString(), estatus, cmbVehiculo.ValueMember.ToString(), txtComision.Text, txtCodigoTV.Text, txtDescripcionTV.Text, conexion); AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion); break;
            }
        }

        private void FrmAC009Vendedores_Load(object sender, EventArgs e)
        {
            // Fills the user, route, type, status and vehicle combos and txtCodigoTV before the
            // user works with the form.
            ConstruirForms.CargaFrmVendedores(cmbUsuario, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, txtCodigoTV, conexion);
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // The search form runs first and its static results are read after it returns: the
            // salespeople search yields codigoBuscado as text, the types search yields
            // datoBuscado.
            if (vendedores == true)
            {
                ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_VEN AS Código, NOM_VEN AS Nombre FROM tblVendedores", false, conexion);
                txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                // An empty code means the search ended without a choice, so the fields are left as
                // they were.
                if (txtCodigo.Text != "")
                {
                    int existe;
                    // Doubling each single quote keeps the code inside the SQL string literal, so
                    // A'B is sent as 'A''B'. The count tells the display helper whether the code
                    // already exists.
                    existe = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblVendedores WHERE COD_VEN = '" + txtCodigo.Text.Replace("'", "''") + "'", conexion);
                    AC_DespliegaDatos.DespliegaFrmAC009Vendedores(true, existe, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus,
                        cmbVehiculo, txtComision, txtCodigoTV, txtDescripcionTV, cmbUsuario, conexion);
                }
            }
            else
            {
                ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_TIP, DES_TIP FROM tblTipoVendedor", true, conexion);
                txtCodigoTV.Text = FrmAC035Busqueda.datoBuscado.ToString();
                // The types display receives 0 here because no row count is taken for types.
                int existe = 0;
                // A search result of 0 becomes the text "0", which is treated as no selection and
                // clears the page instead of displaying.
                if (txtCodigoTV.Text != "0")
                {
                    AC_DespliegaDatos.DespliegaFrmAC009Vendedores(false, existe, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo,
                        txtComision, txtCodigoTV, txtDescripcionTV, cmbUsuario, conexion);
                }
                else
                    AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion);
            }
        }

        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the code box looks the code up the same way a salespeople search result is;
            // an empty box is ignored.
            if (e.KeyCode == Keys.Enter && txtCodigo.Text != "")
            {
                int existe;
                existe = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblVendedores WHERE COD_VEN = '" + txtCodigo.Text.Replace("'", "''") + "'", conexion);
                AC_DespliegaDatos.DespliegaFrmAC009Vendedores(true, existe, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus,
                   cmbVehiculo, txtComision, txtCodigoTV, txtDescripcionTV, cmbUsuario, conexion);
            }
        }

        private void tbcVendedores_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Toggles instead of reading SelectedIndex, so it follows the page shown only because
            // the control has two pages and starts on the first.
            if (vendedores == true)
                vendedores = false;
            else
                vendedores = true;
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion);
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            if (vendedores == true)
            {
                // Telephone, route, type, vehicle and user are not required; a missing required
                // field shows a message and nothing is saved.
                if (txtCodigo.Text != "" && txtContrasena.Text != "" && txtNombre.Text != "" & txtDireccion.Text != "" && txtComision.Text != "")
                {
                    // Combo codes come from ValueMember as set by
                    // cmbCatalogo_SelectedIndexChanged; a combo not changed since loading passes
                    // whatever ValueMember held before.
                    AC_Guardar.GuardaFrmAC009Vendedores(vendedores, cmbUsuario.ValueMember, txtCodigo.Text, txtContrasena.Text, txtNombre.Text, txtDireccion.Text, txtTelefono1.Text, cmbRuta.ValueMember.ToString(), cmbTipoVendedor.ValueMember.ToString(), estatus, cmbVehiculo.ValueMember.ToString(), txtComision.Text, txtCodigoTV.Text, txtDescripcionTV.Text, conexion);
                    // Clearing after the save readies the page for the next record.
                    AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion);
                }
                else
                    MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
            }
            else
            {
                // The types page needs both code and description; txtCodigoTV is disabled in the
                // designer, so its value comes from the loader or a search.
                if (txtCodigoTV.Text != "" && txtDescripcionTV.Text != "")
                {
                    AC_Guardar.GuardaFrmAC009Vendedores(vendedores, cmbUsuario.ValueMember, txtCodigo.Text, txtContrasena.Text, txtNombre.Text, txtDireccion.Text, txtTelefono1.Text, cmbRuta.ValueMember.ToString(), cmbTipoVendedor.ValueMember.ToString(), estatus, cmbVehiculo.ValueMember.ToString(), txtComision.Text, txtCodigoTV.Text, txtDescripcionTV.Text, conexion);
                    AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion);
                }
                else
                    MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The code of the chosen route, type, vehicle or user is kept in the combo's ValueMember,
        /// which the save reads.
        /// </summary>
        private void cmbCatalogo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // The sender picks the query, and any combo other than route, type or user falls
            // through to the vehicles query. The combo's displayed text fills the ? parameter, so
            // the code is found by matching the description or name.
            object codigo = AC_General.Valor(conexion, combo == cmbRuta ? "SELECT COD_RUTA FROM tblRutas WHERE DES_RUTA = ?" :
                combo == cmbTipoVendedor ? "SELECT COD_TIP FROM tblTipoVendedor WHERE DES_TIP = ?" :
                combo == cmbUsuario ? "SELECT COD_USU FROM tblusuarios WHERE NOM_USU = ?" : "SELECT NUM_CAM FROM tblCamiones WHERE DES_CAM = ?", combo.Text);
            // When no row matches, ValueMember keeps the code it held before.
            if (codigo != null)
                combo.ValueMember = codigo.ToString();
        }

        private void cmbEstatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares the displayed text, so the designer's item ACTIVO must keep that exact
            // spelling.
            if (cmbEstatus.Text == "ACTIVO")
                estatus = "1";
            else
                estatus = "2";
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            // The form asks nothing before this call; the helper receives both the salesperson
            // code and the type code together with vendedores.
            AC_Borrar.EliminaVendedores(vendedores, txtCodigo.Text, cmbTipoVendedor.ValueMember.ToString(), txtCodigoTV.Text, conexion);
            AC_Limpiar.LimpiarFrmAC009Vendedores(vendedores, txtCodigo, txtContrasena, txtNombre, txtDireccion, txtTelefono1, cmbRuta, cmbTipoVendedor, cmbEstatus, cmbVehiculo, cmbUsuario, txtComision, txtCodigoTV, txtDescripcionTV, conexion);
        }

        private void txtContrasena_DoubleClick(object sender, EventArgs e)
        {
            // Each double-click handler opens the on-screen keyboard with a length limit equal to
            // the box's designer MaxLength, here 10, and replaces the whole text with what it
            // returns.
            txtContrasena.Text = Teclados.LlamaTeclado(false, true, false, 10, 0, 0);
        }

        private void txtNombre_DoubleClick(object sender, EventArgs e)
        {
            // Limit 50 matches txtNombre's MaxLength.
            txtNombre.Text = Teclados.LlamaTeclado(false, false, false, 50, 0, 0);
        }

        private void txtDireccion_DoubleClick(object sender, EventArgs e)
        {
            // Limit 50 matches txtDireccion's MaxLength.
            txtDireccion.Text = Teclados.LlamaTeclado(false, false, false, 50, 0, 0);
        }

        private void txtTelefono1_DoubleClick(object sender, EventArgs e)
        {
            // Limit 20 matches txtTelefono1's MaxLength.
            txtTelefono1.Text = Teclados.LlamaTeclado(false, false, false, 20, 0, 0);
        }

        private void txtComision_DoubleClick(object sender, EventArgs e)
        {
            // Only the commission box passes true for the first and third flags; its limit 6
            // matches its MaxLength.
            txtComision.Text = Teclados.LlamaTeclado(true, false, true, 6, 0, 0);
        }

        private void txtCodigo_DoubleClick(object sender, EventArgs e)
        {
            // Limit 4 matches txtCodigo's MaxLength.
            txtCodigo.Text = Teclados.LlamaTeclado(false, false, false, 4, 0, 0);
        }

        private void txtDescripcionTV_DoubleClick(object sender, EventArgs e)
        {
            // Limit 30 matches txtDescripcionTV's MaxLength.
            txtDescripcionTV.Text = Teclados.LlamaTeclado(false, false, false, 30, 0, 0);
        }

        private void btnAyuda_Click(object sender, EventArgs e)
        {
            // The manual is looked up next to the executable. Process.Start opens it with the
            // viewer associated with PDF files; a missing file is reported with a message.
            string rutaArchivo = Path.Combine(Application.StartupPath, @"Ayuda\PS_PVManual.pdf");
            if (!File.Exists(rutaArchivo)) { MessageBox.Show("No se encontró el manual: " + rutaArchivo, "AC"); return; }
            Process.Start(rutaArchivo);
        }
    }
}
