/*
 * Tests the ControlesNetGeneral helpers that fill WinForms controls. They fill combo and list
 * boxes from a DataTable column or from a SortedList's keys, bind and clear DataGridViews, and
 * load a PictureBox from an image file. Each test builds its own controls; the grid test hosts
 * them on a shown Form, and the image test first writes a small bitmap to the temp folder.
 */
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZenneTra.Tests
{
    public class ControlesPruebas
    {
        /// <summary>
        /// Returns a new two-row table on each call, COD/DES with ("1","UNO") and ("2","DOS"), so
        /// no fill shares rows with another.
        /// </summary>
        static DataTable Tabla()
        {
            DataTable t = new DataTable();
            t.Columns.Add("COD");
            t.Columns.Add("DES");
            t.Rows.Add("1", "UNO");
            t.Rows.Add("2", "DOS");
            return t;
        }

        [Fact]
        public void LlenaCombosYListas_AgreganLaColumnaPedida()
        {
            ComboBox combo = new ComboBox();
            // The third argument names the displayed column: DES gives "UNO","DOS", while the list
            // box below asks for COD and gets "1","2".
            ControlesNetGeneral.LlenaCombo(combo, Tabla(), "DES", "COD");
            Assert.Equal(new object[] { "UNO", "DOS" }, new ArrayList(combo.Items).ToArray());
            ListBox lista = new ListBox();
            ControlesNetGeneral.LlenaListBox(lista, Tabla(), "COD");
            Assert.Equal(new object[] { "1", "2" }, new ArrayList(lista.Items).ToArray());
            // Los DSN, en el orden de la lista.
            combo = new ComboBox();
            // SortedList orders its keys, so "Empresa" added before "Delfin" still reaches the
            // combo as Delfin, Empresa; the values are not checked.
            ControlesNetGeneral.LlenaComboBDLocal(combo, new SortedList { { "Empresa", 1 }, { "Delfin", 1 } });
            Assert.Equal(new object[] { "Delfin", "Empresa" }, new ArrayList(combo.Items).ToArray());
        }

        [Fact]
        public void LlenaGridYLimpiaGridView()
        {
            using (Form f = new Form())
            {
                DataGridView ligado = new DataGridView();
                // With the new-row placeholder turned off, Rows.Count counts only real rows, so an
                // emptied grid reads exactly 0.
                DataGridView grid = new DataGridView { AllowUserToAddRows = false };
                f.Controls.Add(ligado);
                f.Controls.Add(grid);
                // The form is shown before the grids are filled and cleared.
                f.Show();
                ControlesNetGeneral.LlenaGrid(ligado, Tabla());
                // The indexer is [column, row]: column 1 is DES and row 1 the second row, so
                // "DOS".
                Assert.Equal("DOS", ligado[1, 1].Value);
                grid.Columns.Add("A", "A");
                grid.Rows.Add("x");
                grid.Rows.Add("y");
                // A current cell sits on the first row when the grid is cleared.
                grid.CurrentCell = grid[0, 0];
                ControlesNetGeneral.LimpiaGridView(grid);
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        [Fact]
        public void CargarImagen_MuestraElArchivo()
        {
            string ruta = Path.Combine(Path.GetTempPath(), "t004.png");
            // The using block disposes the 3x2 bitmap once it is saved, before the helper opens
            // the file.
            using (Bitmap b = new Bitmap(3, 2)) b.Save(ruta);
            PictureBox cuadro = new PictureBox();
            ControlesNetGeneral.CargarImagen(ruta, cuadro);
            Assert.Equal(new Size(3, 2), cuadro.Image.Size);
            Assert.Equal(PictureBoxSizeMode.StretchImage, cuadro.SizeMode);
        }
    }
}
