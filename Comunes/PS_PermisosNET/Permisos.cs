using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace PS_PermisosNET
{
    /// <summary>
    /// Biblioteca propia del fabricante, escrita desde sus llamadas (los inicios de sesión de 010 y 015):
    /// revisa el usuario y la contraseña contra tblUsuarios de la base de la empresa.
    /// </summary>
    public class Permisos
    {
        /// <summary>
        /// Devuelve verdadero cuando el usuario existe en tblUsuarios y su contraseña número iNumeroPassword
        /// (PASS1_USU o PASS2_USU) es la capturada. Con bMostrarMensajes avisa por qué no pasa.
        /// </summary>
        public bool ValidarUsuarioContrasena(string sCadenaConexion, int iNumeroPassword, string sUsuario, string sPassword, bool bMostrarMensajes)
        {
            DataTable tblUsuario;
            using (DbConnection conexion = PS_Folios.Conexion.Abre(sCadenaConexion))
                tblUsuario = PS_Folios.Conexion.Tabla(conexion, "SELECT PASS" + iNumeroPassword + "_USU FROM tblUsuarios WHERE COD_USU = ?", sUsuario);

            if (tblUsuario.Rows.Count == 0)
            {
                if (bMostrarMensajes)
                    MessageBox.Show("El usuario no existe", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (tblUsuario.Rows[0][0].ToString() != sPassword)
            {
                if (bMostrarMensajes)
                    MessageBox.Show("Contraseña incorrecta", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
    }
}
