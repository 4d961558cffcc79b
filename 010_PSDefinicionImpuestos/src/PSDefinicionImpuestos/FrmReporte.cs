/*
 * Builds and shows a paged print preview of articles and their two taxes using the ViewPro ActiveX
 * control, then lets the user page through, zoom, print or save a page. On load the form takes the
 * rows table from `FrmConsultas.Muestra` and works out a page count at 65 rows per page.
 * `Reportes` then opens the document, draws the header through `EncabezadoReportes` and the rows
 * through `Cuerpo`, and closes it before previewing. The header reads company data from
 * `tblEmpresa` and a filter line chosen by the static `FiltroTitulo`, `Del`, `Al`,
 * `Filtro1`/`Filtro2` and `porcentaje1`/`porcentaje2`, so these must be set before the form loads.
 * `iRenglon` is the shared vertical drawing cursor that each drawing method reads and advances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using int32 = System.Int32;
using static VIEWPR32Lib.enumAction;
using static VIEWPR32Lib.enumFontName;
using ZenneTra;
using PSRegistros;
using System.Data;
using System.Data.Common;

namespace PSDefinicionImpuestos
{
    public partial class FrmReporte : Form
    {
        /// <summary>
        /// Turning on `KeyPreview` lets the form see Escape before the focused control does. The
        /// zoom items are added in the same order as the indices handled in
        /// `cmbZoom_SelectedIndexChanged`. No item is selected here, so the control keeps its own
        /// zoom until the user picks one.
        /// </summary>
        public FrmReporte()
        {
            InitializeComponent();
            KeyPreview = true;
            NumeroPaginas = 1;
            cmbZoom.Items.Add("30%");
            cmbZoom.Items.Add("50%");
            cmbZoom.Items.Add("70%");
            cmbZoom.Items.Add("80%");
            cmbZoom.Items.Add("90%");
            cmbZoom.Items.Add("100%");
            cmbZoom.Items.Add("130%");
            cmbZoom.Items.Add("150%");
            cmbZoom.Items.Add("200%");
        }
        /// <summary>
        /// 1-based page that the navigation buttons believe is shown. It is tracked apart from the
        /// control's `CurrentPage` and reset to 1 by `Reportes` and by the first-page button.
        /// </summary>
        public int NumeroPaginas;
        /// <summary>
        /// Vertical position, in the control's drawing units, of the next line to draw. Each page
        /// header resets it to 0, and each text row or grid row advances it by 200.
        /// </summary>
        public int iRenglon;
        public int TotalArticulos;
        /// <summary>
        /// Expected page count, worked out in `FrmReporte_Load` and printed beside the live page
        /// number in every header.
        /// </summary>
        public int TotalPagina;
        /// <summary>
        /// Incremented once per page break in `saltoRenglon`.
        /// </summary>
        public int pagina = 1;
        private DataTable Empresa;
        private DataTable Muestra;
        /// <summary>
        /// Selects which filter description the header prints, from 1 to 16. Any other value prints
        /// no filter line.
        /// </summary>
        public static int FiltroTitulo;
        public static string Del;
        public static string Al;
        public static string Filtro1;
        public static string Filtro2;
        public static string porcentaje1;
        public static string porcentaje2;


        /// <summary>
        /// Rounds the page count up: 130 rows gives 130/65 = 2 with no remainder, so 2 pages, while
        /// 131 rows gives 2 plus 1 for the remainder, so 3 pages. An empty table gives 0. `Muestra`
        /// must already be filled by the consultas form, or reading `Rows` fails.
        /// </summary>
        private void FrmReporte_Load(object sender, EventArgs e)
        {
            Muestra = FrmConsultas.Muestra;
            TotalArticulos = Muestra.Rows.Count;
            TotalPagina = Muestra.Rows.Count / 65;
            if (Muestra.Rows.Count % 65 > 0) TotalPagina++;
            Cursor.Current = Cursors.WaitCursor;
            Reportes();
            Cursor.Current = Cursors.Default;
        }
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Setting `Action` to the imported `print` value sends the built document to the
            // printer.
            axViewPro1.Action = print;
        }

        private void btnPaginaInicial_Click(object sender, EventArgs e)
        {
            NumeroPaginas = 1;
            axViewPro1.CurrentPage = 1;
            axViewPro1.Preview();
            // Uses the control's page total, so the label stays right even if `TotalPagina`
            // differs.
            lblNumeroPagina.Text = "Página: 1/" + axViewPro1.TotalPages;

        }

        private void btnPaginaAnterior_Click(object sender, EventArgs e)
        {
            // Steps back only when above page 1 and not past the control's own total. The label is
            // refreshed in every case, even when nothing moves.
            if (NumeroPaginas > 1)
            {
                if (axViewPro1.TotalPages >= NumeroPaginas)
                {
                    NumeroPaginas--;
                    // `Convert.ToInt16` throws `OverflowException` for counts above 32767.
                    axViewPro1.CurrentPage = Convert.ToInt16(NumeroPaginas);
                    axViewPro1.Preview();
                }
            }
            lblNumeroPagina.Text = "Página: " + NumeroPaginas + "/" + axViewPro1.TotalPages;
        }

        private void btnPáginaSiguiente_Click(object sender, EventArgs e)
        {

            // Moves forward only while pages remain, so the counter never passes the control's
            // total.
            if (axViewPro1.TotalPages > NumeroPaginas)
            {
                NumeroPaginas++;
                axViewPro1.CurrentPage = Convert.ToInt16(NumeroPaginas);
                axViewPro1.Preview();
            }
            lblNumeroPagina.Text = "Página: " + NumeroPaginas + "/" + axViewPro1.TotalPages;
        }

        private void btnPaginaFinal_Click(object sender, EventArgs e)
        {
            // Jumps straight to the last page; `numerodepagina` then brings the counter and the
            // label in line with it.
            axViewPro1.CurrentPage = axViewPro1.TotalPages;
            numerodepagina();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // An empty or null name means the dialog gave no name, so nothing is exported.
            // Otherwise only the current page is written as an `.emf` file under the `TEMP` folder
            // beside the executable.
            string NombreArchivo = CuadroDeNombre();
            if (NombreArchivo != "" && NombreArchivo != null)
            {
                axViewPro1.ExportPage(Application.StartupPath + "\\TEMP\\" + NombreArchivo + ".emf", axViewPro1.CurrentPage);
                MessageBox.Show("Se grabó la página: " + axViewPro1.CurrentPage + Environment.NewLine + "En " + Application.StartupPath + "\\TEMP\\" + NombreArchivo + ".emf", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Sets the counter to the total, for use after a jump to the last page, so that the
        /// previous and next buttons continue from there.
        /// </summary>
        private void numerodepagina()
        {
            NumeroPaginas = axViewPro1.TotalPages;
            axViewPro1.Preview();
            lblNumeroPagina.Text = "Página: " + axViewPro1.CurrentPage + "/" + axViewPro1.TotalPages;
        }

        private void cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each index maps to the percentage at the same position in the constructor's list.
            // Index -1 (nothing selected) matches no case and leaves the zoom as it is.
            switch (cmbZoom.SelectedIndex)
            {
                case 0:
                    axViewPro1.Zoom = 30;
                    break;

                case 1:
                    axViewPro1.Zoom = 50;
                    break;

                case 2:
                    axViewPro1.Zoom = 70;
                    break;

                case 3:
                    axViewPro1.Zoom = 80;
                    break;

                case 4:
                    axViewPro1.Zoom = 90;
                    break;

                case 5:
                    axViewPro1.Zoom = 100;
                    break;

                case 6:
                    axViewPro1.Zoom = 130;
                    break;

                case 7:
                    axViewPro1.Zoom = 150;
                    break;

                case 8:
                    axViewPro1.Zoom = 200;
                    break;

            }
        }

        private void FrmReporte_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }
        /// <summary>
        /// Shows the name dialog modally, then reads its static `nombre` field once the dialog has
        /// closed.
        /// </summary>
        private string CuadroDeNombre()
        {
            string nombre;

            FrmCuadroNombre f = new FrmCuadroNombre();
            f.ShowDialog();
            nombre = FrmCuadroNombre.nombre;

            return nombre;
        }
        //*****************Preview***********************************************
        private void Reportes()
        {
            // Drawing is only valid between `StartDoc` and `EndDoc`. Preview and page navigation
            // come after the document is closed, and the view then resets to page 1.
            axViewPro1.StartDoc();
            EncabezadoReportes();
            Cuerpo();
            axViewPro1.EndDoc();
            axViewPro1.Action = preview;
            NumeroPaginas = 1;
            axViewPro1.CurrentPage = 1;
            axViewPro1.Preview();
            lblNumeroPagina.Text = "Página: 1/" + axViewPro1.TotalPages;
        }

        public void EncabezadoReportes()
        {
            DbConnection Cnn = null;
            // The connection is closed right after the single query. `Rows[0]` below needs a
            // `tblEmpresa` row with `COD_EMPRESA = 1`; without one it throws
            // `IndexOutOfRangeException`.
            Cnn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD, PS_VariablesGlobales.Globales.bytManejadorBD);
            Empresa = PS_Conexiones.Conexiones.DevuelveDataTable(Cnn, "SELECT * FROM tblEmpresa WHERE COD_EMPRESA = 1");
            Cnn.Close();
            // `SaveAttributes` and `RestoreAttributes` bracket each block of font and colour
            // changes, so one block's settings do not carry into the next drawing.
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 8;
            axViewPro1.FontName = MSSansSerif;
            axViewPro1.ForeColor = Color.Blue;
            iRenglon = 0;
            axViewPro1.DrawText(0, iRenglon, "Empresa" + "    : " + Empresa.Rows[0]["NOM_EMP"].ToString());
            axViewPro1.DrawText(6500, iRenglon, "Reporte" + "  : " + "Definición de Impuestos");
            iRenglon += 200;
            axViewPro1.DrawText(0, iRenglon, "Dirección" + "  : " + Empresa.Rows[0]["DIR1_EMP"].ToString());
            iRenglon += 200;
            axViewPro1.DrawText(0, iRenglon, "R.F.C." + "     : " + Empresa.Rows[0]["RFC1_EMP"].ToString());
            // Only the day is padded to two digits; the month and year print with no padding.
            axViewPro1.DrawText(6500, iRenglon, "Fecha" + "    : " + DateTime.Now.Day.ToString("00") + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year);
            iRenglon += 200;
            axViewPro1.DrawText(0, iRenglon, "Teléfono" + "   : " + Empresa.Rows[0]["TEL1_EMP"].ToString());
            // Prints the control's `TotalPages` at the moment of drawing next to the precomputed
            // `TotalPagina`.
            axViewPro1.DrawText(6500, iRenglon, "Página" + "   : " + axViewPro1.TotalPages + "/" + TotalPagina);
            iRenglon += 200;
            axViewPro1.DrawLine2(0, iRenglon, 10500, iRenglon);
            iRenglon += 100;

            // filtro************
            switch (FiltroTitulo)
            {
                // Filter codes come in groups of four: 1–4 have no article limit, 5–8 go up to
                // `Al`, 9–12 start from `Del`, and 13–16 cover `Del` to `Al`. Within a group, the
                // first code has no tax filter, +1 adds the second tax, +2 the first tax, and +3
                // both (for example, 7 means up to `Al` with the first tax). Cases 8, 12, 14, 15
                // and 16 use two lines, so the header grows by 400 instead of 200.
                case 1:
                    axViewPro1.DrawText(0, iRenglon, "Sin Filtros");
                    iRenglon += 200;
                    break;

                case 2:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado por el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%)");
                    iRenglon += 200;
                    break;
                case 3:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado por el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)");
                    iRenglon += 200;
                    break;
                case 4:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado por el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%) y el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%)");
                    iRenglon += 200;
                    break;
                case 5:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado hasta el artículo: " + Al);
                    iRenglon += 200;
                    break;
                case 6:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado hasta el artículo: " + Al + " y con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%)");
                    iRenglon += 200;
                    break;
                case 7:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado hasta el artículo: " + Al + " y con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)");
                    iRenglon += 200;
                    break;
                case 8:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado hasta el artículo: " + Al + ", con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)");
                    iRenglon += 200;
                    axViewPro1.DrawText(0, iRenglon, "Y con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%)");
                    iRenglon += 200;
                    break;
                case 9:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado desde el artículo: " + Del);
                    iRenglon += 200;
                    break;
                case 10:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado desde el artículo: " + Del + " y con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%)");
                    iRenglon += 200;
                    break;
                case 11:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado desde el artículo: " + Del + " y con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)");
                    iRenglon += 200;
                    break;
                case 12:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado desde el artículo: " + Del + ", con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)");
                    iRenglon += 200;
                    axViewPro1.DrawText(0, iRenglon, "Y con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%)");
                    iRenglon += 200;
                    break;
                case 13:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado por Artículo del: " + Del + "  al " + Al);
                    iRenglon += 200;
                    break;
                case 14:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado por Artículo: del: " + Del + "  al " + Al);
                    iRenglon += 200;
                    axViewPro1.DrawText(0, iRenglon, "Con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%)");
                    iRenglon += 200;
                    break;
                case 15:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado por Artículo del: " + Del + "  al " + Al);
                    iRenglon += 200;
                    axViewPro1.DrawText(0, iRenglon, "Con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)");
                    iRenglon += 200;
                    break;
                case 16:
                    axViewPro1.DrawText(0, iRenglon, "Filtrado por Artículo del: " + Del + "  al " + Al);
                    iRenglon += 200;
                    axViewPro1.DrawText(0, iRenglon, "Con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)" + "y el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%)");
                    iRenglon += 200;
                    break;
            }


            // Two rules 100 apart close the header block before the column headings are drawn.
            axViewPro1.DrawLine2(0, iRenglon, 10500, iRenglon);
            iRenglon += 100;
            axViewPro1.DrawLine2(0, iRenglon, 10500, iRenglon);
            iRenglon += 200;
            axViewPro1.RestoreAttributes();
            RenglonCuadroEncabezado();
        }
        /// <summary>
        /// Draws the column-heading row. Vertical lines at x = 0, 2500, 7250, 8875 and 10500 make
        /// four columns. Text sits 50 below the row's top edge, inside its 200-unit height, and the
        /// grid is drawn in light grey.
        /// </summary>
        public void RenglonCuadroEncabezado()
        {
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 6;
            axViewPro1.FontName = MSSerif;
            axViewPro1.ForeColor = Color.Black;
            axViewPro1.DrawText(700, iRenglon + 50, "Código Principal");
            axViewPro1.DrawText(4400, iRenglon + 50, "Descripción Artículo");
            axViewPro1.DrawText(7550, iRenglon + 50, "Primer Impuesto");
            axViewPro1.DrawText(9175, iRenglon + 50, "Segundo Impuesto");
            axViewPro1.RestoreAttributes();
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 6;
            axViewPro1.FontName = MSSerif;
            axViewPro1.ForeColor = Color.LightGray;
            axViewPro1.DrawLine2(0, iRenglon, 10500, iRenglon);
            axViewPro1.DrawLine2(0, iRenglon, 0, iRenglon + 200);
            axViewPro1.DrawLine2(2500, iRenglon, 2500, iRenglon + 200);
            axViewPro1.DrawLine2(7250, iRenglon, 7250, iRenglon + 200);
            axViewPro1.DrawLine2(8875, iRenglon, 8875, iRenglon + 200);
            axViewPro1.DrawLine2(10500, iRenglon, 10500, iRenglon + 200);
            iRenglon += 200;
            axViewPro1.DrawLine2(0, iRenglon, 10500, iRenglon);
            axViewPro1.RestoreAttributes();
        }
        /// <summary>
        /// Draws data row `x` using the same column edges as `RenglonCuadroEncabezado`, so rows
        /// line up under the headings. The code, description and two tax columns come from
        /// `COD1_ART`, `DES1_ART`, `DESC1` and `DESC2`.
        /// </summary>
        public void RenglonCuadro(int32 x)
        {
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 6;
            axViewPro1.FontName = MSSerif;
            axViewPro1.ForeColor = Color.Black;
            string DES_ART = null;
            DES_ART = Muestra.Rows[x]["DES1_ART"].ToString();
            int longitud = DES_ART.Length;
            // Cuts descriptions longer than 55 characters so they stay inside the description
            // column, which runs from 2500 to 7250.
            if (longitud > 55)
            {
                DES_ART = DES_ART.Substring(0, 55);
            }
            axViewPro1.DrawText(50, iRenglon + 50, Muestra.Rows[x]["COD1_ART"].ToString());
            axViewPro1.DrawText(2550, iRenglon + 50, DES_ART);
            axViewPro1.DrawText(7800, iRenglon + 50, Muestra.Rows[x]["DESC1"].ToString());
            axViewPro1.DrawText(9425, iRenglon + 50, Muestra.Rows[x]["DESC2"].ToString());
            axViewPro1.RestoreAttributes();
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 6;
            axViewPro1.FontName = MSSerif;
            axViewPro1.ForeColor = Color.LightGray;
            axViewPro1.DrawLine2(0, iRenglon, 10500, iRenglon);
            axViewPro1.DrawLine2(0, iRenglon, 0, iRenglon + 200);
            axViewPro1.DrawLine2(2500, iRenglon, 2500, iRenglon + 200);
            axViewPro1.DrawLine2(7250, iRenglon, 7250, iRenglon + 200);
            axViewPro1.DrawLine2(8875, iRenglon, 8875, iRenglon + 200);
            axViewPro1.DrawLine2(10500, iRenglon, 10500, iRenglon + 200);
            iRenglon += 200;
            axViewPro1.DrawLine2(0, iRenglon, 10500, iRenglon);
            axViewPro1.RestoreAttributes();
        }
        /// <summary>
        /// Starts a new page before rows 65, 130 and so on. `Renglones` holds the index of the
        /// current page's first row, so `t == Renglones + 65` is true once per page. With 150 rows,
        /// breaks fall before rows 65 and 130, giving three pages and matching `TotalPagina`.
        /// </summary>
        public void Cuerpo()
        {
            var Renglones = 0;
            for (int32 t = 0; t < Muestra.Rows.Count; t++)
            {
                if (t == Renglones + 65)
                {
                    saltoRenglon();
                    Renglones += 65;
                    RenglonCuadro(t);
                }
                else
                {
                    RenglonCuadro(t);
                }

            }
            // Leaves a 400-unit gap after the last row before the bold article total.
            iRenglon += 400;
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 10;
            axViewPro1.FontName = MSSerif;
            axViewPro1.ForeColor = Color.Blue;
            axViewPro1.FontBold = true;
            axViewPro1.DrawText(50, iRenglon + 50, "TOTAL DE ARTÍCULOS: " + TotalArticulos);
            axViewPro1.RestoreAttributes();
        }

        /// <summary>
        /// Resets the cursor to the top and calls `NewPage` before redrawing the full header, since
        /// `EncabezadoReportes` draws from `iRenglon = 0`.
        /// </summary>
        public void saltoRenglon()
        {
            iRenglon = 0;
            pagina++;
            axViewPro1.NewPage();
            EncabezadoReportes();
        }
    }
}
