/*
 * Tests for part 2 of the AC that drive its Windows Forms screens for users, profiles,
 * dependencies and one dependency's catalogs against the bases Sucursal1/DPSucursal1 and
 * Sucursal2/DPSucursal2. Each test first resets the rows it depends on with Ejecuta and Guion. It
 * then builds a form, fills controls looked up by name through Campo and presses buttons with
 * Datos.Clic or Tecla. Dialogs raised inside ConDialogos are answered with Yes, and their texts
 * come back as a list that is compared in order. Finally Valor reads back what was stored.
 * Catalogos and Dependencias rebuild the shared data that most tests read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Procesos;
using static Pruebas.Comun.Reflexion;

namespace BribeVio.Tests
{
    // Un trabajo de la parte 2 de la AC por prueba (usuarios, perfiles, dependencias y los catálogos de una
    // dependencia), por las pantallas contra las dos dependencias Sucursal1/DPSucursal1 y Sucursal2/DPSucursal2.
    // Claves propias: T20*, dependencias D1 y D2.
    public class Parte2Pruebas
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so the session is opened again
        /// before each one.
        /// </summary>
        public Parte2Pruebas()
        {
            Datos.Sesion();
        }

        /// <summary>
        /// IndexOf gives -1 when the text is not an item, and setting SelectedIndex to -1 just
        /// leaves nothing selected, so a misspelled item shows up later as a failed save or
        /// assertion rather than an exception here.
        /// </summary>
        static void Elige(ComboBox combo, string texto)
        {
            combo.SelectedIndex = combo.Items.IndexOf(texto);
        }

        /// <summary>
        /// Las dos dependencias (bases propias de estas pruebas) como las deja una base nueva: el renglón de parámetros de su
        /// esquema y lo que trae db/datos/sucursal1.sql, sin lo que grabaron otras pruebas; lo demás lo pone cada prueba.
        /// </summary>
        static void Catalogos(params string[] extra)
        {
            // Every table listed here is emptied in both dependency bases, so rows written by
            // earlier tests cannot change what a form loads or proposes, such as the next code it
            // offers.
            string[] tablas = { "tblEmpresa", "tblListasPrecios", "tblCiudad", "tblEstado", "tblPais", "tblRutas", "tblEstatusCli", "tblAgrupacionCte",
                "tblCatAgrupacionCte", "tblMonedas", "tblDenominaciones", "tblTipoImpuesto", "tblImpuestos", "tblTipoConcepto", "tblConceptos", "tblConceptoIE",
                "tblPerfiles", "tblPlantillaMenus", "tblTipoVendedor", "tblVendedores", "tblTiposAlmacen", "tblCatAlmacenes", "tblSucursales", "tblCatClientes",
                "tblGpoClientes", "tblUsuarios", "tblMenusPV", "tblParamPropinas", "tblCampRedondeo", "tblParametrosGenerales" };
            // The script is read once and then run against both bases, so Sucursal1 and Sucursal2
            // start with the same catalogs.
            string datos = File.ReadAllText(Path.Combine(Raiz, "db", "datos", "sucursal1.sql"));
            foreach (string dsn in new[] { "Sucursal1", "Sucursal2" })
            {
                // Order matters here: the deletes run first, then the single
                // tblParametrosGenerales row, then the caller's extra statements, all before the
                // script. For example, Catalogos("UPDATE tblParametrosGenerales SET CFD_FACT = 1")
                // changes the row that was just inserted, and template rows added as extras are
                // not wiped by the deletes.
                Ejecuta(dsn, tablas.Select(t => "DELETE FROM " + t).Concat(new[] { "INSERT INTO tblParametrosGenerales (TA_ACT, TA_AGR) VALUES (0, 0)" }).Concat(extra).ToArray());
                // Guion takes the whole script text, so it can contain many statements.
                Guion(dsn, datos);
            }
        }

        /// <summary>Solo las dos dependencias de estas pruebas (la copia de administradores recorre todas).</summary>
        static void Dependencias()
        {
            // Every dependency row is replaced, leaving only D1 paired with Sucursal1/DPSucursal1
            // and D2 paired with Sucursal2/DPSucursal2. The user copy then touches only these two
            // bases.
            Ejecuta("AC", "DELETE FROM tblac_dependencias", "INSERT INTO tblac_dependencias VALUES ('D1','Sucursal1','DPSucursal1',0),('D2','Sucursal2','DPSucursal2',0)");
            // Only the D1 and D2 branch rows are replaced, so other branches in the central base
            // stay. The dependency form lists them as DEPENDENCIA UNO and DEPENDENCIA DOS.
            Ejecuta("Empresa", "DELETE FROM tblSucursales WHERE COD_SUCU IN ('D1','D2')", "INSERT INTO tblSucursales VALUES ('D1','DEPENDENCIA UNO',0),('D2','DEPENDENCIA DOS',0)");
        }

        /// <summary>
        /// El administrador nuevo toma sus menús de la plantilla del perfil 0 que trae ac.sql y se copia a cada dependencia con
        /// los de su plantilla; al editarlo se le vuelven a poner, y al borrarlo se borra de todas.
        /// </summary>
        [Fact]
        public void Usuarios_ElAdministradorSeCopiaACadaDependenciaConSusMenusYSeBorraDeTodas()
        {
            // A template row for profile 0 gives the copied administrator a menu entry, which is
            // later expected as Ventas in tblMenusPV of each base.
            Catalogos("INSERT INTO tblPlantillaMenus VALUES (0, 10, 1, 'Ventas')");
            Dependencias();
            // 'T20''A' is the SQL-escaped form of the user id T20'A typed into the form, so this
            // test also covers an apostrophe in the key.
            Ejecuta("AC", "DELETE FROM tblac_usuarios WHERE Id_Usuario = 'T20''A'", "DELETE FROM tblac_menus WHERE Id_Usuario = 'T20''A'");
            // Both DP user tables are emptied so that the later counts and the password lookup see
            // only this user.
            Ejecuta("DPSucursal1", "DELETE FROM tblDP_Usuarios");
            Ejecuta("DPSucursal2", "DELETE FROM tblDP_Usuarios");
            string menus = "SELECT GROUP_CONCAT(Id_Opcion ORDER BY Orden_Menu) FROM tblac_menus WHERE Id_Usuario = 'T20''A'";
            // Expected option ids in Orden_Menu order. The same string is checked after the first
            // save and again after the edit.
            string todas = "btnAccederADependencia,btnConsultarDependencia,btnMonitorDeCajas,btnActualizarDependencia,btnRecibirTransacciones,btnConfigurar,btnAyuda,btnSalir";
            using (FrmAC028Usuarios usuarios = new FrmAC028Usuarios())
            {
                usuarios.Show();
                Campo<TextBox>(usuarios, "txtUsuario").Text = "T20'A";
                Elige(Campo<ComboBox>(usuarios, "cmbPerfil"), "ADMINISTRADOR");
                Campo<TextBox>(usuarios, "txtContrasena").Text = "t'20";
                Campo<TextBox>(usuarios, "txtRepetirContrasena").Text = "t'20";
                // The three Grabar presses produce the messages in order: the first fails because
                // the name is empty, the second saves, and the third finds the existing user and
                // is answered Yes to modify it.
                List<string> mensajes = ConDialogos(() =>
                {
                    Datos.Clic(usuarios, "btnGrabar");
                    Campo<TextBox>(usuarios, "txtNombre").Text = "ADMIN D'T20";
                    Datos.Clic(usuarios, "btnGrabar");
                    Assert.Equal(todas, Valor("AC", menus));
                    Datos.Clic(usuarios, "btnGrabar");
                }, null, DialogResult.Yes);
                Assert.Equal(new[] { "Falta capturar algún campo", "Grabado con éxito", "El usuario ya existe, ¿desea modificarlo?", "Grabado con éxito" }, mensajes);
                Assert.Equal(todas, Valor("AC", menus));
                // Choosing ADMINISTRADOR stores profile 0.
                Assert.Equal("0", Valor("AC", "SELECT Perfil_Usuario FROM tblac_usuarios WHERE Id_Usuario = 'T20''A'"));
                foreach (string dsn in new[] { "Sucursal1", "Sucursal2" })
                {
                    // The ESTATUS = 0 filter makes the check also require that the copy is active
                    // in each dependency.
                    Assert.Equal("ADMIN D'T20", Valor(dsn, "SELECT NOM_USU FROM tblUsuarios WHERE COD_USU = 'T20''A' AND ESTATUS = 0"));
                    Assert.Equal("Ventas", Valor(dsn, "SELECT NOMBRE_OPCION FROM tblMenusPV WHERE COD_USUARIO = 'T20''A'"));
                }
                // The password reaches the DP base exactly as typed, apostrophe included.
                Assert.Equal("t'20", Valor("DPSucursal2", "SELECT Passw_Usuario FROM tblDP_Usuarios WHERE Id_Usuario = 'T20''A'"));
                // La clave con comilla se vuelve a mostrar con Enter.
                Datos.Clic(usuarios, "btnNuevo");
                Campo<TextBox>(usuarios, "txtUsuario").Text = "T20'A";
                // Pressing Enter in the code box reloads the stored user into the form. The
                // assertion then expects both name and password to come back with their
                // apostrophes.
                Tecla(Campo<TextBox>(usuarios, "txtUsuario"), Keys.Enter);
                Assert.Equal("ADMIN D'T20 t'20", Campo<TextBox>(usuarios, "txtNombre").Text + " " + Campo<TextBox>(usuarios, "txtContrasena").Text);
                // Deleting is confirmed with Yes. The next three checks cover the AC base, a
                // dependency base and a DP base.
                ConDialogos(() => Datos.Clic(usuarios, "btnBorrar"), null, DialogResult.Yes);
            }
            Assert.Equal("0", Valor("AC", "SELECT COUNT(*) FROM tblac_usuarios WHERE Id_Usuario = 'T20''A'"));
            Assert.Equal("0", Valor("Sucursal1", "SELECT COUNT(*) FROM tblUsuarios WHERE COD_USU = 'T20''A'"));
            Assert.Equal("0", Valor("DPSucursal1", "SELECT COUNT(*) FROM tblDP_Usuarios WHERE Id_Usuario = 'T20''A'"));
        }

        /// <summary>
        /// With an empty name the first Grabar only warns. After the name is set, the checked menu
        /// nodes become the profile's template options.
        /// </summary>
        [Fact]
        public void Perfiles_GuardaElPerfilConSusOpciones()
        {
            // The template rows are deleted first, because their subquery needs the profile row
            // that the second statement removes.
            Ejecuta("AC", "DELETE FROM tblAC_PlantillaMenus WHERE Id_Perfil IN (SELECT Id_Perfil FROM tblac_perfiles WHERE Descripcion_Perfil = 'T20 PERFIL')",
                "DELETE FROM tblac_perfiles WHERE Descripcion_Perfil = 'T20 PERFIL'");
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC029PerfilDeUsuario perfiles = new FrmAC029PerfilDeUsuario())
                {
                    perfiles.Show();
                    Datos.Clic(perfiles, "btnGrabar");
                    Campo<TextBox>(perfiles, "txtPerfil").Text = "T20 PERFIL";
                    // The private Leave handler is called by reflection, as leaving the box would
                    // do in the UI, because focus never moves in the test.
                    Invoca(perfiles, "txtPerfil_Leave", null, EventArgs.Empty);
                    TreeView arbol = Campo<TreeView>(perfiles, "trvMenus");
                    // Nodes[...] finds the node by its key, here the option id btnConfigurar.
                    arbol.Nodes["btnConfigurar"].Checked = true;
                    arbol.Nodes["btnSalir"].Checked = true;
                    Datos.Clic(perfiles, "btnGrabar");
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "Falta capturar algún campo", "Grabado con éxito" }, mensajes);
            string id = Valor("AC", "SELECT Id_Perfil FROM tblac_perfiles WHERE Descripcion_Perfil = 'T20 PERFIL'");
            // Only the two checked options are stored, ordered by Orden_Menu.
            Assert.Equal("btnConfigurar,btnSalir", Valor("AC", "SELECT GROUP_CONCAT(Id_Opcion ORDER BY Orden_Menu) FROM tblAC_PlantillaMenus WHERE Id_Perfil = " + id));
            // Cleanup uses the generated id, because the profile id is only known after the save.
            Ejecuta("AC", "DELETE FROM tblAC_PlantillaMenus WHERE Id_Perfil = " + id, "DELETE FROM tblac_perfiles WHERE Id_Perfil = " + id);
        }

        /// <summary>La opción que se agrega a un perfil le llega al usuario que se dio de alta con él.</summary>
        [Fact]
        public void Perfiles_LaOpcionNuevaLlegaALosUsuariosDelPerfil()
        {
            // Profile 920 starts with only btnSalir in its template. The user created next
            // inherits that menu before the profile changes.
            Ejecuta("AC", "DELETE FROM tblAC_PlantillaMenus WHERE Id_Perfil = 920", "DELETE FROM tblac_perfiles WHERE Id_Perfil = 920",
                "DELETE FROM tblac_usuarios WHERE Id_Usuario = 'T20''P'", "DELETE FROM tblac_menus WHERE Id_Usuario = 'T20''P'",
                "INSERT INTO tblac_perfiles VALUES (920, 'T20 PERFIL M')", "INSERT INTO tblAC_PlantillaMenus VALUES (920, 8, 'btnSalir', 'Salir', 0)");
            ConDialogos(() =>
            {
                using (FrmAC028Usuarios usuarios = new FrmAC028Usuarios())
                {
                    usuarios.Show();
                    Campo<TextBox>(usuarios, "txtUsuario").Text = "T20'P";
                    Elige(Campo<ComboBox>(usuarios, "cmbPerfil"), "T20 PERFIL M");
                    Campo<TextBox>(usuarios, "txtNombre").Text = "CAJERO T20";
                    // The chained assignment puts the same password in both boxes so they match.
                    Campo<TextBox>(usuarios, "txtContrasena").Text = Campo<TextBox>(usuarios, "txtRepetirContrasena").Text = "t20";
                    Datos.Clic(usuarios, "btnGrabar");
                }
                using (FrmAC029PerfilDeUsuario perfiles = new FrmAC029PerfilDeUsuario())
                {
                    perfiles.Show();
                    Campo<TextBox>(perfiles, "txtPerfil").Text = "T20 PERFIL M";
                    Invoca(perfiles, "txtPerfil_Leave", null, EventArgs.Empty);
                    Campo<TreeView>(perfiles, "trvMenus").Nodes["btnConfigurar"].Checked = true;
                    Datos.Clic(perfiles, "btnGrabar");
                }
            }, null, DialogResult.Yes);
            // The user now has the added btnConfigurar together with the original btnSalir.
            Assert.Equal("btnConfigurar,btnSalir", Valor("AC", "SELECT GROUP_CONCAT(Id_Opcion ORDER BY Orden_Menu) FROM tblac_menus WHERE Id_Usuario = 'T20''P'"));
            Ejecuta("AC", "DELETE FROM tblAC_PlantillaMenus WHERE Id_Perfil = 920", "DELETE FROM tblac_perfiles WHERE Id_Perfil = 920",
                "DELETE FROM tblac_usuarios WHERE Id_Usuario = 'T20''P'", "DELETE FROM tblac_menus WHERE Id_Usuario = 'T20''P'");
        }

        /// <summary>
        /// Registers D2 again from scratch and checks that a base already used by another
        /// dependency is refused.
        /// </summary>
        [Fact]
        public void Dependencias_RegistraElParDeDsnYNoRepiteConexiones()
        {
            Dependencias();
            // D2 is removed so the form treats DEPENDENCIA DOS as a new dependency.
            Ejecuta("AC", "DELETE FROM tblac_dependencias WHERE Id_Sucursal = 'D2'");
            RegistroOdbc();
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC030Dependencia dependencia = new FrmAC030Dependencia())
                {
                    dependencia.Show();
                    Elige(Campo<ComboBox>(dependencia, "cmbSucursal"), "DEPENDENCIA DOS");
                    // With only the branch chosen, the save is refused with the first expected
                    // message.
                    Datos.Clic(dependencia, "btnGrabar");
                    // Sucursal1 already belongs to D1, so this save is refused as a connection in
                    // use.
                    Elige(Campo<ComboBox>(dependencia, "cmbConexion"), "Sucursal1");
                    Elige(Campo<ComboBox>(dependencia, "cmbConexionDP"), "DPSucursal2");
                    Campo<CheckBox>(dependencia, "chkEstatus").Checked = true;
                    Datos.Clic(dependencia, "btnGrabar");
                    // Switching to the free Sucursal2 lets the third save succeed.
                    Elige(Campo<ComboBox>(dependencia, "cmbConexion"), "Sucursal2");
                    Datos.Clic(dependencia, "btnGrabar");
                    Elige(Campo<ComboBox>(dependencia, "cmbSucursal"), "DEPENDENCIA UNO");
                    // Choosing D1 loads its stored DP connection back into the combo.
                    Assert.Equal("DPSucursal1", Campo<ComboBox>(dependencia, "cmbConexionDP").Text);
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "Se necesita que los campos sean seleccionados", "La conexión ya está siendo usada por otra dependencia", "Grabado con éxito" }, mensajes);
            // Estatus 1 comes from the checked chkEstatus.
            Assert.Equal("Sucursal2 DPSucursal2 1", Valor("AC", "SELECT CONCAT_WS(' ', Conexion, Conexion_DP, Estatus) FROM tblac_dependencias WHERE Id_Sucursal = 'D2'"));
            // The refused attempt left D1's connection untouched.
            Assert.Equal("Sucursal1", Valor("AC", "SELECT Conexion FROM tblac_dependencias WHERE Id_Sucursal = 'D1'"));
        }

        [Fact]
        public void Dependencias_AlEditarNoTomaLaBaseDeOtraDependencia()
        {
            Dependencias();
            RegistroOdbc();
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC030Dependencia dependencia = new FrmAC030Dependencia())
                {
                    dependencia.Show();
                    Elige(Campo<ComboBox>(dependencia, "cmbSucursal"), "DEPENDENCIA DOS");
                    // DPSucursal1 belongs to D1, so editing D2 to use it must be refused and D2
                    // keeps its own pair.
                    Elige(Campo<ComboBox>(dependencia, "cmbConexionDP"), "DPSucursal1");
                    Datos.Clic(dependencia, "btnGrabar");
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "La conexión ya está siendo usada por otra dependencia" }, mensajes);
            Assert.Equal("Sucursal2 DPSucursal2", Valor("AC", "SELECT CONCAT_WS(' ', Conexion, Conexion_DP) FROM tblac_dependencias WHERE Id_Sucursal = 'D2'"));
        }

        /// <summary>Graba en la dependencia elegida y ofrece la campaña vigente; con EDICION=3 la casilla de propina abre sus dos campos y las propinas se guardan y se vuelven a mostrar.</summary>
        [Fact]
        public void ParametrosDeEmpresa_GuardaEnLaDependenciaElegidaConPropinasYOfreceLaCampanaVigente()
        {
            // The date is formatted for SQL, so the campaign below runs from ten days before today
            // to ten days after and counts as current.
            string hoy = DateTime.Today.ToString("yyyy-MM-dd");
            Catalogos("INSERT INTO tblCampRedondeo VALUES (7, 'REDONDEO VIGENTE', DATE_SUB('" + hoy + "', INTERVAL 10 DAY), DATE_ADD('" + hoy + "', INTERVAL 10 DAY))");
            // The INI is written before the form is built, so EDICION=3 is already in place when
            // the form reads its settings.
            File.WriteAllText(Path.Combine(ConstruirForms.path, "DELFIN.INI"), "[VARIOS]\r\nEMPRESA=1\r\nEDICION=3\r\n");
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC004ParametrosDeEmpresa parametros = new FrmAC004ParametrosDeEmpresa(Datos.Conexion("Sucursal1")))
                {
                    parametros.Show();
                    // The company name comes from the script data Catalogos loaded.
                    Assert.Equal("EMPRESA DEMO", Campo<Label>(parametros, "lblNombre").Text);
                    Assert.Contains("REDONDEO VIGENTE", Campo<ComboBox>(parametros, "cmbCampanaRedondeo").Items.Cast<string>());
                    // Checking chkLimite while the row limit is still empty makes the first save
                    // warn.
                    Campo<CheckBox>(parametros, "chkLimite").Checked = true;
                    Datos.Clic(parametros, "btnGrabar");
                    Campo<TextBox>(parametros, "txtNumeroRenglon").Text = "25";
                    Campo<CheckBox>(parametros, "chkConfiguraFE").Checked = true;
                    Campo<CheckBox>(parametros, "chkIncluirPropina").Checked = true;
                    // Both tip boxes must be enabled once the tip checkbox is on. This is the
                    // EDICION=3 behaviour under test.
                    Assert.True(Campo<TextBox>(parametros, "txtPropina").Enabled && Campo<TextBox>(parametros, "txtCargaAPartida").Enabled);
                    Campo<TextBox>(parametros, "txtPropina").Text = "12.5";
                    Campo<TextBox>(parametros, "txtCargaAPartida").Text = "1500";
                    Datos.Clic(parametros, "btnGrabar");
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "Favor de llenar los campos necesarios.", "Grabado con éxito" }, mensajes);
            Assert.Equal("25 1", Valor("Sucursal1", "SELECT CONCAT_WS(' ', LIM_RENVTA, CFD_FACT) FROM tblParametrosGenerales"));
            // 12.5 and 1500 are stored with four decimals.
            Assert.Equal("1 12.5000 1500.0000", Valor("Sucursal1", "SELECT CONCAT_WS(' ', INCLUIR_TIPS, PORCENT_TIPS, LIMINF_TIPS) FROM tblParamPropinas"));
            Assert.Equal("0", Valor("Sucursal2", "SELECT LIM_RENVTA FROM tblParametrosGenerales"));
            using (FrmAC004ParametrosDeEmpresa parametros = new FrmAC004ParametrosDeEmpresa(Datos.Conexion("Sucursal1")))
            {
                parametros.Show();
                // On reopening, the values come back with two decimals and a comma thousands
                // separator, as in 1,500.00.
                Assert.Equal("12.50 1,500.00", Campo<TextBox>(parametros, "txtPropina").Text + " " + Campo<TextBox>(parametros, "txtCargaAPartida").Text);
            }
        }

        [Fact]
        public void Clientes_NuevoClienteSeGrabaConElCodigoElegidoYSeBorra()
        {
            // No extra statements, so both bases start without any clients.
            Catalogos();
            using (FrmAC005Clientes clientes = new FrmAC005Clientes(Datos.Conexion("Sucursal2")))
            {
                clientes.Show();
                Campo<TextBox>(clientes, "txtCodigo").Text = "T20C";
                Campo<TextBox>(clientes, "txtNombre").Text = "ABARROTES D'T20";
                Campo<TextBox>(clientes, "txtRazonSocial").Text = "JUAN PEREZ";
                Campo<TextBox>(clientes, "txtCalleNumero").Text = "JUAREZ 10";
                Campo<TextBox>(clientes, "txtColonia").Text = "CENTRO";
                Campo<TextBox>(clientes, "txtCURP").Text = "PELJ800101HZSRPN09";
                List<string> mensajes = ConDialogos(() =>
                {
                    // The first save lacks the RFC, city and payment term, so it only warns.
                    Datos.Clic(clientes, "btnGrabar");
                    Campo<TextBox>(clientes, "txtRFC").Text = "PELJ800101AB1";
                    Elige(Campo<ComboBox>(clientes, "cmbCiudad"), "CIUDAD DE MEXICO");
                    Campo<TextBox>(clientes, "txtPlazoPago").Text = "30";
                    Datos.Clic(clientes, "btnGrabar");
                }, null, DialogResult.Yes);
                Assert.Equal(new[] { "Favor de llenar los campos necesarios.", "Grabado con éxito" }, mensajes);
                // COD_CID and COD_RUTA are 1 from the loaded catalogs, and FEC_LCRE must have been
                // filled by the save.
                Assert.Equal("ABARROTES D'T20 1 1 30", Valor("Sucursal2", "SELECT CONCAT_WS(' ', NOM_COM, COD_CID, COD_RUTA, PLA_CRE) FROM tblCatClientes WHERE COD_CLI = 'T20C' AND FEC_LCRE IS NOT NULL"));
                Assert.Equal("1 1", Valor("Sucursal2", "SELECT CONCAT_WS(' ', COD_GPO, COD_AGR) FROM tblGpoClientes WHERE COD_CLI = 'T20C'"));
                // The client went only to the base whose connection the form received.
                Assert.Equal("0", Valor("Sucursal1", "SELECT COUNT(*) FROM tblCatClientes"));
                // The code is typed again so Borrar targets that client.
                Campo<TextBox>(clientes, "txtCodigo").Text = "T20C";
                ConDialogos(() => Datos.Clic(clientes, "btnBorrar"), null, DialogResult.Yes);
            }
            Assert.Equal("0", Valor("Sucursal2", "SELECT COUNT(*) FROM tblCatClientes WHERE COD_CLI = 'T20C'"));
        }

        /// <summary>Las flechas recorren los clientes por código (PUBLIC no) y dan la vuelta; F6 abre la búsqueda y muestra el elegido.</summary>
        [Fact]
        public void Clientes_SeRecorrenConLasFlechasYSeBuscanConF6()
        {
            Catalogos();
            // PUBLIC is inserted with the others to check that both browsing and search leave it
            // out.
            Ejecuta("Sucursal2", "INSERT INTO tblCatClientes (COD_CLI, NOM_CLI, NOM_COM) VALUES ('PUBLIC', 'PUBLICO', 'PUBLICO'), " +
                "('T20A', 'ANA', 'ABARROTES ANA'), ('T20B', 'BETO', 'FERRETERIA BETO'), ('T20C', 'CARLOS', 'PAPELERIA CARLOS')");
            using (FrmAC005Clientes clientes = new FrmAC005Clientes(Datos.Conexion("Sucursal2")))
            {
                clientes.Show();
                TextBox codigo = Campo<TextBox>(clientes, "txtCodigo");
                List<string> vistos = new List<string>();
                // Three right presses show T20A, T20B and T20C. The fourth wraps to T20A, and the
                // left press wraps back to T20C.
                foreach (string boton in new[] { "btnDerecha", "btnDerecha", "btnDerecha", "btnDerecha", "btnIzquierda" })
                {
                    Datos.Clic(clientes, boton);
                    vistos.Add(codigo.Text);
                }
                Assert.Equal(new[] { "T20A", "T20B", "T20C", "T20A", "T20C" }, vistos);
                Assert.Equal("PAPELERIA CARLOS", Campo<TextBox>(clientes, "txtNombre").Text);
                List<string> lista = null;
                // The handler reads the search grid, moves to the second row (T20B) and presses
                // Return to choose it.
                ConDialogos(() => Tecla(clientes, Keys.F6), f =>
                {
                    DataGridView rejilla = Campo<DataGridView>(f, "dgvResultados");
                    lista = rejilla.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToList();
                    rejilla.CurrentCell = rejilla.Rows[1].Cells[0];
                    Tecla(f, Keys.Return);
                });
                // The search also lists neither PUBLIC nor anything outside the T20 clients.
                Assert.Equal(new[] { "T20A ANA", "T20B BETO", "T20C CARLOS" }, lista);
                Assert.Equal("T20B", codigo.Text);
                Assert.Equal("FERRETERIA BETO", Campo<TextBox>(clientes, "txtNombre").Text);
            }
        }

        [Fact]
        public void Almacenes_GuardaElTipoElegido()
        {
            Catalogos("INSERT INTO tblTiposAlmacen VALUES (2, 'MERMAS')", "INSERT INTO tblSucursales (COD_SUCU, DES_SUCU, ES_PRINCIPAL) VALUES ('S1', 'SUCURSAL PROPIA', 1)");
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC006Almacenes almacenes = new FrmAC006Almacenes(Datos.Conexion("Sucursal1")))
                {
                    almacenes.Show();
                    Campo<TextBox>(almacenes, "txtCodigo").Text = "T20";
                    // With only the code typed, this save is refused with the first expected
                    // message.
                    Datos.Clic(almacenes, "btnGrabar");
                    Campo<TextBox>(almacenes, "txtDescripcion").Text = "MERMAS T20";
                    Elige(Campo<ComboBox>(almacenes, "cmbTipoAlmacen"), "MERMAS");
                    Datos.Clic(almacenes, "btnGrabar");
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "Favor de llenar los campos necesarios.", "Grabado con éxito" }, mensajes);
            Assert.Equal("MERMAS T20 2 S1", Valor("Sucursal1", "SELECT CONCAT_WS(' ', DES_ALM, COD_TIP, COD_SUCU) FROM tblCatAlmacenes WHERE COD_ALM = 'T20'"));
        }

        [Fact]
        public void Monedas_GuardaLaMonedaYSusDenominaciones()
        {
            Catalogos();
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC007Monedas monedas = new FrmAC007Monedas(Datos.Conexion("Sucursal1")))
                {
                    monedas.Show();
                    // The form proposes code 2 for the new currency when it opens.
                    Assert.Equal("2", Campo<TextBox>(monedas, "txtCodigo").Text);
                    Campo<TextBox>(monedas, "txtDescripcion").Text = "DOLARES";
                    Campo<TextBox>(monedas, "txtTipoCambio").Text = "18.5";
                    // This save lacks the abbreviation and is refused.
                    Datos.Clic(monedas, "btnGrabar");
                    Campo<TextBox>(monedas, "txtAbreviacion").Text = "USD";
                    DataGridView denominaciones = Campo<DataGridView>(monedas, "dgvDenominaciones");
                    // The two cells of the first grid row become two denominations, read back
                    // sorted as 20 and 100.
                    denominaciones.Rows[0].Cells[0].Value = "20";
                    denominaciones.Rows[0].Cells[1].Value = "100";
                    Datos.Clic(monedas, "btnGrabar");
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "Favor de llenar los campos necesarios.", "Grabado con éxito" }, mensajes);
            Assert.Equal("DOLARES 18.5000 USD", Valor("Sucursal1", "SELECT CONCAT_WS(' ', DES_MON, TIP_CAM, ABREVIA) FROM tblMonedas WHERE COD_MON = 2"));
            Assert.Equal("20.0000,100.0000", Valor("Sucursal1", "SELECT GROUP_CONCAT(DEN_MON ORDER BY DEN_MON) FROM tblDenominaciones WHERE COD_MON = 2"));
        }

        [Fact]
        public void UsuariosDeLaDependencia_GuardaConLosMenusDeSuPerfilYSeCancela()
        {
            // Profile 1 templates. Choosing CAJERO stores TIP_USU 1, so both options are copied in
            // ORDEN_MENU order.
            Catalogos("INSERT INTO tblPlantillaMenus VALUES (1, 10, 1, 'Ventas'), (1, 10, 2, 'Reportes')");
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC008Usuarios usuarios = new FrmAC008Usuarios(Datos.Conexion("Sucursal2")))
                {
                    usuarios.Show();
                    Campo<TextBox>(usuarios, "txtCodigo").Text = "T20U";
                    Campo<TextBox>(usuarios, "txtNombre").Text = "CAJERA D'T20";
                    Campo<TextBox>(usuarios, "txtContrasena1").Text = "2020";
                    // The passwords differ (2020 vs 2021), so the first save gives the mismatch
                    // message.
                    Campo<TextBox>(usuarios, "txtContrasena2").Text = "2021";
                    Elige(Campo<ComboBox>(usuarios, "cmbTipoUsuario"), "CAJERO");
                    Campo<TextBox>(usuarios, "txtMaxDescuento").Text = "10";
                    Campo<TextBox>(usuarios, "txtComision").Text = "2";
                    Datos.Clic(usuarios, "btnGrabar");
                    Campo<TextBox>(usuarios, "txtContrasena2").Text = "2020";
                    Datos.Clic(usuarios, "btnGrabar");
                    Assert.Equal("1 CAJERA D'T20 10.0000", Valor("Sucursal2", "SELECT CONCAT_WS(' ', TIP_USU, NOM_USU, MAX_DES) FROM tblUsuarios WHERE COD_USU = 'T20U'"));
                    Assert.Equal("Ventas,Reportes", Valor("Sucursal2", "SELECT GROUP_CONCAT(NOMBRE_OPCION ORDER BY ORDEN_MENU) FROM tblMenusPV WHERE COD_USUARIO = 'T20U'"));
                    Campo<TextBox>(usuarios, "txtCodigo").Text = "T20U";
                    // Borrar cancels the user instead of deleting it: the row stays with ESTATUS
                    // 9.
                    Datos.Clic(usuarios, "btnBorrar");
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "Existe diferencia en las contraseñas", "Guardado con éxito", "¿Deseas cancelar al usuario?" }, mensajes);
            Assert.Equal("9", Valor("Sucursal2", "SELECT ESTATUS FROM tblUsuarios WHERE COD_USU = 'T20U'"));
        }

        [Fact]
        public void Impuestos_GuardaElTipoYElFactorElegidos()
        {
            Catalogos();
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC011Impuestos impuestos = new FrmAC011Impuestos(Datos.Conexion("Sucursal1")))
                {
                    impuestos.Show();
                    // The form proposes code 2.
                    Assert.Equal("2", Campo<TextBox>(impuestos, "txtCodigo").Text);
                    // With only the code present, this save warns.
                    Datos.Clic(impuestos, "btnGrabar");
                    Campo<TextBox>(impuestos, "txtDescripcion").Text = "IEPS 8";
                    Elige(Campo<ComboBox>(impuestos, "cmbTipo"), "IEPS");
                    Elige(Campo<ComboBox>(impuestos, "cmbFactor"), "Tasa");
                    Campo<TextBox>(impuestos, "txtPorcentaje").Text = "8";
                    Datos.Clic(impuestos, "btnGrabar");
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "Favor de llenar los campos necesarios.", "Grabado con éxito" }, mensajes);
            // IEPS is stored as TIPO_IMP 2, Tasa as EN_IMPORTE 0, and the CFDI key 003 is filled
            // by the save.
            Assert.Equal("IEPS 8 8.0000 2 0 003", Valor("Sucursal1", "SELECT CONCAT_WS(' ', DES_IMP, POR_IMP, TIPO_IMP, EN_IMPORTE, CLAVE_CFDI) FROM tblImpuestos WHERE COD_IMP = 2"));
        }

        [Fact]
        public void Vendedores_SeCancelaElVendedorYSeBorraElTipoDeLaPestanaDeTipos()
        {
            Catalogos();
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC009Vendedores vendedores = new FrmAC009Vendedores(Datos.Conexion("Sucursal2")))
                {
                    vendedores.Show();
                    Campo<TextBox>(vendedores, "txtCodigo").Text = "T20V";
                    Campo<TextBox>(vendedores, "txtContrasena").Text = "777";
                    Campo<TextBox>(vendedores, "txtNombre").Text = "VENDEDOR T20";
                    Campo<TextBox>(vendedores, "txtDireccion").Text = "CALLE 5";
                    Elige(Campo<ComboBox>(vendedores, "cmbRuta"), "GENERAL");
                    Elige(Campo<ComboBox>(vendedores, "cmbTipoVendedor"), "MOSTRADOR");
                    Datos.Clic(vendedores, "btnGrabar");
                    // Status, type and route are all 1: GENERAL and MOSTRADOR are code 1 in the
                    // loaded catalogs.
                    Assert.Equal("VENDEDOR T20 1 1 1", Valor("Sucursal2", "SELECT CONCAT_WS(' ', NOM_VEN, COD_STS, COD_TIP, COD_RUTA) FROM tblVendedores WHERE COD_VEN = 'T20V'"));
                    // Cancelar al vendedor revisa sus ventas en espera (VEN_CAJ).
                    Campo<TextBox>(vendedores, "txtCodigo").Text = "T20V";
                    Campo<TextBox>(vendedores, "txtContrasena").Text = "777";
                    Campo<TextBox>(vendedores, "txtNombre").Text = "VENDEDOR T20";
                    Campo<TextBox>(vendedores, "txtDireccion").Text = "CALLE 5";
                    Campo<TextBox>(vendedores, "txtComision").Text = "0";
                    // Saving again with CANCELADO asks for confirmation because the record exists,
                    // and stores COD_STS 2.
                    Elige(Campo<ComboBox>(vendedores, "cmbEstatus"), "CANCELADO");
                    Datos.Clic(vendedores, "btnGrabar");
                    Assert.Equal("2", Valor("Sucursal2", "SELECT COD_STS FROM tblVendedores WHERE COD_VEN = 'T20V'"));
                    // Sin ventas, mesa ni venta en espera se borra con una confirmación.
                    Campo<TextBox>(vendedores, "txtCodigo").Text = "T20V";
                    Datos.Clic(vendedores, "btnBorrar");
                    Assert.Equal("0", Valor("Sucursal2", "SELECT COUNT(*) FROM tblVendedores WHERE COD_VEN = 'T20V'"));
                    // Tab index 1 is the seller types tab. The new type takes code 2, after
                    // MOSTRADOR's 1.
                    Campo<TabControl>(vendedores, "tbcVendedores").SelectedIndex = 1;
                    Campo<TextBox>(vendedores, "txtDescripcionTV").Text = "TIPO T20";
                    Datos.Clic(vendedores, "btnGrabar");
                    Assert.Equal("2", Valor("Sucursal2", "SELECT COD_TIP FROM tblTipoVendedor WHERE DES_TIP = 'TIPO T20'"));
                    Campo<TextBox>(vendedores, "txtCodigoTV").Text = "2";
                    Datos.Clic(vendedores, "btnBorrar");
                    // F6 con la búsqueda cancelada limpia la pestaña, como el botón Buscar.
                    Campo<TextBox>(vendedores, "txtDescripcionTV").Text = "TIPO T20";
                    // The dialog handler closes the search form without choosing, so the tab keeps
                    // code 2 with an empty description.
                    Tecla(vendedores, Keys.F6);
                    Assert.Equal("2 ", Campo<TextBox>(vendedores, "txtCodigoTV").Text + " " + Campo<TextBox>(vendedores, "txtDescripcionTV").Text);
                }
            }, f => f.Close(), DialogResult.Yes);
            Assert.Equal(new[] { "Grabado con éxito", "Registro ya existe... ¿Grabar cambios?", "Grabado con éxito", "¿Deseas borrar registro?", "Grabado con éxito", "¿Deseas borrar registro?" }, mensajes);
            // Only MOSTRADOR is left after the test type was deleted.
            Assert.Equal("MOSTRADOR", Valor("Sucursal2", "SELECT GROUP_CONCAT(DES_TIP ORDER BY COD_TIP) FROM tblTipoVendedor"));
        }

        /// <summary>El usuario elegido en el combo queda en COD_USU del vendedor nuevo, y el que se elige al editarlo lo cambia.</summary>
        [Fact]
        public void Vendedores_GuardaElUsuarioElegido()
        {
            Catalogos();
            Ejecuta("Sucursal2", "INSERT INTO tblUsuarios (COD_USU, NOM_USU) VALUES ('T20U1', 'ANA T20'), ('T20U2', 'BETO T20')");
            using (FrmAC009Vendedores vendedores = new FrmAC009Vendedores(Datos.Conexion("Sucursal2")))
            {
                vendedores.Show();
                // The first pass creates the seller. The second finds it and is confirmed with
                // Yes, changing COD_USU from T20U1 to T20U2.
                foreach (string usuario in new[] { "ANA T20", "BETO T20" })
                {
                    Campo<TextBox>(vendedores, "txtCodigo").Text = "T20V";
                    Campo<TextBox>(vendedores, "txtContrasena").Text = "777";
                    Campo<TextBox>(vendedores, "txtNombre").Text = "VENDEDOR T20";
                    Campo<TextBox>(vendedores, "txtDireccion").Text = "CALLE 5";
                    Campo<TextBox>(vendedores, "txtComision").Text = "0";
                    Elige(Campo<ComboBox>(vendedores, "cmbUsuario"), usuario);
                    ConDialogos(() => Datos.Clic(vendedores, "btnGrabar"), null, DialogResult.Yes);
                    Assert.Equal(usuario == "ANA T20" ? "T20U1" : "T20U2", Valor("Sucursal2", "SELECT COD_USU FROM tblVendedores WHERE COD_VEN = 'T20V'"));
                }
            }
        }

        [Fact]
        public void Folios_ConceptoIngresoYSerieDeFacturasConPrefijoPropio()
        {
            // CFD_FACT = 1 is applied to the parameters row just inserted. The CCLI type gives the
            // concepts tab the CARGOS A CLIENTES movement type.
            Catalogos("UPDATE tblParametrosGenerales SET CFD_FACT = 1",
                "INSERT INTO tblTipoConcepto (COD_TIP, DES_TIP, FOL_TIP, FOL_EXTRA) VALUES ('CCLI', 'CARGOS A CLIENTES', 'CC00001', 'CC00001')");
            List<string> mensajes = ConDialogos(() =>
            {
                using (FrmAC010Folios folios = new FrmAC010Folios(Datos.Conexion("Sucursal1")))
                {
                    folios.Show();
                    TabControl pestanas = Campo<TabControl>(folios, "tbcFolios");
                    pestanas.SelectedTab = Campo<TabPage>(folios, "tbpConceptos");
                    Campo<TextBox>(folios, "txtCodigoConceptos").Text = "T20D";
                    Campo<TextBox>(folios, "txtDescripcionConceptos").Text = "DEVOLUCION T20";
                    Campo<TextBox>(folios, "txtFolioConceptos").Text = "IE00009";
                    Campo<TextBox>(folios, "txtFolioExtraConceptos").Text = "IE00009";
                    Datos.Clic(folios, "btnGrabar");
                    Campo<TextBox>(folios, "txtCodigoConceptos").Text = "T20C";
                    Campo<TextBox>(folios, "txtDescripcionConceptos").Text = "CARGO T20";
                    Campo<TextBox>(folios, "txtFolioConceptos").Text = "TC00001";
                    Campo<TextBox>(folios, "txtFolioExtraConceptos").Text = "TC00001";
                    // El CFDI se ofrece según el tipo elegido.
                    Elige(Campo<ComboBox>(folios, "cmbTipoMovimientoConceptos"), "CARGOS A CLIENTES");
                    Assert.True(Campo<CheckBox>(folios, "chkCfdi").Visible);
                    Elige(Campo<ComboBox>(folios, "cmbTipoMovimientoConceptos"), "OTROS DE CAJA");
                    Assert.False(Campo<CheckBox>(folios, "chkCfdi").Visible);
                    Datos.Clic(folios, "btnGrabar");
                    pestanas.SelectedTab = Campo<TabPage>(folios, "tbpIngresosRetiros");
                    Campo<TextBox>(folios, "txtCodigoIR").Text = "T20I";
                    Campo<TextBox>(folios, "txtDescripcionIR").Text = "RETIRO T20";
                    Elige(Campo<ComboBox>(folios, "cmbConceptoIR"), "RETIRO DE CAJA");
                    Datos.Clic(folios, "btnGrabar");
                    pestanas.SelectedTab = Campo<TabPage>(folios, "tbpSeriesFactura");
                    Campo<TextBox>(folios, "txtcodigoSF").Text = "T2";
                    Campo<TextBox>(folios, "txtDescripcionSeriesFacturas").Text = "SERIE T20";
                    Campo<TextBox>(folios, "txtFolioSerieFactura").Text = "FT00001";
                    Campo<TextBox>(folios, "txtFolioExtraSeriesFacturas").Text = "FT00001";
                    Datos.Clic(folios, "btnGrabar");
                }
            }, null, DialogResult.Yes);
            Assert.Equal(new[] { "El prefijo IE ya lo usa IEFE", "Grabado con éxito", "Grabado con éxito", "Grabado con éxito" }, mensajes);
            // OTROS DE CAJA is stored as TIP_MOV OCAJ with the typed folio.
            Assert.Equal("OCAJ TC00001", Valor("Sucursal1", "SELECT CONCAT_WS(' ', TIP_MOV, FOL_CON) FROM tblConceptos WHERE COD_CON = 'T20C'"));
            Assert.Equal("RCAJ", Valor("Sucursal1", "SELECT COD_CON FROM tblConceptoIE WHERE COD_CIE = 'T20I'"));
            // An invoice series is stored in tblConceptos with TIP_MOV FACT.
            Assert.Equal("FACT FT00001", Valor("Sucursal1", "SELECT CONCAT_WS(' ', TIP_MOV, FOL_EXTRA) FROM tblConceptos WHERE COD_CON = 'T2'"));
            Assert.Equal("0", Valor("Sucursal1", "SELECT COUNT(*) FROM tblConceptos WHERE COD_CON = 'T20D'"));
        }
    }
}
