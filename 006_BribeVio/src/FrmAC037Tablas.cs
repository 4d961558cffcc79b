using System.Data;
using System.Windows.Forms;

namespace BribeVio
{
    // Pantalla que falta en el primer commit, escrita desde quien la abre (FrmAC036): muestra los
    // artículos y deja FrmAC036OCyTraspasos.continuar según la respuesta. Sus controles llegan con el
    // trabajo de la AC que la usa.
    public class FrmAC037Tablas : Form
    {
        private DataTable articulos;

        public FrmAC037Tablas(DataTable articulos)
        {
            this.articulos = articulos;
            Text = "Artículos";
            FrmAC036OCyTraspasos.continuar = false;
        }
    }
}
