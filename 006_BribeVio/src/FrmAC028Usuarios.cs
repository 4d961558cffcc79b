/*
 * Maintains AC users by key. Leaving txtUsuario or pressing Enter in it loads the stored record,
 * but only if it exists. Grabar and Eliminar each re-query ConsultaExistenciaUsuarios at click
 * time and pass that value to AC_Guardar or AC_Borrar, so the existence check reflects the moment
 * of the click. Buscar fills txtUsuario from the search form and then displays the record. Nuevo
 * and Eliminar clear every field and put the focus back on txtUsuario.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Usuarios de la AC (según ConstruirForms.cargaFrmUsuarios,
    /// AC_DespliegaDatos.DespliegaFrmAC028Usuarios, AC_Guardar.GuardaFrmAC028Usuarios, AC_Borrar.BorraUsuario y
    /// AC_Limpiar.LimpiarFrmAC028Usuarios). Los administradores (perfil 0) se copian a cada dependencia.
    /// </summary>
    public class FrmAC028Usuarios : Form
    {
        private TextBox txtUsuario;
        private ComboBox cmbPerfil;
        private TextBox txtNombre;
        private TextBox txtContrasena;
        private TextBox txtRepetirContrasena;
        private CheckBox chkSuspenderAcceso;
        private Button btnNuevo;
        private Button btnGrabar;
        private Button btnBorrar;
        private Button btnBuscar;
        private Button btnSalir;

        public FrmAC028Usuarios()
        {
            InitializeComponent();
        }

        private void FrmAC028Usuarios_Load(object sender, EventArgs e)
        {
            ConstruirForms.cargaFrmUsuarios(cmbPerfil);
        }

        private void Despliega()
        {
            // An empty or unknown user leaves the fields as they are, so data typed for a new user
            // is not overwritten. Only a non-zero existence result triggers the display.
            if (txtUsuario.Text != "" && AC_Consultas.ConsultaExistenciaUsuarios(txtUsuario.Text) != 0)
                AC_DespliegaDatos.DespliegaFrmAC028Usuarios(txtUsuario.Text, cmbPerfil, txtNombre, txtContrasena, txtRepetirContrasena, chkSuspenderAcceso);
        }

        private void Limpia()
        {
            AC_Limpiar.LimpiarFrmAC028Usuarios(txtUsuario, cmbPerfil, txtNombre, chkSuspenderAcceso, txtContrasena, txtRepetirContrasena);
            txtUsuario.Focus();
        }

        private void txtUsuario_Leave(object sender, EventArgs e)
        {
            Despliega();
        }

        private void txtUsuario_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Despliega();
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            Limpia();
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            // Both password fields are sent as typed; this form does not compare them itself. The
            // last argument tells the save routine whether the user already exists.
            AC_Guardar.GuardaFrmAC028Usuarios(txtUsuario.Text, cmbPerfil.Text, txtNombre.Text, txtContrasena.Text, txtRepetirContrasena.Text,
                chkSuspenderAcceso.Checked, AC_Consultas.ConsultaExistenciaUsuarios(txtUsuario.Text));
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            AC_Borrar.BorraUsuario(txtUsuario.Text, AC_Consultas.ConsultaExistenciaUsuarios(txtUsuario.Text), true);
            // Clearing runs after BorraUsuario whatever that call did.
            Limpia();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmBusqueda("SELECT Id_Usuario AS Usuario, Nombre_Usuario AS Nombre FROM tblac_usuarios", false, AC_General.conexionGlobal);
            // The pick is read from the static codigoBuscado as soon as ConstruyeFrmBusqueda
            // returns; an empty value leaves the form untouched.
            if (FrmAC035Busqueda.codigoBuscado != "")
            {
                txtUsuario.Text = FrmAC035Busqueda.codigoBuscado;
                Despliega();
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Campo&lt;T&gt; places each control at the given x, y and width. The Leave and KeyDown
        /// handlers on txtUsuario both end in Despliega. CancelButton maps Escape to Salir.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtUsuario = FrmACDisenio.Campo<TextBox>(this, "txtUsuario", "Usuario:", 20, 20, 150);
            this.txtUsuario.MaxLength = 20;
            this.txtUsuario.Leave += new EventHandler(this.txtUsuario_Leave);
            this.txtUsuario.KeyDown += new KeyEventHandler(this.txtUsuario_KeyDown);
            this.cmbPerfil = FrmACDisenio.Campo<ComboBox>(this, "cmbPerfil", "Perfil:", 20, 55, 250);
            this.txtNombre = FrmACDisenio.Campo<TextBox>(this, "txtNombre", "Nombre:", 20, 90, 250);
            this.txtContrasena = FrmACDisenio.Campo<TextBox>(this, "txtContrasena", "Contraseña:", 20, 125, 150);
            this.txtContrasena.PasswordChar = '*';
            this.txtRepetirContrasena = FrmACDisenio.Campo<TextBox>(this, "txtRepetirContrasena", "Repetir contraseña:", 20, 160, 150);
            this.txtRepetirContrasena.PasswordChar = '*';
            this.chkSuspenderAcceso = FrmACDisenio.Campo<CheckBox>(this, "chkSuspenderAcceso", null, 175, 195, 200);
            this.chkSuspenderAcceso.Text = "Suspender acceso";
            this.btnNuevo = FrmACDisenio.Boton(this, "btnNuevo", "Nuevo", 20, 240, new EventHandler(this.btnNuevo_Click));
            this.btnGrabar = FrmACDisenio.Boton(this, "btnGrabar", "Grabar", 115, 240, new EventHandler(this.btnGrabar_Click));
            this.btnBorrar = FrmACDisenio.Boton(this, "btnBorrar", "Eliminar", 210, 240, new EventHandler(this.btnBorrar_Click));
            this.btnBuscar = FrmACDisenio.Boton(this, "btnBuscar", "Buscar", 305, 240, new EventHandler(this.btnBuscar_Click));
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 400, 240, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(510, 295);
            this.Name = "FrmAC028Usuarios";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Usuarios";
            this.Load += new EventHandler(this.FrmAC028Usuarios_Load);
            this.ResumeLayout(false);
        }
    }
}
