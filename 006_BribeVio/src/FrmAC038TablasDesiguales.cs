using System.Data;
using System.Windows.Forms;

namespace BribeVio
{
    // Pantalla que falta en el primer commit, escrita desde quien la abre (FrmAC036): muestra los
    // artículos que no coinciden y deja FrmAC036OCyTraspasos.continuar1 según la respuesta. Sus
    // controles llegan con el trabajo de la AC que la usa.
    public class FrmAC038TablasDesiguales : Form
    {
        private DataTable origen, dependencia, desiguales;

        public FrmAC038TablasDesiguales(DataTable origen, DataTable dependencia, DataTable desiguales)
        {
            this.origen = origen;
            this.dependencia = dependencia;
            this.desiguales = desiguales;
            Text = "Artículos distintos";
            FrmAC036OCyTraspasos.continuar1 = false;
        }
    }
}
