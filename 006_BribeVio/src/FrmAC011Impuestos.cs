/*
 * Maintains tax definitions. Load fills the code box and the type and factor combos, and leaving
 * the code box counts the rows in tblImpuestos with that code and passes the count to the display
 * helper. Saving needs a code, description, amount and a selection in both combos; the type is
 * mapped back to COD_TIPO by row position, while the factor is saved as its own index. Save and
 * delete both end by clearing the form through the Nuevo handler.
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
    /// Impuestos de una dependencia (según ConstruirForms.cargaFrmImpuestos,
    /// AC_DespliegaDatos.DespliegaFrmAC011Impuestos, AC_Guardar.GuardaFrmAC011Impuestos, AC_Borrar.EliminaImpuestos y
    /// AC_Limpiar.LimpiarFrmAC011Impuestos). El factor es la lista del SAT: 0 tasa, 1 cuota (importe), 2 exento.
    /// </summary>
    public class FrmAC011Impuestos : Form
    {
        private DbConnection conexion;

        private TextBox txtCodigo, txtDescripcion, txtPorcentaje;
        private CheckBox chkGravable, chkIntegrarSubTotal;
        private ComboBox cmbTipo, cmbFactor;
        private Button btnNuevo, btnGrabar, btnBorrar, btnBuscar, btnSalir;

        public FrmAC011Impuestos(DbConnection conexion)
        {
            this.conexion = conexion;
            InitializeComponent();
        }

        private void FrmAC011Impuestos_Load(object sender, EventArgs e)
        {
            ConstruirForms.cargaFrmImpuestos(txtCodigo, cmbTipo, cmbFactor, conexion);
        }

        private void txtCodigo_Leave(object sender, EventArgs e)
        {
            // The typed code is bound to the placeholder, and the count goes unchanged to the
            // display helper with every control.
            int existe = Convert.ToInt32(AC_General.Valor(conexion, "SELECT COUNT(*) FROM tblImpuestos WHERE COD_IMP = ?", txtCodigo.Text));
            AC_DespliegaDatos.DespliegaFrmAC011Impuestos(existe, txtCodigo, txtDescripcion, txtPorcentaje, chkGravable, chkIntegrarSubTotal, cmbTipo, cmbFactor, conexion);
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            AC_Limpiar.LimpiarFrmAC011Impuestos(txtCodigo, txtDescripcion, txtPorcentaje, chkGravable, chkIntegrarSubTotal, cmbTipo, cmbFactor, conexion);
            // After clearing, focus goes to the description box.
            txtDescripcion.Focus();
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            // Both combos must have a selection, so the index lookups below never see -1.
            if (txtCodigo.Text != "" && txtDescripcion.Text != "" && txtPorcentaje.Text != "" && cmbTipo.SelectedIndex >= 0 && cmbFactor.SelectedIndex >= 0)
            {
                // El tipo elegido, en el mismo orden en que el cargador llenó el combo.
                DataTable tipos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DES_TIPO, COD_TIPO FROM tblTipoImpuesto", conexion);
                // COD_TIPO comes from the row at the type combo's index, and the factor is the
                // combo index as text: picking the second factor sends "1".
                AC_Guardar.GuardaFrmAC011Impuestos(txtCodigo.Text, txtDescripcion.Text, txtPorcentaje.Text, chkGravable.Checked, chkIntegrarSubTotal.Checked,
                    tipos.Rows[cmbTipo.SelectedIndex]["COD_TIPO"].ToString(), cmbFactor.SelectedIndex.ToString(), conexion);
                btnNuevo_Click(sender, e);
            }
            else
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            // Deletion uses only the code, then clears the form.
            AC_Borrar.EliminaImpuestos(txtCodigo.Text, conexion);
            btnNuevo_Click(sender, e);
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_IMP AS Código, DES_IMP AS Descripción FROM tblImpuestos", true, conexion);
            if (FrmAC035Busqueda.codigoBuscado != "")
            {
                txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                // Reuses the Leave handler so a picked tax is counted and displayed as a typed
                // one.
                txtCodigo_Leave(sender, e);
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The amount box starts at "0"; the two check boxes have a null label and sit at x 175,
        /// with their captions put in Text.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtCodigo = FrmACDisenio.Campo<TextBox>(this, "txtCodigo", "Código:", 20, 20, 60);
            this.txtCodigo.Leave += new EventHandler(this.txtCodigo_Leave);
            this.txtDescripcion = FrmACDisenio.Campo<TextBox>(this, "txtDescripcion", "Descripción:", 20, 50, 250);
            this.cmbTipo = FrmACDisenio.Campo<ComboBox>(this, "cmbTipo", "Tipo de impuesto:", 20, 80, 200);
            this.cmbFactor = FrmACDisenio.Campo<ComboBox>(this, "cmbFactor", "Factor:", 20, 110, 200);
            this.txtPorcentaje = FrmACDisenio.Campo<TextBox>(this, "txtPorcentaje", "Porcentaje o importe:", 20, 140, 80);
            this.txtPorcentaje.Text = "0";
            this.chkGravable = FrmACDisenio.Campo<CheckBox>(this, "chkGravable", null, 175, 170, 250);
            this.chkGravable.Text = "Gravable";
            this.chkIntegrarSubTotal = FrmACDisenio.Campo<CheckBox>(this, "chkIntegrarSubTotal", null, 175, 195, 250);
            this.chkIntegrarSubTotal.Text = "Integrar al subtotal del ticket";
            this.btnNuevo = FrmACDisenio.Boton(this, "btnNuevo", "Nuevo", 20, 235, new EventHandler(this.btnNuevo_Click));
            this.btnGrabar = FrmACDisenio.Boton(this, "btnGrabar", "Grabar", 115, 235, new EventHandler(this.btnGrabar_Click));
            this.btnBorrar = FrmACDisenio.Boton(this, "btnBorrar", "Eliminar", 210, 235, new EventHandler(this.btnBorrar_Click));
            this.btnBuscar = FrmACDisenio.Boton(this, "btnBuscar", "Buscar", 305, 235, new EventHandler(this.btnBuscar_Click));
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 400, 235, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(510, 290);
            this.Name = "FrmAC011Impuestos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Impuestos";
            this.Load += new EventHandler(this.FrmAC011Impuestos_Load);
            this.ResumeLayout(false);
        }
    }
}
