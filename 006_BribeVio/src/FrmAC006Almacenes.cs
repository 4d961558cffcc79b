/*
 * Maintains one warehouse record. Leaving the code box, or picking a search result, counts the
 * rows in tblCatAlmacenes with that code and hands the count, with every control, to the display
 * helper that fills the form. Saving requires all six text boxes to be non-empty, maps the two
 * combo selections back to stored codes through Codigo, and then clears the form through the Nuevo
 * handler. The combos are filled in Load, and Codigo depends on them keeping the order the loader
 * gave them.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using EvsaNor;

namespace BribeVio
{
    /// <summary>
    /// Almacenes de una dependencia (según ConstruirForms.cargaFrmAlmacenes,
    /// AC_DespliegaDatos.DespliegaFrmAC006Almacenes, AC_Guardar.GuardafrmAC006Almacenes, AC_Borrar.EliminaAlmacenes
    /// y AC_Limpiar.LimpiarFrmAC006Almacenes).
    /// </summary>
    public class FrmAC006Almacenes : Form
    {
        /// <summary>
        /// Connection received from the caller and passed to every load, count, display, save and
        /// delete call; the form never opens or closes it.
        /// </summary>
        private DbConnection conexion;

        private TextBox txtCodigo, txtDescripcion, txtInvMax, txtDias, txtCantidad, txtSinMov;
        private ComboBox cmbTipoAlmacen, cmbSucursal;
        private CheckBox chkSinExistencia, chkApartados, chkInvCiclico;
        private Button btnNuevo, btnGrabar, btnBorrar, btnBuscar, btnSalir;

        public FrmAC006Almacenes(DbConnection conexion)
        {
            this.conexion = conexion;
            InitializeComponent();
        }

        private void FrmAC006Almacenes_Load(object sender, EventArgs e)
        {
            ConstruirForms.cargaFrmAlmacenes(cmbTipoAlmacen, cmbSucursal, conexion);
        }

        private void Despliega()
        {
            // Counts rows with the typed code, bound to the ? placeholder, and passes that count
            // unchanged to the display helper as existe.
            int existe = Convert.ToInt32(AC_General.Valor(conexion, "SELECT COUNT(*) FROM tblCatAlmacenes WHERE COD_ALM = ?", txtCodigo.Text));
            AC_DespliegaDatos.DespliegaFrmAC006Almacenes(existe, txtCodigo, txtDescripcion, cmbTipoAlmacen, cmbSucursal, chkSinExistencia, txtInvMax, chkApartados,
                chkInvCiclico, txtDias, txtCantidad, txtSinMov, conexion);
        }

        private void txtCodigo_Leave(object sender, EventArgs e)
        {
            Despliega();
        }

        /// <summary>
        /// Código del renglón elegido, leído en el mismo orden en que el cargador llenó el combo.
        /// </summary>
        private string Codigo(ComboBox combo, string sentencia, string campo)
        {
            // With nothing selected, SelectedIndex is -1, so the combo's ValueMember string is
            // returned instead of a row value.
            if (combo.SelectedIndex < 0)
                return combo.ValueMember;
            // The query runs again on every call and the selected index is used as a row number,
            // so it must list rows in the order the combo shows; picking the third entry gives
            // SelectedIndex 2 and returns Rows[2][campo].
            DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, conexion);
            return tabla.Rows[combo.SelectedIndex][campo].ToString();
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            AC_Limpiar.LimpiarFrmAC006Almacenes(txtCodigo, txtDescripcion, cmbTipoAlmacen, cmbSucursal, chkSinExistencia, txtInvMax, chkApartados, chkInvCiclico,
                txtDias, txtCantidad, txtSinMov);
            // Focus goes back to the code box so the next record starts there.
            txtCodigo.Focus();
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked; the four numeric boxes start at "0", so they pass unless
            // the user erases them.
            if (txtCodigo.Text != "" && txtDescripcion.Text != "" && txtInvMax.Text != "" && txtDias.Text != "" && txtCantidad.Text != "" && txtSinMov.Text != "")
            {
                AC_Guardar.GuardafrmAC006Almacenes(txtCodigo.Text, txtDescripcion.Text,
                    Codigo(cmbTipoAlmacen, "SELECT COD_TIP, DES_TIP FROM tblTiposAlmacen ORDER BY DES_TIP ASC", "COD_TIP"),
                    Codigo(cmbSucursal, "SELECT COD_SUCU, DES_SUCU, ES_PRINCIPAL FROM tblSucursales ORDER BY DES_SUCU ASC", "COD_SUCU"),
                    chkSinExistencia.Checked, txtInvMax.Text, chkApartados.Checked, chkInvCiclico.Checked, txtDias.Text, txtCantidad.Text, txtSinMov.Text, conexion);
                // Reuses the Nuevo handler to clear the form once the save call returns.
                btnNuevo_Click(sender, e);
            }
            else
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            // Besides the warehouse code, deletion sends the type code taken from the type combo's
            // current selection.
            AC_Borrar.EliminaAlmacenes(txtCodigo.Text, Codigo(cmbTipoAlmacen, "SELECT COD_TIP, DES_TIP FROM tblTiposAlmacen ORDER BY DES_TIP ASC", "COD_TIP"), conexion);
            btnNuevo_Click(sender, e);
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_ALM AS Código, DES_ALM AS Descripción FROM tblCatAlmacenes", false, conexion);
            // codigoBuscado is read right after the search call; an empty value leaves the form as
            // it was, otherwise the code is loaded as if typed.
            if (FrmAC035Busqueda.codigoBuscado != "")
            {
                txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                Despliega();
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private CheckBox Casilla(string nombre, string texto, int y)
        {
            // Check boxes get a null label and sit at x 175, under the labelled fields, with their
            // caption put in Text instead.
            CheckBox casilla = FrmACDisenio.Campo<CheckBox>(this, nombre, null, 175, y, 300);
            casilla.Text = texto;
            return casilla;
        }

        /// <summary>
        /// Places every control through FrmACDisenio at fixed pixel positions, limits the code to
        /// 10 characters, wires Leave and the five buttons, and makes Escape trigger Salir through
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtCodigo = FrmACDisenio.Campo<TextBox>(this, "txtCodigo", "Código:", 20, 20, 80);
            this.txtCodigo.MaxLength = 10;
            this.txtCodigo.Leave += new EventHandler(this.txtCodigo_Leave);
            this.txtDescripcion = FrmACDisenio.Campo<TextBox>(this, "txtDescripcion", "Descripción:", 20, 50, 300);
            this.cmbTipoAlmacen = FrmACDisenio.Campo<ComboBox>(this, "cmbTipoAlmacen", "Tipo de almacén:", 20, 80, 250);
            this.cmbSucursal = FrmACDisenio.Campo<ComboBox>(this, "cmbSucursal", "Sucursal:", 20, 110, 250);
            this.chkSinExistencia = Casilla("chkSinExistencia", "Vender sin existencia", 140);
            this.txtInvMax = FrmACDisenio.Campo<TextBox>(this, "txtInvMax", "Protección del máximo:", 20, 165, 60);
            this.chkApartados = Casilla("chkApartados", "Solo apartados", 195);
            this.chkInvCiclico = Casilla("chkInvCiclico", "Inventario cíclico", 220);
            this.txtDias = FrmACDisenio.Campo<TextBox>(this, "txtDias", "Cada (días):", 20, 245, 60);
            this.txtCantidad = FrmACDisenio.Campo<TextBox>(this, "txtCantidad", "Artículos a contar:", 20, 275, 60);
            this.txtSinMov = FrmACDisenio.Campo<TextBox>(this, "txtSinMov", "% sin movimiento:", 20, 305, 60);
            this.txtInvMax.Text = this.txtDias.Text = this.txtCantidad.Text = this.txtSinMov.Text = "0";
            this.btnNuevo = FrmACDisenio.Boton(this, "btnNuevo", "Nuevo", 20, 345, new EventHandler(this.btnNuevo_Click));
            this.btnGrabar = FrmACDisenio.Boton(this, "btnGrabar", "Grabar", 115, 345, new EventHandler(this.btnGrabar_Click));
            this.btnBorrar = FrmACDisenio.Boton(this, "btnBorrar", "Eliminar", 210, 345, new EventHandler(this.btnBorrar_Click));
            this.btnBuscar = FrmACDisenio.Boton(this, "btnBuscar", "Buscar", 305, 345, new EventHandler(this.btnBuscar_Click));
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 400, 345, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(510, 400);
            this.Name = "FrmAC006Almacenes";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Almacenes";
            this.Load += new EventHandler(this.FrmAC006Almacenes_Load);
            this.ResumeLayout(false);
        }
    }
}
