/*
 * A modal chooser whose answer is left in the public field opcion. All four buttons share the
 * Elige handler and carry their value in Tag. On Load, CargaFrmMensaje receives the profile and
 * the three action buttons so it can adjust them for that profile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Mensaje de perfiles (según ConstruirForms.CargaFrmMensaje): pregunta
    /// a qué se aplica la acción sobre el perfil: 1 a los usuarios, 2 al perfil, 3 a ambos (0 = cancelar).
    /// Sin usuarios con ese perfil, solo queda el botón del perfil.
    /// </summary>
    public class FrmAC031Mensaje : Form
    {
        /// <summary>
        /// opcion is set only by Elige; closing from the title bar leaves it 0, and Escape presses
        /// Cancelar, whose value is also 0.
        /// </summary>
        public int opcion;

        private string perfil;
        private Label lblMensaje;
        private Button btnUsuarios;
        private Button btnPerfiles;
        private Button btnAmbos;
        private Button btnCancelar;

        public FrmAC031Mensaje(string perfil)
        {
            this.perfil = perfil;
            InitializeComponent();
            lblMensaje.Text = "¿A qué desea aplicar los cambios del perfil " + perfil + "?";
        }

        private void FrmAC031Mensaje_Load(object sender, EventArgs e)
        {
            ConstruirForms.CargaFrmMensaje(perfil, btnUsuarios, btnPerfiles, btnAmbos);
        }

        private void Elige(object sender, EventArgs e)
        {
            opcion = Convert.ToInt32(((Button)sender).Tag);
            Close();
        }

        private Button Boton(string nombre, string texto, int columna, int valor)
        {
            // The buttons sit in one row, 110 pixels apart. Column 3 (Cancelar) starts at 15 + 330
            // = 345 and ends at 445, inside the 460-pixel client width.
            Button boton = FrmACDisenio.Boton(this, nombre, texto, 15 + columna * 110, 70, new EventHandler(this.Elige), 100, 35);
            boton.Tag = valor;
            return boton;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblMensaje = new Label();
            this.lblMensaje.Location = new Point(15, 15);
            this.lblMensaje.Size = new Size(430, 45);
            this.Controls.Add(this.lblMensaje);
            this.btnUsuarios = Boton("btnUsuarios", "Usuarios", 0, 1);
            this.btnPerfiles = Boton("btnPerfiles", "Perfil", 1, 2);
            this.btnAmbos = Boton("btnAmbos", "Ambos", 2, 3);
            this.btnCancelar = Boton("btnCancelar", "Cancelar", 3, 0);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(460, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmAC031Mensaje";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Perfiles";
            this.Load += new EventHandler(this.FrmAC031Mensaje_Load);
            this.ResumeLayout(false);
        }
    }
}
