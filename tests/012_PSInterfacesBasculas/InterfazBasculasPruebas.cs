/*
 * Exercises the scale-interface program and its frame-generator form by reaching private controls
 * through Campo and clicking them as a user would. Every case starts from the rows that
 * Datos.Preparar writes and with no output file. Programa runs the program's entry point with a
 * login. Generador instead sets the globals a successful login leaves. Filtrar checks grouping 912
 * and the given subgroups and lists their articles. Generar sets the two options, presses generate
 * and answers the file prompt with the given DialogResult, returning the messages shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PSInterfacesBasculas.Forms;
using PS_VariablesGlobales;
using Xunit;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Reflexion;

namespace PSInterfacesBasculas.Tests
{
    public class InterfazBasculasPruebas
    {
        /// <summary>
        /// The generator writes here, as the assertions read this exact path back; the constructor
        /// creates the Temp folder and removes any earlier file.
        /// </summary>
        static readonly string sArchivo = Path.Combine(Application.StartupPath, "Temp", "scaleplu.dat");

        /// <summary>
        /// xUnit builds a new instance for each test, so the reseeding and the file deletion run
        /// before every case. The directory is created first because File.Delete fails when the
        /// folder is missing, though not when only the file is.
        /// </summary>
        public InterfazBasculasPruebas()
        {
            Datos.Preparar();
            Directory.CreateDirectory(Path.GetDirectoryName(sArchivo));
            File.Delete(sArchivo);
        }

        /// <summary>Corre el programa como Program.cs con la cuenta dada; devuelve sus mensajes y, de la ventana que abrió tras el inicio, su clase y su agrupación 912 (null si ninguna).</summary>
        static List<string> Programa(string usuario, string clave, out string ventana)
        {
            // Stays null when no window opens after the login, which is how the rejected logins
            // yield a null ventana; the callback records class and grouping text, then closes the
            // form.
            string abierta = null;
            List<string> mensajes = Pruebas.Comun.Dialogos.Programa(typeof(frmInicio).Assembly.GetType("PSInterfacesBasculas.Program"), "EMPRESA DEMO", usuario, clave, f =>
            {
                abierta = f.GetType().Name + " " + Agrupacion(f).Text;
                f.Close();
            });
            // A lambda cannot assign an out parameter, so the value goes through the captured
            // local abierta first.
            ventana = abierta;
            return mensajes;
        }

        static frmGeneradorTrama Generador()
        {
            // Sets the same connection string and handler value (DSN=Empresa, 4) that the login
            // case expects Program to leave, so the form opens as after a real login without
            // running Program.
            Globales.InicializarVariables();
            Globales.sCadenaDeConexionBD = "DSN=Empresa";
            Globales.bytManejadorBD = 4;
            frmGeneradorTrama forma = new frmGeneradorTrama();
            forma.Show();
            return forma;
        }

        static TreeNode Agrupacion(Form forma)
        {
            return Campo<TreeView>(forma, "tvAgrupaciones").Nodes["912"];
        }

        /// <summary>Marca la agrupación 912 con los subgrupos dados, lista sus artículos y devuelve la rejilla.</summary>
        static DataGridView Filtrar(frmGeneradorTrama forma, string del, string al, params string[] subgrupos)
        {
            TreeNode agrupacion = Agrupacion(forma);
            // The parent grouping is checked before its subgroups; subgroup keys are the node keys
            // such as "9121" and "9122".
            agrupacion.Checked = true;
            foreach (string subgrupo in subgrupos)
                agrupacion.Nodes[subgrupo].Checked = true;
            Campo<TextBox>(forma, "txtDel").Text = del;
            Campo<TextBox>(forma, "txtAl").Text = al;
            Campo<Button>(forma, "btnFiltrar").PerformClick();
            return Campo<DataGridView>(forma, "dgvArticulos");
        }

        static List<string> Generar(frmGeneradorTrama forma, bool truncar, bool excluir, DialogResult respuesta)
        {
            Campo<CheckBox>(forma, "chkTruncar").Checked = truncar;
            Campo<CheckBox>(forma, "chkExcluir").Checked = excluir;
            // The null means no handler for opened forms; respuesta answers each message box, and
            // the returned list holds their texts, e.g. the single "Archivo linto en:" line.
            return ConDialogos(() => Campo<Button>(forma, "btnGenerar").PerformClick(), null, respuesta);
        }

        [Fact]
        public void ElProgramaAbreElGeneradorSoloTrasIniciarSesion()
        {
            string ventana;
            // A valid account shows no message and opens the generator, whose node 912 reads
            // "BASCULA T12".
            Assert.Empty(Programa("T012U", "t012", out ventana));
            Assert.Equal("frmGeneradorTrama BASCULA T12", ventana);
            Assert.True(Globales.bIngresar);
            Assert.Equal("DSN=Empresa", Globales.sCadenaDeConexionBD);
            Assert.Equal(4, Globales.bytManejadorBD);

            Assert.Equal(new[] { "Contraseña incorrecta" }, Programa("T012U", "otra", out ventana));
            Assert.Null(ventana);
            Assert.False(Globales.bIngresar);
            Assert.Equal(new[] { "El usuario no tiene acceso a la aplicación" }, Programa("T012N", "t012", out ventana));
            Assert.Null(ventana);
            Assert.False(Globales.bIngresar);
        }

        [Fact]
        public void ArbolDeAgrupacionesSinElSubgrupoDeTA_AGR()
        {
            // With TA_AGR equal to subgroup 9129 the tree leaves that subgroup out: two nodes
            // instead of the three seen with 9128. The finally puts 0 back even if the form fails
            // to open; the tree is read afterwards because it was built when the form opened.
            Ejecuta("Empresa", "UPDATE tblParametrosGenerales SET TA_AGR = 9129");
            frmGeneradorTrama forma;
            try
            {
                forma = Generador();
            }
            finally
            {
                Ejecuta("Empresa", "UPDATE tblParametrosGenerales SET TA_AGR = 0");
            }
            TreeNode agrupacion = Agrupacion(forma);
            Assert.Equal("BASCULA T12", agrupacion.Text);
            Assert.Equal(new[] { "CARNES T12", "QUESOS T12" }, new[] { agrupacion.Nodes[0].Text, agrupacion.Nodes[1].Text });
            Assert.Equal(2, agrupacion.Nodes.Count);
            forma.Close();
            // Un TA_AGR que ningún artículo usa no deja fuera ningún subgrupo.
            Ejecuta("Empresa", "UPDATE tblParametrosGenerales SET TA_AGR = 9128");
            try
            {
                forma = Generador();
            }
            finally
            {
                Ejecuta("Empresa", "UPDATE tblParametrosGenerales SET TA_AGR = 0");
            }
            Assert.Equal(3, Agrupacion(forma).Nodes.Count);
            forma.Close();
        }

        [Fact]
        public void BuscaUnArticuloPorDescripcion()
        {
            frmGeneradorTrama forma = Generador();
            TextBox txtDel = Campo<TextBox>(forma, "txtDel");
            // A partial description, "JAMON T1", is enough: the search dialog lists the one match,
            // and choosing T012A writes the code both into txtDel and into
            // Globales.sCodigoSeleccionado.
            txtDel.Text = "JAMON T1";
            List<string> renglones = null;
            ConDialogos(() => Campo<Button>(forma, "btnBuscarDel").PerformClick(), f => renglones = Elige(f, "T012A"), DialogResult.OK);
            Assert.Equal(new[] { "T012A JAMON T12" }, renglones);
            Assert.Equal("T012A", txtDel.Text);
            Assert.Equal("T012A", Globales.sCodigoSeleccionado);
            forma.Close();
        }

        [Fact]
        public void ListaLosArticulosDeLosSubgruposMarcadosSinServicios()
        {
            frmGeneradorTrama forma = Generador();
            // With only 9121 checked and no range, two articles are listed, with prices shown to
            // four decimals, and the progress bar ends at 100.
            DataGridView rejilla = Filtrar(forma, "", "", "9121");
            Assert.Equal(2, rejilla.Rows.Count);
            Assert.Equal(new object[] { "T012A", "JAMON T12", "12.5000" }, new[] { rejilla[0, 0].Value, rejilla[1, 0].Value, rejilla[2, 0].Value });
            Assert.Equal(new object[] { "T012LARGO", "SALCHICHA T12", "3.0000" }, new[] { rejilla[0, 1].Value, rejilla[1, 1].Value, rejilla[2, 1].Value });
            Assert.Equal(100, Campo<ProgressBar>(forma, "Barra").Value);
            // The expected rows treat the range as inclusive text bounds: T012A sorts before T012B
            // and is left out, while T012LARGO and T12 fall inside.
            rejilla = Filtrar(forma, "T012B", "T12", "9121", "9122");
            Assert.Equal(new object[] { "T012LARGO", "T12" }, new[] { rejilla[0, 0].Value, rejilla[0, 1].Value });
            Assert.Equal(2, rejilla.Rows.Count);
            forma.Close();
        }

        [Fact]
        public void SinSubgrupoMarcadoNoListaNadaYNoSeCae()
        {
            frmGeneradorTrama forma = Generador();
            // Filtering with nothing checked shows a total of "0" and raises nothing.
            Campo<Button>(forma, "btnFiltrar").PerformClick();
            Assert.Equal("0", Campo<Label>(forma, "lblTotal").Text);
            DataGridView rejilla = Filtrar(forma, "", "", "9121");
            // After the last subgroup is unchecked the parent stays checked, yet the same grid
            // instance is refilled with no rows.
            Agrupacion(forma).Nodes["9121"].Checked = false;
            Campo<Button>(forma, "btnFiltrar").PerformClick();
            Assert.True(Agrupacion(forma).Checked);
            Assert.Equal(0, rejilla.Rows.Count);
            forma.Close();
        }

        [Fact]
        public void EscribeElArchivoDeLaBasculaYAgregaRecreaOCancela()
        {
            frmGeneradorTrama forma = Generador();
            Filtrar(forma, "", "", "9121", "9122");
            // With no file present there is no prompt and the file is created. Each article
            // becomes one CRLF-ended line, the final empty element giving the trailing CRLF.
            // Prices are written times 100 in six digits: 12.5 gives 001250 and 3 gives 000300.
            Assert.Equal(new[] { "Archivo linto en: " + sArchivo }, Generar(forma, false, false, DialogResult.OK));
            string[] esperado =
            {
                "'1'|'912'|'T012A'|'28T012A000000'|'JAMON T12'|'1'|'001250'|'0'",
                "'1'|'912'|'T012LARGO'|'28T012LARGO000000'|'SALCHICHA T12'|'2'|'000300'|'0'",
                "'1'|'912'|'T12'|'2800T12000000'|'QUESO T12'|'1'|'000000'|'0'",
                ""
            };
            Assert.Equal(string.Join("\r\n", esperado), File.ReadAllText(sArchivo));

            // Yes appends a second block to the existing file. With chkTruncar the code T012LARGO
            // is cut to its first five characters, T012L, in both its code and barcode fields.
            Generar(forma, true, false, DialogResult.Yes);
            Assert.Equal(string.Join("\r\n", esperado) + "\r\n" + string.Join("\r\n", esperado).Replace("'T012LARGO'|'28T012LARGO000000'", "'T012L'|'28T012L000000'"), File.ReadAllText(sArchivo));

            // No rewrites the file instead of appending, and with chkExcluir the T012LARGO line is
            // left out, leaving only the T012A and T12 lines.
            Generar(forma, false, true, DialogResult.No);
            Assert.Equal(esperado[0] + "\r\n" + esperado[2] + "\r\n", File.ReadAllText(sArchivo));

            // Cancel leaves the file exactly as the previous step wrote it.
            Generar(forma, false, false, DialogResult.Cancel);
            Assert.Equal(esperado[0] + "\r\n" + esperado[2] + "\r\n", File.ReadAllText(sArchivo));
            forma.Close();
        }
    }
}
