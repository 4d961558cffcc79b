/*
 * Opens the application's dialog windows and fills their controls from database queries. The
 * Construye methods each create one form, show it modally and dispose it once it closes. The
 * exception is the cash-register monitor, which is shown modelessly. The Carga and carga methods
 * take controls from a calling form and fill combos, trees, list boxes and check boxes. Their data
 * comes from the central database (AC_General.conexionGlobal), the point-of-sale database
 * (AC_General.conexionPV), or a connection passed in for a chosen branch. Several of them write to
 * the static tablaDeDatos field, so each call replaces what the previous one stored there.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using EvsaNor;
using ZenneTra;
using PSRegistros;
using PS_ValidacionesCFDI;


namespace BribeVio
{
    /// <summary>
    /// Every member is static, so the class is used without instances, and its two DataTable fields
    /// are shared by all callers for the life of the process.
    /// </summary>
    public class   ConstruirForms
    {
        //Variables Globales
        public static string path = System.Windows.Forms.Application.StartupPath;
        /// <summary>
        /// Reassigned by CargaIniciarSesion, cargaFrmUsuarios, CargaFrmDependencia,
        /// cargaFrmParametrosDeEmpresa and cargaFrmAccederDependenciaClientes, so after any of them
        /// returns it holds only that method's last query; the path field above, the executable's
        /// startup folder, is what LeerArchivoINI receives when INI values are read.
        /// </summary>
        public static DataTable tablaDeDatos = new DataTable();
        /// <summary>
        /// Assigned only in cargaFrmAccederDependenciaClientes, where it keeps the payment-method
        /// rows bound to that form's combo apart from tablaDeDatos, which the same method keeps
        /// overwriting with other catalogs.
        /// </summary>
        public static DataTable tablaDeDatos3 = new DataTable();
        //************************************************************
        //************ CONSTRUCCIONES DE LOS FORMS *******************
        //************************************************************
        
        //Forms Modulo Consultar Dependencias:
        public static void ConstruyeFrmRecibirTransacciones()
        {
            // ShowDialog blocks until the user closes the form, and a form shown modally is not
            // disposed when it closes, so the Dispose right after releases its window handle and
            // controls; the same create, show, dispose sequence repeats in the Construye methods
            // that follow.
            FrmAC026RecibirTransacciones consultarDependencia = new FrmAC026RecibirTransacciones();

            consultarDependencia.ShowDialog();
            consultarDependencia.Dispose();
        }

        public static void ConstruyeFrmConsultarDependencia()
        {
            FrmAC012ConsultarDependencia consultarDependencia = new FrmAC012ConsultarDependencia();

            consultarDependencia.ShowDialog();
            consultarDependencia.Dispose();
        }

        public static void ConstruyeFrmConsultarExistencias(DbConnection conexion)
        {
            // The connection is handed to the form's constructor unchanged; this method neither
            // opens nor closes it, so its lifetime stays with the caller, as in every Construye
            // method that takes a DbConnection.
            FrmAC013ConsultarExistencias consultarExistencias = new FrmAC013ConsultarExistencias(conexion);

            consultarExistencias.ShowDialog();
            consultarExistencias.Dispose();
        }

        public static void ConstruyeFrmConsultarSaldoDeClientes(DbConnection conexion)
        {
            FrmAC014ConsultarSaldoDeClientes consultarSaldoClientes = new FrmAC014ConsultarSaldoDeClientes(conexion);

            consultarSaldoClientes.ShowDialog();
            consultarSaldoClientes.Dispose();
        }

        public static void ConstruyeFrmConsultarSaldoDeProveedores(DbConnection conexion)
        {
            FrmAC015ConsultarSaldoDeProveedores consultarSaldoDeProveedores = new FrmAC015ConsultarSaldoDeProveedores(conexion);

            consultarSaldoDeProveedores.ShowDialog();
            consultarSaldoDeProveedores.Dispose();
        }

        //Forms Modulo Dependencias:
        public static void ConstruyeFrmAccederADependencia()
        {
            FrmAC003AccederADependencia accederDependencia = new FrmAC003AccederADependencia();
            accederDependencia.ShowDialog();
            accederDependencia.Dispose();
        }

        //Forms Modulo Principal:
        public static void ConstruyeFrmPrincipalAC(string usuario)
        {
            FrmAC002PrincipalAC principalAC = new FrmAC002PrincipalAC(usuario);
            // WindowState is set before ShowDialog, so the window opens at full size rather than
            // resizing after it appears.
            principalAC.WindowState = FormWindowState.Maximized;
            principalAC.ShowDialog();
            principalAC.Dispose();
        }

        public static void ConstruyeFrmMonitorDeCajas()
        {
            FrmAC016MonitorDeCajas principalAC = new FrmAC016MonitorDeCajas();
            principalAC.WindowState = FormWindowState.Maximized;
            principalAC.ShowDialog();
            principalAC.Dispose();
        }

        public static void ConstruyeFrmMonitorCaja(int codigo, string caja, string cajero, string turno, DbConnection conexion, string dsn)
        {
            // All six arguments go straight to the monitor form's constructor; nothing is checked
            // or converted here.
            FrmAC017MonitorCaja monitorCaja = new FrmAC017MonitorCaja( codigo,  caja,  cajero,  turno, conexion,  dsn);

            // Show is modeless: it returns at once, so the caller keeps running and several
            // monitors can be open together, one per call; a form shown this way is disposed by
            // the framework when it is closed, which is why no Dispose follows.
            monitorCaja.Show();
        }

        public static void ConstruyeFrmActualizarDependencia()
        {
            FrmAC018ActualizarDependencia principalAC = new FrmAC018ActualizarDependencia();
            principalAC.ShowDialog();
            principalAC.Dispose();
        }

        //Forms Modulo Actualizar Catalogos:
        public static void ConstruyeFrmPoliticas()
        {
            FrmAC022Politicas politicas = new FrmAC022Politicas();
            politicas.ShowDialog();
            politicas.Dispose();
        }

        public static void ConstruyeFrmFormatosDeDocumentos()
        {
            FrmAC019FormatosDeDocumentos formatosDeDocumentos = new FrmAC019FormatosDeDocumentos();
            formatosDeDocumentos.ShowDialog();
            formatosDeDocumentos.Dispose();
        }

        public static void ConstruyeFrmPrecios()
        {
            FrmAC020Precios precios = new FrmAC020Precios();
            precios.ShowDialog();
            precios.Dispose();
        }

        public static void ConstruyeFrmProveedores()
        {
            FrmAC024Proveedores proveedores = new FrmAC024Proveedores();
            proveedores.ShowDialog();
            proveedores.Dispose();
        }

        public static void ConstruyeFrmClientes()
        {
            FrmAC021Clientes clientes = new FrmAC021Clientes();
            clientes.ShowDialog();
            clientes.Dispose();
        }

        //Forms Modulo Configuración:
        public static void ConstruyeFrmConfiguracionAC(int existe)
        {
            // The existe value is passed through untouched; how the configuration form uses it is
            // decided inside that form.
            FrmAC027ConfiguracionAC configurar = new FrmAC027ConfiguracionAC(existe);
            configurar.ShowDialog();
            configurar.Dispose();
        }

        //Forms Modulo Usuarios:
        public static void ConstruyeFrmUsuarios()
        {
            FrmAC028Usuarios usuarios = new FrmAC028Usuarios();
            usuarios.ShowDialog();
            usuarios.Dispose();
        }

        public static void ConstruyeFrmDependencia()
        {
            FrmAC030Dependencia dependencia = new FrmAC030Dependencia();
            dependencia.ShowDialog();
            dependencia.Dispose();
        }

        public static void ConstruyeFrmPerfilDeUsuario()
        {
            FrmAC029PerfilDeUsuario perfiles = new FrmAC029PerfilDeUsuario();
            perfiles.ShowDialog();
            perfiles.Dispose();
        }

        //Forms Actualizar Catálogo:
        public static void ConstruyeFrmArticulos()
        {
            FrmAC023Articulos articulos = new FrmAC023Articulos();
            articulos.ShowDialog();
            articulos.Dispose();
        }

        //Form Consultar Paquete:
        public static void ConstruyeFrmConsultarPaquete()
        {
            FrmAC025ConsultarPaquete consultarPaquete = new FrmAC025ConsultarPaquete();
            consultarPaquete.WindowState = FormWindowState.Maximized;
            consultarPaquete.ShowDialog();
            consultarPaquete.Dispose();
        }

        //Forms Acceder dependencia
        public static void ConstruyeFrmParametrosDeEmpresa(DbConnection conexion)
        {
            // Like the other dependency-parameter forms below, this one gets the branch connection
            // chosen by the caller and works against that database rather than the central one.
            FrmAC004ParametrosDeEmpresa parEmpresa = new FrmAC004ParametrosDeEmpresa(conexion);
            parEmpresa.ShowDialog();
            parEmpresa.Dispose();
        }

        public static void ConstruyeFrmParametrosClientes(DbConnection conexion)
        {
            FrmAC005Clientes parClientes = new FrmAC005Clientes(conexion);
            parClientes.ShowDialog();
            parClientes.Dispose();

        }

        public static void ConstruyeFrmAlmacenes(DbConnection conexion)
        {
            FrmAC006Almacenes parAlmacenes = new FrmAC006Almacenes(conexion);
            parAlmacenes.ShowDialog();
            parAlmacenes.Dispose();
        }

        public static void ConstruyeFrmMonedas(DbConnection conexion)
        {
            FrmAC007Monedas parMonedas = new FrmAC007Monedas(conexion);
            parMonedas.ShowDialog();
            parMonedas.Dispose();
        }

        public static void ConstruyeFrmParametrosUsuarios(DbConnection conexion)
        {
            FrmAC008Usuarios parUsuarios = new FrmAC008Usuarios(conexion);
            parUsuarios.ShowDialog();
            parUsuarios.Dispose();
        }

        public static void ConstruyeFrmVendedores(DbConnection conexion)
        {
            FrmAC009Vendedores parVendedores = new FrmAC009Vendedores(conexion);
            parVendedores.ShowDialog();
            parVendedores.Dispose();
        }

        public static void ConstruyeFrmFolios(DbConnection conexion)
        {
            FrmAC010Folios parFolios = new FrmAC010Folios(conexion);
            parFolios.ShowDialog();
            parFolios.Dispose();
        }

        public static void ConstruyeFrmImpuestos(DbConnection conexion)
        {
            FrmAC011Impuestos parImpuestos = new FrmAC011Impuestos(conexion);
            parImpuestos.ShowDialog();
            parImpuestos.Dispose();
        }
        //************************************************************
        //********* CARGADO DE CONTROLES DE LOS FORMS ****************
        //************************************************************
        public static void CargaIniciarSesion(ComboBox combo)
        {
            //*********************************************
            //* ABRIR CONEXIÓN A LA BD CENTRAL DE DATOS
            //********************************************
            AC_General.idEmpresa = ComponentesNetGeneral.LeerArchivoINI("VARIOS", "EMPRESA", path);

            // The company number is first read from the VARIOS/EMPRESA entry of the INI file in
            // the startup folder into AC_General.idEmpresa; ConectaBD must run before the query
            // below, because that query reads AC_General.conexionD.
            AC_General.ConectaBD(AC_General.idEmpresa);
            //*******************************

            //Cargado de Sistemas
            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT NUM_EMP, NOM_EMP FROM tblEmpresas WHERE MOTORDEDATOS <> 2 AND LEN(CONX_AC) > 0  ORDER BY NUM_EMP", AC_General.conexionD);
            ControlesNetGeneral.LlenaCombo(combo, tablaDeDatos, "NOM_EMP", "NUM_EMP");
            // The shown text is the name of the company whose NUM_EMP equals the INI value; if
            // that entry is not an integer, Convert.ToInt32 throws FormatException before the
            // combo text changes.
            combo.Text = ComponentesNetGeneral.ObtieneDatoOLE("NOM_EMP", "tblEmpresas", "NUM_EMP", Convert.ToInt32(AC_General.idEmpresa), AC_General.conexionD);
        }

        public static void cargaFrmUsuarios(ComboBox combo)
        {
            // Profiles come from the central table tblac_perfiles, displayed by description and
            // valued by Id_Perfil; the result also replaces the shared tablaDeDatos.
            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Perfil, Descripcion_Perfil FROM tblac_perfiles", AC_General.conexionGlobal);
            ControlesNetGeneral.LlenaCombo(combo, tablaDeDatos, "Descripcion_Perfil", "Id_Perfil");
        }

        public static void cargaFrmPerfiles(TreeView arbol)
        {
            AC_General.llenadoMenus(arbol);
        }

        public static void ConstruyeFrmBusqueda(string sentencia, Boolean entero, DbConnection conexion)
        {
            // The SQL text and the boolean flag are forwarded as they are to the search form,
            // which runs the query over the given connection.
            FrmAC035Busqueda frmbuscar = new FrmAC035Busqueda(sentencia, entero, conexion);
            frmbuscar.ShowDialog();
            frmbuscar.Dispose();
        }

        //Forms Modulo Consultar Dependencias:
        public static void CargaFrmDependencia(ComboBox combo, ComboBox combo2, ComboBox combo3)

        {    //Limpiando los Combos
            // DataSource is cleared before Items.Clear because a data-bound ComboBox does not
            // allow its Items to be changed; doing this for all three combos means a repeated call
            // starts from empty lists.
            combo.DataSource = null;
            combo.Items.Clear();

            combo2.DataSource = null;
            combo2.Items.Clear();

            combo3.DataSource = null;
            combo3.Items.Clear();

            //Cargado de Sucursales
            int cont = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblSucursales WHERE ES_PRINCIPAL = 0", AC_General.conexionPV);

            // Only non-principal branches (ES_PRINCIPAL = 0) count; when there are none a message
            // is shown and all three combos stay empty, since they were already cleared above.
            if (cont != 0)
            {
                tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblsucursales WHERE ES_PRINCIPAL = 0", AC_General.conexionPV);
                ControlesNetGeneral.LlenaCombo(combo, tablaDeDatos, "DES_SUCU", "COD_SUCU");
                // With at least one branch guaranteed by the count above, the first returned row's
                // name becomes the shown text.
                combo.Text = tablaDeDatos.Rows[0]["DES_SUCU"].ToString();

                // The DSN list is stored in AC_General.dsnLista and bound to both combo2 and
                // combo3, so the two combos offer exactly the same data sources.
                AC_General.dsnLista = ComponentesNetGeneral.ObtieneDSNs();
                ControlesNetGeneral.LlenaComboBDLocal(combo2, AC_General.dsnLista);
                ControlesNetGeneral.LlenaComboBDLocal(combo3, AC_General.dsnLista);
            }
            else
                System.Windows.Forms.MessageBox.Show("No cuenta con niguna sucursal dada de alta");
        }

        //Forms Modulo Ayuda:
        public static void ConstruyeFrmSolicitaLicencia()
        {
            FrmAC032SolicitaLicencia solicitaLicencia = new FrmAC032SolicitaLicencia();
            solicitaLicencia.ShowDialog();
            solicitaLicencia.Dispose();
        }

        //Forms Modulo Principal:
        public static void CargaFrmPrincipal(string idUsuario, Button AccederADependencia, Button  ConsultarDependencia,  Button MonitorDeCajas,
            Button ActualizarDependencia, Button RecibirTransacciones, 
             Button Configurar,  Button Ayuda,Button Salir)
        {
            // Every button starts disabled, and the loop below enables only those whose Name
            // equals an Id_Opcion granted to this user, so a button with no matching row stays
            // off.
            AccederADependencia.Enabled = false;
            ConsultarDependencia.Enabled = false;
            MonitorDeCajas.Enabled = false;
            ActualizarDependencia.Enabled = false;
            RecibirTransacciones.Enabled = false;
            Configurar.Enabled = false;
            Ayuda.Enabled = false;
            Salir.Enabled = false;

            // Single quotes in the user id are doubled to stay inside the SQL string literal and a
            // null id becomes an empty string; for example the id a'b is sent as 'a''b'.
            DataTable acceso = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Opcion FROM tblac_menus WHERE Id_Usuario = '" + (idUsuario ?? "").Replace("'", "''") + "'", AC_General.conexionGlobal);

            if (acceso.Rows.Count != 0)
            {
                // Each permission row is compared with all eight button names; a duplicated row
                // just sets Enabled to true again, and an Id_Opcion matching no button is ignored.
                for (int i = 0; i < acceso.Rows.Count; i++)
                {
                    if(acceso.Rows[i]["Id_Opcion"].ToString() == AccederADependencia.Name)
                    {
                        AccederADependencia.Enabled = true;
                    }

                    if (acceso.Rows[i]["Id_Opcion"].ToString() == ConsultarDependencia.Name)
                    {
                        ConsultarDependencia.Enabled = true;
                    }

                    if (acceso.Rows[i]["Id_Opcion"].ToString() == MonitorDeCajas.Name)
                    {
                        MonitorDeCajas.Enabled = true;
                    }

                    if (acceso.Rows[i]["Id_Opcion"].ToString() == ActualizarDependencia.Name)
                    {
                        ActualizarDependencia.Enabled = true;
                    }

                    if (acceso.Rows[i]["Id_Opcion"].ToString() == RecibirTransacciones.Name)
                    {
                        RecibirTransacciones.Enabled = true;
                    }

                    if (acceso.Rows[i]["Id_Opcion"].ToString() == Configurar.Name)
                    {
                        Configurar.Enabled = true;
                    }

                    if (acceso.Rows[i]["Id_Opcion"].ToString() == Ayuda.Name)
                    {
                        Ayuda.Enabled = true;
                    }

                    if (acceso.Rows[i]["Id_Opcion"].ToString() == Salir.Name)
                    {
                        Salir.Enabled = true;
                    }
                }
            }

            // After the permission pass, tblac_config overrides RecibirTransacciones: a
            // DisparadorManual other than "0" enables it even without a grant, and "0" disables it
            // even with one; with several rows the last decides, and with none the permission
            // result stands.
            DataTable disparadorAutomatico = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblac_config", AC_General.conexionGlobal);
            foreach (DataRow row in disparadorAutomatico.Rows)
            {
                if (row["DisparadorManual"].ToString() != "0")
                {
                    RecibirTransacciones.Enabled = true;
                }
                else
                {
                    RecibirTransacciones.Enabled = false;
                }
            }
        }

        //Forms Modulo Usuarios:
        public static void CargaFrmMensaje(string perfil, Button usuarios, Button perfiles, Button ambos)
        {
            // The profile description is mapped to its Id_Perfil, which must be numeric text
            // because Convert.ToInt32 throws FormatException otherwise.
            string Id_Perfil = AC_Consultas.ConsultaIdPerfil(perfil);
            int cont = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) Id_Usuario FROM tblac_usuarios WHERE Perfil_Usuario = " + Convert.ToInt32(Id_Perfil), AC_General.conexionGlobal);

            // When no user has this profile, the usuarios and ambos buttons are disabled; the
            // method never enables anything and never touches perfiles, so those keep whatever
            // state they had.
            if (cont == 0)
            {
                usuarios.Enabled = false;
                ambos.Enabled = false;
            }
        }
        //Forms Modulo Configuración:
        public static void cargaFrmConfiguracion(ComboBox BDCentral, TextBox rutaPaquetes, CheckBox parametros, CheckBox usuarios, CheckBox folios, CheckBox monedas, CheckBox impuestos,
            CheckBox formasDePago, CheckBox vendedores, CheckBox almacenes, CheckBox formatosDeDocumentos, CheckBox actParametros, CheckBox precios, CheckBox catalogos,
            CheckBox perfilesDeUsuario, CheckBox recepcionDeTransacciones, TextBox WS, TextBox passwordBDCentral)
        {
            // Nothing is filled when the configuration count is zero; otherwise every control
            // takes its value from the first row of tblac_config.
            int cont = AC_Consultas.ConsultaRegistrosConfiguracion();

            if (cont != 0)
            {
                DataTable Tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblac_config", AC_General.conexionGlobal);
                string CnxBDCentral;

                passwordBDCentral.Text = "";
                CnxBDCentral = "";
                CnxBDCentral = Tabla.Rows[0]["Cnx_BDCentral"].ToString();
                // A connection string holding Pwd= has its password pulled out for the separate
                // text box; for example "Server=S;Pwd=XYZ;" gives p at the P, p + 4 at X, "XYZ;"
                // after Substring, "XYZ" after dropping the last character, and then that text is
                // passed to Desencriptar.
                if (CnxBDCentral.Contains("Pwd="))
                {
                    string Pass = "";
                    int p = 0;
                    p = CnxBDCentral.IndexOf("Pwd=");
                    // IndexOf returns 0 when the string begins with "Pwd=", and that case skips
                    // extraction, so such a string is shown unchanged and the password box stays
                    // empty.
                    if (p > 0)
                    {
                        PSRegistros.clsRegistros cRegistros = new PSRegistros.clsRegistros();
                        p = p + 4;
                        Pass = CnxBDCentral.Substring(p);
                        // Removing the final character assumes the password value is the last
                        // entry and ends with a semicolon; any character in that position is
                        // removed.
                        Pass = Pass.Substring(0, Pass.Length - 1);
                        Pass = cRegistros.Desencriptar(Pass);
                        passwordBDCentral.Text = Pass;
                        // Because p was already advanced past "Pwd=", cutting at p keeps the key
                        // and replaces only the value with the {PASS} marker, so
                        // "Server=S;Pwd=XYZ;" is shown as "Server=S;Pwd={PASS};".
                        CnxBDCentral = CnxBDCentral.Substring(0, p);
                        CnxBDCentral += "{PASS};";
                    }
                }
                // The combo shows the masked string, so the decrypted password appears only in
                // passwordBDCentral.
                BDCentral.Text = CnxBDCentral;

                rutaPaquetes.Text = Tabla.Rows[0]["Ruta_Paquetes"].ToString();

                // Convert.ToBoolean maps a numeric column to false for zero and true for anything
                // else; a DBNull value throws InvalidCastException, so each Cen_ flag must be
                // filled in.
                parametros.Checked = Convert.ToBoolean(Tabla.Rows[0]["Cen_Parametros"]);
                usuarios.Checked = Convert.ToBoolean(Tabla.Rows[0]["Cen_Usuarios"]);
                folios.Checked = Convert.ToBoolean(Tabla.Rows[0]["Cen_Folios"]);
                monedas.Checked = Convert.ToBoolean(Tabla.Rows[0]["Cen_Monedas"]);
                impuestos.Checked = Convert.ToBoolean(Tabla.Rows[0]["Cen_Impuestos"]);
                formasDePago.Checked = Convert.ToBoolean(Tabla.Rows[0]["Cen_FormasPago"]);
                vendedores.Checked = Convert.ToBoolean(Tabla.Rows[0]["Cen_Vendedores"]);
                almacenes.Checked = Convert.ToBoolean(Tabla.Rows[0]["Cen_Almacenes"]);

                // The Act_ flags are read the same way, from the same first row, into the second
                // group of check boxes.
                formatosDeDocumentos.Checked = Convert.ToBoolean(Tabla.Rows[0]["Act_Formatos"]);
                actParametros.Checked = Convert.ToBoolean(Tabla.Rows[0]["Act_Parametros"]);
                precios.Checked = Convert.ToBoolean(Tabla.Rows[0]["Act_Precios"]);
                catalogos.Checked = Convert.ToBoolean(Tabla.Rows[0]["Act_Catalogos"]);
                perfilesDeUsuario.Checked = Convert.ToBoolean(Tabla.Rows[0]["Act_Perfiles"]);

                // DisparadorManual is the same column that CargaFrmPrincipal uses to enable or
                // disable the receive-transactions button.
                recepcionDeTransacciones.Checked = Convert.ToBoolean(Tabla.Rows[0]["DisparadorManual"]);

                WS.Text = Tabla.Rows[0]["Cnx_WebService"].ToString();

            }
        }

        //Forms actualizar Catalogo:
        public static void cargaFrmClientes(TreeView arbol, CheckBox contactos, CheckBox datosDeCredito, CheckBox estatus, CheckBox listaDePrecios, CheckBox ruta)
        {
            // The first query lists the groups, and the second ends at "COD_GPO = " so that a
            // group code can be appended for each group's members; the tree is filled from the
            // data in tblagrupacioncte and tblcatagrupacioncte.
            AC_General.ArbolActualizacion(arbol, "SELECT * FROM tblagrupacioncte", "SELECT * FROM tblcatagrupacioncte WHERE COD_GPO = ");
            // ExpandAll runs after the tree is built, so every group opens with its members
            // visible.
            arbol.ExpandAll();
            // The five client options all start checked; no stored setting is read for them.
            contactos.Checked = true;
            datosDeCredito.Checked = true;
            estatus.Checked = true;
            listaDePrecios.Checked = true;
            ruta.Checked = true;
        }

        public static void cargaFrmPrecios(CheckBox preciosDeCatalogo, CheckBox listaDePrecios, CheckBox ofertas, CheckBox restriccionesDeVenta)
        {
            // All four price options start checked without any query, so the form always opens
            // with everything selected.
            preciosDeCatalogo.Checked = true;
            listaDePrecios.Checked = true;
            ofertas.Checked = true;
            restriccionesDeVenta.Checked = true;
        }

        public static void cargaFrmPoliticas(CheckBox puntos, CheckBox configuracionTicket, CheckBox autorizaciones, CheckBox unidades, CheckBox formasDePago, 
            CheckBox servicios, CheckBox perfilesDeUsuarios, CheckBox gruposDePlatillos, CheckBox platillosPorGpo, CheckBox areasDeMesas, CheckBox notasEnLaOrden,
            CheckBox motivosEnCancelacion)
        {
            // All twelve policy options start checked; none of them is read from the database.
            puntos.Checked = true;
            configuracionTicket.Checked = true;
            autorizaciones.Checked = true;
            unidades.Checked = true;
            formasDePago.Checked = true;
            servicios.Checked = true;
            perfilesDeUsuarios.Checked = true;
            gruposDePlatillos.Checked = true;
            platillosPorGpo.Checked = true;
            areasDeMesas.Checked = true;
            notasEnLaOrden.Checked = true;
            motivosEnCancelacion.Checked = true;
        }

        public static void cargaFrmArticulos(TreeView arbol, CheckBox proveedoresPorArt, CheckBox paquetes, CheckBox nivelesDeInv, CheckBox costoPromedio, 
            CheckBox costoDeReposicion, CheckBox costoUltimaCompra, CheckBox soloUnidadBase)
        {
            // Same tree-building call as for clients, but over the article group tables; all seven
            // article options then start checked.
            AC_General.ArbolActualizacion(arbol, "SELECT * FROM tblagrupacionart", "SELECT * FROM tblcatagrupacionart WHERE COD_GPO = ");
            arbol.ExpandAll();
            proveedoresPorArt.Checked = true;
            paquetes.Checked = true;
            nivelesDeInv.Checked = true;
            costoPromedio.Checked = true;
            costoDeReposicion.Checked = true;
            costoUltimaCompra.Checked = true;
            soloUnidadBase.Checked = true;
        }

        public static void cargaFrmProveedores(TreeView arbol, CheckBox descuentos, CheckBox contactos)
        {
            // Supplier groups come from tblgpoproveedor and their members from tblagrproveedor;
            // both supplier options start checked.
            AC_General.ArbolActualizacion(arbol, "SELECT * FROM tblgpoproveedor", "SELECT * FROM tblagrproveedor WHERE COD_GPO = ");
            arbol.ExpandAll();
            descuentos.Checked = true;
            contactos.Checked = true;
        }

        public static void cargaFrmFormatosDeDocumentos(TreeView arbol)
        {
            // The document-format tree is built entirely by AC_General.ArbolFormatosDeDocumentos.
            AC_General.ArbolFormatosDeDocumentos(arbol);
        }
        
        //Forms Modulo Consulta:
        public static void cargaFrmConsultarExistencias(TreeView arbol, DbConnection conexion)
        {
            // The column names tell ArbolConsultas which fields to use: DES_GPO and COD_GPO for
            // group nodes, DES_AGR and COD_AGR for member nodes, queried over the given branch
            // connection instead of the central one.
            AC_General.ArbolConsultas(arbol, "SELECT * FROM tblagrupacionart", "SELECT * FROM tblcatagrupacionart WHERE COD_GPO = ", "DES_GPO", "COD_GPO", "DES_AGR", "COD_AGR", conexion);
        }

        public static void cargaFrmConsultarSaldoClientes(TreeView arbol, GroupBox grupo, RadioButton nombre, RadioButton saldo, DbConnection conexion)
        {
            // The ordering group and both radio buttons are disabled before the tree is filled,
            // and this method never enables them again.
            grupo.Enabled = false;
            nombre.Enabled = false;
            saldo.Enabled = false;

            AC_General.ArbolConsultas(arbol, "SELECT * FROM tblagrupacioncte", "SELECT * FROM tblcatagrupacioncte WHERE COD_GPO = ", "DES_GPO", "COD_GPO", "DES_AGR", "COD_AGR" ,conexion);
        }

        public static void cargaFrmConsultarSaldoProveedores(TreeView arbol, GroupBox grupo, RadioButton nombre, RadioButton saldo, DbConnection conexion)
        {
            // Same sequence as the client balance loader, with the supplier group tables and the
            // given branch connection.
            grupo.Enabled = false;
            nombre.Enabled = false;
            saldo.Enabled = false;

            AC_General.ArbolConsultas(arbol, "SELECT * FROM tblgpoproveedor", "SELECT * FROM tblagrproveedor WHERE COD_GPO = ", "DES_GPO", "COD_GPO", "DES_AGR", "COD_AGR" , conexion);
        }

        //Forms Modulo Accerder a la Dependencia:
        public static void cargaFrmParametrosDeEmpresa(Label nombre, Label comercial, CheckBox limite, TextBox numeroRenlgon, CheckBox modificar, CheckBox incluirPropina, 
            TextBox propina, TextBox cargaAPartida, ComboBox campanaRedondeo, CheckBox agregarClientes, CheckBox activa, TextBox dias, TextBox minutos,
            CheckBox leerDocumentosAlmacen, CheckBox imprimirNotaVenta, CheckBox folioFactura, CheckBox facturaMostrador, CheckBox restringirPresupuesto, 
            CheckBox tipoDocumento, CheckBox conceptosPresupuesto, CheckBox moneda, CheckBox sucursal, DbConnection conexion,
            ComboBox cmb1, ComboBox cmb2, ComboBox cmb3, CheckBox chkImpRegimen, CheckBox chkCosto, CheckBox chkMesero, CheckBox chkActualizar, RadioButton rbPrecio,
            RadioButton rbCosto, RadioButton rbUnidad, RadioButton rbTodas, RadioButton rdbRemisión, RadioButton rdbPrevio, CheckBox chbPermitir, 
            CheckBox chkSinMesero, CheckBox chkNoPersonas, CheckBox chkSolicitarLote, CheckBox chkSoloPpal, CheckBox chkDiasBO, TextBox txtDiasBO,
            CheckBox chkConfiguraFE, CheckBox chkDescuentoFE, CheckBox chkUnidadFE, CheckBox chkFolioNumFE, CheckBox chkCancelaSAT            
             )
        {
            // Every setting below is read from the first row of tblParametrosGenerales, which is
            // kept in the shared tablaDeDatos field while this method runs.
            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblParametrosGenerales", conexion);

            DataTable empresa = new DataTable();
            // The company shown is the one with COD_EMPRESA = 1; Rows[0] throws
            // IndexOutOfRangeException if that row does not exist.
            empresa = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT NOM_EMP, NOM_COM FROM tblEmpresa WHERE COD_EMPRESA = 1", conexion);
            nombre.Text = empresa.Rows[0]["NOM_EMP"].ToString();
            comercial.Text = empresa.Rows[0]["NOM_COM"].ToString();

            // Stored numbers are used directly as item positions: a PRECIO_BASE of 2 selects the
            // third item, so each value must be -1 or lower than the combo's item count, or
            // SelectedIndex throws ArgumentOutOfRangeException.
            cmb1.SelectedIndex = Convert.ToInt32(tablaDeDatos.Rows[0]["PRECIO_BASE"]);
            cmb2.SelectedIndex = Convert.ToInt32(tablaDeDatos.Rows[0]["PRECIO_TRUNCAR"]);
            cmb3.SelectedIndex = Convert.ToInt32(tablaDeDatos.Rows[0]["PRECIO_DECIMAL"]);
            chkImpRegimen.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["PV_PRINTREG"]);
            chkCosto.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["PV_COSTOREP"]);
            chkMesero.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["FF_MESERO"]);
            chkSinMesero.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["FF_SINMESERO"]);
            chkNoPersonas.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["FF_NUMPERS"]);
            chkSolicitarLote.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["PV_LOTCAD"]);
            chkSoloPpal.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["INV_SUCPPAL"]);
            txtDiasBO.Text = tablaDeDatos.Rows[0]["CP_PLAZOBACK"].ToString();
            // An empty CP_PLAZOBACK, which is what a DBNull becomes through ToString, is shown as
            // "0" and unchecked; "0" is unchecked, "15" is checked; non-numeric text throws
            // FormatException.
            if (txtDiasBO.Text.Length == 0)
            {
                txtDiasBO.Text = "0";
                chkDiasBO.Checked = false;
            }
            else if (Convert.ToInt32(txtDiasBO.Text) == 0)
            {
                chkDiasBO.Checked = false;
            }
            else
            {
                chkDiasBO.Checked = true;
            }

            // These five flags map one-to-one from their columns, with the same ToBoolean rules as
            // the flags above.
            chkConfiguraFE.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["CFD_FACT"]);
            chkDescuentoFE.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["FE_DESCTO"]);
            chkUnidadFE.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["FE_DESCUND"]);
            chkFolioNumFE.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["FE_FOLIONUM"]);
            chkCancelaSAT.Checked = Convert.ToBoolean(tablaDeDatos.Rows[0]["FE_CANCELASAT"]);

            DataTable tabla;
            // Only the campaigns in force today (started and not yet ended) are offered.
            tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CAMP, NOM_CAMP FROM tblCampRedondeo WHERE FEC_INI <= '" + DateTime.Today.ToString("yyyy-MM-dd") + "' AND FEC_FIN >= '" + DateTime.Today.ToString("yyyy-MM-dd") + "' ORDER BY NOM_CAMP", conexion);
            // The combo is bound only when some campaign is in force; with none it keeps whatever
            // list it had.
            if (tabla.Rows.Count != 0)
            {
                ControlesNetGeneral.LlenaCombo(campanaRedondeo, tabla, "NOM_CAMP", "COD_CAMP");
            }

            // A LIM_RENVTA of 25 checks the limit box and shows "25"; zero or a negative value
            // unchecks it and disables the number box, leaving its text alone.
            if (Convert.ToInt32(tablaDeDatos.Rows[0]["LIM_RENVTA"]) > 0)
            {
                limite.Checked = true;
                numeroRenlgon.Text = tablaDeDatos.Rows[0]["LIM_RENVTA"].ToString();
            }
            else
            {
                limite.Checked = false;
                numeroRenlgon.Enabled = false;
            }

            // Like the flags that follow, MOD_FECPED is tested only for zero: any nonzero value
            // checks the box and zero unchecks it; DBNull throws InvalidCastException.
            if (Convert.ToInt32(tablaDeDatos.Rows[0]["MOD_FECPED"]) != 0)
            {
                modificar.Checked = true;
            }
            else
            {
                modificar.Checked = false;
            }

            // The tip settings are used only when the VARIOS/EDICION entry of the INI file is
            // exactly "3".
            string Tema = ComponentesNetGeneral.LeerArchivoINI("VARIOS", "EDICION", path);

            if (Tema == "3")
            {
                int tabla2;
                // Tip values are read only when tblParamPropinas holds exactly one row; zero rows
                // or several both leave the option unchecked with both amount boxes disabled.
                tabla2 = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblParamPropinas", conexion);
                if (tabla2 == 1)
                {
                    tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT INCLUIR_TIPS, PORCENT_TIPS, LIMINF_TIPS FROM tblParamPropinas", conexion);
                    // With tips included, both amounts use the "#,##0.00#" format: 15 becomes
                    // "15.00", 1234.5 becomes "1,234.50" and 0.125 becomes "0.125".
                    if (Convert.ToInt32(tabla.Rows[0]["INCLUIR_TIPS"]) != 0)
                    {
                        incluirPropina.Checked = true;
                        propina.Text = Convert.ToDouble(tabla.Rows[0]["PORCENT_TIPS"]).ToString("#,##0.00#");
                        cargaAPartida.Text = Convert.ToDouble(tabla.Rows[0]["LIMINF_TIPS"]).ToString("#,##0.00#");
                    }
                    else
                    {
                        incluirPropina.Checked = false;
                        propina.Enabled = false;
                        cargaAPartida.Enabled = false;
                    }
                }
                else
                {
                    incluirPropina.Checked = false;
                    propina.Enabled = false;
                    cargaAPartida.Enabled = false;
                }
            }
            else
            {
                // In any other edition the include-tips check box is also disabled, so the whole
                // tip section is locked, not just unchecked.
                incluirPropina.Enabled = false;
                propina.Enabled = false;
                cargaAPartida.Enabled = false;
            }

            // The stored CAMP_REDN is looked up by code; when found, the combo is rebound to that
            // single campaign, which replaces the in-force list bound above; when no campaign has
            // that code, the in-force list stays.
            tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CAMP, NOM_CAMP FROM tblCampRedondeo WHERE COD_CAMP = " + Convert.ToInt32(tablaDeDatos.Rows[0]["CAMP_REDN"]), conexion);

            if (tabla.Rows.Count != 0)
            {
                ControlesNetGeneral.LlenaCombo(campanaRedondeo, tabla, "NOM_CAMP", "COD_CAMP");

                campanaRedondeo.Text = tabla.Rows[0]["NOM_CAMP"].ToString();
                campanaRedondeo.ValueMember = tabla.Rows[0]["COD_CAMP"].ToString();
            }

            // Each flag below follows one rule: a nonzero column checks its box and zero unchecks
            // it, and a DBNull value throws InvalidCastException during Convert.ToInt32.
            if (Convert.ToInt32(tablaDeDatos.Rows[0]["LDV_CLIENTE"]) != 0)
            {
                agregarClientes.Checked = true;
            }
            else
            {
                agregarClientes.Checked = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["NOTA_FACTURA"]) != 0)
            {
                imprimirNotaVenta.Checked = true;
            }
            else
            {
                imprimirNotaVenta.Checked = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["FACT_POREMP"]) != 0)
            {
                folioFactura.Checked = true;
            }
            else
            {
                folioFactura.Checked = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["FACT_MOSTRA"]) != 0)
            {
                facturaMostrador.Checked = true;
            }
            else
            {
                facturaMostrador.Checked = false;
            }

            // When expiry is active, the days and HORAS_CAD values are copied as stored into the
            // days and minutes boxes; when inactive, both boxes are disabled and their text is
            // left as it was.
            if (Convert.ToInt32(tablaDeDatos.Rows[0]["CAD_ACT"]) != 0)
            {
                activa.Checked = true;
                dias.Text = tablaDeDatos.Rows[0]["DIAS_CAD"].ToString();
                minutos.Text = tablaDeDatos.Rows[0]["HORAS_CAD"].ToString();
            }
            else
            {
                activa.Checked = false;
                dias.Enabled = false;
                minutos.Enabled = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["LDA"]) != 0)
            {
                leerDocumentosAlmacen.Checked = true;
            }
            else
            {
                leerDocumentosAlmacen.Checked = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["CP_RESTPRES"]) != 0)
            {
                restringirPresupuesto.Checked = true;
            }
            else
            {
                restringirPresupuesto.Checked = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["LDC_TIPODOC"]) != 0)
            {
                tipoDocumento.Checked = true;
            }
            else
            {
                tipoDocumento.Checked = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["LDC_PRESUP"]) != 0)
            {
                conceptosPresupuesto.Checked = true;
            }
            else
            {
                conceptosPresupuesto.Checked = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["LDC_MONEDA"]) != 0)
            {
                moneda.Checked = true;
            }
            else
            {
                moneda.Checked = false;
            }

            if (Convert.ToInt32(tablaDeDatos.Rows[0]["LDC_SUCURSAL"]) != 0)
            {
                sucursal.Checked = true;
            }
            else
            {
                sucursal.Checked = false;
            }

            // ACT_PRECOM is 1 for the price radio and 2 for the cost radio; any other nonzero
            // value checks the update box but leaves both radios as they were, and UND_PRECOM is
            // read only inside this branch.
            if (Convert.ToInt32(tablaDeDatos.Rows[0]["ACT_PRECOM"]) != 0)
            {
                chkActualizar.Checked = true;
                int cAPrecom = Convert.ToInt32(tablaDeDatos.Rows[0]["ACT_PRECOM"]);
                switch (cAPrecom)
                {
                    case 1:
                        rbPrecio.Checked = true;
                        rbCosto.Checked = false;
                        break;
                    case 2:
                        rbPrecio.Checked = false;
                        rbCosto.Checked = true;
                        break;
                    default:
                        break;
                }

                int cUnd_Precom = Convert.ToInt32(tablaDeDatos.Rows[0]["UND_PRECOM"]);
                // UND_PRECOM 1 selects the single-unit radio and 2 selects all units; other values
                // leave both radios unchanged.
                switch (cUnd_Precom)
                {
                    case 1:
                        rbUnidad.Checked = true;
                        rbTodas.Checked = false;
                        break;
                    case 2:
                        rbUnidad.Checked = false;
                        rbTodas.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                chkActualizar.Checked = false;
            }

            // CP_PREVIO 0 selects remission and disables chbPermitir, and 1 selects the preview
            // and enables it; any other value leaves both radios and chbPermitir's enabled state
            // unchanged.
            switch (Convert.ToInt32(tablaDeDatos.Rows[0]["CP_PREVIO"]))
            {
                case 0:
                    rdbRemisión.Checked = true;
                    rdbPrevio.Checked = false;
                    chbPermitir.Enabled = false;
                    break;
                case 1:
                    rdbRemisión.Checked = false;
                    rdbPrevio.Checked = true;
                    chbPermitir.Enabled = true;
                    break;
                default:
                    break;

            }

            // CP_RECPREV sets only the checked state, independent of the enabled state set above,
            // so a disabled chbPermitir can still show as checked.
            if (Convert.ToInt32(tablaDeDatos.Rows[0]["CP_RECPREV"]) != 0)
            {
                chbPermitir.Checked = true;
            }
            else
            {
                chbPermitir.Checked = false;
            }

        }

        public static void cargaFrmAccederDependenciaClientes(ComboBox cmbFormaPago,ComboBox listaPrecios, ComboBox ciudad,
            ComboBox estado, ComboBox pais, ComboBox ruta, ComboBox estatus, DbConnection conexion)
        {
            // Each catalog is bound and then its first row, alphabetically first because of ORDER
            // BY, becomes the shown text; every one of these catalogs needs at least one row,
            // since Rows[0] throws IndexOutOfRangeException on an empty table.
            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_LISTA, DES_LISTA FROM tblListasPrecios ORDER BY DES_LISTA ASC", conexion);
            ControlesNetGeneral.LlenaCombo(listaPrecios, tablaDeDatos, "DES_LISTA", "COD_LISTA");
            listaPrecios.Text = tablaDeDatos.Rows[0]["DES_LISTA"].ToString();
            listaPrecios.ValueMember = tablaDeDatos.Rows[0]["COD_LISTA"].ToString();

            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CID, DES_CID FROM tblCiudad ORDER BY DES_CID ASC", conexion);
            ControlesNetGeneral.LlenaCombo(ciudad, tablaDeDatos, "DES_CID", "COD_CID");
            ciudad.Text = tablaDeDatos.Rows[0]["DES_CID"].ToString();
            ciudad.ValueMember = tablaDeDatos.Rows[0]["COD_CID"].ToString();

            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_EST, DES_EST FROM tblEstado ORDER BY DES_EST ASC", conexion);
            ControlesNetGeneral.LlenaCombo(estado, tablaDeDatos, "DES_EST", "COD_EST");
            estado.Text = tablaDeDatos.Rows[0]["DES_EST"].ToString();
            estado.ValueMember = tablaDeDatos.Rows[0]["COD_EST"].ToString();

            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_PAIS, DES_PAIS FROM tblPais ORDER BY DES_PAIS ASC", conexion);
            ControlesNetGeneral.LlenaCombo(pais, tablaDeDatos, "DES_PAIS", "COD_PAIS");
            pais.Text = tablaDeDatos.Rows[0]["DES_PAIS"].ToString();
            pais.ValueMember = tablaDeDatos.Rows[0]["COD_PAIS"].ToString();

            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_RUTA, DES_RUTA FROM tblRutas ORDER BY DES_RUTA ASC", conexion);
            ControlesNetGeneral.LlenaCombo(ruta, tablaDeDatos, "DES_RUTA", "COD_RUTA");
            ruta.Text = tablaDeDatos.Rows[0]["DES_RUTA"].ToString();
            ruta.ValueMember = tablaDeDatos.Rows[0]["COD_RUTA"].ToString();

            // Status rows are not ordered, so the shown default is the first row in the order the
            // database returns them.
            DataTable tablaEstatus = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_STS, DES_STS FROM tblEstatusCli", conexion);
            ControlesNetGeneral.LlenaCombo(estatus, tablaEstatus, "DES_STS", "COD_STS");
            estatus.Text = tablaEstatus.Rows[0]["DES_STS"].ToString();
            estatus.ValueMember = tablaEstatus.Rows[0]["COD_STS"].ToString();

            // Payment methods are ordered by code and bound through tablaDeDatos3; unlike the
            // other combos, no default text is set here.
            tablaDeDatos3 = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_FRP, DES_FRP FROM tblformaspago ORDER BY COD_FRP ASC", conexion);
            ControlesNetGeneral.LlenaCombo(cmbFormaPago, tablaDeDatos3, "DES_FRP", "COD_FRP");
        }

        public static void cargaFrmAlmacenes(ComboBox tipoAlmacen, ComboBox sucursal, DbConnection conexion)
        {
            // The first warehouse type in alphabetical order becomes the default, which needs at
            // least one row in tblTiposAlmacen.
            DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP, DES_TIP FROM tblTiposAlmacen ORDER BY DES_TIP ASC", conexion);
            ControlesNetGeneral.LlenaCombo(tipoAlmacen, tabla, "DES_TIP", "COD_TIP");
            tipoAlmacen.Text = tabla.Rows[0]["DES_TIP"].ToString();
            tipoAlmacen.ValueMember = tabla.Rows[0]["COD_TIP"].ToString();

            // ES_PRINCIPAL is selected along with the branch columns so that the loop below can
            // find the principal branch.
            tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU, ES_PRINCIPAL FROM tblSucursales ORDER BY DES_SUCU ASC", conexion);
            ControlesNetGeneral.LlenaCombo(sucursal, tabla, "DES_SUCU", "COD_SUCU");

            // The combo shows the branch flagged as principal; if several are flagged the last one
            // in name order wins, and if none is flagged the combo text stays as LlenaCombo left
            // it.
            for (int i = 0; i < tabla.Rows.Count; i++)
            {
                if (Convert.ToInt32(tabla.Rows[i]["ES_PRINCIPAL"]) != 0)
                {
                    sucursal.Text = tabla.Rows[i]["DES_SUCU"].ToString();
                    sucursal.ValueMember = tabla.Rows[i]["COD_SUCU"].ToString();
                }
            } 
        }

        public static void cargaFrmMonedas(TextBox codigo, DataGridView denominaciones, DbConnection conexion)
        {
            // The suggested code is the current currency count plus one, so with 3 currencies the
            // box shows "4".
            int cont = AC_Consultas.ConsultaNumeroDeMonedas(conexion) + 1;
            codigo.Text = Convert.ToString(cont);

            // One starter row of five "0" strings is added to the denominations grid, one value
            // per cell.
            object[] Fila = new object[5];
            for (int i = 0; i < 5; i++)
            {
                Fila[i] = "0";
            }

            denominaciones.Rows.Add(Fila);
        }

        public static void cargaFrmImpuestos(TextBox codigo, ComboBox tipo, ComboBox factor, DbConnection conexion)
        {
            DataTable tabla;
            // Tax types come from the branch database, displayed by DES_TIPO and valued by
            // COD_TIPO.
            string strTabla = "SELECT DES_TIPO, COD_TIPO FROM tblTipoImpuesto";
            tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable(strTabla, conexion);

            int cont = AC_Consultas.ConsultaNumeroImpuestos(conexion) + 1;

            // DataSource is cleared before rebinding so a repeated call does not keep the earlier
            // binding.
            tipo.DataSource = null;
            ControlesNetGeneral.LlenaCombo(tipo, tabla, "DES_TIPO", "COD_TIPO");

            DataTable factores;
            // The factor list comes from the PSValidacionesCFDI catalog, which fills a
            // two-dimensional array through the ref argument; AC_Limpiar.ConvierteATabla turns it
            // into a table whose DES_FACTOR and COD_FACTOR columns the combo binds.
            PS_ValidacionesCFDI.PSValidacionesCFDI cValidaCFDI = new PS_ValidacionesCFDI.PSValidacionesCFDI();
            string[,] vlsSufijo = null;
            cValidaCFDI.RegresaTablasCFDI(ref vlsSufijo, PS_ValidacionesCFDI.PSValidacionesCFDI.Listas.FACTOR_IMPUESTO);
            factores = AC_Limpiar.ConvierteATabla(vlsSufijo);

            factor.DataSource = null;
            ControlesNetGeneral.LlenaCombo(factor, factores, "DES_FACTOR", "COD_FACTOR");

            // The next tax code, the current count plus one, is written last, after both combos
            // are bound.
            codigo.Text = Convert.ToString(cont);
        }

        public static void cargaFrmFolios(ComboBox tipoMovConceptos, ComboBox conceptoIE, DbConnection conexion)
        {
            // The four type codes in the NOT IN list are left out; the rest are ordered by code
            // and the first becomes the default, which needs at least one remaining row.
            DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP,DES_TIP FROM tblTipoConcepto WHERE COD_TIP NOT IN('FACT','IFIS','PEDI','LIQU') ORDER BY COD_TIP", conexion);
            ControlesNetGeneral.LlenaCombo(tipoMovConceptos, tabla, "DES_TIP", "COD_TIP");
            tipoMovConceptos.Text = tabla.Rows[0]["DES_TIP"].ToString();
            tipoMovConceptos.ValueMember = tabla.Rows[0]["COD_TIP"].ToString();

            // Only the concepts with codes IEFE and RCAJ are offered, ordered by code, so IEFE is
            // the default whenever it exists.
            tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CON,DES_CON FROM tblConceptos WHERE COD_CON='IEFE' OR COD_CON='RCAJ' ORDER BY COD_CON", conexion);
            ControlesNetGeneral.LlenaCombo(conceptoIE, tabla, "DES_CON", "COD_CON");
            conceptoIE.Text = tabla.Rows[0]["DES_CON"].ToString();
            conceptoIE.ValueMember = tabla.Rows[0]["COD_CON"].ToString();
        }

        public static void CargaFrmUsuariosAccederADependencia(ComboBox tipoUsuario, DbConnection conexion)
        {
            // Profiles here come from tblPerfiles in the branch database over the given
            // connection, not from the central tblac_perfiles used by cargaFrmUsuarios; the first
            // in name order is shown.
            DataTable tablaml = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_PERFIL, DES_PERFIL FROM tblPerfiles ORDER BY DES_PERFIL", conexion);
            ControlesNetGeneral.LlenaCombo(tipoUsuario, tablaml, "DES_PERFIL", "COD_PERFIL");
            tipoUsuario.Text = tablaml.Rows[0]["DES_PERFIL"].ToString();
            tipoUsuario.ValueMember = tablaml.Rows[0]["COD_PERFIL"].ToString();
        }

        public static void CargaFrmVendedores(ComboBox cmbUsuario, ComboBox ruta, ComboBox tipo, ComboBox estatus,
            ComboBox vehiculo, TextBox codigoTV, DbConnection conexion)
        {
            DataTable tablaml = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_RUTA, DES_RUTA FROM tblRutas ORDER BY DES_RUTA", conexion);
            ControlesNetGeneral.LlenaCombo(ruta, tablaml, "DES_RUTA", "COD_RUTA");
            // The route combo is bound even when empty, but its default text is set only when at
            // least one route exists.
            if (tablaml.Rows.Count != 0)
            {
                ruta.Text = tablaml.Rows[0]["DES_RUTA"].ToString();
                ruta.ValueMember = tablaml.Rows[0]["COD_RUTA"].ToString();
            }

            tablaml = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_USU, NOM_USU FROM tblusuarios ORDER BY NOM_USU", conexion);
            ControlesNetGeneral.LlenaCombo(cmbUsuario, tablaml, "NOM_USU", "COD_USU");
            // No user is chosen yet, so the save stores a blank code, not the last row's that LlenaCombo leaves.
            cmbUsuario.ValueMember = " ";

            tablaml = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP, DES_TIP FROM tblTipoVendedor ORDER BY DES_TIP", conexion);
            ControlesNetGeneral.LlenaCombo(tipo, tablaml, "DES_TIP", "COD_TIP");

            // The vendor type whose COD_TIP is 1 becomes the default; if no row has that code the
            // combo keeps what LlenaCombo left, and a non-numeric code throws FormatException.
            for (int i = 0; i < tablaml.Rows.Count; i++)
            {
                if (Convert.ToInt32(tablaml.Rows[i]["COD_TIP"]) == 1)
                {
                    tipo.Text = tablaml.Rows[i]["DES_TIP"].ToString();
                    tipo.ValueMember = tablaml.Rows[i]["COD_TIP"].ToString();
                }
            }
            tablaml = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT NUM_CAM, DES_CAM FROM tblCamiones ORDER BY DES_CAM", conexion);
            // Unlike routes, trucks are bound only when rows exist, so with none the vehicle combo
            // keeps its previous list.
            if (tablaml.Rows.Count != 0)
            {
                ControlesNetGeneral.LlenaCombo(vehiculo, tablaml, "DES_CAM", "NUM_CAM");
                vehiculo.Text = tablaml.Rows[0]["DES_CAM"].ToString();
                vehiculo.ValueMember = tablaml.Rows[0]["NUM_CAM"].ToString();
            }

            // The status combo is not loaded here and must already hold items; with none, Items[0]
            // throws ArgumentOutOfRangeException.
            estatus.Text = estatus.Items[0].ToString();

            // The next vendor-type code is the current count plus one, e.g. 7 types give "8".
            int cont = AC_Consultas.ConsultaNumeroTipoVendedores(conexion) + 1;
            codigoTV.Text = Convert.ToString(cont);
        }

        public static void CargaFrmMonitorDeCajas(ComboBox dependencias)
        {
            // Dependencies and their connection strings come from the central database, while
            // their branch names are looked up one by one in the point-of-sale database.
            DataTable soloDependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion FROM tblac_Dependencias", AC_General.conexionGlobal);
            DataTable soloSucursales = new DataTable();

            soloSucursales.Columns.Add("COD_SUCU");
            soloSucursales.Columns.Add("DES_SUCU");

            // Row i of soloSucursales is filled from the lookup for row i of soloDependencias, so
            // both tables keep the same order; a dependency whose branch is principal or absent
            // returns no row, and Rows[0] then throws IndexOutOfRangeException.
            for (int i = 0; i < soloDependencias.Rows.Count; i++)
            {
                soloSucursales.Rows.Add();
                DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblSucursales WHERE ES_PRINCIPAL = 0 AND COD_SUCU = '" + soloDependencias.Rows[i]["Id_Sucursal"].ToString().Replace("'", "''") + "'", AC_General.conexionPV);
                DataRow filatabla = tabla.Rows[0];
                DataRow fillSoloSucursales = soloSucursales.Rows[i];
                fillSoloSucursales["COD_SUCU"] = filatabla["COD_SUCU"];
                fillSoloSucursales["DES_SUCU"] = filatabla["DES_SUCU"];
            }

            // The merged table has Id_Sucursal and Conexion from the central table and COD_SUCU
            // and DES_SUCU from the branch lookup, all as untyped columns.
            DataTable tablaDependencias = new DataTable();
            tablaDependencias.Columns.Add("Id_Sucursal");
            tablaDependencias.Columns.Add("Conexion");
            tablaDependencias.Columns.Add("COD_SUCU");
            tablaDependencias.Columns.Add("DES_SUCU");


            for (int i = 0; i < soloDependencias.Rows.Count; i++)
            {
                tablaDependencias.Rows.Add();
                DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                DataRow filaSoloDependencias = soloDependencias.Rows[i];
                filaTablaDependencias["Id_Sucursal"] = filaSoloDependencias["Id_Sucursal"];
                filaTablaDependencias["Conexion"] = filaSoloDependencias["Conexion"];
            }

            // Names are matched by position rather than by code, which holds because both tables
            // were built with one row per dependency in the same order.
            for(int i = 0; i < soloSucursales.Rows.Count; i++)
            {
                

                DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                DataRow filaSoloSucursales = soloSucursales.Rows[i];
                filaTablaDependencias["COD_SUCU"] = filaSoloSucursales["COD_SUCU"];
                filaTablaDependencias["DES_SUCU"] = filaSoloSucursales["DES_SUCU"];
            }

            // The combo shows branch names and carries each dependency's connection string as its
            // value.
            ControlesNetGeneral.LlenaCombo(dependencias, tablaDependencias, "DES_SUCU", "Conexion");
        }

        public static void CargaFrmAccederADependencia(ComboBox dependencia, ComboBox baseDatos, Button parametros, Button clientes,
            Button almacenes, Button monedas, Button usuarios, Button vendedores,Button folios, Button impuestos)
        {
            // Both counts are needed before the combos are filled; if either is zero the matching
            // message is shown, the combos are left alone, and the configuration pass below still
            // runs.
            int existen = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblAC_Dependencias", AC_General.conexionGlobal);
            int existenSucursales = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblSucursales WHERE ES_PRINCIPAL = 0", AC_General.conexionPV);

            if (existen != 0 && existenSucursales != 0)
            {
                DataTable soloDependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion FROM tblac_Dependencias", AC_General.conexionGlobal);
                DataTable soloSucursales = new DataTable();

                soloSucursales.Columns.Add("COD_SUCU");
                soloSucursales.Columns.Add("DES_SUCU");

                for (int i = 0; i < soloDependencias.Rows.Count; i++)
                {
                    soloSucursales.Rows.Add();
                    DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblSucursales WHERE ES_PRINCIPAL = 0 AND COD_SUCU = '" + soloDependencias.Rows[i]["Id_Sucursal"].ToString().Replace("'", "''") + "'", AC_General.conexionPV);
                    DataRow filatabla = tabla.Rows[0];
                    DataRow fillSoloSucursales = soloSucursales.Rows[i];
                    fillSoloSucursales["COD_SUCU"] = filatabla["COD_SUCU"];
                    fillSoloSucursales["DES_SUCU"] = filatabla["DES_SUCU"];
                }

                DataTable tablaDependencias = new DataTable();
                tablaDependencias.Columns.Add("Id_Sucursal");
                tablaDependencias.Columns.Add("Conexion");
                tablaDependencias.Columns.Add("COD_SUCU");
                tablaDependencias.Columns.Add("DES_SUCU");


                for (int i = 0; i < soloDependencias.Rows.Count; i++)
                {
                    tablaDependencias.Rows.Add();
                    DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                    DataRow filaSoloDependencias = soloDependencias.Rows[i];
                    filaTablaDependencias["Id_Sucursal"] = filaSoloDependencias["Id_Sucursal"];
                    filaTablaDependencias["Conexion"] = filaSoloDependencias["Conexion"];
                }

                for (int i = 0; i < soloSucursales.Rows.Count; i++)
                {


                    DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                    DataRow filaSoloSucursales = soloSucursales.Rows[i];
                    filaTablaDependencias["COD_SUCU"] = filaSoloSucursales["COD_SUCU"];
                    filaTablaDependencias["DES_SUCU"] = filaSoloSucursales["DES_SUCU"];
                }

                // Both combos bind the same merged table with Id_Sucursal as value, one showing
                // branch names and the other connection strings, so a given position refers to the
                // same dependency in both.
                ControlesNetGeneral.LlenaCombo(dependencia, tablaDependencias, "DES_SUCU", "Id_Sucursal");
                ControlesNetGeneral.LlenaCombo(baseDatos, tablaDependencias, "Conexion", "Id_Sucursal");
                dependencia.Text = tablaDependencias.Rows[0]["DES_SUCU"].ToString();
                baseDatos.Text = tablaDependencias.Rows[0]["Conexion"].ToString();
                // Clear empties the table the field currently references before the field is
                // pointed at the new merged table, so any other holder of the old table sees it
                // with no rows.
                AC_General.TablaDependenciaOCyTC.Clear();
                AC_General.TablaDependenciaOCyTC = tablaDependencias;
            }
            else
            {
                if (existen == 0)
                    System.Windows.Forms.MessageBox.Show("No cuenta con ninguna dependencia dada de alta");

                if (existenSucursales == 0)
                    System.Windows.Forms.MessageBox.Show("No cuenta con ninguna sucursal dada de alta");
            }

            //HABILITAR O DESHABILITAR LOS BOTONES DE ACUERDO AL ARCHIVO CONFIGURACIÓN
            DataTable config;
            // Each button is enabled only when its flag's text is exactly "1", compared as a
            // string; this needs at least one row in tblAC_Config, since Rows[0] throws otherwise.
            config = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Cen_Parametros, Cen_Usuarios, Cen_Folios, Cen_Monedas, Cen_Impuestos, Cen_FormasPago, Cen_Vendedores, Cen_Almacenes FROM tblAC_Config", AC_General.conexionGlobal);

            if (config.Rows[0]["Cen_Parametros"].ToString() == "1")
            {
                parametros.Enabled = true;
            }
            else
            {
                parametros.Enabled = false;
            }

            if (config.Rows[0]["Cen_Usuarios"].ToString() == "1")
            {
                usuarios.Enabled = true;
            }
            else
            {
                usuarios.Enabled = false;
            }

            if (config.Rows[0]["Cen_Folios"].ToString() == "1")
            {
                folios.Enabled = true;
            }
            else
            {
                folios.Enabled = false;
            }

            if (config.Rows[0]["Cen_Monedas"].ToString() == "1")
            {
                monedas.Enabled = true;
            }
            else
            {
                monedas.Enabled = false;
            }

            if (config.Rows[0]["Cen_Impuestos"].ToString() == "1")
            {
                impuestos.Enabled = true;
            }
            else
            {
                impuestos.Enabled = false;
            }

            if (config.Rows[0]["Cen_Vendedores"].ToString() == "1")
            {
                vendedores.Enabled = true;
            }
            else
            {
                vendedores.Enabled = false;
            }

            if (config.Rows[0]["Cen_Almacenes"].ToString() == "1")
            {
                almacenes.Enabled = true;
            }
            else
            {
                almacenes.Enabled = false;
            }
        }

        public static void CargaFrmConsultarDependencia(ComboBox combo)
        {
            // The same per-dependency merge as the monitor loader, with connection strings as the
            // value; the first dependency becomes the shown text, which needs at least one
            // dependency.
            DataTable soloDependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion FROM tblac_Dependencias", AC_General.conexionGlobal);
            DataTable soloSucursales = new DataTable();

            soloSucursales.Columns.Add("COD_SUCU");
            soloSucursales.Columns.Add("DES_SUCU");

            for (int i = 0; i < soloDependencias.Rows.Count; i++)
            {
                soloSucursales.Rows.Add();
                DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblSucursales WHERE ES_PRINCIPAL = 0 AND COD_SUCU = '" + soloDependencias.Rows[i]["Id_Sucursal"].ToString().Replace("'", "''") + "'", AC_General.conexionPV);

                DataRow filatabla = tabla.Rows[0];
                DataRow fillSoloSucursales = soloSucursales.Rows[i];
                fillSoloSucursales["COD_SUCU"] = filatabla["COD_SUCU"];
                fillSoloSucursales["DES_SUCU"] = filatabla["DES_SUCU"];
            }

            DataTable tablaDependencias = new DataTable();
            tablaDependencias.Columns.Add("Id_Sucursal");
            tablaDependencias.Columns.Add("Conexion");
            tablaDependencias.Columns.Add("COD_SUCU");
            tablaDependencias.Columns.Add("DES_SUCU");


            for (int i = 0; i < soloDependencias.Rows.Count; i++)
            {
                tablaDependencias.Rows.Add();
                DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                DataRow filaSoloDependencias = soloDependencias.Rows[i];
                filaTablaDependencias["Id_Sucursal"] = filaSoloDependencias["Id_Sucursal"];
                filaTablaDependencias["Conexion"] = filaSoloDependencias["Conexion"];
            }

            for (int i = 0; i < soloSucursales.Rows.Count; i++)
            {


                DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                DataRow filaSoloSucursales = soloSucursales.Rows[i];
                filaTablaDependencias["COD_SUCU"] = filaSoloSucursales["COD_SUCU"];
                filaTablaDependencias["DES_SUCU"] = filaSoloSucursales["DES_SUCU"];
            }

            ControlesNetGeneral.LlenaCombo(combo, tablaDependencias, "DES_SUCU", "Conexion");

            combo.Text = tablaDependencias.Rows[0]["DES_SUCU"].ToString();
        }

        public static void CargaFrmActualizarDependencia(ComboBox combo)
        {
            // This variant reads the Conexion_Dp column instead of Conexion, and that column
            // becomes the combo's value, so the chosen item carries that connection string.
            DataTable soloDependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion_Dp FROM tblac_Dependencias", AC_General.conexionGlobal);
            DataTable soloSucursales = new DataTable();

            soloSucursales.Columns.Add("COD_SUCU");
            soloSucursales.Columns.Add("DES_SUCU");

            for (int i = 0; i < soloDependencias.Rows.Count; i++)
            {
                soloSucursales.Rows.Add();
                DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblSucursales WHERE ES_PRINCIPAL = 0 AND COD_SUCU = '" + soloDependencias.Rows[i]["Id_Sucursal"].ToString().Replace("'", "''") + "'", AC_General.conexionPV);

                DataRow filatabla = tabla.Rows[0];
                DataRow fillSoloSucursales = soloSucursales.Rows[i];
                fillSoloSucursales["COD_SUCU"] = filatabla["COD_SUCU"];
                fillSoloSucursales["DES_SUCU"] = filatabla["DES_SUCU"];
            }

            DataTable tablaDependencias = new DataTable();
            tablaDependencias.Columns.Add("Id_Sucursal");
            tablaDependencias.Columns.Add("Conexion_Dp");
            tablaDependencias.Columns.Add("COD_SUCU");
            tablaDependencias.Columns.Add("DES_SUCU");


            for (int i = 0; i < soloDependencias.Rows.Count; i++)
            {
                tablaDependencias.Rows.Add();
                DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                DataRow filaSoloDependencias = soloDependencias.Rows[i];
                filaTablaDependencias["Id_Sucursal"] = filaSoloDependencias["Id_Sucursal"];
                filaTablaDependencias["Conexion_Dp"] = filaSoloDependencias["Conexion_Dp"];
            }

            for (int i = 0; i < soloSucursales.Rows.Count; i++)
            {


                DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                DataRow filaSoloSucursales = soloSucursales.Rows[i];
                filaTablaDependencias["COD_SUCU"] = filaSoloSucursales["COD_SUCU"];
                filaTablaDependencias["DES_SUCU"] = filaSoloSucursales["DES_SUCU"];
            }

            ControlesNetGeneral.LlenaCombo(combo, tablaDependencias, "DES_SUCU", "Conexion_Dp");

            combo.Text = tablaDependencias.Rows[0]["DES_SUCU"].ToString();
        }

        public static void CargaFrmRecibirTransacciones(ComboBox combo)
        {
            DataTable soloDependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion FROM tblac_Dependencias", AC_General.conexionGlobal);
            DataTable soloSucursales = new DataTable();

            soloSucursales.Columns.Add("COD_SUCU");
            soloSucursales.Columns.Add("DES_SUCU");

            for (int i = 0; i < soloDependencias.Rows.Count; i++)
            {
                soloSucursales.Rows.Add();
                DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblSucursales WHERE ES_PRINCIPAL = 0 AND COD_SUCU = '" + soloDependencias.Rows[i]["Id_Sucursal"].ToString().Replace("'", "''") + "'", AC_General.conexionPV);

                // Here a dependency with no matching non-principal branch does not throw: its row
                // stays in soloSucursales with empty COD_SUCU and DES_SUCU, so it still appears,
                // unnamed, in the merged table.
                if (tabla.Rows.Count > 0)
                {
                    DataRow filatabla = tabla.Rows[0];
                    DataRow fillSoloSucursales = soloSucursales.Rows[i];
                    fillSoloSucursales["COD_SUCU"] = filatabla["COD_SUCU"];
                    fillSoloSucursales["DES_SUCU"] = filatabla["DES_SUCU"];
                }
            }

            DataTable tablaDependencias = new DataTable();
            tablaDependencias.Columns.Add("Id_Sucursal");
            tablaDependencias.Columns.Add("Conexion");
            tablaDependencias.Columns.Add("COD_SUCU");
            tablaDependencias.Columns.Add("DES_SUCU");


            for (int i = 0; i < soloDependencias.Rows.Count; i++)
            {
                tablaDependencias.Rows.Add();
                DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                DataRow filaSoloDependencias = soloDependencias.Rows[i];
                filaTablaDependencias["Id_Sucursal"] = filaSoloDependencias["Id_Sucursal"];
                filaTablaDependencias["Conexion"] = filaSoloDependencias["Conexion"];
            }

            for (int i = 0; i < soloSucursales.Rows.Count; i++)
            {


                DataRow filaTablaDependencias = tablaDependencias.Rows[i];
                DataRow filaSoloSucursales = soloSucursales.Rows[i];
                filaTablaDependencias["COD_SUCU"] = filaSoloSucursales["COD_SUCU"];
                filaTablaDependencias["DES_SUCU"] = filaSoloSucursales["DES_SUCU"];
            }

            // DefaultView.ToTable creates a separate DataTable, so the form's static tablaDSN is
            // unaffected by later changes to tablaDependencias; it is set before the combo is
            // bound.
            FrmAC026RecibirTransacciones.tablaDSN = tablaDependencias.DefaultView.ToTable();
            ControlesNetGeneral.LlenaCombo(combo, tablaDependencias, "DES_SUCU", "Conexion");

            // The first dependency's name is shown, which needs at least one row in
            // tblac_Dependencias.
            combo.Text = tablaDependencias.Rows[0]["DES_SUCU"].ToString();
        }

        public static void CargaFrmConsultarPaquete(ListBox formatos, ListBox politicas, ListBox politicas2, ListBox precios, ListBox clientes, TreeView arbolClientes,
            ListBox articulos, TreeView arbolArticulos, ListBox proveedores, TreeView arbolProveedores)
        {
            //Formatos
            ControlesNetGeneral.LlenaListBox(formatos, AC_General.tablaFormatos, "formatos");

            //Políticas
            ControlesNetGeneral.LlenaListBox(politicas, AC_General.tablaPoliticas1, "politicas");
            // Each list box is filled from a table already held in AC_General, with the string
            // naming the column to show.
            ControlesNetGeneral.LlenaListBox(politicas2, AC_General.tablaPoliticas2, "restaurantes");

            //Precios
            ControlesNetGeneral.LlenaListBox(precios, AC_General.tablaPrecios, "precios");

            //Clientes
            ControlesNetGeneral.LlenaListBox(clientes, AC_General.tablaClientes1, "opciones");
            // Nodes are rebuilt instead of reused because a TreeNode already in one tree cannot be
            // added to another; only the Text of each parent and of its direct children is copied,
            // so deeper levels and other node properties are dropped.
            foreach (TreeNode nodoPadre in AC_General.Clientes.Nodes)
            {
                TreeNode nP = new TreeNode();
                TreeNode nC = new TreeNode();

                nP.Text = nodoPadre.Text;

                if (nodoPadre.GetNodeCount(false) != 0)
                {
                    foreach (TreeNode nodoHijo in nodoPadre.Nodes)
                    {
                        nC = new TreeNode();
                        nC.Text = nodoHijo.Text;
                        nP.Nodes.Add(nC);
                    }
                }
                arbolClientes.Nodes.Add(nP);
            }

            //Artículos
            ControlesNetGeneral.LlenaListBox(articulos, AC_General.tablaArticulos, "opciones");
            // Same two-level copy for the article tree, taken from AC_General.Articulos.
            foreach (TreeNode nodoPadre in AC_General.Articulos.Nodes)
            {
                TreeNode nP = new TreeNode();
                TreeNode nC = new TreeNode();

                nP.Text = nodoPadre.Text;

                if (nodoPadre.GetNodeCount(false) != 0)
                {
                    foreach (TreeNode nodoHijo in nodoPadre.Nodes)
                    {
                        nC = new TreeNode();
                        nC.Text = nodoHijo.Text;
                        nP.Nodes.Add(nC);
                    }
                }
                arbolArticulos.Nodes.Add(nP);
            }

            //Proveedores
            ControlesNetGeneral.LlenaListBox(proveedores, AC_General.tablaProveedores, "opciones");
            // Same two-level copy for the supplier tree, taken from AC_General.Proveedores.
            foreach (TreeNode nodoPadre in AC_General.Proveedores.Nodes)
            {
                TreeNode nP = new TreeNode();
                TreeNode nC = new TreeNode();

                nP.Text = nodoPadre.Text;

                if (nodoPadre.GetNodeCount(false) != 0)
                {
                    foreach (TreeNode nodoHijo in nodoPadre.Nodes)
                    {
                        nC = new TreeNode();
                        nC.Text = nodoHijo.Text;
                        nP.Nodes.Add(nC);
                    }
                }
                arbolProveedores.Nodes.Add(nP);
            }
        }

        public static void CargaFrmOCyTraspasos(DbConnection conexion)
        {
            //Tipo del almacén de la dependencia y el usuario de la AC que entra (su perfil es el tipo de usuario)
            FrmAC036OCyTraspasos.TipoAlm = Convert.ToString(AC_General.Valor(conexion, "SELECT COD_TIP FROM tblCatAlmacenes WHERE COD_SUCU = ?", FrmAC036OCyTraspasos.IdSucursalDep));
            // The ? placeholders take the values as query parameters; when the user id is not
            // found, UsuarioPassword and IdUsuario keep whatever values they held before this
            // call.
            DataTable usuario = AC_General.Consulta(AC_General.conexionGlobal, "SELECT Passw_Usuario, Perfil_Usuario FROM tblac_usuarios WHERE Id_Usuario = ?", FrmAC036OCyTraspasos.UsuarioUser);
            if (usuario.Rows.Count > 0)
            {
                FrmAC036OCyTraspasos.UsuarioPassword = usuario.Rows[0]["Passw_Usuario"].ToString();
                FrmAC036OCyTraspasos.IdUsuario = usuario.Rows[0]["Perfil_Usuario"].ToString();
            }
            // The static fields are set before the form is created, so they are in place by the
            // time it is constructed and shown; the form is then disposed after its modal session
            // ends.
            FrmAC036OCyTraspasos ocyTraspasos = new FrmAC036OCyTraspasos(conexion);
            ocyTraspasos.ShowDialog();
            ocyTraspasos.Dispose();
        }
    }
}
