using System.Windows.Forms;

namespace BribeVio
{
    // Pantalla que falta en el primer commit, escrita desde quien la abre (ConstruirForms). Sus controles
    // llegan con el trabajo de la AC que la usa.
    public class FrmAC023Articulos : Form
    {
        public FrmAC023Articulos()
        {
            Text = "Artículos";
        }
    }
}
