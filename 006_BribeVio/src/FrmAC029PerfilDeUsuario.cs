/*
 * Maintains user profiles and the option tree each profile can use. On Load, the checkable tree is
 * filled from cargaFrmPerfiles, and the disabled code field shows ConsultaNumeroDePerfiles.
 * Leaving txtPerfil asks DespliegaFrmAC029PerfilDeUsuario to show that description. Grabar and a
 * confirmed Eliminar both end in btnNuevo_Click, which clears the screen and reruns the Load
 * handler so the tree and code start fresh. Eliminar first asks, through FrmAC031Mensaje, what the
 * action applies to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Perfiles de usuario de la AC y su árbol de opciones (según
    /// ConstruirForms.cargaFrmPerfiles, AC_DespliegaDatos.DespliegaFrmAC029PerfilDeUsuario,
    /// AC_Guardar.GuardaFrmAC029PerfilDeUsuario, AC_Borrar.EliminaPerfil y AC_Limpiar.LimpiarFrmAC029Perfiles).
    /// </summary>
    public class FrmAC029PerfilDeUsuario : Form
    {
        private TextBox txtCodigo;
        private TextBox txtPerfil;
        private TreeView trvMenus;
        private Button btnNuevo;
        private Button btnGrabar;
        private Button btnBorrar;
        private Button btnBuscar;
        private Button btnSalir;

        public FrmAC029PerfilDeUsuario()
        {
            InitializeComponent();
        }

        private void FrmAC029PerfilDeUsuario_Load(object sender, EventArgs e)
        {
            ConstruirForms.cargaFrmPerfiles(trvMenus);
            // txtCodigo is disabled, so the number shown here is what Grabar sends unless the
            // display routine, which also receives txtCodigo, has replaced it.
            txtCodigo.Text = AC_Consultas.ConsultaNumeroDePerfiles().ToString();
        }

        private void txtPerfil_Leave(object sender, EventArgs e)
        {
            // This runs even for a description that is not stored yet; the existence value is
            // passed so the display routine can decide what to show.
            AC_DespliegaDatos.DespliegaFrmAC029PerfilDeUsuario(AC_Consultas.ConsultaExistenciaPerfiles(txtPerfil.Text), txtCodigo, txtPerfil, trvMenus);
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            AC_Limpiar.LimpiarFrmAC029Perfiles(txtCodigo, txtPerfil, trvMenus);
            // Calling the Load handler directly rebuilds the tree and refreshes the code after
            // LimpiarFrmAC029Perfiles has cleared them.
            FrmAC029PerfilDeUsuario_Load(sender, e);
            txtPerfil.Focus();
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text != "" && txtPerfil.Text != "")
            {
                // Existence is looked up by description at click time. The checked state of
                // trvMenus.Nodes is what gets stored.
                AC_Guardar.GuardaFrmAC029PerfilDeUsuario(txtCodigo.Text, txtPerfil.Text, trvMenus.Nodes, AC_Consultas.ConsultaExistenciaPerfiles(txtPerfil.Text));
                btnNuevo_Click(sender, e);
            }
            else
                MessageBox.Show("Falta capturar algún campo");
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            // A description that does not exist makes Eliminar do nothing.
            if (AC_Consultas.ConsultaExistenciaPerfiles(txtPerfil.Text) == 0)
                return;
            FrmAC031Mensaje mensaje = new FrmAC031Mensaje(txtPerfil.Text);
            mensaje.ShowDialog();
            // opcion stays 0 for Cancelar, for Escape and for a dialog closed from its title bar,
            // so only 1, 2 or 3 reach EliminaPerfil.
            if (mensaje.opcion != 0)
            {
                AC_Borrar.EliminaPerfil(mensaje.opcion, Convert.ToInt32(txtCodigo.Text));
                btnNuevo_Click(sender, e);
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmBusqueda("SELECT Id_Perfil AS Código, Descripcion_Perfil AS Perfil FROM tblac_perfiles", true, AC_General.conexionGlobal);
            if (FrmAC035Busqueda.codigoBuscado != "")
            {
                // codigoBuscado only signals that a row was picked. datoBuscado is converted to an
                // integer and turned into the description, and the Leave handler then displays the
                // profile as if it had been typed.
                txtPerfil.Text = AC_Consultas.ConsultaDescripcionPerfil(Convert.ToInt32(FrmAC035Busqueda.datoBuscado));
                txtPerfil_Leave(sender, e);
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// trvMenus is built by hand with CheckBoxes on so each option can be marked; the other
        /// controls come from the FrmACDisenio helpers.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtCodigo = FrmACDisenio.Campo<TextBox>(this, "txtCodigo", "Código:", 20, 20, 60);
            this.txtCodigo.Enabled = false;
            this.txtPerfil = FrmACDisenio.Campo<TextBox>(this, "txtPerfil", "Perfil:", 20, 55, 250);
            this.txtPerfil.Leave += new EventHandler(this.txtPerfil_Leave);
            this.trvMenus = new TreeView();
            this.trvMenus.Name = "trvMenus";
            this.trvMenus.CheckBoxes = true;
            this.trvMenus.Location = new Point(20, 90);
            this.trvMenus.Size = new Size(465, 230);
            this.Controls.Add(this.trvMenus);
            this.btnNuevo = FrmACDisenio.Boton(this, "btnNuevo", "Nuevo", 20, 335, new EventHandler(this.btnNuevo_Click));
            this.btnGrabar = FrmACDisenio.Boton(this, "btnGrabar", "Grabar", 115, 335, new EventHandler(this.btnGrabar_Click));
            this.btnBorrar = FrmACDisenio.Boton(this, "btnBorrar", "Eliminar", 210, 335, new EventHandler(this.btnBorrar_Click));
            this.btnBuscar = FrmACDisenio.Boton(this, "btnBuscar", "Buscar", 305, 335, new EventHandler(this.btnBuscar_Click));
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 400, 335, new EventHandler(this.btnSalir_Click));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(510, 390);
            this.Name = "FrmAC029PerfilDeUsuario";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Perfiles de usuario";
            this.Load += new EventHandler(this.FrmAC029PerfilDeUsuario_Load);
            this.ResumeLayout(false);
        }
    }
}
