using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using PS_Folios;

namespace PS_PoliticasPrecios
{
    /// <summary>
    /// Restricción de descuentos (antes el COM PS_PoliticasPrecios), escrita desde sus llamadas (007):
    /// puede bajar un precio o dar un descuento un usuario de tblUsuarios que no esté cancelado
    /// (ESTATUS 9) ni sea de los tipos sin acceso (TIP_USU 4 y 5); si no, lo avisa.
    /// </summary>
    public class clsDescuentos
    {
        public bool PermitirDescuento(string sCadenaConexion, ref string sUsuario)
        {
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                DataTable t = Conexion.Tabla(cn, "SELECT ESTATUS, TIP_USU FROM tblUsuarios WHERE COD_USU = ?", sUsuario);
                if (t.Rows.Count > 0 && Convert.ToInt32(t.Rows[0]["ESTATUS"]) != 9
                    && !(t.Rows[0]["TIP_USU"] != DBNull.Value && (Convert.ToInt32(t.Rows[0]["TIP_USU"]) == 4 || Convert.ToInt32(t.Rows[0]["TIP_USU"]) == 5)))
                    return true;
            }
            MessageBox.Show("El usuario " + sUsuario + " no tiene permiso para hacer descuentos", "Descuentos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }

    public class clsDescuentosClass : clsDescuentos
    {
    }
}
