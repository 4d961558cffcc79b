/*
 * Maintains point-of-sale users. Leaving the code box counts the rows in tblUsuarios with that
 * code and passes the count to the display helper, which fills the name, both password boxes,
 * limits and profile. Saving needs the code, name, maximum discount and commission, maps the
 * profile combo back to COD_PERFIL, and sends both passwords as typed. Buscar lists only users
 * whose ESTATUS is not 9 and loads the chosen code through the Leave handler.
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
    /// Usuarios del punto de venta de una dependencia (según
    /// ConstruirForms.CargaFrmUsuariosAccederADependencia, AC_DespliegaDatos.DespliegaFrmAC008Usuarios,
    /// AC_Guardar.GuardaFrmAC008Usuarios, AC_Borrar.EliminaUsuarios (cancela, ESTATUS 9) y AC_Limpiar.LimpiarFrmAC008Usuarios).
    /// </summary>
    public class FrmAC008Usuarios : Form
    {
        private DbConnection conexion;

        private TextBox txtCodigo, txtContrasena1, txtContrasena2, txtNombre, txtMaxDescuento, txtComision;
        private ComboBox cmbTipoUsuario;
        private Button btnNuevo, btnGrabar, btnBorrar, btnBuscar, btnSalir;

        public FrmAC008Usuarios(DbConnection conexion)
        {
            this.conexion = conexion;
            InitializeComponent();
        }

        private void FrmAC008Usuarios_Load(object sender, EventArgs e)
        {
            // Fills the profile combo; the save code later re-reads tblPerfiles ordered by
            // DES_PERFIL and indexes it by the combo position.
            ConstruirForms.CargaFrmUsuariosAccederADependencia(cmbTipoUsuario, conexion);
        }

        private void txtCodigo_Leave(object sender, EventArgs e)
        {
            // This count has no status filter, so the code of a cancelled user typed by hand is
            // still counted.
            int existe = Convert.ToInt32(AC_General.Valor(conexion, "SELECT COUNT(*) FROM tblUsuarios WHERE COD_USU = ?", txtCodigo.Text));
            AC_DespliegaDatos.DespliegaFrmAC008Usuarios(existe, txtCodigo, txtContrasena1, txtContrasena2, txtNombre, txtMaxDescuento, txtComision, cmbTipoUsuario, conexion);
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            // Clearing here does not move focus.
            AC_Limpiar.LimpiarFrmAC008Usuarios(txtCodigo, txtContrasena1, txtContrasena2, txtNombre, txtMaxDescuento, txtComision, cmbTipoUsuario);
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            // Neither password box is required; both are passed on exactly as typed.
            if (txtCodigo.Text != "" && txtNombre.Text != "" && txtMaxDescuento.Text != "" && txtComision.Text != "")
            {
                // El perfil elegido, en el mismo orden en que el cargador llenó el combo.
                DataTable perfiles = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_PERFIL, DES_PERFIL FROM tblPerfiles ORDER BY DES_PERFIL", conexion);
                // With no selection, SelectedIndex is -1 and ValueMember is sent; otherwise the
                // first profile by DES_PERFIL, index 0, sends Rows[0]["COD_PERFIL"].
                string tipoUsuario = cmbTipoUsuario.SelectedIndex < 0 ? cmbTipoUsuario.ValueMember : perfiles.Rows[cmbTipoUsuario.SelectedIndex]["COD_PERFIL"].ToString();
                // No clearing follows this save, so the fields keep the saved values.
                AC_Guardar.GuardaFrmAC008Usuarios(txtCodigo.Text, txtContrasena1.Text, txtContrasena2.Text, txtNombre.Text, txtMaxDescuento.Text, txtComision.Text,
                    tipoUsuario, conexion);
            }
            else
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK);
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            AC_Borrar.EliminaUsuarios(txtCodigo.Text, conexion);
            // The button is labelled Cancelar usuario; the form is cleared after the call.
            btnNuevo_Click(sender, e);
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmBusqueda("SELECT COD_USU AS Código, NOM_USU AS Nombre FROM tblUsuarios WHERE ESTATUS <> 9", false, conexion);
            if (FrmAC035Busqueda.codigoBuscado != "")
            {
                txtCodigo.Text = FrmAC035Busqueda.codigoBuscado;
                // Reuses the Leave handler so a picked user is counted and displayed as a typed
                // one.
                txtCodigo_Leave(sender, e);
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The code box takes at most 20 characters, and both password boxes mask input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtCodigo = FrmACDisenio.Campo<TextBox>(this, "txtCodigo", "Código:", 20, 20, 120);
            this.txtCodigo.MaxLength = 20;
            this.txtCodigo.Leave += new EventHandler(this.txtCodigo_Leave);
            this.txtNombre = FrmACDisenio.Campo<TextBox>(this, "txtNombre", "Nombre:", 20, 50, 280);
            this.txtContrasena1 = FrmACDisenio.Campo<TextBox>(this, "txtContrasena1", "Contraseña:", 20, 80, 120);
            this.txtContrasena1.PasswordChar = '*';
            this.txtContrasena2 = FrmACDisenio.Campo<TextBox>(this, "txtContrasena2", "Confirmar contraseña:", 20, 110, 120);
            this.txtContrasena2.PasswordChar = '*';
            this.cmbTipoUsuario = FrmACDisenio.Campo<ComboBox>(this, "cmbTipoUsuario", "Perfil:", 20, 140, 220);
            this.txtMaxDescuento = FrmACDisenio.Campo<TextBox>(this, "txtMaxDescuento", "Descuento máximo %:", 20, 170, 80);
            this.txtComision = FrmACDisenio.Campo<TextBox>(this, "txtComision", "Comisión %:", 20, 200, 80);
            this.btnNuevo = FrmACDisenio.Boton(this, "btnNuevo", "Nuevo", 20, 245, new EventHandler(this.btnNuevo_Click));
            this.btnGrabar = FrmACDisenio.Boton(this, "btnGrabar", "Grabar", 115, 245, new EventHandler(this.btnGrabar_Click));
            this.btnBorrar = FrmACDisenio.Boton(this, "btnBorrar", "Cancelar usuario", 210, 245, new EventHandler(this.btnBorrar_Click));
            this.btnBuscar = FrmACDisenio.Boton(this, "btnBuscar", "Buscar", 305, 245, new EventHandler(this.btnBuscar_Click));
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 400, 245, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(510, 300);
            this.Name = "FrmAC008Usuarios";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Usuarios de la dependencia";
            this.Load += new EventHandler(this.FrmAC008Usuarios_Load);
            this.ResumeLayout(false);
        }
    }
}
