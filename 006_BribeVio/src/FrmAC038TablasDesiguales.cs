using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Pantalla que abre FrmAC036: los artículos del origen
    /// que se traspasan, los que tiene el almacén de la dependencia y los que no coinciden (no están en el
    /// destino y no se traspasan); deja FrmAC036OCyTraspasos.continuar1 en verdadero solo si se continúa.
    /// </summary>
    public class FrmAC038TablasDesiguales : Form
    {
        private DataGridView dgvOrigen = new DataGridView(), dgvDependencia = new DataGridView(), dgvDesiguales = new DataGridView();
        private Button btnContinuar = new Button();
        private Button btnCancelar = new Button();

        public FrmAC038TablasDesiguales(DataTable origen, DataTable dependencia, DataTable desiguales)
        {
            Text = "Artículos distintos";
            FrmAC036OCyTraspasos.continuar1 = false;
            ClientSize = new Size(760, 440);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            DataGridView[] rejillas = { dgvOrigen, dgvDependencia, dgvDesiguales };
            DataTable[] tablas = { origen, dependencia, desiguales };
            string[] titulos = { "Origen", "Dependencia", "No coinciden" };
            for (int i = 0; i < rejillas.Length; i++)
            {
                Label titulo = new Label();
                titulo.Text = titulos[i];
                titulo.SetBounds(12 + i * 248, 12, 240, 20);
                rejillas[i].SetBounds(12 + i * 248, 34, 240, 350);
                rejillas[i].ReadOnly = true;
                rejillas[i].AllowUserToAddRows = false;
                rejillas[i].DataSource = tablas[i];
                Controls.Add(titulo);
                Controls.Add(rejillas[i]);
            }
            btnContinuar.Text = "Continuar";
            btnContinuar.SetBounds(540, 398, 100, 30);
            btnCancelar.Text = "Cancelar";
            btnCancelar.SetBounds(648, 398, 100, 30);
            Controls.Add(btnContinuar);
            Controls.Add(btnCancelar);
            btnContinuar.Click += delegate { FrmAC036OCyTraspasos.continuar1 = true; Close(); };
            btnCancelar.Click += delegate { Close(); };
            KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
        }
    }
}
