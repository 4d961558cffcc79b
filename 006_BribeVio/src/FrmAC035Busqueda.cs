/*
 * Shows a query's rows in a read-only grid, lets the user narrow them by typing, and returns the
 * chosen row through two static fields. The constructor clears those fields, builds the controls
 * and loads the table. Typing refilters the table's DefaultView. Double-click or Enter stores the
 * first cell of the current row and closes the form, while Escape closes it without storing
 * anything. Callers read the fields once the form has closed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using EvsaNor;

namespace BribeVio
{
    /// <summary>
    /// Búsqueda (según sus llamadas): muestra el resultado de la
    /// sentencia y deja en codigoBuscado y datoBuscado la primera columna del renglón elegido (como
    /// entero si la clave es numérica). Escape o cerrar dejan la búsqueda vacía (datoBuscado 0 si es numérica).
    /// </summary>
    public class FrmAC035Busqueda : Form
    {
        /// <summary>
        /// These fields are static and shared by every instance, so each new search clears the
        /// previous result in its constructor.
        /// </summary>
        public static string codigoBuscado = "";
        public static object datoBuscado = "";

        private DataGridView dgvResultados;
        private TextBox txtFiltro;
        private DataTable tabla;
        private bool entero;

        public FrmAC035Busqueda(string sentencia, bool entero, DbConnection conexion)
        {
            this.entero = entero;
            codigoBuscado = "";
            // For a numeric key the empty result is the integer 0, not "".
            datoBuscado = entero ? (object)0 : "";
            Text = "Búsqueda";
            ClientSize = new Size(520, 400);
            StartPosition = FormStartPosition.CenterScreen;
            // KeyPreview lets Frm_KeyDown see Enter and Escape even while the grid or text box has
            // focus.
            KeyPreview = true;
            txtFiltro = new TextBox();
            txtFiltro.Dock = DockStyle.Top;
            txtFiltro.TextChanged += new EventHandler(txtFiltro_TextChanged);
            dgvResultados = new DataGridView();
            dgvResultados.Dock = DockStyle.Fill;
            dgvResultados.ReadOnly = true;
            dgvResultados.AllowUserToAddRows = false;
            dgvResultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResultados.MultiSelect = false;
            dgvResultados.CellDoubleClick += new DataGridViewCellEventHandler(dgvResultados_CellDoubleClick);
            Controls.Add(dgvResultados);
            Controls.Add(txtFiltro);
            KeyDown += new KeyEventHandler(Frm_KeyDown);
            tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, conexion);
            dgvResultados.DataSource = tabla;
        }

        private void txtFiltro_TextChanged(object sender, EventArgs e)
        {
            // Filtra por la segunda columna (la descripción) cuando la hay.
            string columna = tabla.Columns[tabla.Columns.Count > 1 ? 1 : 0].ColumnName;
            // Quotes are doubled and '[' becomes '[[]' so they match literally in the LIKE
            // pattern, and CONVERT lets numeric columns be filtered too. For example, typing
            // O'Neil filters with LIKE '%O''Neil%'.
            tabla.DefaultView.RowFilter = "CONVERT([" + columna + "], 'System.String') LIKE '%" + txtFiltro.Text.Replace("'", "''").Replace("[", "[[]") + "%'";
        }

        private void Elige()
        {
            // When the filter leaves no rows, Enter does nothing and the form stays open.
            if (dgvResultados.CurrentRow == null)
                return;
            object valor = dgvResultados.CurrentRow.Cells[0].Value;
            codigoBuscado = valor.ToString();
            datoBuscado = entero ? (object)Convert.ToInt32(valor) : codigoBuscado;
            Close();
        }

        private void dgvResultados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on the column header.
            if (e.RowIndex >= 0)
                Elige();
        }

        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            if (e.KeyCode == Keys.Return)
            {
                // This marks Enter as consumed so the focused control does not also process it.
                e.Handled = true;
                Elige();
            }
        }
    }
}
