// Ejemplo de 004 ZenneTra: llena un combo, una lista y una rejilla con las empresas de Delfin (DSN=Delfin),
// como lo hacen las pantallas que la usan.  ./run.sh ZenneTraEjemplo
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using PS_Conexiones;
using ZenneTra;

namespace ZenneTraEjemplo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            DbConnection cnx = Conexiones.Conexion("DSN=Delfin");
            DataTable empresas = Conexiones.DevuelveDataTable(cnx, "SELECT NUM_EMP, NOM_EMP, CONEXION FROM tblEmpresas");
            cnx.Close();
            Form forma = new Form { Text = "ZenneTra", Width = 600, Height = 400 };
            ComboBox combo = new ComboBox { Dock = DockStyle.Top };
            ListBox lista = new ListBox { Dock = DockStyle.Left, Width = 200 };
            DataGridView rejilla = new DataGridView { Dock = DockStyle.Fill };
            forma.Controls.AddRange(new Control[] { rejilla, lista, combo });
            ControlesNetGeneral.LlenaCombo(combo, empresas, "NOM_EMP", "NUM_EMP");
            ControlesNetGeneral.LlenaListBox(lista, empresas, "CONEXION");
            ControlesNetGeneral.LlenaGrid(rejilla, empresas);
            Application.Run(forma);
        }
    }
}
