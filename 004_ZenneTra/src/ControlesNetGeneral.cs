/*
 * Static helpers that copy data into Windows Forms controls. They fill combo boxes, list boxes and
 * grids from DataTable rows or SortedList keys, filter a list box by the text typed in a search
 * box, load a picture from a file path, and build rows of labels with text boxes, or of
 * checkboxes, inside a GroupBox. The methods share no state and work only on the controls and
 * tables passed in, so they can be called in any order. LlenaComboBDLocal, LlenaCombo and
 * LlenaListBox append items without clearing, so calling one twice duplicates entries.
 */
#region 

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
#endregion

namespace ZenneTra
{
    public class ControlesNetGeneral
    {          

        /// <summary>
        /// Adds only the keys, in the SortedList's sorted key order, and ignores the values. The
        /// cast throws InvalidCastException if a key is not a string.
        /// </summary>
        public static void LlenaComboBDLocal(ComboBox Combo, SortedList dsnManejador)
        {
            for (int i = 0; i < dsnManejador.Count; i++)
            {
                string valor = (string) dsnManejador.GetKey(i);
                Combo.Items.Add(valor);
            }
        }

        public static void LlenaGrid(DataGridView Datos, DataTable TablaDeDatos)
        {
            Datos.DataSource = TablaDeDatos;
        }

        public static void LlenaCombo(
            ComboBox Datos,
            DataTable TablaDeDatos,
            string Filtro,
            string id)
        {
            int num = Convert.ToInt32(TablaDeDatos.Rows.Count.ToString());
            for (int index = 0; index < num; ++index)
            {
                    
                    // Only the Filtro column's text becomes a visible item.
                    Datos.Items.Add(TablaDeDatos.Rows[index][Filtro].ToString());
                    Datos.ValueMember = TablaDeDatos.Rows[index][id].ToString();
            }

        }

        public static void Filtro(ListBox Datos, TextBox Buscador, DataTable TablaDeDatos, string Filtro, string Columna1, string Columna2, string Columna3, int tamaño)
        {
            // Doubling single quotes keeps the typed text inside the quoted literal of the filter
            // expression.
            string texto = Buscador.Text.Replace("'", "''");
            // tamaño sets how many columns are joined with ", " on each item. Any other value
            // leaves the list untouched, without even clearing it.
            switch (tamaño)
            {
                case 1:
                    // Filtro must end with an open LIKE clause and its opening quote. For example,
                    // "Nombre LIKE '" with the text Ana gives "Nombre LIKE 'Ana%'", a prefix
                    // match.
                    DataRow[] dataRowArray1 = TablaDeDatos.Select(Filtro + texto + "%'");
                    Datos.Items.Clear();
                    // If no rows match, the list stays cleared.
                    if (dataRowArray1.Length <= 0)
                        break;
                    foreach (DataRow dataRow in dataRowArray1)
                        Datos.Items.Add(dataRow[Columna1].ToString());
                    break;
                case 2:
                    DataRow[] dataRowArray2 = TablaDeDatos.Select(Filtro + texto + "%'");
                    Datos.Items.Clear();
                    if (dataRowArray2.Length <= 0)
                        break;
                    foreach (DataRow dataRow in dataRowArray2)
                        Datos.Items.Add(dataRow[Columna1].ToString() + ", " + dataRow[Columna2].ToString());
                    break;
                case 3:
                    DataRow[] dataRowArray3 = TablaDeDatos.Select(Filtro + texto + "%'");
                    Datos.Items.Clear();
                    if (dataRowArray3.Length <= 0)
                        break;
                    foreach (DataRow dataRow in dataRowArray3)
                        Datos.Items.Add(dataRow[Columna1].ToString() + ", " + dataRow[Columna2].ToString() + ", " + dataRow[Columna3].ToString());
                    break;
            }
        }

        public static void BorraContenidoListBox(TextBox nombre,ListBox lstNombre)
        {
            // Clears only when the search box is empty, so the results of a previous search don't
            // linger after the text is erased.
            if(nombre.Text == "")
            {
                lstNombre.Items.Clear();
            }
        }

        public static void CargarImagen(string ruta, PictureBox cuadroDeImagen)
        {
            // An empty path returns early and leaves the current image in place.
            if (ruta == "")
                return;
            cuadroDeImagen.SizeMode = PictureBoxSizeMode.StretchImage;
            cuadroDeImagen.Image = new Bitmap(ruta);
        }

        public static void AgregaLabelsYTextboxsAUnGroupBox(DataTable tabladedatos, string filtro, int tamaño, GroupBox caja)
        {
            // tamaño must not exceed the table's row count, or Rows[index] throws.
            for (int index = 0; index < tamaño; ++index)
            {
                Label label = new Label();
                label.Name = string.Format("lbl{0}", (object) index);
                label.Text = tabladedatos.Rows[index][filtro].ToString();
                // Rows are spaced 30 pixels apart starting at y=15, so index 2 sits at y=75. Each
                // text box lines up beside its label at x=120.
                label.Location = new Point(10, 30 * index + 15);
                TextBox textBox = new TextBox();
                textBox.Name = string.Format("txtBox{0}", (object) index);
                textBox.Size = new Size(145, 10);
                textBox.Location = new Point(120, 30 * index + 15);
                caja.Controls.Add(label);
                caja.Controls.Add(textBox);
            }
            
        }

        public static void AgregaCheckboxsAUnGroupBox(DataTable tabladedatos, string filtro, int tamaño, GroupBox caja)
        {
            for (int index = 0; index < tamaño; ++index)
            {
                CheckBox checkBox = new CheckBox();
                // The column is always Desc_Consultorio. The control name is "chk" plus the
                // description, so two equal descriptions give two equal names.
                checkBox.Name = string.Format("chk{0}", (object)tabladedatos.Rows[index]["Desc_Consultorio"].ToString());
                checkBox.Text = tabladedatos.Rows[index]["Desc_Consultorio"].ToString();
                checkBox.Size = new Size(300, 20);
                checkBox.Location = new Point(10, 40 * index + 20);
                caja.Controls.Add(checkBox);
            }
        }

        public static void LimpiaGridView(DataGridView grid)
        {
            // Removes from the top until the grid is empty or only the new-row placeholder is
            // left. The IsNewRow test stops the loop there.
            while (grid.Rows.Count > 0 && !grid.Rows[0].IsNewRow)
            {
                grid.Rows.RemoveAt(0);
            }
        }
        
        public static void LlenaListBox(ListBox lista, DataTable tablaDeDatos, string filtro)
        {
            for (int a = 0; a < tablaDeDatos.Rows.Count; a++)
            {
                lista.Items.Add(tablaDeDatos.Rows[a][filtro].ToString());
            }
        }
    }
}
