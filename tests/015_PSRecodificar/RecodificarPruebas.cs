/*
 * Exercises the recoding program against the Empresa and Consultorio DSNs: login rules in
 * frmInicio, reading a connection record, searching and validating an article code in
 * frmActualiza, and recoding it with F10 across tables. Tests reach private handlers, fields and
 * key handling through the reflection helpers, and answer modal windows with ConDialogos, whose
 * returned list of message-box texts is what many assertions compare. Most tests build the form
 * with Recodificador and close it at the end; the full recoding run goes through Program.Main
 * instead, with login included.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PS_Recodificar;
using PS_VariablesGlobales;
using Xunit;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Reflexion;

namespace PSRecodificar.Tests
{
    public class RecodificarPruebas : IDisposable
    {
        public RecodificarPruebas()
        {
            // xUnit builds a new instance for each test, so Preparar runs before every test and
            // Limpiar, in Dispose, after it.
            Datos.Preparar();
        }

        public void Dispose()
        {
            Datos.Limpiar();
        }

        /// <summary>
        /// Resets the globals and then sets both DSN strings and bytManejadorBD before creating the
        /// form, so every test starts from the same connection state; Show is modeless, so control
        /// returns at once to the test, which must close the form itself.
        /// </summary>
        static frmActualiza Recodificador()
        {
            Globales.InicializarVariables();
            Globales.sCadenaDeConexionBD = "DSN=Empresa";
            Globales.bytManejadorBD = 4;
            Globales.sConexionConsultorio = "DSN=Consultorio";
            frmActualiza forma = new frmActualiza();
            forma.Show();
            return forma;
        }

        [Fact]
        public void RechazaContrasenaMalaYUsuarioSinElMenu143()
        {
            // A wrong password yields exactly one message and leaves bIngresar false; user T015S
            // gets no message at all yet is still not let in, the case the test name ties to menu
            // 143.
            Assert.Equal(new[] { "Contraseña incorrecta" }, IniciaSesion(new frmInicio(), "EMPRESA T15", "T015U", "otra"));
            Assert.False(Globales.bIngresar);
            Assert.Empty(IniciaSesion(new frmInicio(), "EMPRESA T15", "T015S", "t015"));
            Assert.False(Globales.bIngresar);
        }

        [Fact]
        public void LaContrasenaDeUnaCadenaSqlServerSeDesencripta()
        {
            // Passing a Type makes Invoca call the static DatosConexion; the asserts require
            // bytManejadorBD to become 3, the connection string to carry its password in plain
            // text and the Consultorio string to be empty.
            Invoca(typeof(frmInicio), "DatosConexion", "916", "CONEXION");
            Assert.Equal(3, Globales.bytManejadorBD);
            Assert.Equal("Provider=SQLOLEDB.1;Password=secreto; Persist Security Info=True; User ID=sa; Initial Catalog=PV; Data Source=servidor", Globales.sCadenaDeConexionBD);
            Assert.Equal("", Globales.sConexionConsultorio);
        }

        [Fact]
        public void BuscaUnArticuloYMuestraSuDescripcion()
        {
            frmActualiza forma = Recodificador();
            // The click opens a modal search; ConDialogos hands it to Elige, which double-clicks
            // row T015A, and both the chosen code and its description must then appear on the
            // form.
            ConDialogos(() => Invoca(forma, "btnBuscar_Click", forma, EventArgs.Empty), f => Elige(f, "T015A"));
            Assert.Equal("T015A", Campo<TextBox>(forma, "txtCodActual").Text);
            Assert.Equal("ARTICULO T15 A", Campo<Label>(forma, "lblDescrip").Text);
            forma.Close();
        }

        [Fact]
        public void F7ConTiempoAireBuscaSinLosArticulosDeSuAgrupacion()
        {
            // Puts T015TA into agrupación 9159 and turns on the TA parameters with that same
            // agrupación, so the F7 search has an article it must leave out.
            Ejecuta("Empresa", "DELETE FROM tblGpoArticulos WHERE COD1_ART = 'T015TA'",
                "INSERT INTO tblGpoArticulos (COD1_ART, COD_GPO, COD_AGR) VALUES ('T015TA', 915, 9159)",
                "UPDATE tblParametrosGenerales SET TA_ACT = 1, TA_AGR = 9159");
            frmActualiza forma = Recodificador();
            // Filled by the responder while F7 is being handled, and checked only after the
            // cleanup below has run.
            List<string> filas = null;
            try
            {
                ConDialogos(() => Tecla(forma, Keys.F7), f => filas = Elige(f, "T015B"));
            }
            finally
            {
                // Runs even if the search throws, so later tests find the parameters off and the
                // group row gone.
                Ejecuta("Empresa", "UPDATE tblParametrosGenerales SET TA_ACT = 0, TA_AGR = 0", "DELETE FROM tblGpoArticulos WHERE COD1_ART = 'T015TA'");
            }
            Assert.Contains("T015A ARTICULO T15 A", filas);
            // Elige rows read "code name", so the trailing space matches the code T015TA exactly
            // and no longer code.
            Assert.DoesNotContain(filas, f => f.StartsWith("T015TA "));
            Assert.Equal("T015B", Campo<TextBox>(forma, "txtCodActual").Text);
            forma.Close();
        }

        [Fact]
        public void ValidaElCodigoActual()
        {
            frmActualiza forma = Recodificador();
            TextBox txtCodActual = Campo<TextBox>(forma, "txtCodActual");
            // Starts true so that each False assert proves ValidaCodigo really returned false.
            bool bValido = true;
            txtCodActual.Text = "T015NOEXISTE";
            Assert.Equal(new[] { "El artículo no existe" }, ConDialogos(() => bValido = (bool)Invoca(forma, "ValidaCodigo"), null));
            Assert.False(bValido);
            txtCodActual.Text = "T015TA";
            Assert.Equal(new[] { "El código pertenece a tiempo aire electrónico" }, ConDialogos(() => bValido = (bool)Invoca(forma, "ValidaCodigo"), null));
            Assert.False(bValido);
            txtCodActual.Text = "T015A";
            // A valid code is expected to raise no message, so this call is not wrapped in
            // ConDialogos; it must also fill lblDescrip.
            Assert.True((bool)Invoca(forma, "ValidaCodigo"));
            Assert.Equal("ARTICULO T15 A", Campo<Label>(forma, "lblDescrip").Text);
            forma.Close();
        }

        /// <summary>
        /// Types both codes and presses F10; each frmMensaje that opens is answered by clicking its
        /// control at index 1, and only message-box texts are returned, so callers compare the
        /// exact refusal or completion messages.
        /// </summary>
        static List<string> Recodificar(frmActualiza forma, string actual, string nuevo)
        {
            Campo<TextBox>(forma, "txtCodActual").Text = actual;
            Campo<TextBox>(forma, "txtCodigoNuevo").Text = nuevo;
            return ConDialogos(() => Tecla(forma, Keys.F10), f =>
            {
                if (f is frmMensaje)
                    ((Button)f.Controls[1]).PerformClick();
            });
        }

        /// <summary>Como lo corre Program.cs: inicia sesión, recodifica (F10, Sí) y cierra con Esc; la ventana queda desechada y no para su finalizador.</summary>
        [Fact]
        public void RecodificaEnTodasLasTablasYEnElConsultorio()
        {
            // Declared outside the callback so that, after Main returns, the test can check the
            // window was disposed.
            frmActualiza forma = null;
            // Program.Main atiende cada ventana modal: la del recodificador y su confirmación (Sí).
            List<string> mensajes = Programa(typeof(frmInicio).Assembly.GetType("PS_Recodificar.Program"), "EMPRESA T15", "T015U", "t015", f =>
            {
                // The callback receives every modal window that is not a message box: the
                // frmMensaje confirmation raised during F10 and, by elimination, frmActualiza
                // itself.
                if (f is frmMensaje)
                {
                    ((Button)f.Controls[1]).PerformClick();
                    return;
                }
                forma = (frmActualiza)f;
                Campo<TextBox>(forma, "txtCodActual").Text = "T015A";
                Campo<TextBox>(forma, "txtCodigoNuevo").Text = "T015N";
                // F10 returns only after the confirmation has been answered and the run has
                // finished, so the bar and the table checks below see the completed work.
                Tecla(forma, Keys.F10);
                ProgressBar barra = Campo<ProgressBar>(forma, "Barra");
                // The bar ends full: its Maximum is 59 and its Value has reached it.
                Assert.Equal(59, barra.Maximum);
                Assert.Equal(barra.Maximum, barra.Value);
                Tecla(forma, Keys.Escape);
            });
            // The completion box is the only text collected across the whole Main run, login
            // included.
            Assert.Equal(new[] { "Recodificación completada" }, mensajes);
            Assert.True(forma.IsDisposed);
            // The new code keeps the description and the old one is gone, while price, sales line,
            // both ends of the offer and tblHistorialRecetas in the Consultorio DSN all point to
            // T015N.
            Assert.Equal("ARTICULO T15 A", Valor("Empresa", "SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='T015N'"));
            Assert.Equal("0", Valor("Empresa", "SELECT COUNT(*) FROM tblCatArticulos WHERE COD1_ART='T015A'"));
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblPrecios WHERE COD1_ART='T015N'"));
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblRenVentas WHERE COD1_ART='T015N'"));
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblOfertas WHERE ART_INI='T015N' AND ART_FIN='T015N'"));
            Assert.Equal("1", Valor("Consultorio", "SELECT COUNT(*) FROM tblHistorialRecetas WHERE Cod_Art='T015N'"));
        }

        [Fact]
        public void NoRecodificaConCajaEnUsoNiConUnCodigoYaUsado()
        {
            frmActualiza forma = Recodificador();
            // Marks caja 915 in use; the finally frees it even if the assert fails, since the two
            // later attempts need it free.
            Ejecuta("Empresa", "UPDATE tblCajas SET USO_CAJ=1 WHERE COD_CAJ=915");
            try
            {
                Assert.Equal(new[] { "Se encuentra caja en uso, no es posible continuar." }, Recodificar(forma, "T015A", "T015N"));
            }
            finally
            {
                Ejecuta("Empresa", "UPDATE tblCajas SET USO_CAJ=0 WHERE COD_CAJ=915");
            }
            // A target code already in the catalog, or in the extra-codes table, is refused with
            // its own message naming that code.
            Assert.Equal(new[] { "El código T015B existe en el catálogo de artículos, no es posible continuar." }, Recodificar(forma, "T015A", "T015B"));
            Assert.Equal(new[] { "El código T015X existe en tabla de códigos extra, no es posible continuar." }, Recodificar(forma, "T015A", "T015X"));
            // None of the three refusals changed T015A in either DSN.
            Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblCatArticulos WHERE COD1_ART='T015A'"));
            Assert.Equal("1", Valor("Consultorio", "SELECT COUNT(*) FROM tblHistorialRecetas WHERE Cod_Art='T015A'"));
            forma.Close();
        }

        [Fact]
        public void SalirCierraYLimpiaLasGlobales()
        {
            frmActualiza forma = Recodificador();
            // btnSalir disposes the form and empties both connection strings that Recodificador
            // had set.
            Campo<Button>(forma, "btnSalir").PerformClick();
            Assert.True(forma.IsDisposed);
            Assert.Equal("", Globales.sCadenaDeConexionBD);
            Assert.Equal("", Globales.sConexionConsultorio);
        }
    }
}
