/*
 * Drives the AC program's login, main menu, configuration, branch access, profile message, licence
 * request and help paths through its real forms and static helpers. Each database test first calls
 * Datos.Escenario and Datos.Sesion. It then builds a form and calls Show so the form's load logic
 * runs, and reads its private controls through Campo. ConDialogos runs an action, answers each
 * message box with the given result and returns the message texts, so a test can check both what
 * the user was told and the rows left in the AC and DP databases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace BribeVio.Tests
{
    // Un trabajo de la parte 1 de la AC por prueba, por el código del programa (formas, ConstruirForms,
    // AC_General, AC_Guardar) contra las bases ac, dp, empresa y delfin.
    public class TrabajosPruebas
    {
        [Fact]
        public void IniciarSesion_EmpresaDelIniYUsuarioDeLaAC()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            ComboBox empresas = new ComboBox();
            // Loading the login combo also sets the two global connections, so the connection
            // string checks only hold after this call.
            ConstruirForms.CargaIniciarSesion(empresas);
            Assert.Equal("EMPRESA DEMO", empresas.Text);
            Assert.Equal("DSN=AC", AC_General.conexionGlobal.ConnectionString);
            Assert.Equal("DSN=Empresa", AC_General.conexionPV.ConnectionString);
            // Each failed validation raises exactly one message and the successful one raises
            // none, so the three texts below line up with the three false results in order.
            List<string> mensajes = ConDialogos(() =>
            {
                Assert.True(FrmAC001IniciarSesion.ValidaUsuario("T006U", "t6"));
                Assert.False(FrmAC001IniciarSesion.ValidaUsuario("T006U", "otra"));
                Assert.False(FrmAC001IniciarSesion.ValidaUsuario("T006B", "t6"));
                Assert.False(FrmAC001IniciarSesion.ValidaUsuario("T006X", "t6"));
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "Contraseña incorrecta", "El usuario no tiene acceso a la aplicación", "El usuario no existe" }, mensajes);
        }

        [Fact]
        public void Principal_EnciendeSoloLasOpcionesDelUsuario()
        {
            // The trailing names are the options the test expects for T006U;
            // btnAccederADependencia and btnSalir are left out and must come up disabled.
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0, "btnConfigurar", "btnRecibirTransacciones", "btnAyuda");
            Datos.Sesion();
            using (FrmAC002PrincipalAC principal = new FrmAC002PrincipalAC("T006U"))
            {
                principal.Show();
                Assert.True(((Button)Campo(principal, "btnConfigurar")).Enabled);
                Assert.True(((Button)Campo(principal, "btnAyuda")).Enabled);
                Assert.False(((Button)Campo(principal, "btnAccederADependencia")).Enabled);
                Assert.False(((Button)Campo(principal, "btnSalir")).Enabled);
                // DisparadorManual = 0 apaga Recibir transacciones aunque el usuario la tenga.
                Assert.False(((Button)Campo(principal, "btnRecibirTransacciones")).Enabled);
            }
        }

        [Fact]
        public void Configuracion_CargaGuardaYActualizaLaDependencia()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            PSRegistros.clsRegistros registros = new PSRegistros.clsRegistros();
            // The stored central connection string carries the password already encrypted, so the
            // form has to decrypt it on load for txtPassBD to show the plain value.
            Ejecuta("AC", "UPDATE tblac_config SET Cnx_BDCentral = 'DSN=Empresa;Pwd=" + registros.Encriptar("secreto6") + ";'");
            using (FrmAC027ConfiguracionAC configuracion = new FrmAC027ConfiguracionAC(1))
            {
                configuracion.Show();
                Assert.Equal("secreto6", ((TextBox)Campo(configuracion, "txtPassBD")).Text);
                // The combo shows the connection string with the password replaced by the {PASS}
                // placeholder rather than the encrypted text.
                Assert.Equal("DSN=Empresa;Pwd={PASS};", ((ComboBox)Campo(configuracion, "cmbBDCentral")).Text);
                ((CheckBox)Campo(configuracion, "chkFolios")).Checked = false;
                ((CheckBox)Campo(configuracion, "chkRecepcionDeTransacciones")).Checked = true;
                ((TextBox)Campo(configuracion, "txtPassBD")).Text = "nueva6";
                Assert.Contains("Grabado con éxito", ConDialogos(() => Datos.Clic(configuracion, "btnGuardarConfiguracion"), null, DialogResult.Yes));
            }
            // Saving re-encrypts the new password into the connection string, so the expected
            // value is built with the same Encriptar call.
            Assert.Equal("DSN=Empresa;Pwd=" + registros.Encriptar("nueva6") + ";", Valor("AC", "SELECT Cnx_BDCentral FROM tblac_config"));
            Assert.Equal("0", Valor("AC", "SELECT Cen_Folios FROM tblac_config"));
            Assert.Equal("1", Valor("AC", "SELECT DisparadorManual FROM tblac_config"));
            // Unchecking chkFolios reaches the DP configuration too, while Cen_Monedas stays at 1
            // there, so saving copies each flag rather than clearing the rest.
            Assert.Equal("0", Valor("DP", "SELECT Cen_Folios FROM tblDP_Config"));
            Assert.Equal("1", Valor("DP", "SELECT Cen_Monedas FROM tblDP_Config"));
        }

        [Fact]
        public void Configuracion_PrimeraVezGuardaTambienElServicioWeb()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            // An empty configuration table makes GuardaConfiguracion take its first-save path,
            // which must also store the web service address.
            Ejecuta("AC", "DELETE FROM tblac_config");
            Assert.Equal(new[] { "Grabado con éxito" }, ConDialogos(() =>
                AC_Guardar.GuardaConfiguracion("DSN=Empresa;", "", 1, 0, 1, 0, 1, 0, 1, 0, 1, 1, 1, 1, 1, 0, Datos.Url, AC_General.conexionGlobal), null, DialogResult.Yes));
            Assert.Equal(Datos.Url, Valor("AC", "SELECT Cnx_WebService FROM tblac_config"));
        }

        [Fact]
        public void Configuracion_ComprobarLlamaAlServicioDeTransferencia()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            // Como la abre el menú principal; al salir queda liberada (si no, Mono la volvía a acomodar al cerrar el programa).
            Form configuracion = null;
            Process servidor = null;
            try
            {
                // The configuration form is opened the way the main menu opens it, and the
                // callback receives it while it is showing so the test can click its buttons.
                List<string> mensajes = ConDialogos(() => ConstruirForms.ConstruyeFrmConfiguracionAC(1), f =>
                {
                    configuracion = f;
                    Assert.Equal(Datos.Url, ((TextBox)Campo(f, "txtWebService")).Text);
                    // With no server running yet, this first check must report that the service is
                    // not running.
                    Datos.Clic(f, "btnComprobarServicio");
                    // Starting the transfer server between the two clicks is what turns the second
                    // check into the running message.
                    servidor = Datos.Servidor(Path.GetTempPath());
                    Datos.Clic(f, "btnComprobarServicio");
                    Datos.Clic(f, "btnSalir");
                }, DialogResult.Yes);
                Assert.Collection(mensajes, m => Assert.Equal("No está corriendo el servicio", m), m => Assert.StartsWith("Servicio de transferencia corriendo", m));
            }
            finally
            {
                // The server is killed even when an assertion fails, so no stray process survives
                // into later tests.
                servidor?.Kill();
            }
            // After btnSalir the form must already be disposed, which shows that closing it
            // releases it.
            Assert.True(configuracion.IsDisposed);
        }

        [Fact]
        public void AccederADependencia_BotonesSegunLoCentralizado()
        {
            // Cen_Parametros, Cen_Usuarios, Cen_Folios, Cen_Monedas, Cen_Impuestos, Cen_FormasPago, Cen_Vendedores, Cen_Almacenes
            Datos.Escenario("1, 0, 0, 1, 0, 1, 1, 0", 0);
            Datos.Sesion();
            using (FrmAC003AccederADependencia acceder = new FrmAC003AccederADependencia())
            {
                acceder.Show();
                ComboBox dependencias = (ComboBox)Campo(acceder, "cmbDependencia");
                // Choosing the branch by its description is what fills the database combo and
                // enables the buttons, using the flags passed to Escenario.
                dependencias.SelectedIndex = dependencias.Items.IndexOf("SUCURSAL T6");
                Assert.Equal("Empresa", ((ComboBox)Campo(acceder, "cmbBaseDatos")).Text);
                Assert.True(((Button)Campo(acceder, "btnParametros")).Enabled);
                Assert.True(((Button)Campo(acceder, "btnMonedas")).Enabled);
                Assert.True(((Button)Campo(acceder, "btnVendedores")).Enabled);
                Assert.False(((Button)Campo(acceder, "btnUsuarios")).Enabled);
                Assert.False(((Button)Campo(acceder, "btnFolios")).Enabled);
                Assert.False(((Button)Campo(acceder, "btnImpuestos")).Enabled);
                Assert.False(((Button)Campo(acceder, "btnAlmacenes")).Enabled);
            }
            // Selecting a branch leaves its row in the shared static table, and its Id_Sucursal is
            // expected to contain T6.
            Assert.Contains("T6", AC_General.TablaDependenciaOCyTC.Select("DES_SUCU = 'SUCURSAL T6'")[0]["Id_Sucursal"].ToString());
        }

        [Fact]
        public void ConsultarDependencia_ListaLasDependencias()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            using (FrmAC012ConsultarDependencia consultar = new FrmAC012ConsultarDependencia())
            {
                consultar.Show();
                Assert.Contains("SUCURSAL T6", ((ComboBox)Campo(consultar, "cmbDependencia")).Items.Cast<object>().Select(o => o.ToString()));
            }
        }

        [Fact]
        public void MensajeDePerfil_SinUsuariosSoloQuedaElPerfil()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            // The delete before the insert lets the test run again without a duplicate key for
            // profile 96, which has no users.
            Ejecuta("AC", "DELETE FROM tblac_perfiles WHERE Id_Perfil = 96", "INSERT INTO tblac_perfiles VALUES (96, 'PERFIL T6')");
            using (FrmAC031Mensaje mensaje = new FrmAC031Mensaje("PERFIL T6"))
            {
                mensaje.Show();
                Assert.False(((Button)Campo(mensaje, "btnUsuarios")).Enabled);
                Assert.False(((Button)Campo(mensaje, "btnAmbos")).Enabled);
                Assert.True(((Button)Campo(mensaje, "btnPerfiles")).Enabled);
                Datos.Clic(mensaje, "btnPerfiles");
                // The Perfiles button returns option 2 through the public opcion field.
                Assert.Equal(2, mensaje.opcion);
            }
        }

        [Fact]
        public void SolicitarLicencia_DejaLaSolicitudYNoConcedeNada()
        {
            string archivo = Path.Combine(Application.StartupPath, "SolicitudLicencia.txt");
            // Any request file left from an earlier run is removed first, so the later read can
            // only find the file this test writes.
            File.Delete(archivo);
            using (FrmAC032SolicitaLicencia solicitud = new FrmAC032SolicitaLicencia())
            {
                solicitud.Show();
                // With the fields empty the form only warns, and no file may be created.
                Assert.Equal("Favor de llenar los campos necesarios.", ConDialogos(() => Datos.Clic(solicitud, "btnSolicitar"), null, DialogResult.Yes)[0]);
                Assert.False(File.Exists(archivo));
                ((TextBox)Campo(solicitud, "txtEmpresa")).Text = "EMPRESA T6";
                ((TextBox)Campo(solicitud, "txtContacto")).Text = "CONTACTO T6";
                ((TextBox)Campo(solicitud, "txtCorreo")).Text = "t6@example.com";
                // Once company, contact and email are filled in, the same button writes the
                // request file under the startup path.
                ConDialogos(() => Datos.Clic(solicitud, "btnSolicitar"), null, DialogResult.Yes);
            }
            try
            {
                Assert.Contains("Contacto: CONTACTO T6", File.ReadAllText(archivo));
            }
            finally
            {
                // The request file is deleted even if the read assertion fails.
                File.Delete(archivo);
            }
        }

        /// <summary>
        /// Ayuda de la principal, Manual de usuario: Help.ShowHelp con Ayuda/AC_ManualUsuario.chm (bajo Mono lo pasa al visor
        /// chmsee, que aquí no hay, y su aviso nombra el archivo). El manual PDF de los catálogos no está: el botón avisa.
        /// </summary>
        [Fact]
        public void Ayuda_LaPrincipalAbreElManualYSinElPdfLosCatalogosAvisan()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0, "btnAyuda");
            Datos.Sesion();
            using (FrmAC002PrincipalAC principal = new FrmAC002PrincipalAC("T006U"))
            {
                principal.Show();
                Datos.Clic(principal, "btnAyuda");
                ContextMenuStrip menu = Campo<ContextMenuStrip>(principal, "mnuAyuda");
                Assert.True(menu.Visible);
                // The first menu item must raise exactly one message, and that message is returned
                // for the path check.
                string aviso = Assert.Single(ConDialogos(() => menu.Items[0].PerformClick(), null));
                // The quoted full path checks that the warning names the manual file itself.
                Assert.Contains("\"" + Path.Combine(Application.StartupPath, "Ayuda", "AC_ManualUsuario.chm") + "\"", aviso);
                menu.Close();
            }
            using (FrmAC009Vendedores vendedores = new FrmAC009Vendedores(Datos.Conexion("Dependencia1")))
            {
                vendedores.Show();
                // The catalog form's help button must report that the manual is missing, with a
                // single message.
                Assert.StartsWith("No se encontró el manual", Assert.Single(ConDialogos(() => Datos.Clic(vendedores, "btnAyuda"), null)));
            }
        }
    }
}
