// Sustituto del control ActiveX de vista previa VIEWPR32 (AxVIEWPR32Lib.AxViewPro), que no existe fuera de
// Windows. Es un control WinForms común: guarda por páginas lo que se le manda (textos y líneas, en twips,
// con su fuente y color), dibuja la página actual con el zoom pedido, imprime todas las páginas en la
// impresora predeterminada (si no hay impresora válida, las escribe como imágenes PNG en el archivo que
// nombra el ajuste ViewProArchivoImpresion, o en TEMP\Impresion.png junto al programa) y exporta una página
// al archivo pedido (como imagen PNG: GDI+ de Mono no graba EMF).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using VIEWPR32Lib;

namespace AxVIEWPR32Lib
{
    /// <summary>
    /// Records drawing calls as pages of elements: each text or line keeps its twip coordinates,
    /// and texts also keep the font, size, bold flag and colour current when they were added.
    /// StartDoc clears the pages and starts page 1, NewPage appends a page, and drawing goes to the
    /// last page, which is created if none exists. Restoring attributes pops the saved font
    /// settings and colour, and does nothing when none are saved. Dibuja adds the half-inch margin
    /// in twips. The screen view scales by Zoom per cent at 96 dpi. Setting Action to print sends
    /// every page to the default printer, or else writes one PNG per page, adding _2, _3 and so on
    /// to the names after the first.
    /// </summary>
    public class AxViewPro : UserControl, ISupportInitialize
    {
        // Página carta en twips (1440 por pulgada) y margen de media pulgada.
        const int AnchoPagina = 12240;
        const int AltoPagina = 15840;
        const int Margen = 720;

        class Elemento
        {
            public bool EsLinea;
            public int X1, Y1, X2, Y2;
            public string Texto;
            public enumFontName Fuente;
            public float Tamano;
            public bool Negrita;
            public Color Color;
        }

        class Atributos
        {
            public enumFontName Fuente;
            public float Tamano;
            public bool Negrita;
            public Color Color;
        }

        readonly List<List<Elemento>> paginas = new List<List<Elemento>>();
        readonly Stack<Atributos> guardados = new Stack<Atributos>();
        short paginaActual = 1;
        int zoom = 100;
        enumAction accion = enumAction.preview;

        public AxViewPro()
        {
            AutoScroll = true;
            BackColor = Color.Gray;
            DoubleBuffered = true;
            FontSize = 8;
            FontName = enumFontName.MSSansSerif;
            ForeColor = Color.Black;
        }

        public AxHost.State OcxState { get; set; }
        public float FontSize { get; set; }
        public enumFontName FontName { get; set; }
        public bool FontBold { get; set; }

        public short TotalPages
        {
            get { return (short)paginas.Count; }
        }

        public short CurrentPage
        {
            get { return paginaActual; }
            set { paginaActual = value; }
        }

        public int Zoom
        {
            get { return zoom; }
            set { zoom = value; Preview(); }
        }

        public enumAction Action
        {
            get { return accion; }
            set
            {
                accion = value;
                if (value == enumAction.print)
                    Imprimir();
                else
                    Preview();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void StartDoc()
        {
            paginas.Clear();
            paginas.Add(new List<Elemento>());
            paginaActual = 1;
        }

        public void NewPage()
        {
            paginas.Add(new List<Elemento>());
        }

        public void EndDoc()
        {
        }

        public void SaveAttributes()
        {
            guardados.Push(new Atributos { Fuente = FontName, Tamano = FontSize, Negrita = FontBold, Color = ForeColor });
        }

        public void RestoreAttributes()
        {
            if (guardados.Count == 0) return;
            Atributos a = guardados.Pop();
            FontName = a.Fuente;
            FontSize = a.Tamano;
            FontBold = a.Negrita;
            ForeColor = a.Color;
        }

        public void DrawText(int x, int y, string texto)
        {
            Ultima().Add(new Elemento { X1 = x, Y1 = y, Texto = texto, Fuente = FontName, Tamano = FontSize, Negrita = FontBold, Color = ForeColor });
        }

        public void DrawLine2(int x1, int y1, int x2, int y2)
        {
            Ultima().Add(new Elemento { EsLinea = true, X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Color = ForeColor });
        }

        /// <summary>Muestra la página CurrentPage con el zoom actual.</summary>
        public void Preview()
        {
            AutoScrollMinSize = new Size(Pixeles(AnchoPagina) + 20, Pixeles(AltoPagina) + 20);
            Invalidate();
        }

        /// <summary>Graba la página pedida en el archivo (imagen PNG a 96 puntos por pulgada).</summary>
        public void ExportPage(string archivo, short pagina)
        {
            archivo = RutaLocal(archivo);
            Directory.CreateDirectory(Path.GetDirectoryName(archivo));
            using (Bitmap imagen = ImagenDePagina(pagina))
                imagen.Save(archivo, ImageFormat.Png);
        }

        List<Elemento> Ultima()
        {
            if (paginas.Count == 0) paginas.Add(new List<Elemento>());
            return paginas[paginas.Count - 1];
        }

        int Pixeles(int twips)
        {
            return (int)(twips * 96L * zoom / 100 / 1440);
        }

        static string RutaLocal(string archivo)
        {
            return archivo.Replace('\\', Path.DirectorySeparatorChar);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (paginaActual < 1 || paginaActual > paginas.Count) return;
            Graphics g = e.Graphics;
            g.TranslateTransform(AutoScrollPosition.X + 10, AutoScrollPosition.Y + 10);
            g.FillRectangle(Brushes.White, 0, 0, Pixeles(AnchoPagina), Pixeles(AltoPagina));
            g.ScaleTransform(96f * zoom / 100 / 1440, 96f * zoom / 100 / 1440);
            Dibuja(g, paginas[paginaActual - 1]);
        }

        Bitmap ImagenDePagina(short pagina)
        {
            Bitmap imagen = new Bitmap(AnchoPagina * 96 / 1440, AltoPagina * 96 / 1440);
            using (Graphics g = Graphics.FromImage(imagen))
            {
                g.Clear(Color.White);
                g.ScaleTransform(96f / 1440, 96f / 1440);
                Dibuja(g, paginas[pagina - 1]);
            }
            return imagen;
        }

        // Dibuja en unidades de mundo = twips; el margen se suma aquí.
        static void Dibuja(Graphics g, List<Elemento> pagina)
        {
            g.SmoothingMode = SmoothingMode.None;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            foreach (Elemento e in pagina)
            {
                if (e.EsLinea)
                {
                    using (Pen p = new Pen(e.Color, 0))
                        g.DrawLine(p, Margen + e.X1, Margen + e.Y1, Margen + e.X2, Margen + e.Y2);
                }
                else
                {
                    string familia = e.Fuente == enumFontName.MSSerif ? "Times New Roman" : "Microsoft Sans Serif";
                    // Los puntos se pasan a twips (20 por punto) para que el zoom los escale igual que las posiciones.
                    using (Font f = new Font(familia, e.Tamano * 20, e.Negrita ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.World))
                    using (SolidBrush b = new SolidBrush(e.Color))
                        g.DrawString(e.Texto, f, b, Margen + e.X1, Margen + e.Y1);
                }
            }
        }

        void Imprimir()
        {
            PrintDocument documento = new PrintDocument();
            if (documento.PrinterSettings.IsValid)
            {
                int siguiente = 0;
                documento.PrintPage += (s, e) =>
                {
                    e.Graphics.PageUnit = GraphicsUnit.Inch;
                    e.Graphics.ScaleTransform(1f / 1440, 1f / 1440);
                    Dibuja(e.Graphics, paginas[siguiente]);
                    siguiente++;
                    e.HasMorePages = siguiente < paginas.Count;
                };
                documento.Print();
                return;
            }
            string archivo = ConfigurationManager.AppSettings["ViewProArchivoImpresion"];
            if (string.IsNullOrEmpty(archivo))
                archivo = Path.Combine(Path.Combine(Application.StartupPath, "TEMP"), "Impresion.png");
            archivo = RutaLocal(archivo);
            Directory.CreateDirectory(Path.GetDirectoryName(archivo));
            for (short i = 1; i <= paginas.Count; i++)
            {
                string nombre = i == 1 ? archivo : Path.Combine(Path.GetDirectoryName(archivo), Path.GetFileNameWithoutExtension(archivo) + "_" + i + Path.GetExtension(archivo));
                using (Bitmap imagen = ImagenDePagina(i))
                    imagen.Save(nombre, ImageFormat.Png);
            }
        }
    }
}
