/*
 * Collects a client's contact details for a license request and writes them to a plain text file
 * in the program's folder. Solicitar validates the fields, writes the file, shows its path and
 * closes the form. Salir or Escape closes without writing anything.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Solicitud de licencia (según ConstruirForms.ConstruyeFrmSolicitaLicencia):
    /// pide los datos del cliente y los deja en SolicitudLicencia.txt, junto al programa, para enviarlos al
    /// distribuidor. No concede ni activa nada.
    /// </summary>
    public class FrmAC032SolicitaLicencia : Form
    {
        private TextBox txtEmpresa, txtContacto, txtTelefono, txtCorreo;
        private Button btnSolicitar, btnSalir;

        public FrmAC032SolicitaLicencia()
        {
            InitializeComponent();
        }

        private void btnSolicitar_Click(object sender, EventArgs e)
        {
            // Empresa and Contacto are required, and so is at least one of Teléfono or Correo;
            // text made only of spaces counts as empty. For example, filling Empresa, Contacto and
            // only Teléfono passes.
            if (txtEmpresa.Text.Trim() == "" || txtContacto.Text.Trim() == "" || (txtTelefono.Text.Trim() == "" && txtCorreo.Text.Trim() == ""))
            {
                MessageBox.Show("Favor de llenar los campos necesarios.", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // File.WriteAllText replaces any earlier request at this path, so only the latest
            // request is kept.
            string archivo = Path.Combine(Application.StartupPath, "SolicitudLicencia.txt");
            // The date is written day/month/year with 24-hour time, and the machine name
            // identifies the computer. The field values are written trimmed.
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtEmpresa = FrmACDisenio.Campo<TextBox>(this, "txtEmpresa", "Empresa:", 20, 20, 260);
            this.txtContacto = FrmACDisenio.Campo<TextBox>(this, "txtContacto", "Contacto:", 20, 55, 260);
            this.txtTelefono = FrmACDisenio.Campo<TextBox>(this, "txtTelefono", "Teléfono:", 20, 90, 260);
            this.txtCorreo = FrmACDisenio.Campo<TextBox>(this, "txtCorreo", "Correo:", 20, 125, 260);
            this.btnSolicitar = FrmACDisenio.Boton(this, "btnSolicitar", "Solicitar", 175, 165, new EventHandler(this.btnSolicitar_Click), 120, 30);
            this.btnSalir = FrmACDisenio.Boton(this, "btnSalir", "Salir", 315, 165, new EventHandler(this.btnSalir_Click), 120, 30);
            this.CancelButton = this.btnSalir;
            this.ClientSize = new Size(455, 215);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmAC032SolicitaLicencia";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Solicitar licencia";
            this.ResumeLayout(false);
        }
    }
}
