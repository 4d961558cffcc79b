/*
 * Shows the caller's item table in a read-only grid and reports the answer through the static
 * FrmAC036OCyTraspasos.continuar. Cancelar, Escape and the window box only close the form. Aceptar
 * sets the flag and then closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Pantalla que abre FrmAC036: muestra los artículos con
    /// las cantidades a comprar o traspasar y deja FrmAC036OCyTraspasos.continuar en verdadero solo si se acepta.
    /// </summary>
    public class FrmAC037Tablas : Form
    {
        private DataGridView dgvArticulos = new DataGridView();
        private Button btnAceptar = new Button();
        private Button btnCancelar = new Button();

        public FrmAC037Tablas(DataTable articulos)
        {
            Text = "Artículos";
            // The flag is reset before the form can be shown, so a true value left over from an
            // earlier acceptance does not carry into this one.
            FrmAC036OCyTraspasos.continuar = false;
            ClientSize = new Size(900, 460);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            dgvArticulos.SetBounds(12, 12, 876, 396);
            dgvArticulos.ReadOnly = true;
            dgvArticulos.AllowUserToAddRows = false;
            // The grid binds to the DataTable it was given. AllowUserToAddRows off removes the
            // empty new-row line.
            dgvArticulos.DataSource = articulos;
            btnAceptar.Text = "Aceptar";
            btnAceptar.SetBounds(680, 418, 100, 30);
            btnCancelar.Text = "Cancelar";
            btnCancelar.SetBounds(788, 418, 100, 30);
            Controls.Add(dgvArticulos);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            btnAceptar.Click += delegate { FrmAC036OCyTraspasos.continuar = true; Close(); };
            btnCancelar.Click += delegate { Close(); };
            KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
        }
    }
}
