/*
 * Lists the current client's apartados in a read-only grid. When the user picks one, it stores
 * that folio in the static FolioNota and closes. The query runs on Load with its own connection.
 * The grid columns take their names from the query aliases, which Elige relies on to read the
 * Folio cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EllaZo
{
    /// <summary>
    /// Los apartados del cliente (Apartado.sCodCliente) para elegir uno con Enter o doble clic: su folio
    /// queda en FolioNota. Esc sale sin cambiarlo.
    /// </summary>
    public class frmBusquedaAbono : Form
    {
        /// <summary>
        /// Static, so it keeps the last chosen folio between openings. A caller that needs to know
        /// whether this opening picked one has to clear it first.
        /// </summary>
        public static string FolioNota = "";
        readonly DataGridView dgvApartados;

        public frmBusquedaAbono()
        {
            Text = "Apartados del cliente";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 300);
            KeyPreview = true;
            dgvApartados = new DataGridView { Name = "dgvApartados", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Controls.Add(dgvApartados);
            Load += delegate
            {
                System.Data.Common.DbConnection cnn = PS_Conexiones.Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                // The LEFT JOIN keeps apartados whose status code has no match in tblStatusDoc;
                // those rows show an empty Estatus.
                dgvApartados.DataSource = PS_Folios.Conexion.Tabla(cnn, "SELECT E.REF_DOC AS Folio, E.FEC_DOC AS Fecha, E.TOT_DOC AS Total, E.SAL_DOC AS Saldo, S.DES_STS AS Estatus FROM tblApartadosEnc E LEFT JOIN tblStatusDoc S ON E.STS_DOC = S.COD_STS WHERE E.COD_CLI = ? ORDER BY E.REF_DOC", Apartado.sCodCliente);
                cnn.Close();
            };
            dgvApartados.CellDoubleClick += delegate (object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Elige(); };
            KeyDown += delegate (object s, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return) { e.Handled = true; Elige(); }
                else if (e.KeyCode == Keys.Escape) Close();
            };
        }

        void Elige()
        {
            // An empty grid has no current row, so Enter or a double click changes nothing.
            if (dgvApartados.CurrentRow == null) return;
            FolioNota = dgvApartados.CurrentRow.Cells["Folio"].Value.ToString();
            Close();
        }
    }
}
