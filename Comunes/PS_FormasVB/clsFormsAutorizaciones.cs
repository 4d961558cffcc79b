/*
 * A modal login box lets a second user approve an operation. clsFormsAutorizacionesClass builds
 * frmPasswordAutorizacion, shows it, and after it closes copies its AutorizacionExitosa and
 * UsuarioAutoriza into its own properties. The form checks the typed credentials against
 * tblUsuarios through the shared Conexion helper from PS_Folios, and it opens a connection only
 * when Aceptar is pressed. MostrarPasswordAutorizacion must run before the two properties are
 * read; they then hold the outcome of the latest dialog.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using PS_Folios;

namespace PS_FormasVB
{
    // Biblioteca propia del fabricante (PS_FormasVB), escrita desde sus llamadas (007): la ventana de
    // contraseña con la que otro usuario autoriza una operación.
    public enum PSProyectos
    {
        PS_PuntoDeVenta = 1
    }

    public enum PSOpcionesDeAutorizacion
    {
        PS_AutorizarCambioDePrecio = 1
    }

    public interface clsFormsAutorizaciones
    {
        bool AutorizacionExitosa { get; }
        string UsuarioAutoriza { get; }
        void MostrarPasswordAutorizacion(string sCadenaConexion, bool bOpcional, PSProyectos eProyecto, PSOpcionesDeAutorizacion eOpcion);
    }

    public class clsFormsAutorizacionesClass : clsFormsAutorizaciones
    {
        /// <summary>
        /// Each call overwrites this with the form's result. A second dialog that is cancelled
        /// therefore sets it back to false.
        /// </summary>
        public bool AutorizacionExitosa { get; private set; }
        public string UsuarioAutoriza { get; private set; } = "";

        public void MostrarPasswordAutorizacion(string sCadenaConexion, bool bOpcional, PSProyectos eProyecto, PSOpcionesDeAutorizacion eOpcion)
        {
            using (frmPasswordAutorizacion frm = new frmPasswordAutorizacion(sCadenaConexion))
            {
                frm.Text = "Autorizar cambio de precio";
                // ShowDialog blocks until the form closes, so the values copied below are final.
                // Cancelling or closing the window leaves the form's values at false and empty.
                frm.ShowDialog();
                AutorizacionExitosa = frm.AutorizacionExitosa;
                UsuarioAutoriza = frm.UsuarioAutoriza;
            }
        }
    }

    /// <summary>
    /// Usuario y contraseña de quien autoriza: vale un usuario de tblUsuarios con esa contraseña
    /// (PASS1_USU), no cancelado (ESTATUS 9) y que no sea de los tipos sin acceso (TIP_USU 4 y 5).
    /// </summary>
    public class frmPasswordAutorizacion : Form
    {
        readonly string sCadenaConexion;
        protected readonly TextBox txtUsuario, txtPassword;
        public bool AutorizacionExitosa { get; private set; }
        public string UsuarioAutoriza { get; private set; } = "";

        public frmPasswordAutorizacion(string sCadenaConexion)
        {
            this.sCadenaConexion = sCadenaConexion;
            Text = "Autorización";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 130);
            // Typed letters become uppercase, so the COD_USU parameter is always sent in capitals.
            txtUsuario = new TextBox { Name = "txtUsuario", Location = new Point(100, 15), Width = 188, CharacterCasing = CharacterCasing.Upper };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(100, 50), Width = 188, UseSystemPasswordChar = true };
            Button btnAceptar = new Button { Text = "Aceptar", Location = new Point(132, 92), Width = 75 };
            // Only Cancelar has a DialogResult of its own. Aceptar sets one only after a check
            // succeeds, so a failed check keeps the dialog open.
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(213, 92), Width = 75 };
            Controls.AddRange(new Control[] { new Label { Text = "Usuario:", Location = new Point(12, 18), AutoSize = true }, txtUsuario,
                new Label { Text = "Contraseña:", Location = new Point(12, 53), AutoSize = true }, txtPassword, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            btnAceptar.Click += delegate
            {
                if (Valida(txtUsuario.Text.Trim(), txtPassword.Text))
                {
                    AutorizacionExitosa = true;
                    UsuarioAutoriza = txtUsuario.Text.Trim();
                    // Setting DialogResult on a modal form closes it and makes ShowDialog return
                    // OK.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("Usuario o contraseña no válidos para autorizar", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After a rejected attempt the password is selected and focused so it can be
                    // typed again, and the user field keeps its text.
                    txtPassword.SelectAll();
                    txtPassword.Focus();
                }
            };
        }

        /// <summary>
        /// Each attempt opens and disposes its own connection. A user code with no row gives false.
        /// </summary>
        bool Valida(string sUsuario, string sPassword)
        {
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                DataTable t = Conexion.Tabla(cn, "SELECT PASS1_USU, ESTATUS, TIP_USU FROM tblUsuarios WHERE COD_USU = ?", sUsuario);
                // Conditions short-circuit from left to right, so status and type are read only
                // after a row exists and the password matches. The match is an ordinal,
                // case-sensitive comparison with the text as typed, without trimming. TIP_USU is
                // tested for null before it is converted, so a user with no type passes that test.
                return t.Rows.Count > 0 && t.Rows[0]["PASS1_USU"].ToString() == sPassword
                    && Convert.ToInt32(t.Rows[0]["ESTATUS"]) != 9
                    && !(t.Rows[0]["TIP_USU"] != DBNull.Value && (Convert.ToInt32(t.Rows[0]["TIP_USU"]) == 4 || Convert.ToInt32(t.Rows[0]["TIP_USU"]) == 5));
            }
        }
    }
}
