/*
 * Exercises the shared ComponentesNetGeneral and Teclados helpers against the company ODBC
 * database, the registered ODBC DSN list, an INI file, a zip archive and two dialogs. Most
 * database tests first call Datos.Articulo so the T008 rows exist, then pass a connection from
 * Datos.Conexion to each helper. Dialog tests wrap the call that opens a form in ConDialogos and
 * drive that form's controls from the callback, reaching private fields by name through Campo.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Procesos;
using static Pruebas.Comun.Reflexion;

namespace EvsaNor.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, which these need because they delete
    /// and reinsert the same T008 rows.
    /// </summary>
    [Collection("EvsaNor")]
    public class ComponentesPruebas
    {
        [Fact]
        public void CuadroBusqueda_FiltraYDevuelveElCodigoElegido()
        {
            Datos.Articulo();
            string codigo = null;
            ConDialogos(() => codigo = ComponentesNetGeneral.CuadroBusqueda("SELECT COD1_ART AS 'Código', DES1_ART AS Nombre FROM tblCatArticulos", Datos.Conexion()), f =>
            {
                ((TextBox)Campo(f, "txtFiltro")).Text = "PRUEBA OCHO";
                ((Button)Campo(f, "btnFiltrar")).PerformClick();
                DataGridView grid = (DataGridView)Campo(f, "dgvBusqueda");
                // The filter matches only 'ARTICULO PRUEBA OCHO'; 'OTRO ARTICULO PRUEBA' lacks the
                // word OCHO, so a single row is left.
                Assert.Equal(1, grid.Rows.Count);
                // The current cell is moved to the clicked cell first, as a real click would do;
                // the click lands on the Nombre column (index 1), yet the expected result is the
                // code T008A, not the name.
                grid.CurrentCell = grid[1, 0];
                // OnCellDoubleClick is protected, so Invoca calls it by name with the same column
                // and row.
                Invoca(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0));
            });
            Assert.Equal("T008A", codigo);
        }

        [Fact]
        public void AyudantesSQL_AbrenYCierranLaConexion()
        {
            Datos.Articulo();
            OdbcConnection cn = Datos.Conexion();
            // The same connection object goes to every helper, and the last assertion expects it
            // closed afterwards, so each helper must close what it opens.
            ComponentesNetGeneral.FunicionEjecucion("UPDATE tblCatArticulos SET DES1_ART='CAMBIADO T8' WHERE COD1_ART='T008B'", cn);
            // Datos.Articulo inserts exactly two codes starting with T008: T008A and T008B.
            Assert.Equal(2, ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatArticulos WHERE COD1_ART LIKE 'T008%'", cn));
            Assert.Equal("CAMBIADO T8", ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART='T008B'", cn));
            DataTable t = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD1_ART, PRE_IVA FROM tblUndCosPreArt WHERE COD1_ART LIKE 'T008%' ORDER BY COD1_ART", cn);
            // ORDER BY puts T008A first, and its PRE_IVA is 116 (price 100 plus the 16 % of
            // impuesto 81).
            Assert.Equal(116m, Convert.ToDecimal(t.Rows[0]["PRE_IVA"]));
            Assert.Equal(ConnectionState.Closed, cn.State);
        }

        [Fact]
        public void ObtieneDato_SinRenglonDevuelveVacio()
        {
            Datos.Articulo();
            Assert.Equal("ARTICULO PRUEBA OCHO", ComponentesNetGeneral.ObtieneDatoParaComboBox("DES1_ART", "tblCatArticulos", "COD1_ART", "T008A", Datos.Conexion()));
            // No article T008X and no tax 79 are inserted, so both lookups find no row and are
            // expected to return an empty string rather than null or an exception.
            Assert.Equal("", ComponentesNetGeneral.ObtieneDatoParaComboBox("DES1_ART", "tblCatArticulos", "COD1_ART", "T008X", Datos.Conexion()));
            Assert.Equal("IVA T8", ComponentesNetGeneral.ObtieneDatoOLE("DES_IMP", "tblImpuestos", "COD_IMP", 81, Datos.Conexion()));
            Assert.Equal("", ComponentesNetGeneral.ObtieneDatoOLE("DES_IMP", "tblImpuestos", "COD_IMP", 79, Datos.Conexion()));
        }

        [Fact]
        public void ValidarUsuarioYContrasena_AceptaAlUsuarioConSuClave()
        {
            // The password is stored in the form Base64Encode gives, so the validator is expected
            // to check the plain text given at login against that stored encoding.
            string clave = new ComponentesNetGeneral().Base64Encode("secreta8");
            Ejecuta("Empresa", "DELETE FROM tblUsuarios WHERE COD_USU='T008U'",
                "INSERT INTO tblUsuarios (COD_USU, PASS1_USU, TIP_USU, ESTATUS) VALUES ('T008U', '" + clave + "', 1, 0)");
            // With ESTATUS 0 the user is accepted; the next test differs only in ESTATUS 9.
            Assert.True(ComponentesNetGeneral.ValidarUsuarioYContrasena("T008U", "secreta8", Datos.Conexion()));
        }

        [Fact]
        public void ValidarUsuarioYContrasena_NiegaAlUsuarioCancelado()
        {
            string clave = new ComponentesNetGeneral().Base64Encode("secreta8");
            Ejecuta("Empresa", "DELETE FROM tblUsuarios WHERE COD_USU='T008V'",
                "INSERT INTO tblUsuarios (COD_USU, PASS1_USU, TIP_USU, ESTATUS) VALUES ('T008V', '" + clave + "', 1, 9)");
            bool valido = true;
            // ConDialogos returns the texts of the messages shown, so the denial must show exactly
            // this one message and then return false; null means no form needs driving.
            Assert.Equal(new[] { "El usuario no tiene acceso a la aplicación" }, ConDialogos(() => valido = ComponentesNetGeneral.ValidarUsuarioYContrasena("T008V", "secreta8", Datos.Conexion()), null));
            Assert.False(valido);
        }

        [Fact]
        public void ObtieneDSN_LeeLaConexionDeLaEmpresaEnDelfin()
        {
            // With company "1" and key CONEXION, the expected result is the company DSN, the same
            // string as Datos.Empresa.
            Assert.Equal("DSN=Empresa", ComponentesNetGeneral.ObtieneDSN("", "1", "", "CONEXION"));
        }

        [Fact]
        public void ObtieneDSNs_ListaLosDSNDelRegistro()
        {
            // RegistroOdbc runs first so the DSNs exist where ObtieneDSNs reads them; the result
            // is keyed by DSN name.
            RegistroOdbc();
            SortedList dsns = ComponentesNetGeneral.ObtieneDSNs();
            Assert.True(dsns.ContainsKey("Empresa"));
            Assert.True(dsns.ContainsKey("Delfin"));
        }

        [Fact]
        public void ArchivoINI_EscribeYLeeElArchivoReal()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "t008ini");
            Directory.CreateDirectory(carpeta);
            // The file starts with EMPRESA=1 under [VARIOS], so the writes below cover both
            // replacing an existing key and adding a new one.
            File.WriteAllText(Path.Combine(carpeta, "Delfin.ini"), "[VARIOS]\r\nEMPRESA=1\r\n");
            ComponentesNetGeneral.EscribirArchivoINI("VARIOS", "EDICION", "Año 3", carpeta);
            ComponentesNetGeneral.EscribirArchivoINI("VARIOS", "EMPRESA", "2", carpeta);
            Assert.Equal("2", ComponentesNetGeneral.LeerArchivoINI("VARIOS", "EMPRESA", carpeta));
            // Section and key are given in lower case here, so the lookup is expected to ignore
            // case.
            Assert.Equal("Año 3", ComponentesNetGeneral.LeerArchivoINI("varios", "edicion", carpeta));
            // A missing key yields the literal text (error), not an empty string.
            Assert.Equal("(error)", ComponentesNetGeneral.LeerArchivoINI("VARIOS", "NOHAY", carpeta));
            // The final file shows EMPRESA replaced in place and EDICION appended after it in the
            // same section, with CRLF line ends and the accented value kept.
            Assert.Equal("[VARIOS]\r\nEMPRESA=2\r\nEDICION=Año 3\r\n", File.ReadAllText(Path.Combine(carpeta, "Delfin.ini")));
        }

        [Fact]
        public void ComprimeYDescomprime_UnArchivo()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "t008zip");
            // Leftovers from an earlier run are removed so the extracted file can only come from
            // this run's archive.
            if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
            Directory.CreateDirectory(Path.Combine(carpeta, "sale"));
            File.WriteAllText(Path.Combine(carpeta, "datos.xml"), "<datos>8</datos>");
            // The archive is written in the same folder as the source file, named after the third
            // argument plus .zip.
            ComponentesNetGeneral.ComprimeArchivo(carpeta, "datos.xml", "paquete");
            Assert.True(File.Exists(Path.Combine(carpeta, "paquete.zip")));
            // Moving the archive into sale keeps the extracted datos.xml apart from the original;
            // Descomprime gets the bare file name and that folder with a trailing slash, so it is
            // expected to find the archive there.
            File.Move(Path.Combine(carpeta, "paquete.zip"), Path.Combine(carpeta, "sale", "paquete.zip"));
            ComponentesNetGeneral.Descomprime("paquete.zip", Path.Combine(carpeta, "sale") + "/");
            Assert.Equal("<datos>8</datos>", File.ReadAllText(Path.Combine(carpeta, "sale", "datos.xml")));
        }

        [Fact]
        public void Teclados_DevuelveLoTecleadoEnElNumerico()
        {
            string tecleado = null;
            ConDialogos(() => tecleado = Teclados.LlamaTeclado(true, false, true, 6, 10, 10), f =>
            {
                FlowLayoutPanel teclas = (FlowLayoutPanel)Campo(f, "pnlTeclas");
                // Keys 1, ., 5, ., 0 are expected to yield 1.50: the second decimal point is
                // dropped.
                foreach (string t in new[] { "1", ".", "5", ".", "0" })
                    ((Button)teclas.Controls["btnTecla" + t]).PerformClick();
                ((Button)Campo(f, "btnAceptar")).PerformClick();
            });
            Assert.Equal("1.50", tecleado);
            // Cancelado is read from a new instance, so the test expects the flag set by the last
            // LlamaTeclado call to carry over to it.
            Assert.False(new Teclados().Cancelado);
        }

        [Fact]
        public void Teclados_CancelarDevuelveVacio()
        {
            string tecleado = null;
            ConDialogos(() => tecleado = Teclados.LlamaTeclado(false, true, false, 10, 10, 10), f =>
            {
                ((TextBox)Campo(f, "txtCaptura")).Text = "ABC";
                ((Button)Campo(f, "btnCancelar")).PerformClick();
            });
            // Text already typed (ABC) is dropped on cancel and the call returns an empty string.
            Assert.Equal("", tecleado);
            Assert.True(new Teclados().Cancelado);
        }
    }
}
