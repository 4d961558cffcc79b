using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Solicitud de licencia (falta en el primer commit; escrita desde ConstruirForms.ConstruyeFrmSolicitaLicencia):
    /// pide los datos del cliente y los deja en SolicitudLicencia.txt, junto al programa, para enviarlos al
    /// distribuidor. No concede ni activa nada.
    /// </summary>
    public class FrmAC032SolicitaLicencia : Form
    {
        private Label lblEmpresa, lblContacto, lblTelefono, lblCorreo;
        private TextBox txtEmpresa, txtContacto, txtTelefono, txtCorreo;
        private Button btnSolicitar, btnSalir;

        public FrmAC032SolicitaLicencia()
        {
            InitializeComponent();
        }

        private void btnSolicitar_Click(object sender, EventArgs e)
        {
            if (txtEmpresa.Text.Trim() == "" || txtContacto.Text.Trim() == "" || (txtTelefono.Text.Trim() == "" && txtCorreo.Text.Trim() == ""))
            {
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string archivo = Path.Combine(Application.StartupPath, "SolicitudLicencia.txt");
            File.WriteAllText(archivo, "Solicitud de licencia - Administración Central" + Environment.NewLine +
                "Fecha: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + Environment.NewLine +
                "Equipo: " + Environment.MachineName + Environment.NewLine +
                "Empresa: " + txtEmpresa.Text.Trim() + Environment.NewLine +
                "Contacto: " + txtContacto.Text.Trim() + Environment.NewLine +
                "Teléfono: " + txtTelefono.Text.Trim() + Environment.NewLine +
                "Correo: " + txtCorreo.Text.Trim() + Environment.NewLine);
            MessageBox.Show("La solicitud quedó en " + archivo + ".\nEnvíela a su distribuidor para tramitar la licencia.", "AC", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private TextBox Campo(ref Label etiqueta, string texto, string nombre, int renglon)
        {
            etiqueta = new Label();
            etiqueta.Text = texto;
            etiqueta.Location = new Point(20, 23 + renglon * 35);
            etiqueta.Size = new Size(90, 20);
            TextBox caja = new TextBox();
            caja.Name = nombre;
            caja.Location = new Point(115, 20 + renglon * 35);
            caja.Size = new Size(260, 20);
            Controls.Add(etiqueta);
            Controls.Add(caja);
            return caja;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtEmpresa = Campo(ref lblEmpresa, "Empresa:", "txtEmpresa", 0);
            this.txtContacto = Campo(ref lblContacto, "Contacto:", "txtContacto", 1);
            this.txtTelefono = Campo(ref lblTelefono, "Teléfono:", "txtTelefono", 2);
            this.txtCorreo = Campo(ref lblCorreo, "Correo:", "txtCorreo", 3);
            this.btnSolicitar = new Button();
            this.btnSolicitar.Name = "btnSolicitar";
            this.btnSolicitar.Text = "Solicitar";
            this.btnSolicitar.Location = new Point(115, 165);
            this.btnSolicitar.Size = new Size(120, 30);
            this.btnSolicitar.Click += new EventHandler(this.btnSolicitar_Click);
            this.btnSalir = new Button();
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Text = "Salir";
            this.btnSalir.Location = new Point(255, 165);
            this.btnSalir.Size = new Size(120, 30);
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            this.Controls.Add(this.btnSolicitar);
            this.Controls.Add(this.btnSalir);
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(400, 215);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmAC032SolicitaLicencia";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Solicitar licencia";
            this.ResumeLayout(false);
        }
    }
}
