/*
 * Drives the tax-definition forms end to end on the company database: login, the filtered article
 * query, and the report preview with printing, paging, zoom and saving a page. Each test gets
 * fresh T010 rows from Datos.Preparar, because xUnit builds a new class instance per test. Query
 * results and report settings are read back from static members of FrmConsultas and FrmReporte.
 * Printed pages are checked pixel by pixel against text drawn here with the same fonts, scale and
 * margin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxVIEWPR32Lib;
using PS_VariablesGlobales;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace PSDefinicionImpuestos.Tests
{
    public class DefinicionImpuestosPruebas
    {
        public DefinicionImpuestosPruebas()
        {
            Datos.Preparar();
        }

        static List<string> IniciarSesion(string usuario, string clave)
        {
            // Globals are reset first so a previous login's state cannot leak into the assertions
            // on bIngresar.
            Globales.InicializarVariables();
            FrmIniciarSesion login = new FrmIniciarSesion();
            login.Show();
            Control<TextBox>(login, "txtUsuario").Text = usuario;
            Control<TextBox>(login, "txtContrasena").Text = clave;
            // The click runs inside ConDialogos so the messages it shows come back as the result.
            List<string> mensajes = ConDialogos(() => Control<Button>(login, "btnAceptar").PerformClick(), null);
            // A successful login may already have disposed the form, so it is closed only if still
            // alive.
            if (!login.IsDisposed) login.Close();
            return mensajes;
        }

        [Fact]
        public void IniciaSesionConLaEmpresaDeDelfin()
        {
            Assert.Empty(IniciarSesion("T010U", "t010"));
            Assert.True(Globales.bIngresar);
            Assert.Equal("DSN=Empresa", Globales.sCadenaDeConexionBD);
            // The handler value matches the 4 that Consultas sets directly.
            Assert.Equal(4, Globales.bytManejadorBD);
        }

        [Fact]
        public void RechazaContrasenaMalaYUsuarioSinAcceso()
        {
            Assert.Equal(new[] { "Contraseña incorrecta" }, IniciarSesion("T010U", "otra"));
            Assert.False(Globales.bIngresar);
            // T010N has the right password but TIP_USU 2, which is refused with the no-access
            // message.
            Assert.Equal(new[] { "El usuario no tiene acceso a la aplicación" }, IniciarSesion("T010N", "t010"));
            Assert.False(Globales.bIngresar);
        }

        static FrmConsultas Consultas(string del, string al, string impuesto1, string impuesto2)
        {
            // Sets the connection globals directly, so the query works without going through
            // login.
            Globales.sCadenaDeConexionBD = Datos.Empresa;
            Globales.bytManejadorBD = 4;
            FrmConsultas consultas = new FrmConsultas();
            consultas.Show();
            Control<TextBox>(consultas, "txtDel").Text = del;
            Control<TextBox>(consultas, "txtAl").Text = al;
            ComboBox cmb1 = Control<ComboBox>(consultas, "cmbImpuesto1");
            ComboBox cmb2 = Control<ComboBox>(consultas, "cmbImpuesto2");
            // A null tax name leaves its checkbox off and its combo untouched; a name not in the
            // list gives IndexOf -1, which clears the selection.
            Control<CheckBox>(consultas, "chkImpuesto1").Checked = impuesto1 != null;
            Control<CheckBox>(consultas, "chkImpuesto2").Checked = impuesto2 != null;
            if (impuesto1 != null) cmb1.SelectedIndex = cmb1.Items.IndexOf(impuesto1);
            if (impuesto2 != null) cmb2.SelectedIndex = cmb2.Items.IndexOf(impuesto2);
            // Consultar is called directly rather than through a button, and the tests read its
            // result from the static FrmConsultas.Muestra table.
            consultas.Consultar();
            return consultas;
        }

        [Fact]
        public void ConsultaPorRangoEImpuestos()
        {
            FrmConsultas consultas = Consultas("T010011", "T010040", "IEPS T10", "IEPS T10");
            // Nones entre 11 y 40 que son múltiplos de 5: 15, 25 y 35.
            Assert.Equal(new[] { "T010015", "T010025", "T010035" }, FrmConsultas.Muestra.Rows.Cast<DataRow>().Select(r => r["COD1_ART"].ToString()).ToArray());
            Assert.Equal("ARTICULO T10 15", FrmConsultas.Muestra.Rows[0]["DES1_ART"]);
            Assert.Equal("IEPS T10", FrmConsultas.Muestra.Rows[0]["DESC1"]);
            Assert.Equal("IEPS T10", FrmConsultas.Muestra.Rows[0]["DESC2"]);
            // Range plus both taxes gives FiltroTitulo 16, and porcentaje1 carries the 8 % of IEPS
            // T10 as text.
            Assert.Equal(16, FrmReporte.FiltroTitulo);
            Assert.Equal("8", FrmReporte.porcentaje1);
            Assert.Equal("T010011", FrmReporte.Del);
            consultas.Close();

            // Solo el impuesto 1, sin rango: título 3; el segundo impuesto vacío sale vacío.
            consultas = Consultas("", "", "IVA T10", null);
            // Muestra can hold articles other than the test's, so only T010 codes are kept; the
            // even codes T010002..T010070, which carry impuesto 100, are 35.
            DataRow[] propias = FrmConsultas.Muestra.Select("COD1_ART LIKE 'T010%'");
            Assert.Equal(35, propias.Length);
            Assert.Equal("", propias[0]["DESC2"].ToString());
            Assert.Equal(3, FrmReporte.FiltroTitulo);
            consultas.Close();
        }

        static FrmReporte Reporte()
        {
            // The full range T010001..T010070 with no tax filter gives all 70 articles to the
            // report.
            Consultas("T010001", "T010070", null, null);
            FrmReporte reporte = new FrmReporte();
            reporte.Show();
            return reporte;
        }

        // Una página impresa (twips a 96 puntos por pulgada, margen de media pulgada) tiene el texto dibujado en
        // (x, y) como lo dibuja la vista: cada punto de tinta del texto solo está igual en la página.
        static bool Escrito(Bitmap pagina, int x, int y, string familia, float puntos, FontStyle estilo, Color color, string texto)
        {
            // The reference bitmap has the page's size so pixel coordinates line up one to one.
            using (Bitmap solo = new Bitmap(pagina.Width, pagina.Height))
            using (Graphics g = Graphics.FromImage(solo))
            using (Font fuente = new Font(familia, puntos * 20, estilo, GraphicsUnit.World))
            using (SolidBrush brocha = new SolidBrush(color))
            {
                g.Clear(Color.White);
                // 96/1440 turns twips into pixels, one pixel per 15 twips, so the 720-twip margin
                // lands at pixel 48; the font size is therefore given in twips, points × 20.
                g.ScaleTransform(96f / 1440, 96f / 1440);
                // Anti-aliased edge pixels must come out identical to the page's for the exact
                // comparison below, so the rendering hint is fixed here.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                g.DrawString(texto, fuente, brocha, 720 + x, 720 + y);
                int tinta = 0;
                // Rows are scanned from the text top for 40 × points twips, twice the font size;
                // for y = 0 and 8 points that is pixel rows 48 through 69, since (720 + 320) × 96
                // / 1440 ≈ 69.3.
                for (int j = (720 + y) * 96 / 1440; j < (720 + y + 40 * puntos) * 96 / 1440; j++)
                    for (int i = 0; i < solo.Width; i++)
                    {
                        int punto = solo.GetPixel(i, j).ToArgb();
                        if (punto == Color.White.ToArgb()) continue;
                        // Any reference ink pixel that differs on the page fails at once; white
                        // reference pixels are not checked, so other content on the page does not
                        // matter.
                        if (pagina.GetPixel(i, j).ToArgb() != punto) return false;
                        tinta++;
                    }
                // Some ink is required, so text that draws nothing cannot pass.
                return tinta > 0;
            }
        }

        // Renglones con tinta negra en la columna del código, de x = 50 twips hasta antes del encabezado
        // "Código Principal" (x = 700): uno por código.
        static int Codigos(Bitmap pagina)
        {
            int renglones = 0;
            bool antes = false;
            for (int j = 0; j < pagina.Height; j++)
            {
                bool negro = false;
                // The column band is pixels 51 through 90: (720 + 50) × 96 / 1440 ≈ 51.3 and (720
                // + 650) × 96 / 1440 ≈ 91.3, both cut by integer division.
                for (int i = (720 + 50) * 96 / 1440; i < (720 + 650) * 96 / 1440; i++)
                {
                    Color c = pagina.GetPixel(i, j);
                    // A pixel counts as dark only when red, green and blue are all below 128, so
                    // pure blue text, whose blue channel is 255, is not counted.
                    negro |= c.R < 128 && c.G < 128 && c.B < 128;
                }
                // Only the start of each run of dark rows is counted, so every printed line adds
                // one however many pixel rows tall it is.
                if (negro && !antes) renglones++;
                antes = negro;
            }
            return renglones;
        }

        [Fact]
        public void VistaPreviaPorPaginasDe65()
        {
            FrmReporte reporte = Reporte();
            AxViewPro vista = Control<AxViewPro>(reporte, "axViewPro1");
            // 70 articles at 65 per page need two pages.
            Assert.Equal(2, vista.TotalPages);
            // Lo impreso: sin impresora válida cada página queda como PNG en TEMP (Impresion.png, Impresion_2.png).
            string[] impresion = { Path.Combine(Application.StartupPath, "TEMP", "Impresion.png"), Path.Combine(Application.StartupPath, "TEMP", "Impresion_2.png") };
            // Old images are removed so the assertions read only this print's output; File.Delete
            // does nothing when a file is absent.
            foreach (string archivo in impresion) File.Delete(archivo);
            Control<Button>(reporte, "btnImprimir").PerformClick();
            using (Bitmap pagina1 = new Bitmap(impresion[0]), pagina2 = new Bitmap(impresion[1]))
            {
                string empresa = Escalar("Empresa", "SELECT NOM_EMP FROM tblEmpresa WHERE COD_EMPRESA = 1").ToString();
                Assert.True(Escrito(pagina1, 0, 0, "Microsoft Sans Serif", 8, FontStyle.Regular, Color.Blue, "Empresa    : " + empresa));
                // The heading and filter lines are matched at 0 and 900 twips below the margin in
                // blue 8-point text.
                Assert.True(Escrito(pagina1, 0, 900, "Microsoft Sans Serif", 8, FontStyle.Regular, Color.Blue, "Filtrado por Artículo del: T010001  al T010070"));
                Assert.Equal(65, Codigos(pagina1));
                // 65 codes on page 1 and the remaining 5 on page 2 make the 70 articles.
                Assert.Equal(5, Codigos(pagina2));
                Assert.True(Escrito(pagina2, 50, 3050, "Times New Roman", 10, FontStyle.Bold, Color.Blue, "TOTAL DE ARTÍCULOS: 70"));
            }

            // Siguiente desde la primera página, al final, anterior e inicio.
            Label lbl = Control<Label>(reporte, "lblNumeroPagina");
            Assert.Equal("Página: 1/2", lbl.Text);
            // Navigation walks next, previous, last and first, checking the page after each step
            // and the label after the first.
            Control<Button>(reporte, "btnPáginaSiguiente").PerformClick();
            Assert.Equal(2, vista.CurrentPage);
            Assert.Equal("Página: 2/2", lbl.Text);
            Control<Button>(reporte, "btnPaginaAnterior").PerformClick();
            Assert.Equal(1, vista.CurrentPage);
            Control<Button>(reporte, "btnPaginaFinal").PerformClick();
            Assert.Equal(2, vista.CurrentPage);
            Control<Button>(reporte, "btnPaginaInicial").PerformClick();
            Assert.Equal(1, vista.CurrentPage);
            Control<ComboBox>(reporte, "cmbZoom").SelectedIndex = 1;
            // Zoom list index 1 is expected to set the view to 50.
            Assert.Equal(50, vista.Zoom);
            reporte.Close();
        }

        [Fact]
        public void GuardaLaPaginaConElNombrePedido()
        {
            FrmReporte reporte = Reporte();
            // Moving to page 2 first is what the saved-page message checks below.
            Control<Button>(reporte, "btnPáginaSiguiente").PerformClick();
            string archivo = Path.Combine(Application.StartupPath, "TEMP", "prueba_t010.emf");
            File.Delete(archivo);
            List<string> mensajes = ConDialogos(() => Control<Button>(reporte, "btnGuardar").PerformClick(), f =>
            {
                // Only the name dialog is filled; any other form the save opens is left alone.
                if (f is FrmCuadroNombre)
                {
                    Control<TextBox>(f, "txtNombre").Text = "prueba_t010";
                    Control<Button>(f, "btnAceptar").PerformClick();
                }
            });
            Assert.Single(mensajes);
            Assert.StartsWith("Se grabó la página: 2", mensajes[0]);
            Assert.True(File.Exists(archivo));
            // A size above 1000 bytes shows that something was drawn into the file.
            Assert.True(new FileInfo(archivo).Length > 1000);
            File.Delete(archivo);

            // Cancelar no graba nada.
            mensajes = ConDialogos(() => Control<Button>(reporte, "btnGuardar").PerformClick(), f =>
            {
                // Cancelling the name dialog must produce no message at all.
                if (f is FrmCuadroNombre) Control<Button>(f, "btnCancelar").PerformClick();
            });
            Assert.Empty(mensajes);
            reporte.Close();
        }
    }
}
