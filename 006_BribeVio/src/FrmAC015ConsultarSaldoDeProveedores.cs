using System.Data.Common;
using System.Windows.Forms;

namespace BribeVio
{
    // Pantalla que falta en el primer commit, escrita desde quien la abre (ConstruirForms). Sus controles
    // llegan con el trabajo de la AC que la usa.
    public class FrmAC015ConsultarSaldoDeProveedores : Form
    {
        private DbConnection conexion;

        public FrmAC015ConsultarSaldoDeProveedores(DbConnection conexion)
        {
            this.conexion = conexion;
            Text = "Consultar saldo de proveedores";
        }
    }
}
