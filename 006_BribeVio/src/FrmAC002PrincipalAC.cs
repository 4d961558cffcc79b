/*
 * Main screen. The constructor stores the user, also in FrmAC036OCyTraspasos.UsuarioUser. On load,
 * and again after Configurar, CargaFrmPrincipal receives the user and all buttons to set which are
 * enabled. Each button click only delegates to a ConstruirForms method, and Ayuda opens a context
 * menu with the manual and the license request. The buttons are laid out in a two-column grid
 * through Boton.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Pantalla principal de la AC (según ConstruirForms.ConstruyeFrmPrincipalAC
    /// y CargaFrmPrincipal). Cada botón se enciende si tblac_menus tiene para el usuario una opción con el
    /// nombre del botón, y abre su pantalla por ConstruirForms.
    /// </summary>
    public class FrmAC002PrincipalAC : Form
    {
        private string usuario;

        private Button btnAccederADependencia;
        private Button btnConsultarDependencia;
        private Button btnMonitorDeCajas;
        private Button btnActualizarDependencia;
        private Button btnRecibirTransacciones;
        private Button btnConfigurar;
        private Button btnAyuda;
        private Button btnSalir;
        private ContextMenuStrip mnuAyuda;
        private Label lblUsuario;

        public FrmAC002PrincipalAC(string usuario)
        {
            this.usuario = usuario;
            // The user is set on the static field here so that the order screen, opened later from
            // another form, can read it.
            FrmAC036OCyTraspasos.UsuarioUser = usuario;
            InitializeComponent();
            lblUsuario.Text = "Usuario: " + usuario;
        }

        private void FrmAC002PrincipalAC_Load(object sender, EventArgs e)
        {
            ConstruirForms.CargaFrmPrincipal(usuario, btnAccederADependencia, btnConsultarDependencia, btnMonitorDeCajas, btnActualizarDependencia,
                btnRecibirTransacciones, btnConfigurar, btnAyuda, btnSalir);
        }

        private void btnAccederADependencia_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmAccederADependencia();
        }

        private void btnConsultarDependencia_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmConsultarDependencia();
        }

        private void btnMonitorDeCajas_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmMonitorDeCajas();
        }

        private void btnActualizarDependencia_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmActualizarDependencia();
        }

        private void btnRecibirTransacciones_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmRecibirTransacciones();
        }

        private void btnConfigurar_Click(object sender, EventArgs e)
        {
            // Con la configuración ya grabada se encienden usuarios, perfiles y dependencias.
            ConstruirForms.ConstruyeFrmConfiguracionAC(AC_Consultas.ConsultaExistenciaConfiguracion());
            // The button states are reloaded after the configuration call returns, so a new
            // configuration shows without reopening the screen.
            ConstruirForms.CargaFrmPrincipal(usuario, btnAccederADependencia, btnConsultarDependencia, btnMonitorDeCajas, btnActualizarDependencia,
                btnRecibirTransacciones, btnConfigurar, btnAyuda, btnSalir);
        }

        private void btnAyuda_Click(object sender, EventArgs e)
        {
            // The menu opens just under the Ayuda button.
            mnuAyuda.Show(btnAyuda, new Point(0, btnAyuda.Height));
        }

        private void mnuManual_Click(object sender, EventArgs e)
        {
            // The help file is looked for in an Ayuda folder under the executable's folder.
            Help.ShowHelp(this, Path.Combine(Application.StartupPath, "Ayuda", "AC_ManualUsuario.chm"));
        }

        private void mnuLicencia_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmSolicitaLicencia();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Button Boton(string nombre, string texto, int renglon, int columna, EventHandler clic)
        {
            // Grid cells are 240 by 90 apart. For example, row 1, column 1 gives x 270 and y 150,
            // with a 220x70 button.
            return FrmACDisenio.Boton(this, nombre, texto, 30 + columna * 240, 60 + renglon * 90, clic, 220, 70);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblUsuario = new Label();
            this.lblUsuario.Location = new Point(30, 20);
            this.lblUsuario.Size = new Size(460, 20);
            this.Controls.Add(this.lblUsuario);
            this.btnAccederADependencia = Boton("btnAccederADependencia", "Acceder a dependencia", 0, 0, new EventHandler(this.btnAccederADependencia_Click));
            this.btnConsultarDependencia = Boton("btnConsultarDependencia", "Consultar dependencia", 0, 1, new EventHandler(this.btnConsultarDependencia_Click));
            this.btnMonitorDeCajas = Boton("btnMonitorDeCajas", "Monitor de cajas", 1, 0, new EventHandler(this.btnMonitorDeCajas_Click));
            this.btnActualizarDependencia = Boton("btnActualizarDependencia", "Actualizar dependencia", 1, 1, new EventHandler(this.btnActualizarDependencia_Click));
            this.btnRecibirTransacciones = Boton("btnRecibirTransacciones", "Recibir transacciones", 2, 0, new EventHandler(this.btnRecibirTransacciones_Click));
            this.btnConfigurar = Boton("btnConfigurar", "Configurar", 2, 1, new EventHandler(this.btnConfigurar_Click));
            this.btnAyuda = Boton("btnAyuda", "Ayuda", 3, 0, new EventHandler(this.btnAyuda_Click));
            this.btnSalir = Boton("btnSalir", "Salir", 3, 1, new EventHandler(this.btnSalir_Click));
            this.mnuAyuda = new ContextMenuStrip();
            this.mnuAyuda.Items.Add("Manual de usuario", null, new EventHandler(this.mnuManual_Click));
            this.mnuAyuda.Items.Add("Solicitar licencia", null, new EventHandler(this.mnuLicencia_Click));
            this.ClientSize = new Size(520, 430);
            this.Name = "FrmAC002PrincipalAC";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Administración Central";
            this.Load += new EventHandler(this.FrmAC002PrincipalAC_Load);
            this.ResumeLayout(false);
        }
    }
}
