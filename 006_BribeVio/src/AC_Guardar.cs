/*
 * Save routines behind the administration forms. Each one takes the values a form collected and
 * checks whether the row already exists. It then runs an INSERT or an UPDATE, often after a Yes/No
 * prompt, and reports with a message box. Most statements are built by string concatenation;
 * others pass values as ? parameters to PS_Folios.Conexion.Comando in the order of the markers.
 * Writes open their connection just before executing and close it right after, so the connection
 * handed in must be closed on entry. The configuration and user saves also reach each branch
 * listed in tblAC_Dependencias through ODBC connections built from its stored DSN names, and a
 * failed branch step removes the user through AC_Borrar.BorraUsuario.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using EvsaNor;
using System.Data.Odbc;
using System.Data;

namespace BribeVio
{
    /// <summary>
    /// Holds only static methods and no fields. Each method gets its connection as a parameter or
    /// uses AC_General.conexionGlobal, and opens it itself for each write.
    /// </summary>
    public class AC_Guardar
    {
        /// <summary>
        /// Saves the administration settings into tblac_config. A non-zero result from
        /// ConsultaExistenciaConfiguracion selects UPDATE and zero selects INSERT. Only the update
        /// path requires BDCentral and RutaPaquetes to be non-empty, and only the update path
        /// copies the eight Cen_ flags to the branches. The int flags are concatenated as their
        /// decimal text, so Usuarios = 1 becomes Cen_Usuarios=1.
        /// </summary>
        public static void GuardaConfiguracion(string BDCentral, string RutaPaquetes, int Parametros, int Usuarios, int Folios, int Monedas, int Impuestos, int FormasDePago, int Vendedores, int Almacenes, int Formatos, int Param, int Precios, int Catalogos, int Perfiles, int Disparador, string dirWebService, DbConnection conexion)
        {
            // The command is built once on conexion and used by whichever of the update or insert
            // paths runs. Inside the branch loop the variable is reassigned to commands on the
            // branch connections.
            DbCommand cmdComando = conexion.CreateCommand();
            string instruccion;
            int existeConfig = AC_Consultas.ConsultaExistenciaConfiguracion();
            if (existeConfig != 0)
            {
                if (BDCentral != "" && RutaPaquetes != "")
                {
                    // The UPDATE has no WHERE clause, so it sets these columns on every row of
                    // tblac_config. BDCentral, RutaPaquetes and dirWebService are wrapped in
                    // single quotes; the numeric flags are not.
                    instruccion = "UPDATE tblac_config SET " +
                        "Cnx_BDCentral='" + BDCentral + "', " +
                        "Ruta_Paquetes='" + RutaPaquetes + "', " +
                        "Cen_Parametros=" + Parametros + ", " +
                        "Cen_Usuarios=" + Usuarios + ", " +
                        "Cen_Folios=" + Folios + ", " +
                        "Cen_Monedas=" + Monedas + ", " +
                        "Cen_Impuestos=" + Impuestos + ", " +
                        "Cen_FormasPago=" + FormasDePago + ", " +
                        "Cen_Vendedores=" + Vendedores + ", " +
                        "Cen_Almacenes=" + Almacenes + ", " +
                        "Act_Formatos=" + Formatos + ", " +
                        "Act_Parametros=" + Param + ", " +
                        "Act_Precios=" + Precios + ", " +
                        "Act_Catalogos=" + Catalogos + ", " +
                        "Act_Perfiles=" + Perfiles + ", " +
                        "DisparadorManual=" + Disparador +
                        ", Cnx_WebService='" + dirWebService + "'";
                    cmdComando.CommandText = instruccion;
                    // Open and Close bracket this single execution; the returned reader is not
                    // read.
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    // With no rows in tblAC_Dependencias the propagation loop is skipped, and only
                    // the success message follows.
                    if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblAC_Dependencias", conexion) != 0)
                    {
                        // Only the Conexion_DP column of each row is used below, as the DSN name
                        // of that branch's database.
                        DataTable dsDependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion_DP FROM tblAC_Dependencias", conexion);
                        for (int situar = 0; situar < dsDependencias.Rows.Count; situar++)
                        {
                            // The try covers one branch, so an unreachable DSN or a failing UPDATE
                            // shows a message naming that DSN. The loop then continues with the
                            // next row instead of ending the save.
                            try
                            {
                                DbConnection cnx = null;
                                DbProviderFactory dbProviderFactory = null;
                                // The ODBC provider is looked up by its invariant name. The
                                // connection string is just "DSN=" plus the stored value, so a
                                // Conexion_DP of Suc01 gives "DSN=Suc01".
                                dbProviderFactory = DbProviderFactories.GetFactory("System.Data.Odbc");
                                cnx = dbProviderFactory.CreateConnection();
                                cnx.ConnectionString = "DSN=" + dsDependencias.Rows[situar]["Conexion_DP"];
                                // The branch copy carries only the eight Cen_ flags; the Act_
                                // flags, the paths and the web service address stay central. Like
                                // the central UPDATE, it has no WHERE clause and applies to every
                                // row of tblDP_Config.
                                string actualizar = "UPDATE tblDP_Config SET " +
                                    "Cen_Parametros=" + Parametros + ", " +
                                    "Cen_Usuarios=" + Usuarios + ", " +
                                    "Cen_Folios=" + Folios + ", " +
                                    "Cen_Monedas=" + Monedas + ", " +
                                    "Cen_Impuestos=" + Impuestos + ", " +
                                    "Cen_FormasPago=" + FormasDePago + ", " +
                                    "Cen_Vendedores=" + Vendedores + ", " +
                                    "Cen_Almacenes=" + Almacenes;
                                // From here on, cmdComando refers to a command on the branch
                                // connection; nothing after the loop uses it again.
                                cmdComando = cnx.CreateCommand();
                                cmdComando.CommandText = actualizar;
                                cnx.Open();
                                cmdComando.ExecuteReader();
                                cnx.Close();
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show("Los nuevos datos no han podido ser guardados en la dependencia porque no hay conexión con el DSN=" + dsDependencias.Rows[situar]["Conexion_DP"]);
                            }
                        }
                    }
                    // Appears after the loop, however many branches showed the per-branch message.
                    MessageBox.Show("Grabado con éxito");
                }
                else
                {
                    // Reached when BDCentral or RutaPaquetes is empty on the update path; nothing
                    // is written.
                    MessageBox.Show("Favor de llenar los campos necesarios.");
                }
            }
            else
            {
                // Insert path, used when no configuration exists yet. It does not test the text
                // fields for emptiness and copies nothing to the branches.
                instruccion = "INSERT INTO tblac_config (Cnx_BDCentral, Ruta_Paquetes, " +
                    "Cen_Parametros, Cen_Usuarios, Cen_Folios, Cen_Monedas, Cen_Impuestos, " +
                    "Cen_FormasPago, Cen_Vendedores, Cen_Almacenes, " +
                    "Act_Formatos, Act_Parametros, Act_Precios, Act_Catalogos, Act_Perfiles, " +
                    "DisparadorManual, Cnx_WebService) VALUES ('" + BDCentral + "', '" + RutaPaquetes + "', " +
                    "" + Parametros + ", " + Usuarios + ", " + Folios + ", " + Monedas + ", " + Impuestos + ", " +
                    "" + FormasDePago + ", " + Vendedores + ", " + Almacenes + ", " + Formatos + ", " +
                    "" + Param + ", " + Precios + ", " + Catalogos + ", " + Perfiles + ", " + Disparador + ", '" + dirWebService + "')";
                cmdComando.CommandText = instruccion;
                conexion.Open();
                cmdComando.ExecuteReader();
                conexion.Close();
                MessageBox.Show("Grabado con éxito");
            }
        }
        /// <summary>
        /// Saves a user of the administration module. All five text inputs must be non-empty and
        /// the two passwords equal. A non-zero opcion means the user exists: after confirmation the
        /// central row is updated and its menus rebuilt. For profile 0, every branch's tblUsuarios,
        /// module menu tables and tblDP_Usuarios are also synced, and a move away from profile 0
        /// removes the user from the branches. When opcion is zero, a new user is inserted.
        /// </summary>
        public static void GuardaFrmAC028Usuarios(string idUsuario, string perfil, string nombre,
            string contrasena, string repiteContrasena, bool estatus, int opcion)
        {
            // estaActivo is what Estatus_Usuario and tblDP_Usuarios receive. It is the inverse of
            // estatus: false saves 1 and true saves 0.
            int estaActivo;
            if (estatus == false)
            {
                estaActivo = 1;
            }
            else
            {
                estaActivo = 0;
            }
            // When any input is empty, only the closing "Falta capturar" message runs and nothing
            // is written.
            if (idUsuario != "" && perfil != "" && nombre != "" && contrasena != "" & repiteContrasena != "")
            {
                if (contrasena == repiteContrasena)
                {
                    string instruccion;
                    DbCommand cmdComando;
                    DialogResult respuesta;
                    // The profile name becomes its numeric id. auxPerfil is concatenated directly
                    // into several statements, and the value 0 selects the branch synchronization
                    // below.
                    int auxPerfil = Convert.ToInt32((AC_Consultas.ConsultaIdPerfil(perfil)));
                    string hoy = "";
                    DateTime hoyFecha = DateTime.Today;
                    // Today's date as yyyy-MM-dd is the alta date for a new user. The
                    // existing-user path overwrites hoy with the stored alta date.
                    hoy = hoyFecha.ToString("yyyy-MM-dd");
                    // This is read before any UPDATE, so auxPerfil2 holds the profile the user had
                    // before this save. The check after the profile 0 block compares it with the
                    // new one to detect a move away from profile 0.
                    string auxPerfil2 = Convert.ToString(AC_General.Valor(AC_General.conexionGlobal, "SELECT Perfil_Usuario FROM tblAC_Usuarios WHERE Id_Usuario = ?", idUsuario));
                    // opcion comes from the caller and alone decides between modifying and
                    // creating. The create path does not itself count the user first.
                    if (opcion != 0)
                    {
                        #region Si ya existe el usuario y el botón "Nuevo" no está seleccionado
                        // No returns without writing. The else arm tests for Yes explicitly, which
                        // is the only other result of a YesNo box.
                        respuesta = MessageBox.Show("El usuario ya existe, ¿desea modificarlo?", "AC", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (respuesta == DialogResult.No)
                        {
                            return;
                        }
                        else
                        {
                            if (respuesta == DialogResult.Yes)
                            {
                                int auxPerfil2b = Convert.ToInt32(AC_General.Valor(AC_General.conexionGlobal, "SELECT Perfil_Usuario FROM tblac_usuarios WHERE Id_Usuario = ?", idUsuario));
                                // The stored alta date is read as text and reordered, taking day,
                                // month and year from positions 0, 3 and 6. A value shaped
                                // dd/MM/yyyy hh:mm:ss keeps its first ten characters and becomes
                                // yyyy-MM-dd, so the UPDATE rewrites the same date. Stored text
                                // shorter than ten characters makes Substring throw.
                                hoy = Convert.ToString(AC_General.Valor(AC_General.conexionGlobal, "SELECT FechaAlta_Usuario FROM tblAC_Usuarios WHERE Id_Usuario = ?", idUsuario)).Substring(0, 10);
                                hoy = hoy.Substring(6, 4) + "-" + hoy.Substring(3, 2) + "-" + hoy.Substring(0, 2);
                                // Id_Usuario is set to the same id it is looked up by. The four
                                // values passed to Comando follow the ? markers: id, name,
                                // password, then id again for the WHERE.
                                instruccion = "UPDATE tblac_usuarios SET Id_Usuario = ?, Perfil_Usuario = " + auxPerfil + ", " +
                                              "Nombre_Usuario = ?, " +
                                              "Passw_Usuario = ?, " +
                                              "FechaAlta_Usuario = '" + hoy + "', Estatus_Usuario = " + estaActivo + " WHERE Id_Usuario = ?";
                                cmdComando = PS_Folios.Conexion.Comando(AC_General.conexionGlobal, instruccion, idUsuario, nombre, contrasena, idUsuario);
                                AC_General.conexionGlobal.Open();
                                cmdComando.ExecuteReader();
                                AC_General.conexionGlobal.Close();
                                // The user's menu rows are deleted first and then rebuilt from
                                // tblAC_PlantillaMenus for the new profile. A profile change
                                // therefore replaces the menus instead of merging them.
                                AC_General.Ejecuta(AC_General.conexionGlobal, "DELETE FROM tblac_menus WHERE Id_Usuario = ?", idUsuario);
                                DataTable dsOpcionesMenu = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Orden_Menu, Id_Opcion FROM tblAC_PlantillaMenus WHERE Id_Perfil = " + auxPerfil, AC_General.conexionGlobal);
                                for (int agregarOpcion = 0; agregarOpcion < dsOpcionesMenu.Rows.Count; agregarOpcion++)
                                {
                                    // Orden_Menu goes in as an integer and Id_Opcion as a quoted
                                    // string; only the user id is a ? parameter. Each row gets its
                                    // own open, execute and close.
                                    instruccion = "INSERT INTO tblac_menus (Id_Usuario, Orden_Menu, Id_Opcion, Id_Perfil) VALUES (?, " +
                                        "" + Convert.ToInt32(dsOpcionesMenu.Rows[agregarOpcion]["Orden_Menu"]) + ", '" +
                                        "" + dsOpcionesMenu.Rows[agregarOpcion]["Id_Opcion"] + "', " + auxPerfil + ")";
                                    cmdComando = PS_Folios.Conexion.Comando(AC_General.conexionGlobal, instruccion, idUsuario);
                                    AC_General.conexionGlobal.Open();
                                    cmdComando.ExecuteReader();
                                    AC_General.conexionGlobal.Close();
                                }
                                // For profile 0, each dependency receives the user in two
                                // databases. Its Conexion DSN holds tblUsuarios and the module
                                // menu tables; its Conexion_DP DSN holds tblDP_Usuarios.
                                if (auxPerfil == 0)//Si es administrador se le dan acceso a todas las tablas
                                {
                                    DataTable dsDependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblAC_Dependencias", AC_General.conexionGlobal);
                                    for (int situar = 0; situar < dsDependencias.Rows.Count; situar++)
                                    {
                                        string strConexion = "DSN=" + dsDependencias.Rows[situar]["Conexion"];
                                        DbConnection cnx = null;
                                        DbProviderFactory dbProviderFactory = null;
                                        dbProviderFactory = DbProviderFactories.GetFactory("System.Data.Odbc");
                                        cnx = dbProviderFactory.CreateConnection();
                                        cnx.ConnectionString = strConexion;
                                        // estatusAdmin maps the central value to the branch
                                        // ESTATUS column: estaActivo 1 gives 0 and estaActivo 0
                                        // gives 9.
                                        int estatusAdmin = 0;
                                        if (estaActivo == 1)
                                        {
                                            estatusAdmin = 0;
                                        }
                                        if (estaActivo == 0)
                                        {
                                            estatusAdmin = 9;
                                        }
                                        // bandTablas records whether every step for this branch
                                        // has succeeded. Its later reassignments are reached only
                                        // while it is true, so once false it stays false for the
                                        // rest of the iteration. Whenever it is found false, the
                                        // user is deleted through AC_Borrar.BorraUsuario, which
                                        // receives the count from ConsultaExistenciaUsuarios.
                                        bool bandTablas = true;
                                        // An existing branch row is updated, otherwise one is
                                        // inserted. Both statements fill PASS1_USU and PASS2_USU
                                        // from the two password inputs (equal by the earlier
                                        // check) and set COM_USU and MAX_DES to zero.
                                        if (Convert.ToInt32(AC_General.Valor(cnx, "SELECT COUNT(*) FROM tblUsuarios WHERE COD_USU = ?", idUsuario)) != 0)
                                        {
                                            instruccion = "UPDATE tblUsuarios SET COD_USU = ?," +
                                                          " NOM_USU = ?, ESTATUS = " + estatusAdmin + ", TIP_USU = " + auxPerfil + ", " +
                                                          " PASS1_USU = ?, PASS2_USU = ?, COM_USU = 0.0000, MAX_DES = 0.0000 WHERE COD_USU = ?";
                                            // Five values for five markers, in order: id, name,
                                            // password, repeated password, then id for the WHERE.
                                            cmdComando = PS_Folios.Conexion.Comando(cnx, instruccion, idUsuario, nombre, contrasena, repiteContrasena, idUsuario);
                                        }
                                        else
                                        {
                                            instruccion = "INSERT INTO tblUsuarios (COD_USU, NOM_USU, ESTATUS, TIP_USU, PASS1_USU, PASS2_USU, COM_USU, MAX_DES) VALUES(?, ?, " + estatusAdmin + ", " + auxPerfil + ", ?, ?, 0.0000, 0.0000)";
                                            cmdComando = PS_Folios.Conexion.Comando(cnx, instruccion, idUsuario, nombre, contrasena, repiteContrasena);
                                        }
                                        cnx.Open();
                                        // Only the execution is guarded. An SQL error here sets
                                        // bandTablas to false instead of ending the save.
                                        try
                                        {
                                            cmdComando.ExecuteReader();
                                        }
                                        catch (Exception)
                                        {
                                            bandTablas = false;
                                        }
                                        cnx.Close();
                                        // The menu tables are handled only when the recount finds
                                        // no tblUsuarios row for the user after the write. A
                                        // failed write then removes the user, and break leaves the
                                        // dependency loop, so the remaining branches are skipped.
                                        if (Convert.ToInt32(AC_General.Valor(cnx, "SELECT COUNT(*) FROM tblUsuarios WHERE COD_USU = ?", idUsuario)) == 0)
                                        {
                                            if (!bandTablas)
                                            {
                                                int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                break;
                                            }
                                            else
                                            {
                                                DataTable dsModPlantilla = new DataTable();
                                                if (bandTablas)
                                                {
                                                    // pruebaLlenaDataTable fills the table through ref
                                                    // and returns whether the query worked. The query
                                                    // lists the distinct module codes in the branch
                                                    // template for profile 0.
                                                    bandTablas = AC_General.pruebaLlenaDataTable(ref dsModPlantilla, "SELECT DISTINCT MODULO_EDICION FROM tblPlantillaMenus WHERE COD_Perfil = 0", cnx);
                                                    if (bandTablas)
                                                    {
                                                        string tablaEscritorio = "";
                                                        for (int exploraMenu = 0; exploraMenu < dsModPlantilla.Rows.Count; exploraMenu++)
                                                        {
                                                            // Each module code selects the branch menu table
                                                            // that receives that module's options; for example,
                                                            // "11" selects tblMenusFF. A code not listed keeps
                                                            // the table name from the previous iteration.
                                                            switch (dsModPlantilla.Rows[exploraMenu]["MODULO_EDICION"].ToString())
                                                            {
                                                                case "10":
                                                                    tablaEscritorio = "tblMenusPV";
                                                                    break;
                                                                case "11":
                                                                    tablaEscritorio = "tblMenusFF";
                                                                    break;
                                                                case "20":
                                                                    tablaEscritorio = "tblMenusCP";
                                                                    break;
                                                                case "30":
                                                                    tablaEscritorio = "tblMenusGT";
                                                                    break;
                                                                case "40":
                                                                    tablaEscritorio = "tblMenusVR";
                                                                    break;
                                                                case "50":
                                                                    tablaEscritorio = "tblMenusED";
                                                                    break;
                                                                case "60":
                                                                    tablaEscritorio = "tblMenusCA";
                                                                    break;
                                                            }
                                                            // The user's rows in that menu table are deleted
                                                            // before the template rows are copied in, so saving
                                                            // again does not duplicate options.
                                                            instruccion = "DELETE FROM " + tablaEscritorio + " WHERE COD_USUARIO = ?";
                                                            cmdComando = PS_Folios.Conexion.Comando(cnx, instruccion, idUsuario);
                                                            cnx.Open();
                                                            try
                                                            {
                                                                cmdComando.ExecuteReader();
                                                            }
                                                            catch (Exception)
                                                            {
                                                                bandTablas = false;
                                                            }
                                                            cnx.Close();
                                                            // This break, like those in the failure arms further
                                                            // down in this loop, leaves only the module loop.
                                                            // bandTablas stays false, so after the
                                                            // tblDP_Usuarios insert the user is removed again
                                                            // and the dependency loop ends.
                                                            if (!bandTablas)
                                                            {
                                                                int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                                AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                DataTable dsMenus = new DataTable();
                                                                if (bandTablas)
                                                                {
                                                                    // The options of one module are read in ORDER_MENU
                                                                    // order from the branch template for profile 0.
                                                                    bandTablas = AC_General.pruebaLlenaDataTable(ref dsMenus, "SELECT ORDEN_MENU, NOMBRE_OPCION FROM tblPlantillaMenus WHERE MODULO_EDICION = " + Convert.ToInt32(dsModPlantilla.Rows[exploraMenu]["MODULO_EDICION"]) + " AND COD_PERFIL = 0 ORDER BY ORDEN_MENU", cnx);
                                                                    if (bandTablas)
                                                                    {
                                                                        for (int opciones = 0; opciones < dsMenus.Rows.Count; opciones++)
                                                                        {
                                                                            // ORDER_MENU is concatenated as an integer; the user
                                                                            // id and the option name are the two ? parameters.
                                                                            instruccion = "INSERT INTO " + tablaEscritorio + " (COD_USUARIO, ORDEN_MENU, NOMBRE_OPCION) " +
                                                                                "VALUES (?, " + Convert.ToInt32(dsMenus.Rows[opciones]["ORDEN_MENU"]) +
                                                                                ", ?)";
                                                                            cmdComando = PS_Folios.Conexion.Comando(cnx, instruccion, idUsuario, dsMenus.Rows[opciones]["NOMBRE_OPCION"]);
                                                                            cnx.Open();
                                                                            try
                                                                            {
                                                                                cmdComando.ExecuteReader();
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                                bandTablas = false;
                                                                            }
                                                                            cnx.Close();
                                                                            // This break leaves only the options loop. The
                                                                            // module loop then runs its next DELETE with
                                                                            // bandTablas still false and stops at the check
                                                                            // after it.
                                                                            if (!bandTablas)
                                                                            {
                                                                                int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                                                AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                                        AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                                    AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Reading the module list failed, so the user is
                                                        // removed and break leaves the dependency loop.
                                                        // tblDP_Usuarios of this branch is not written.
                                                        int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                        AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                    AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                    break;
                                                }
                                            }
                                        }
                                        // The same dependency row supplies the second DSN,
                                        // Conexion_DP, for the branch copy of the central user
                                        // table.
                                        strConexion = "DSN=" + dsDependencias.Rows[situar]["Conexion_DP"];
                                        DbConnection cnx2 = null;
                                        dbProviderFactory = null;
                                        dbProviderFactory = DbProviderFactories.GetFactory("System.Data.Odbc");
                                        cnx2 = dbProviderFactory.CreateConnection();
                                        cnx2.ConnectionString = strConexion;
                                        // Any existing row is deleted and a new one inserted. The
                                        // branch copy takes this save's name, password, status and
                                        // profile, plus the alta date held in hoy.
                                        if (Convert.ToInt32(AC_General.Valor(cnx2, "SELECT COUNT(*) FROM tblDP_Usuarios WHERE Id_Usuario = ?", idUsuario)) != 0)
                                        {
                                            instruccion = "DELETE FROM tblDP_Usuarios WHERE Id_Usuario = ?";
                                            cmdComando = PS_Folios.Conexion.Comando(cnx2, instruccion, idUsuario);
                                            cnx2.Open();
                                            cmdComando.ExecuteReader();
                                            cnx2.Close();
                                        }
                                        instruccion = "INSERT INTO tblDP_Usuarios (Id_Usuario, Nombre_Usuario, Passw_Usuario, " +
                                        "Fecha_AltaUsuario, Estatus_Usuario, Perfil_Usuario) VALUES (?, ?, " +
                                        "?, '" + hoy + "', " + estaActivo + ", " + auxPerfil + ")";
                                        cmdComando = PS_Folios.Conexion.Comando(cnx2, instruccion, idUsuario, nombre, contrasena);
                                        cnx2.Open();
                                        try
                                        {
                                            cmdComando.ExecuteReader();
                                        }
                                        catch (Exception)
                                        {
                                            bandTablas = false;
                                        }
                                        cnx2.Close();
                                        // bandTablas still carries failures from the tblUsuarios
                                        // and menu steps, so an earlier failure also ends here:
                                        // the user is removed and break ends the dependency loop.
                                        if (!bandTablas)
                                        {
                                            int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                            AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                            break;
                                        }
                                    }
                                }
                                // Runs when the profile changes from 0 to another value;
                                // auxPerfil2 is the profile read before the UPDATE.
                                // Convert.ToInt32 needs the stored value to be numeric text.
                                if ((auxPerfil != 0) && (Convert.ToInt32(auxPerfil2) == 0))
                                {
                                    DataTable dsDependencias2 = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblAC_Dependencias", AC_General.conexionGlobal);
                                    for (int situar2 = 0; situar2 < dsDependencias2.Rows.Count; situar2++)
                                    {
                                        string strConexion2 = "DSN=" + dsDependencias2.Rows[situar2]["Conexion"];
                                        DbConnection cnx2 = null;
                                        DbProviderFactory dbProviderFactory2 = null;
                                        dbProviderFactory2 = DbProviderFactories.GetFactory("System.Data.Odbc");
                                        cnx2 = dbProviderFactory2.CreateConnection();
                                        cnx2.ConnectionString = strConexion2;
                                        // Branch cleanup happens only where the user has a
                                        // tblUsuarios row. The user row, its rows in each module
                                        // menu table and its tblDP_Usuarios row are deleted. No
                                        // try wraps these commands, so a failure propagates out of
                                        // the method.
                                        if (Convert.ToInt32(AC_General.Valor(cnx2, "SELECT COUNT(*) FROM tblUsuarios WHERE COD_USU = ?", idUsuario)) != 0)
                                        {
                                            instruccion = "DELETE FROM tblUsuarios WHERE COD_USU = ?";
                                            DbCommand cmdComando2 = PS_Folios.Conexion.Comando(cnx2, instruccion, idUsuario);
                                            cnx2.Open();
                                            cmdComando2.ExecuteReader();
                                            cnx2.Close();
                                            // The module list comes from the profile 0 template of
                                            // the branch, not from the user's own menu rows.
                                            DataTable dsModPlantilla2 = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT MODULO_EDICION FROM tblPlantillaMenus WHERE COD_Perfil = 0", cnx2);
                                            string tablaEscritorio2 = "";
                                            for (int exploraMenu2 = 0; exploraMenu2 < dsModPlantilla2.Rows.Count; exploraMenu2++)
                                            {
                                                switch (dsModPlantilla2.Rows[exploraMenu2]["MODULO_EDICION"].ToString())
                                                {
                                                    case "10":
                                                        tablaEscritorio2 = "tblMenusPV";
                                                        break;
                                                    case "11":
                                                        tablaEscritorio2 = "tblMenusFF";
                                                        break;
                                                    case "20":
                                                        tablaEscritorio2 = "tblMenusCP";
                                                        break;
                                                    case "30":
                                                        tablaEscritorio2 = "tblMenusGT";
                                                        break;
                                                    case "40":
                                                        tablaEscritorio2 = "tblMenusVR";
                                                        break;
                                                    case "50":
                                                        tablaEscritorio2 = "tblMenusED";
                                                        break;
                                                    case "60":
                                                        tablaEscritorio2 = "tblMenusCA";
                                                        break;
                                                }
                                                // Uses the same code-to-table mapping as the add
                                                // path; an unlisted code reuses the previous
                                                // iteration's table name.
                                                instruccion = "DELETE FROM " + tablaEscritorio2 + " WHERE COD_USUARIO = ?";
                                                cmdComando2 = PS_Folios.Conexion.Comando(cnx2, instruccion, idUsuario);
                                                cnx2.Open();
                                                cmdComando2.ExecuteReader();
                                                cnx2.Close();
                                            }
                                            strConexion2 = "DSN=" + dsDependencias2.Rows[situar2]["Conexion_DP"];
                                            DbConnection cnx3 = null;
                                            dbProviderFactory2 = null;
                                            dbProviderFactory2 = DbProviderFactories.GetFactory("System.Data.Odbc");
                                            cnx3 = dbProviderFactory2.CreateConnection();
                                            cnx3.ConnectionString = strConexion2;
                                            instruccion = "DELETE FROM tblDP_Usuarios WHERE Id_Usuario = ?";
                                            cmdComando2 = PS_Folios.Conexion.Comando(cnx3, instruccion, idUsuario);
                                            cnx3.Open();
                                            cmdComando2.ExecuteReader();
                                            cnx3.Close();
                                        }
                                    }
                                }
                                // Once confirmed, the existing-user path ends here with the
                                // message and a return, whichever branch blocks ran.
                                MessageBox.Show("Grabado con éxito");
                                return;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region Cuando se crea usuario nuevo
                        // New user: the central row gets today's date from hoy, estaActivo and the
                        // numeric profile. The three ? values are id, name and password.
                        instruccion = "INSERT INTO tblAC_Usuarios (Id_Usuario, Nombre_Usuario, Passw_Usuario, " +
                                      "FechaAlta_Usuario, Estatus_Usuario, Perfil_Usuario) VALUES (?, ?, " +
                                      "?, '" + hoy + "', " + estaActivo + ", " + auxPerfil + ")";
                        cmdComando = PS_Folios.Conexion.Comando(AC_General.conexionGlobal, instruccion, idUsuario, nombre, contrasena);
                        AC_General.conexionGlobal.Open();
                        cmdComando.ExecuteReader();
                        AC_General.conexionGlobal.Close();

                        // The same template copy as the update path, but with no prior DELETE.
                        DataTable dsOpcionesMenu = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Orden_Menu, Id_Opcion FROM tblAC_PlantillaMenus WHERE Id_Perfil = " + auxPerfil, AC_General.conexionGlobal);
                        for (int agregarOpcion = 0; agregarOpcion < dsOpcionesMenu.Rows.Count; agregarOpcion++)
                        {
                            instruccion = "INSERT INTO tblac_menus (Id_Usuario, Orden_Menu, Id_Opcion, Id_Perfil) VALUES (?, " +
                                "" + Convert.ToInt32(dsOpcionesMenu.Rows[agregarOpcion]["Orden_Menu"]) + ", '" +
                                "" + dsOpcionesMenu.Rows[agregarOpcion]["Id_Opcion"] + "', " + auxPerfil + ")";
                            cmdComando = PS_Folios.Conexion.Comando(AC_General.conexionGlobal, instruccion, idUsuario);
                            AC_General.conexionGlobal.Open();
                            cmdComando.ExecuteReader();
                            AC_General.conexionGlobal.Close();
                        }
                        // Only profile 0 creates branch users. For any other profile the method
                        // returns after the menu rows without a message, since the success message
                        // sits inside this block.
                        if (auxPerfil == 0)//Si es administrador se le dan acceso a todas las tablas
                        {
                            DataTable dsDependencias = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblAC_Dependencias", AC_General.conexionGlobal);
                            for (int situar = 0; situar < dsDependencias.Rows.Count; situar++)
                            {
                                string strConexion = "DSN=" + dsDependencias.Rows[situar]["Conexion"];
                                DbConnection cnx = null;
                                DbProviderFactory dbProviderFactory = null;
                                dbProviderFactory = DbProviderFactories.GetFactory("System.Data.Odbc");
                                cnx = dbProviderFactory.CreateConnection();
                                cnx.ConnectionString = strConexion;
                                int estatusAdmin = 0;
                                if (estaActivo == 1)
                                {
                                    estatusAdmin = 0;
                                }
                                if (estaActivo == 0)
                                {
                                    estatusAdmin = 9;
                                }
                                bool bandTablas = true;
                                // Unlike the existing-user path, the branch row is inserted
                                // without first counting it.
                                instruccion = "INSERT INTO tblUsuarios (COD_USU, NOM_USU, ESTATUS, TIP_USU, PASS1_USU, PASS2_USU, COM_USU, MAX_DES) VALUES(?, ?, " + estatusAdmin + ", " + auxPerfil + ", ?, ?, 0.0000, 0.0000)";
                                cmdComando = PS_Folios.Conexion.Comando(cnx, instruccion, idUsuario, nombre, contrasena, repiteContrasena);
                                cnx.Open();
                                try
                                {
                                    cmdComando.ExecuteReader();
                                }
                                catch (Exception)
                                {
                                    bandTablas = false;
                                }
                                cnx.Close();
                                // A failed branch insert removes the user through BorraUsuario,
                                // and break ends the dependency loop, so later branches are not
                                // touched.
                                if (!bandTablas)
                                {
                                    int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                    AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                    break;
                                }
                                else
                                {
                                    DataTable dsModPlantilla = new DataTable();
                                    if (bandTablas)
                                    {
                                        // The result of the module-list query is not tested here;
                                        // the test at the top of each module iteration sees it.
                                        bandTablas = AC_General.pruebaLlenaDataTable(ref dsModPlantilla, "SELECT DISTINCT MODULO_EDICION FROM tblPlantillaMenus WHERE COD_Perfil = 0", cnx);
                                        string tablaEscritorio = "";
                                        // Unlike the existing-user path, no DELETE clears the menu
                                        // table before its rows are inserted.
                                        for (int exploraMenu = 0; exploraMenu < dsModPlantilla.Rows.Count; exploraMenu++)
                                        {
                                            switch (dsModPlantilla.Rows[exploraMenu]["MODULO_EDICION"].ToString())
                                            {
                                                case "10":
                                                    tablaEscritorio = "tblMenusPV";
                                                    break;
                                                case "11":
                                                    tablaEscritorio = "tblMenusFF";
                                                    break;
                                                case "20":
                                                    tablaEscritorio = "tblMenusCP";
                                                    break;
                                                case "30":
                                                    tablaEscritorio = "tblMenusGT";
                                                    break;
                                                case "40":
                                                    tablaEscritorio = "tblMenusVR";
                                                    break;
                                                case "50":
                                                    tablaEscritorio = "tblMenusED";
                                                    break;
                                                case "60":
                                                    tablaEscritorio = "tblMenusCA";
                                                    break;
                                            }
                                            // Each module first checks bandTablas, which may have
                                            // turned false in the module-list query or in the
                                            // previous module's inserts.
                                            if (bandTablas)
                                            {
                                                DataTable dsMenus = new DataTable();
                                                // The option query's result overwrites bandTablas,
                                                // and the loop below runs over whatever rows were
                                                // filled.
                                                bandTablas = AC_General.pruebaLlenaDataTable(ref dsMenus, "SELECT ORDEN_MENU, NOMBRE_OPCION FROM tblPlantillaMenus WHERE MODULO_EDICION = " + Convert.ToInt32(dsModPlantilla.Rows[exploraMenu]["MODULO_EDICION"]) + " AND COD_PERFIL = 0 ORDER BY ORDEN_MENU", cnx);
                                                for (int opciones = 0; opciones < dsMenus.Rows.Count; opciones++)
                                                {
                                                    instruccion = "INSERT INTO " + tablaEscritorio + " (COD_USUARIO, ORDEN_MENU, NOMBRE_OPCION) " +
                                                        "VALUES (?, " + Convert.ToInt32(dsMenus.Rows[opciones]["ORDEN_MENU"]) +
                                                        ", ?)";
                                                    cmdComando = PS_Folios.Conexion.Comando(cnx, instruccion, idUsuario, dsMenus.Rows[opciones]["NOMBRE_OPCION"]);
                                                    cnx.Open();
                                                    try
                                                    {
                                                        cmdComando.ExecuteReader();
                                                    }
                                                    catch (Exception)
                                                    {
                                                        bandTablas = false;
                                                    }
                                                    cnx.Close();
                                                    if (!bandTablas)
                                                    {
                                                        int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                        AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                        // Leaves only the options loop. The next module
                                                        // iteration sees bandTablas false and goes to the
                                                        // else arm.
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The user is removed and break leaves the module
                                                // loop; execution still continues to the
                                                // tblDP_Usuarios insert for this branch.
                                                int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                                AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                                break;
                                            }
                                        }
                                        // The second DSN of the same dependency, for
                                        // tblDP_Usuarios; the row is inserted without a prior
                                        // existence check.
                                        strConexion = "DSN=" + dsDependencias.Rows[situar]["Conexion_DP"];
                                        DbConnection cnx2 = null;
                                        dbProviderFactory = null;
                                        dbProviderFactory = DbProviderFactories.GetFactory("System.Data.Odbc");
                                        cnx2 = dbProviderFactory.CreateConnection();
                                        cnx2.ConnectionString = strConexion;
                                        instruccion = "INSERT INTO tblDP_Usuarios (Id_Usuario, Nombre_Usuario, Passw_Usuario, " +
                                        "Fecha_AltaUsuario, Estatus_Usuario, Perfil_Usuario) VALUES (?, ?, " +
                                        "?, '" + hoy + "', " + estaActivo + ", " + auxPerfil + ")";
                                        cmdComando = PS_Folios.Conexion.Comando(cnx2, instruccion, idUsuario, nombre, contrasena);
                                        cnx2.Open();
                                        try
                                        {
                                            cmdComando.ExecuteReader();
                                        }
                                        catch (Exception)
                                        {
                                            bandTablas = false;
                                        }
                                        cnx2.Close();
                                        // Also reached when an earlier menu step failed, since
                                        // bandTablas is not reset. The user is removed and the
                                        // dependency loop ends.
                                        if (!bandTablas)
                                        {
                                            int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                            AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        int aux02 = AC_Consultas.ConsultaExistenciaUsuarios(idUsuario);
                                        AC_Borrar.BorraUsuario(idUsuario, aux02, false);
                                        break;
                                    }
                                }
                            }
                            // Shown after the dependency loop, whether it finished or ended early.
                            MessageBox.Show("Grabado con éxito");
                            return;
                        }
                        #endregion
                    }
                }
                else
                {
                    // The passwords differ; nothing has been written.
                    MessageBox.Show("Existe diferencia en las contraseñas");
                    return;
                }
            }
            else
            {
                // At least one of the five required inputs is empty; nothing is written.
                MessageBox.Show("Falta capturar algún campo");
            }
        }
        /// <summary>
        /// Saves a profile in tblac_perfiles and its menu template in tblAC_PlantillaMenus from the
        /// nodes of a tree. When existencia is non-zero, the row is updated, unchecked nodes leave
        /// the template, and checked nodes are rewritten and pushed to the profile's users.
        /// Otherwise the profile is inserted with its checked nodes only. codigo is concatenated
        /// unquoted, so it must be numeric text. Users' tblAC_Menus rows for unchecked nodes are
        /// left in place.
        /// </summary>
        public static void GuardaFrmAC029PerfilDeUsuario(string codigo, string perfil, TreeNodeCollection coleccionDeNodos, int existencia)
        {
            string strComando;
            string strInsert;

            // Both commands use the global connection: cmdComando serves every template statement
            // and cmdComando2 only the profile row.
            DbCommand cmdComando = AC_General.conexionGlobal.CreateCommand();
            DbCommand cmdComando2 = AC_General.conexionGlobal.CreateCommand();
            DbCommand cmdComando3;
            if (existencia != 0)
            {
                // Id_Perfil is set to its own value, so only the quoted description changes.
                strInsert = "UPDATE tblac_perfiles SET Id_Perfil = " + codigo + ", Descripcion_Perfil = '" + perfil + "' WHERE Id_Perfil = " + codigo;
                cmdComando2.CommandText = strInsert;
                AC_General.conexionGlobal.Open();
                cmdComando2.ExecuteReader();
                AC_General.conexionGlobal.Close();
            }
            else
            {
                strInsert = "INSERT INTO tblac_perfiles (Id_Perfil, Descripcion_Perfil) VALUES (" + codigo + ", '" + perfil + "')";
                cmdComando2.CommandText = strInsert;
                AC_General.conexionGlobal.Open();
                cmdComando2.ExecuteReader();
                AC_General.conexionGlobal.Close();
            }
            // foreach enumerates only the nodes directly in this collection, not their child
            // nodes.
            foreach (TreeNode nodoEvaluado in coleccionDeNodos)
            {
                if (existencia != 0)
                {
                    if (!nodoEvaluado.Checked)
                    {
                        // An unchecked node deletes its template row; when no such row exists, the
                        // DELETE affects nothing.
                        strComando = "DELETE FROM tblAC_PlantillaMenus WHERE Id_Perfil = " + codigo + " AND Id_Opcion = '" + nodoEvaluado.Name + "'";
                        cmdComando.CommandText = strComando;
                        AC_General.conexionGlobal.Open();
                        cmdComando.ExecuteReader();
                        AC_General.conexionGlobal.Close();
                    }
                    else
                    {
                        // Delete followed by insert replaces the template row with the node's
                        // current Tag, Name and Text, so repeated saves leave one row per option.
                        // Tag is the menu order, and Convert.ToInt32 of a null Tag gives 0.
                        strComando = "DELETE FROM tblAC_PlantillaMenus WHERE Id_Perfil = " + codigo + " AND Id_Opcion = '" + nodoEvaluado.Name + "'";
                        cmdComando.CommandText = strComando;
                        AC_General.conexionGlobal.Open();
                        cmdComando.ExecuteReader();
                        AC_General.conexionGlobal.Close();
                        strComando = "INSERT INTO tblAC_PlantillaMenus (Id_Perfil, Orden_Menu, Id_Opcion, Nombre_Opcion, EsRama_De) VALUES (" + codigo + "," + Convert.ToInt32(nodoEvaluado.Tag) + ", '" + nodoEvaluado.Name + "', '" + nodoEvaluado.Text + "',0)";
                        cmdComando.CommandText = strComando;
                        AC_General.conexionGlobal.Open();
                        cmdComando.ExecuteReader();
                        AC_General.conexionGlobal.Close();
                        // dsOpcionesMenu lists the profile's users who already have this option;
                        // dsUsuarios lists all users with any menu row for the profile. When
                        // nobody has the option yet, it is added to each of those users. If at
                        // least one user already has it, no user receives it in this save.
                        strInsert = "SELECT Id_Usuario FROM tblAC_Menus WHERE Id_Perfil = " + codigo + " AND Id_Opcion = '" + nodoEvaluado.Name + "'";
                        DataTable dsOpcionesMenu = ComponentesNetGeneral.ObtieneDatosParaDataTable(strInsert, AC_General.conexionGlobal);
                        DataTable dsUsuarios = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT Id_Usuario FROM tblAC_Menus WHERE Id_Perfil = " + codigo, AC_General.conexionGlobal);
                        for (int agregarMenu = 0; agregarMenu < dsUsuarios.Rows.Count; agregarMenu++)
                        {
                            if (dsOpcionesMenu.Rows.Count == 0)
                            {
                                // The order comes from the node's Tag and the option id from its
                                // Name; only the user id is a ? parameter.
                                strInsert = "INSERT INTO tblAC_Menus (Id_Usuario, Orden_Menu, Id_Opcion, Id_Perfil) VALUES (?, " +
                                    "" + Convert.ToInt32(nodoEvaluado.Tag) +
                                    ", '" + nodoEvaluado.Name + "', " + codigo + ")";
                                cmdComando3 = PS_Folios.Conexion.Comando(AC_General.conexionGlobal, strInsert, dsUsuarios.Rows[agregarMenu]["Id_Usuario"].ToString());
                                AC_General.conexionGlobal.Open();
                                cmdComando3.ExecuteReader();
                                AC_General.conexionGlobal.Close();
                            }
                        }
                    }
                }
                else
                {
                    // New profile: only checked nodes become template rows, and no user menu rows
                    // are created.
                    if (nodoEvaluado.Checked)
                    {
                        strComando = "INSERT INTO tblAC_PlantillaMenus(Id_Perfil, Orden_Menu, Id_Opcion, Nombre_Opcion, EsRama_De) " +
                                     "VALUES(" + codigo + ", " + Convert.ToInt32(nodoEvaluado.Tag) + ", '" + nodoEvaluado.Name + "', '" + nodoEvaluado.Text + "', 0)";
                        cmdComando.CommandText = strComando;
                        AC_General.conexionGlobal.Open();
                        cmdComando.ExecuteReader();
                        AC_General.conexionGlobal.Close();
                    }
                }
            }
            // Shown once, after all nodes are processed.
            MessageBox.Show("Grabado con éxito");
        }
        /// <summary>
        /// Registers or updates a branch in tblac_dependencias with two DSN names: conexion for the
        /// branch database and conexionDP for its DP database. sucursal and conexion must be
        /// non-empty; conexionDP is not tested. Both paths first compare the names with the
        /// administration connection and with every other branch before writing.
        /// </summary>
        public static void GuardaFrmAC030Dependencia(string sucursal, string conexion, int estatus, string conexionDP)
        {
            string instruccion;
            DbCommand cmdComando = AC_General.conexionGlobal.CreateCommand();
            if (sucursal != "" && conexion != "")
            {
                // The count for this sucursal decides between insert and update.
                int existeSucursal = AC_Consultas.ConsultaExistenciaSucursal(sucursal);
                // Zero means a new branch. The administration test rejects the names only when
                // both lookups match: the Cnx_BDDependencia value read from tblAC_Config equals
                // conexion and the one read from tblAC_Dependencias equals conexionDP. The count
                // that follows rejects the names when any branch row holds conexion or conexionDP
                // in Conexion or Conexion_DP.
                if (existeSucursal == 0)
                {
                    //Se agrega para que revise que la conexión de ADC no sea la misma que se ha colocado en una dependencia.
                    if (ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Cnx_BDDependencia FROM tblAC_Config", AC_General.conexionGlobal) != conexion || ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Cnx_BDDependencia FROM tblAC_Dependencias", AC_General.conexionGlobal) != conexionDP)
                    {
                        //Se agrega para que revise que no haya una dependencia con la misma conexión, ni servidor BD, ni servidor DP.
                        int aux02 = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblAC_Dependencias WHERE Conexion = '" + conexion + "' OR  Conexion = '" + conexionDP + "' OR Conexion_DP = '" + conexion + "' OR Conexion_DP = '" + conexionDP + "'", AC_General.conexionGlobal);
                        // Example: conexion SucA with conexionDP SucA_DP is inserted only when
                        // neither SucA nor SucA_DP appears in either column of any row.
                        if (aux02 == 0)
                        {
                            // Estatus is concatenated as an integer; the three text values are
                            // quoted.
                            instruccion = "INSERT INTO tblac_dependencias (Id_Sucursal, Conexion, Conexion_DP, Estatus) VALUES ('" + sucursal + "', '" + conexion + "', '" + conexionDP + "', " + estatus + ")";
                            cmdComando.CommandText = instruccion;
                            AC_General.conexionGlobal.Open();
                            cmdComando.ExecuteReader();
                            AC_General.conexionGlobal.Close();
                            MessageBox.Show("Grabado con éxito");
                        }
                        else
                        {
                            MessageBox.Show("La conexión ya está siendo usada por otra dependencia", "AC", MessageBoxButtons.OK);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("La conexión corresponde a la de Administración", "AC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    // The same administration test as for a new branch.
                    if (ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Cnx_BDDependencia FROM tblAC_Config", AC_General.conexionGlobal) != conexion || ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Cnx_BDDependencia FROM tblAC_Dependencias", AC_General.conexionGlobal) != conexionDP)
                    {
                        //Se agrega para que revise que no haya una dependencia con la misma conexión.
                        int aux02 = ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblAC_Dependencias WHERE Id_Sucursal <> '" + sucursal + "' AND (Conexion = '" + conexion + "' OR  Conexion = '" + conexionDP + "' OR Conexion_DP = '" + conexion + "' OR Conexion_DP = '" + conexionDP + "')", AC_General.conexionGlobal);
                        // The duplicate count skips rows with this Id_Sucursal, so a branch can
                        // keep its own names while other fields change. Id_Sucursal is set to the
                        // value it is matched by.
                        if (aux02 == 0)
                        {
                            instruccion = "UPDATE tblac_dependencias SET Id_Sucursal = '" + sucursal + "', Conexion = '" + conexion + "', " +
                                          "Conexion_DP = '" + conexionDP + "', Estatus = " + estatus + " WHERE Id_Sucursal = '" + sucursal + "'";
                            cmdComando.CommandText = instruccion;
                            AC_General.conexionGlobal.Open();
                            cmdComando.ExecuteReader();
                            AC_General.conexionGlobal.Close();
                            MessageBox.Show("Grabado con éxito");
                        }
                        else
                        {
                            MessageBox.Show("La conexión ya está siendo usada por otra dependencia", "AC", MessageBoxButtons.OK);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("La conexión corresponde a la de Administración", "AC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }
            else
            {
                // sucursal or conexion is empty; nothing is written.
                MessageBox.Show("Se necesita que los campos sean seleccionados");
            }
        }
        /// <summary>
        /// Runs two complete SQL statements built by the caller, parametros first and then propina,
        /// each with its own open and close. If parametros throws, propina does not run; if propina
        /// throws, parametros stays written. The message follows both.
        /// </summary>
        public static void GuardaFrmAC004ParametrosDeEmpresa(string parametros, string propina, DbConnection conexion)
        {
            DbCommand cmdComando = conexion.CreateCommand();
            cmdComando.CommandText = parametros;
            conexion.Open();
            cmdComando.ExecuteReader();
            conexion.Close();
            cmdComando.CommandText = propina;
            conexion.Open();
            cmdComando.ExecuteReader();
            conexion.Close();
            MessageBox.Show("Grabado con éxito");
        }
        /// <summary>
        /// Saves a customer in tblCatClientes. An existing COD_CLI is updated after confirmation; a
        /// new one is inserted and placed in the first group of tblCatAgrupacionCte. Text fields
        /// are ? parameters in marker order. Numeric fields, the list code and the three dates are
        /// concatenated after conversion, so non-numeric limiteCredito, plazoPago, porcentajeDesc,
        /// estatus, saldoActual or listaPrecios throws FormatException before the write.
        /// </summary>
        public static void GuardaFrmAC005Clientes(string codigo, string nombre, string calle, string colonia, string cp, string listaPrecios, 
            string cd, string edo, string pais, string tel1, string tel2, string tel3, string rfc, string curp, string gpo, string ruta,
            string mail, string limiteCredito, string plazoPago, DateTime ingreso, DateTime ultimoPago, DateTime ultimaVenta,
            string porcentajeDesc, string estatus, string saldoActual, string ptosAcum, string ptosConsumidos, string ptosDisponibles, 
            DbConnection conexion, string nombreC, string numext, string numint)
        {
            // Dates are built as year-month-day without zero padding, so month 3 and day 5 appear
            // as -3-5; both statements use the same text.
            string auxiliarFechaUltimaVenta = "" + ultimaVenta.Year + "-" + ultimaVenta.Month + "-" + ultimaVenta.Day;
            string auxiliarIngreso = "" + ingreso.Year + "-" + ingreso.Month + "-" + ingreso.Day;
            string auxiliarUltimoPago = "" + ultimoPago.Year + "-" + ultimoPago.Month + "-" + ultimoPago.Day;
            string strComando;
            DbCommand cmdComando;
            // The customer code is counted through a ? parameter; any non-zero count takes the
            // update path.
            if (Convert.ToInt32(AC_General.Valor(conexion, "SELECT COUNT(*) FROM tblCatClientes WHERE COD_CLI = ?", codigo)) != 0)
            {
                // Only Yes writes. No and Cancel skip the UPDATE and fall through to the closing
                // success message.
                DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "AC", MessageBoxButtons.YesNoCancel);
                if (dres == DialogResult.Yes)
                {
                    strComando = "UPDATE tblCatClientes SET NOM_COM = ?, CALL_NUM = ?, COL_CLI = ?" +
                    ", COP_CLI = ?, COD_CID = ?, COD_EST = ?, COD_PAIS = ?, COD_LISTA = " + Convert.ToInt32(listaPrecios) +
                    ", TEL1_CLI = ?, TEL2_CLI = ?, FAX_CLI = ?, RFC_CLI = ?, CURP_CLI = ?" +
                    ", GPO_CLI = ?, COD_RUTA = ?, MAIL_CLI = ?, LIM_CRE = " + Convert.ToDouble(limiteCredito) + ", PLA_CRE = " + Convert.ToInt32(plazoPago) +
                    ", FEC_ING = '" + auxiliarIngreso + "', FEC_UPAG = '" + auxiliarUltimoPago + "', FEC_UVEN = '" + auxiliarFechaUltimaVenta + "', POR_DES = " + Convert.ToDouble(porcentajeDesc) +
                    ", COD_STS = " + Convert.ToInt32(estatus) + ", SAL_CLI = " + Convert.ToDouble(saldoActual) + ", " +
                    "NOM_CLI=?, NUM_EXT=?, NUM_INT=? WHERE COD_CLI  = ?";
                    // Nineteen values for nineteen markers, in order: name to NOM_COM, street,
                    // colony, postal code, city, state, country, three phones (the third to
                    // FAX_CLI), RFC, CURP, group, route, mail, nombreC to NOM_CLI, outer and inner
                    // number, then codigo for the WHERE.
                    cmdComando = PS_Folios.Conexion.Comando(conexion, strComando, nombre, calle, colonia, cp, cd, edo, pais, tel1, tel2, tel3, rfc, curp, gpo, ruta, mail, nombreC, numext, numint, codigo);
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                }
            }
            else
            {
                // Besides the form's fields, the insert fills ARCHIVO, the contacts, the
                // positions, MAIL_CFD, CUENTA_PAGO, DP_CLI and RIF_CFDI with empty text. It puts 0
                // in METODO_PAGO and ID_CTAPAGO and uses the ingreso date again for FEC_LCRE.
                strComando = "INSERT INTO tblCatClientes (COD_CLI, NOM_COM, CALL_NUM, COL_CLI, COP_CLI, COD_CID, COD_EST, " +
                "COD_PAIS, TEL1_CLI, TEL2_CLI, FAX_CLI, RFC_CLI, MAIL_CLI, GPO_CLI, LIM_CRE, PLA_CRE, FEC_ING, FEC_UVEN, " +
                "FEC_UPAG, POR_DES, COD_STS, SAL_CLI, COD_RUTA, COD_LISTA, CURP_CLI, NOM_CLI, NUM_EXT, NUM_INT, " +
                "ARCHIVO, CONTACTO1, CONTACTO2, CONTACTO3, CONTACTO4, FEC_LCRE, PUESTO1, PUESTO2, PUESTO3, PUESTO4, MAIL_CFD, " +
                "METODO_PAGO, CUENTA_PAGO, DP_CLI, RIF_CFDI, ID_CTAPAGO) VALUES ( ?, ?, ?, ?, ?, " +
                "?, ?, ?, ?, ?, ?, " +
                "?, ?, ?, " + Convert.ToDouble(limiteCredito) + ", " + Convert.ToInt32(plazoPago) + ", " +
                "'" + auxiliarIngreso + "', '" + auxiliarFechaUltimaVenta + "', '" + auxiliarUltimoPago + "', " + Convert.ToDouble(porcentajeDesc) + ", " + Convert.ToInt32(estatus) + ", " +
                "" + Convert.ToDouble(saldoActual) + ", ?, " + Convert.ToInt32(listaPrecios) + ", ?, ?, ?, ?"
                + ", '','','','','', '" + auxiliarIngreso + "', '', '', '', '', '', 0, '', '', '', 0)";
                // The ? order differs from the update: codigo first, then name through three
                // phones, RFC, mail, group, route, CURP, nombreC, outer and inner number.
                cmdComando = PS_Folios.Conexion.Comando(conexion, strComando, codigo, nombre, calle, colonia, cp, cd, edo, pais, tel1, tel2, tel3, rfc, mail, gpo, ruta, curp, nombreC, numext, numint);
                conexion.Open();
                cmdComando.ExecuteReader();
                conexion.Close();
                // The first row by COD_AGR supplies the group of the new customer. The table needs
                // at least one row; with none, Rows[0] throws after the customer row is already
                // inserted.
                DataTable dsAgrupaciones = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAgrupacionCte ORDER BY COD_AGR", conexion);
                strComando = "INSERT INTO tblGpoClientes (COD_CLI, COD_GPO, COD_AGR) VALUES (?, " +
                Convert.ToInt32(dsAgrupaciones.Rows[0]["COD_GPO"]) + ", " + Convert.ToInt32(dsAgrupaciones.Rows[0]["COD_AGR"]) + ")";
                cmdComando = PS_Folios.Conexion.Comando(conexion, strComando, codigo);
                conexion.Open();
                cmdComando.ExecuteReader();
                conexion.Close();
            }
            MessageBox.Show("Grabado con éxito");
        }
        /// <summary>
        /// Saves a tax in tblImpuestos. CLAVE_CFDI is copied from the tax type's row in
        /// tblTipoImpuesto. When factor is "1", the entered figure is stored as a fixed amount
        /// instead of a percentage.
        /// </summary>
        public static void GuardaFrmAC011Impuestos(string codigo, string descripcion, string porcentaje, bool gravable, bool integrar, string tipo, string factor, DbConnection conexion)
        {
            string strGuarda;
            string importe = "0";
            DbCommand cmdComando = conexion.CreateCommand();
            string clave = "";
            // tipo is concatenated unquoted, so it must be numeric text; the key found is written
            // to CLAVE_CFDI on both paths.
            clave = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT CLAVE_CFDI FROM tblTipoImpuesto WHERE COD_TIPO = " + tipo, conexion);

            // Example: porcentaje "16" with factor "1" saves POR_IMP 0 and IMPTE_IMP 16; with
            // factor "0" it saves POR_IMP 16 and IMPTE_IMP 0. importe and factor are concatenated
            // as raw text.
            if (factor == "1")
            {
                importe = porcentaje;
                porcentaje = "0";
            }
            // codigo must parse as an integer; the count decides between update and insert.
            if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblImpuestos WHERE COD_IMP = " + Convert.ToInt32(codigo), conexion) != 0)
            {
                // Only Yes writes and shows the message; No and Cancel end the method silently.
                DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "AC", MessageBoxButtons.YesNoCancel);
                if (dres == DialogResult.Yes)
                {
                    strGuarda = "UPDATE tblImpuestos SET DES_IMP = '" + descripcion + "', POR_IMP = " + Convert.ToDouble(porcentaje) + ", GRAVA_IMP = " + Convert.ToInt32(gravable) +
                        ", INTEGRA_IMP = " + Convert.ToDouble(integrar) + ", TIPO_IMP = " + Convert.ToInt16(tipo) + ", IMPTE_IMP=" + importe + ", EN_IMPORTE=" + factor + ", CLAVE_CFDI='" + clave + "'" +
                        " WHERE COD_IMP = " + Convert.ToInt32(codigo);
                    cmdComando.CommandText = strGuarda;
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    MessageBox.Show("Grabado con éxito");
                }
            }
            else
            {
                strGuarda = "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP, GRAVA_IMP, INTEGRA_IMP, " +
                    "TIPO_IMP, IMPTE_IMP, EN_IMPORTE, CLAVE_CFDI) VALUES (" + Convert.ToInt32(codigo) + ", '" + descripcion + "', " +
                    Convert.ToDouble(porcentaje) + ", " + Convert.ToInt32(gravable) + ", " +
                Convert.ToInt32(integrar) + ", " + Convert.ToInt16(tipo) + "," + importe + "," + factor + ", '" + clave + "')";
                cmdComando.CommandText = strGuarda;
                conexion.Open();
                cmdComando.ExecuteReader();
                conexion.Close();
                MessageBox.Show("Grabado con éxito");
            }
        }
        /// <summary>
        /// Saves a warehouse in tblCatAlmacenes, including its cyclic inventory settings. Numeric
        /// text inputs go through Convert.ToInt32 and throw on non-numeric input. On insert, the
        /// three cycle inputs are converted even when cyclic inventory is off.
        /// </summary>
        public static void GuardafrmAC006Almacenes(string codigo, string descripcion, string tipo, string sucursal, bool sinExistencia, string seguridad,
            bool soloApartados,bool inventarioCiclico, string diasPeriodicidad,string contarCantidad, string sinMovimientos, DbConnection conexion)
        {
            string strGuarda;
            string compFecha = "";
            string fechaNA = "";
            if (inventarioCiclico)
            {
                // fechaNA carries its own quotes so it can be concatenated directly. It is today
                // as yyyyMMdd when cyclic inventory is on, and the fixed literal of the else arm
                // otherwise.
                fechaNA = "'" + System.DateTime.Today.ToString("yyyyMMdd") + "'";
            }
            else
            {
                fechaNA = "'18000101'";
            }
            DbCommand cmdComando = conexion.CreateCommand();
            // codigo is a quoted text key.
            if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatAlmacenes WHERE COD_ALM = '" + codigo + "'", conexion) != 0)
            {
                DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "AC", MessageBoxButtons.YesNoCancel);
                if (dres == DialogResult.Yes)
                {
                    // With cyclic inventory on, the update also writes periodicity, count and
                    // no-movement percentage. With it off, those columns and ULTIMO_CICLICO keep
                    // their stored values and only INV_CICLICO becomes 0.
                    if (inventarioCiclico)
                    {
                        strGuarda = "UPDATE tblCatAlmacenes SET DES_ALM = '" + descripcion + "', COD_TIP = " + Convert.ToInt32(tipo) + ", COD_SUCU = '" + sucursal + "', SIN_EXIST = " + Convert.ToInt32(sinExistencia) +
                            ", PROT_MAX = " + Convert.ToInt32(seguridad) + ",AP_ALM=" + Convert.ToInt32(soloApartados) + ",INV_CICLICO=" +
                            System.Convert.ToInt32(inventarioCiclico) + ",DIA_CICLICO=" + System.Convert.ToInt32(diasPeriodicidad) +
                            ", CANT_CICLICO=" + System.Convert.ToInt32(contarCantidad) + ", PORC_SINMOV=" + System.Convert.ToInt32(sinMovimientos) + " WHERE COD_ALM = '" + codigo + "'";
                        // ULTIMO_CICLICO is set to today only while it still holds the fixed
                        // literal that fechaNA takes when cyclic inventory is off; any other
                        // stored date is kept.
                        if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatAlmacenes WHERE COD_ALM = '" + codigo + "' AND ULTIMO_CICLICO='18000101'", conexion) != 0)
                        {
                            compFecha = "UPDATE tblCatAlmacenes SET ULTIMO_CICLICO=" + fechaNA + " WHERE COD_ALM='" + codigo + "';";
                        }
                    }
                    else
                    {
                        strGuarda = "UPDATE tblCatAlmacenes SET DES_ALM = '" + descripcion + "', COD_TIP = " + Convert.ToInt32(tipo) + ", COD_SUCU = '" + sucursal + "', SIN_EXIST = " + Convert.ToInt32(sinExistencia) +
                            ", PROT_MAX = " + Convert.ToInt32(seguridad) + ",AP_ALM=" + Convert.ToInt32(soloApartados) + ",INV_CICLICO=" +
                            System.Convert.ToInt32(inventarioCiclico) + " WHERE COD_ALM = '" + codigo + "'";
                    }
                    cmdComando.CommandText = strGuarda;
                    // The connection stays open across both statements: compFecha runs on a second
                    // command after the main update and before the close.
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    if (compFecha.Length > 0)
                    {
                        DbCommand cmdComando2 = conexion.CreateCommand();
                        cmdComando2.CommandText = compFecha;
                        cmdComando2.ExecuteReader();
                    }
                    conexion.Close();
                    MessageBox.Show("Grabado con éxito");
                }
            }
            else
            {
                // A new warehouse takes ULTIMO_CICLICO from fechaNA: today when cyclic inventory
                // is on, the fixed literal otherwise.
                strGuarda = "INSERT INTO tblCatAlmacenes (COD_ALM, DES_ALM, COD_TIP, COD_SUCU, SIN_EXIST, PROT_MAX, AP_ALM, INV_CICLICO, DIA_CICLICO, CANT_CICLICO, PORC_SINMOV, ULTIMO_CICLICO) VALUES ('" + codigo + "', '" + descripcion + "', " +
                    Convert.ToInt32(tipo) + ", '" + sucursal + "', " + Convert.ToInt32(sinExistencia) + ", " + Convert.ToInt32(seguridad) + "," + Convert.ToInt32(soloApartados) +
                    "," + Convert.ToInt32(inventarioCiclico) + "," + Convert.ToInt32(diasPeriodicidad) + "," + Convert.ToInt32(contarCantidad) + "," +
                    Convert.ToInt32(sinMovimientos) + "," + fechaNA + ")";
                cmdComando.CommandText = strGuarda;
                conexion.Open();
                cmdComando.ExecuteReader();
                conexion.Close();
                MessageBox.Show("Grabado con éxito");
            }
        }
        /// <summary>
        /// Saves one of four catalogs chosen by opcion: 1 updates tblTipoConcepto, 2 writes
        /// tblConceptos, 3 writes tblConceptoIE, and 4 writes tblConceptos rows with TIP_MOV FACT.
        /// The blocks are separate if statements, and one opcion value matches at most one of them.
        /// Folio prefixes are checked with RevisaPrefijo and the pair compared with ComparaFolios
        /// before anything is written; a false result returns at once.
        /// </summary>
        public static void GuardaFrmAC010Folios(int opcion, string codigo, string descripcion, string folio, string extra, bool generaArchivo,
            string codigoConcepto, string desConcepto, string folConcepto, string extraConcepto, string tipoMov, string codIR, string desIR, 
            string conceptoIR, string codigoSF, string desSF, string folSF, string extraSF, bool abonoApartados, bool generaCfdi,
            bool complementoPagos, bool ajusteCartera, DbConnection conexion)
        {
            string ejecuta;
            DbCommand cmdComando = conexion.CreateCommand();
            // Types of document, identified by codigo.
            if (opcion == 1)
            {
                #region Tipos de concepto
                int auxCodigoTipo;
                // Each document code maps to a type number for the prefix check: NVEN and FACT
                // give 1, while EALM, SALM and IFIS give 4. Any other code gives 0 and skips the
                // checks.
                switch (codigo)
                {
                    case "NVEN":
                    case "FACT":
                        auxCodigoTipo = 1;
                        break;
                    case "OCAJ":
                        auxCodigoTipo = 2;
                        break;
                    case "CCLI":
                    case "ACLI":
                        auxCodigoTipo = 3;
                        break;
                    case "EALM":
                    case "SALM":
                    case "IFIS":
                        auxCodigoTipo = 4;
                        break;
                    case "SRUT":
                    case "ERUT":
                        auxCodigoTipo = 5;
                        break;
                    default:
                        auxCodigoTipo = 0;
                        break;
                }
                #endregion
                if (auxCodigoTipo > 0)
                {
                    // The main and the extra folio must both pass the prefix check with true as
                    // last argument, and ComparaFolios must then accept the pair. A refusal
                    // returns without any message from this method.
                    if (!AC_General.RevisaPrefijo(conexion, folio, auxCodigoTipo, codigo, true))
                    {
                        return;
                    }
                    if (!AC_General.RevisaPrefijo(conexion, extra, auxCodigoTipo, codigo, true))
                    {
                        return;
                    }
                    if (!AC_General.ComparaFolios(folio, extra))
                    {
                        return;
                    }
                }
                // Existing types can only be updated. A code missing from tblTipoConcepto is
                // refused with a message, so this option never adds rows.
                if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblTipoConcepto WHERE COD_TIP = '" + codigo + "'", conexion) != 0)
                {
                    DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "Tablas", MessageBoxButtons.YesNo);
                    if (dres == DialogResult.Yes)
                    {
                        ejecuta = "UPDATE tblTipoConcepto SET DES_TIP = '" + descripcion + "', FOL_TIP = '" + folio + "', FOL_EXTRA = '" + extra + "', GENERA_ARCH = " +
                            Convert.ToInt32(generaArchivo) + " WHERE COD_TIP = '" + codigo + "'";
                        cmdComando.CommandText = ejecuta;
                        conexion.Open();
                        cmdComando.ExecuteReader();
                        conexion.Close();
                        MessageBox.Show("Grabado con éxito");
                    }
                }
                else
                {
                    MessageBox.Show("No se pueden agregar registros", "Información", MessageBoxButtons.OK);
                }
            }
            // Concepts, identified by codigoConcepto, with their movement type in tipoMov.
            if (opcion == 2)
            {
                #region Conceptos
                int auxCodigoTipo;
                // The mapping differs from the document block: IFIS is absent, CLIQ and ALIQ give
                // 10, and FACT falls to 0.
                switch (tipoMov)
                {
                    case "NVEN":
                        auxCodigoTipo = 1;
                        break;
                    case "OCAJ":
                        auxCodigoTipo = 2;
                        break;
                    case "CCLI":
                    case "ACLI":
                        auxCodigoTipo = 3;
                        break;
                    case "EALM":
                    case "SALM":
                        auxCodigoTipo = 4;
                        break;
                    case "CLIQ":
                    case "ALIQ":
                        auxCodigoTipo = 10;
                        break;
                    default:
                        auxCodigoTipo = 0;
                        break;
                }
                #endregion
                if (auxCodigoTipo > 0)
                {
                    if (!AC_General.RevisaPrefijo(conexion, folConcepto, auxCodigoTipo, codigoConcepto, false))
                    {
                        return;
                    }
                    if (!AC_General.RevisaPrefijo(conexion, extraConcepto, auxCodigoTipo, codigoConcepto, false))
                    {
                        return;
                    }
                    if (!AC_General.ComparaFolios(folConcepto, extraConcepto))
                    {
                        return;
                    }
                }
                // Runs even when the type number is 0, passing "0" as the type text; a false
                // result stops the save.
                if (!AC_General.ValidaTipoConcepto(codigoConcepto, auxCodigoTipo.ToString(), 0))
                {
                    MessageBox.Show("El concepto no corresponde al tipo seleccionado", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptos WHERE COD_CON = '" + codigoConcepto + "'", conexion) != 0)
                {
                    DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "Tablas", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (dres == DialogResult.No)
                    {
                        return;
                    }
                    // banInsert starts true and turns false when the movement type of a concept
                    // that already has movements would change.
                    bool banInsert = true;
                    DataTable dsConcepto = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CON, TIP_MOV FROM tblConceptos WHERE COD_CON = '" + codigoConcepto + "'", conexion);
                    // The movement checks run only when tipoMov differs from the stored TIP_MOV,
                    // and they look at the new type. A change to CCLI or ACLI checks
                    // tblEncCargosAbonos; a change to EALM or SALM checks tblGralAlmacen.
                    if (dsConcepto.Rows[0]["TIP_MOV"].ToString() != tipoMov)
                    {
                        //Revisa si el concepto es usado en cartera
                        if (tipoMov == "CCLI" || tipoMov == "ACLI")
                        {
                            if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblEncCargosAbonos WHERE COD_CON = '" + codigoConcepto + "'", conexion) != 0)
                            {
                                MessageBox.Show("El concepto tiene movimientos en cartera");
                                banInsert = false;
                            }
                        }
                        if (tipoMov == "EALM" || tipoMov == "SALM")
                        {
                            if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblGralAlmacen WHERE COD_CON = '" + codigoConcepto + "'", conexion) != 0)
                            {
                                MessageBox.Show("El concepto tiene movimientos en almacén");
                                banInsert = false;
                            }
                        }
                    }
                    if (banInsert)
                    {
                        // The update resets AGOTADO to 0 and writes the four flags as 1 or 0.
                        ejecuta = "UPDATE tblConceptos SET DES_CON = '" + desConcepto + "', FOL_CON = '" + folConcepto + "', " +
                        "FOL_EXTRA = '" + extraConcepto + "', TIP_MOV = '" + tipoMov + "', AGOTADO = 0, CFD=" + Convert.ToInt32(generaCfdi) + 
                        ",AP_ABONO=" + Convert.ToInt32(abonoApartados) + ",CFDI_PAGO="+Convert.ToInt32(complementoPagos)+",CON_AJUSTE="+
                        Convert.ToInt32(ajusteCartera)+" WHERE COD_CON = '" + codigoConcepto + "'";
                        cmdComando.CommandText = ejecuta;
                        conexion.Open();
                        cmdComando.ExecuteReader();
                        conexion.Close();
                        // codigo here is the document-type parameter, not tipoMov. NVEN copies the
                        // concept's folio into FOLIO_NV of company 1, and FACT copies it into
                        // FOLIO_FACT.
                        if (codigo == "NVEN")
                        {
                            ejecuta = "UPDATE tblEmpresa SET FOLIO_NV = '" + folConcepto + "' WHERE COD_EMPRESA = 1";
                            cmdComando.CommandText = ejecuta;
                            conexion.Open();
                            cmdComando.ExecuteReader();
                            conexion.Close();
                        }
                        if (codigo == "FACT")
                        {
                            ejecuta = "UPDATE tblEmpresa SET FOLIO_FACT = '" + folConcepto + "' WHERE COD_EMPRESA = 1";
                            cmdComando.CommandText = ejecuta;
                            conexion.Open();
                            cmdComando.ExecuteReader();
                            conexion.Close();
                        }
                        MessageBox.Show("Grabado con éxito");
                    }
                }
                else
                {
                    // A new concept is inserted with AGOTADO 0 and no movement check.
                    ejecuta = "INSERT INTO tblConceptos (COD_CON, DES_CON, FOL_CON, FOL_EXTRA, TIP_MOV, AGOTADO, CFD, AP_ABONO, CFDI_PAGO, CON_AJUSTE) VALUES ('" + codigoConcepto + "', '" + desConcepto + "', '" +
                        folConcepto + "', '" + extraConcepto + "', '" + tipoMov + "', 0," + Convert.ToInt32(generaCfdi) + "," + Convert.ToInt32(abonoApartados) + 
                        "," + Convert.ToInt32(complementoPagos)+ "," + Convert.ToInt32(ajusteCartera)+")";
                    cmdComando.CommandText = ejecuta;
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    MessageBox.Show("Grabado con éxito");
                }
            }
            // Codes in tblConceptoIE, identified by codIR and linked to the concept conceptoIR.
            if (opcion == 3)
            {
                // TIPS, REDN and DTC are compared after Trim and ToUpper; this message only warns,
                // and the save continues.
                if (codIR.Trim().ToUpper() == "TIPS" || codIR.Trim().ToUpper() == "REDN" || codIR.Trim().ToUpper() == "DTC")
                {
                    MessageBox.Show("Código reservado modificarlo no altera su funcionamiento general", "Información");
                }
                if (!AC_General.ValidaTipoConcepto(codIR.Trim(), conceptoIR, 1))
                {
                    MessageBox.Show("El concepto no corresponde al tipo seleccionado", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The existence check and the insert use codIR as typed, while the updates match
                // its trimmed upper-case form.
                if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblConceptoIE WHERE COD_CIE = '" + codIR + "'", conexion) != 0)
                {
                    DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "Tablas", MessageBoxButtons.YesNo);
                    if (dres == DialogResult.No)
                    {
                        return;
                    }
                    DataTable dsConceptoIR = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CIE, COD_CON FROM tblConceptoIE WHERE COD_CIE = '" + codIR + "'", conexion);
                    // Changing the linked concept is refused when tblAuxCaja already has rows for
                    // this code.
                    if (dsConceptoIR.Rows[0]["COD_CON"].ToString() != conceptoIR)
                    {
                        DataTable dsComprobarIR = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT CON_CEP FROM tblAuxCaja WHERE CON_CEP = '" + dsConceptoIR.Rows[0]["COD_CIE"].ToString() + "'", conexion);
                        if (dsComprobarIR.Rows.Count != 0)
                        {
                            MessageBox.Show("El concepto tiene movimientos en caja", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    // For the three listed codes only the description is updated and COD_CON keeps
                    // its stored value; other codes also take the new concept.
                    if (codIR.Trim().ToUpper() == "TIPS" || codIR.Trim().ToUpper() == "REDN" || codIR.Trim().ToUpper() == "DTC")
                    {
                        ejecuta = "UPDATE tblConceptoIE SET DES_CIE = '" + desIR + "' WHERE COD_CIE = '" + codIR.Trim().ToUpper() + "'";
                        cmdComando.CommandText = ejecuta;
                        conexion.Open();
                        cmdComando.ExecuteReader();
                        conexion.Close();
                        MessageBox.Show("Grabado con éxito");
                    }
                    else
                    {
                        ejecuta = "UPDATE tblConceptoIE SET DES_CIE = '" + desIR + "', COD_CON = '" + conceptoIR + "' WHERE COD_CIE = '" + codIR.Trim().ToUpper() + "'";
                        cmdComando.CommandText = ejecuta;
                        conexion.Open();
                        cmdComando.ExecuteReader();
                        conexion.Close();
                        MessageBox.Show("Grabado con éxito");
                    }
                }
                else
                {
                    ejecuta = "INSERT INTO tblConceptoIE (COD_CIE, DES_CIE, COD_CON) VALUES ('" + codIR + "', '" + desIR + "', '" + conceptoIR + "')";
                    cmdComando.CommandText = ejecuta;
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    MessageBox.Show("Grabado con éxito");
                }
            }
            // Invoice series: the prefix checks use type 9, and the code must be unused or already
            // a FACT concept in tblConceptos.
            if (opcion == 4)
            {
                if (!AC_General.RevisaPrefijo(conexion, folSF, 9, codigoSF, true))
                {
                    return;
                }
                if (!AC_General.RevisaPrefijo(conexion, extraSF, 9, codigoSF, true))
                {
                    return;
                }
                if (!AC_General.ComparaFolios(folSF, extraSF))
                {
                    return;
                }
                DataTable dsFacturas = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CON, TIP_MOV FROM tblConceptos WHERE COD_CON = '" + codigoSF + "'", conexion);
                if (dsFacturas.Rows.Count != 0)
                {
                    // A code used by a concept of another type is refused before any prompt.
                    if (dsFacturas.Rows[0]["TIP_MOV"].ToString() != "FACT")
                    {
                        MessageBox.Show("Código ya utilizado en conceptos", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "Información", MessageBoxButtons.YesNo);
                    if (dres == DialogResult.No)
                    {
                        return;
                    }
                    // The update leaves CFD and the other flags as stored, rewrites TIP_MOV as
                    // FACT and resets AGOTADO to 0.
                    ejecuta = "UPDATE tblConceptos SET DES_CON = '" + desSF + "', TIP_MOV = 'FACT', FOL_CON = '" +
                        folSF + "', FOL_EXTRA = '" + extraSF + "', AGOTADO = 0 WHERE COD_CON = '" + codigoSF + "'";
                    cmdComando.CommandText = ejecuta;
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    MessageBox.Show("Grabado con éxito");
                }
                else
                {
                    // A new series is inserted with TIP_MOV FACT and all four flags at 0.
                    ejecuta = "INSERT INTO tblConceptos (COD_CON, DES_CON, TIP_MOV, FOL_CON, FOL_EXTRA, AGOTADO, CFD, AP_ABONO, CFDI_PAGO, CON_AJUSTE) VALUES ('" +
                        codigoSF + "', '" + desSF + "', 'FACT', '" + folSF + "', '" + extraSF + "', 0, 0, 0, 0, 0)";
                    cmdComando.CommandText = ejecuta;
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    MessageBox.Show("Grabado con éxito");
                }
            }
        }
        /// <summary>
        /// Saves a seller in tblVendedores when vendedores is true, otherwise a seller type in
        /// tblTipoVendedor. An existing seller is updated after confirmation, unless it is being
        /// moved to status 2 while it still has rows in tblRenMesas or tblVentaEnEspera. tipo,
        /// estatus, comision and codigoTV go through Convert and throw on non-numeric text.
        /// </summary>
        public static void GuardaFrmAC009Vendedores(bool vendedores, string COD_USU, string codigo, string contrasena, string nombre, string direccion, string telefono, string ruta, string tipo, string estatus, string vehiculo, string comision,
            string codigoTV, string descripcionTV, DbConnection conexion)
        {
            string ejecuta;
            DbCommand cmdComando = conexion.CreateCommand();
            if (vendedores)
            {
                // estatusAnterior becomes true when the status change has to be blocked.
                bool estatusAnterior = false;
                DataTable dsAnteriorVendedor = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_VEN, COD_STS FROM tblVendedores WHERE COD_VEN = '" + codigo + "'", conexion);
                if (dsAnteriorVendedor.Rows.Count != 0)
                {
                    // The pending-work check runs only when the new status is 2 and the stored one
                    // is not; a seller already at 2, or moving to any other status, skips it.
                    // Example: stored 1, new 2 and one row in tblVentaEnEspera means the change is
                    // blocked.
                    if (Convert.ToInt32(estatus) == 2 && Convert.ToInt32(dsAnteriorVendedor.Rows[0]["COD_STS"]) != 2)
                    {
                        DataTable dsVendedoresConfirmar = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT VENDEDOR FROM tblRenMesas WHERE VENDEDOR = '" + codigo + "'", conexion);
                        if (dsVendedoresConfirmar.Rows.Count != 0)
                        {
                            estatusAnterior = true;
                        }
                        dsVendedoresConfirmar = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT VEN_CAJ FROM tblVentaEnEspera WHERE VEN_CAJ = '" + codigo + "'", conexion);
                        if (dsVendedoresConfirmar.Rows.Count != 0)
                        {
                            estatusAnterior = true;
                        }
                    }
                    if (!estatusAnterior)
                    {
                        // Only Yes writes; No leaves the row unchanged and shows nothing.
                        DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "Catálogos", MessageBoxButtons.YesNo);
                        if (dres == DialogResult.Yes)
                        {
                            // The update rewrites every seller field, including the password and
                            // the linked COD_USU.
                            ejecuta = "UPDATE tblVendedores SET NOM_VEN = '" + nombre + "', DIR_VEN = '" + direccion + "', TEL_VEN = '" +
                            telefono + "', NUM_CAM = '" + vehiculo + "', COD_RUTA = '" + ruta + "', COD_TIP = " +
                            Convert.ToInt32(tipo) + ", COM_VEN = " + Convert.ToDouble(comision) + ", PASS_VEN = '" + contrasena + "', " +
                            "COD_STS = " + Convert.ToInt32(estatus) + ", COD_USU = '" + COD_USU + "' WHERE COD_VEN = '" + codigo + "'";
                            cmdComando.CommandText = ejecuta;
                            conexion.Open();
                            cmdComando.ExecuteReader();
                            conexion.Close();
                            MessageBox.Show("Grabado con éxito");
                        }
                    }
                    else
                    {
                        MessageBox.Show("El vendedor tiene movimientos pendientes de cerrar. No es posible cambiar estatus", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    ejecuta = "INSERT INTO tblVendedores (COD_VEN, NOM_VEN, DIR_VEN, TEL_VEN, NUM_CAM, COD_RUTA, COD_TIP, COM_VEN, PASS_VEN, COD_STS, COD_USU) VALUES ('" +
                    codigo + "', '" + nombre + "', '" + direccion + "', '" + telefono + "', '" + vehiculo + "', '" + ruta + "', " +
                    Convert.ToInt32(tipo) + ", " + Convert.ToDouble(comision) + ", '" + contrasena + "', " + Convert.ToInt32(estatus) + ", '" + COD_USU + "')";
                    cmdComando.CommandText = ejecuta;
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    MessageBox.Show("Grabado con éxito");
                }
            }
            else
            {
                // codigoTV is converted to an integer for both the lookup and the write.
                DataTable dsTipoVendedor = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP FROM tblTipoVendedor WHERE COD_TIP = " + Convert.ToInt32(codigoTV), conexion);
                if (dsTipoVendedor.Rows.Count != 0)
                {
                    DialogResult dres = MessageBox.Show("Registro ya existe... ¿Grabar cambios?", "Catálogos", MessageBoxButtons.YesNo);
                    if (dres == DialogResult.Yes)
                    {
                        ejecuta = "UPDATE tblTipoVendedor SET DES_TIP = '" + descripcionTV + "' WHERE COD_TIP = " + Convert.ToInt32(codigoTV);
                        cmdComando.CommandText = ejecuta;
                        conexion.Open();
                        cmdComando.ExecuteReader();
                        conexion.Close();
                        MessageBox.Show("Grabado con éxito");
                    }
                }
                else
                {
                    ejecuta = "INSERT INTO tblTipoVendedor (COD_TIP, DES_TIP) VALUES  (" + Convert.ToInt32(codigoTV) + ", '" + descripcionTV + "')";
                    cmdComando.CommandText = ejecuta;
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    MessageBox.Show("Grabado con éxito");
                }
            }
        }
        /// <summary>
        /// Saves a user in tblUsuarios on the given connection, after
        /// AC_General.ValidarUsuarioPassword accepts the code and the two passwords. When it
        /// refuses, this method writes and shows nothing. The two flags passed to
        /// AC_General.CopiaMenu tell it whether this was a new user, an existing user whose profile
        /// changed, or an existing user with the same profile.
        /// </summary>
        public static void GuardaFrmAC008Usuarios(string codigo, string contrasena1, string contrasena2, string nombre, string maxDes, string comision, string tipoUsuario, DbConnection conexion)
        {
            string ejecuta;
            DbCommand cmdComando;
            bool compararUsuario = false;
            bool creadousuario = false;
            if (AC_General.ValidarUsuarioPassword(codigo, contrasena1, contrasena2, conexion))
            {
                DataTable DsUsuario = AC_General.Consulta(conexion, "SELECT COD_USU, TIP_USU FROM tblUsuarios WHERE COD_USU = ?", codigo);
                if (DsUsuario.Rows.Count != 0)
                {
                    // TIP_USU is compared with tipoUsuario as text, so a stored 2 and "2" match. A
                    // mismatch sets creadousuario and asks whether to continue.
                    if (DsUsuario.Rows[0]["TIP_USU"].ToString() != tipoUsuario)
                    {
                        creadousuario = true;
                        DialogResult drest = MessageBox.Show("El perfil del usuario es distinto, sus menús serán actualizados \nde acuerdo al perfil seleccionado. ¿Deseas continuar?", "Usuario", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Answering No returns before any write and before CopiaMenu.
                        if (drest == DialogResult.No)
                        {
                            return;
                        }
                    }
                    if (creadousuario)
                    {
                        // The update passes name, both passwords and COM_USU as ? values, and
                        // concatenates the profile and the discount limit after conversion.
                        ejecuta = "UPDATE tblUsuarios SET NOM_USU = ?, PASS1_USU = ?, PASS2_USU = ?, " +
                            "COM_USU = ?, TIP_USU = " + Convert.ToInt32(tipoUsuario) + ", MAX_DES = " + Convert.ToDouble(maxDes) + " WHERE COD_USU = ?";
                        cmdComando = PS_Folios.Conexion.Comando(conexion, ejecuta, nombre, contrasena1, contrasena2, comision, codigo);
                        conexion.Open();
                        cmdComando.ExecuteReader();
                        conexion.Close();
                        MessageBox.Show("Guardado con éxito");
                    }
                    else
                    {
                        // Same profile: a plain confirmation, where No also returns before
                        // CopiaMenu.
                        DialogResult drest = MessageBox.Show("Registro ya existe... ¿Guardar cambios?", "Usuario", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drest == DialogResult.Yes)
                        {
                            ejecuta = "UPDATE tblUsuarios SET NOM_USU =?, PASS1_USU = ?, PASS2_USU = ?, " +
                          "COM_USU = ?, TIP_USU = " + Convert.ToInt32(tipoUsuario) + ", MAX_DES = " + Convert.ToDouble(maxDes) + " WHERE COD_USU = ?";
                            cmdComando = PS_Folios.Conexion.Comando(conexion, ejecuta, nombre, contrasena1, contrasena2, comision, codigo);
                            conexion.Open();
                            cmdComando.ExecuteReader();
                            conexion.Close();
                            MessageBox.Show("Guardado con éxito");
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // A new user starts with ESTATUS 0; here comision is concatenated as a double
                    // instead of passed as a parameter.
                    ejecuta = "INSERT INTO tblUsuarios (COD_USU, ESTATUS, NOM_USU, PASS1_USU, PASS2_USU, COM_USU, TIP_USU, MAX_DES) " +
                    "VALUES (?, 0, ?, ?, ?, " + Convert.ToDouble(comision) + ", " + Convert.ToInt32(tipoUsuario) + ", " + Convert.ToDouble(maxDes) + ")";
                    cmdComando = PS_Folios.Conexion.Comando(conexion, ejecuta, codigo, nombre, contrasena1, contrasena2);
                    conexion.Open();
                    cmdComando.ExecuteReader();
                    conexion.Close();
                    MessageBox.Show("Guardado con éxito");
                    compararUsuario = true;
                }
                // Reached only after a write, with (true, false) for a new user, (false, true)
                // after a profile change, and (false, false) for an unchanged profile.
                AC_General.CopiaMenu(compararUsuario, creadousuario, codigo, tipoUsuario, conexion);
            }
        }
        /// <summary>
        /// Saves a currency in tblMonedas and its denominations in tblDenominaciones from the grid.
        /// A non-zero existe updates the currency and replaces all its denominations; zero inserts
        /// the currency and then its denominations. descripcion and abreviatura are quoted text,
        /// while tipCam and codigo are concatenated as numbers.
        /// </summary>
        public static void GuardaFrmAC007Monedas(int existe, DataGridView denominaciones, int codigo, string descripcion, double tipCam, string abreviatura, DbConnection conexion)
        {
            string ejecuta;
            DbCommand cmdComando = conexion.CreateCommand();
            if (existe != 0)
            {
                ejecuta = "UPDATE tblMonedas SET DES_MON = '" + descripcion + "', TIP_CAM = " + tipCam + ", ABREVIA = '" + abreviatura + "' WHERE COD_MON = " + codigo;
                cmdComando.CommandText = ejecuta;
                conexion.Open();
                cmdComando.ExecuteReader();
                conexion.Close();
                // All denominations of the currency are deleted first, so the grid becomes the
                // complete list and values no longer in the grid disappear.
                ejecuta = "DELETE FROM tblDenominaciones WHERE COD_MON = " + codigo;
                cmdComando.CommandText = ejecuta;
                conexion.Open();
                cmdComando.ExecuteReader();
                conexion.Close();
                for (int i = 0; i < denominaciones.Rows.Count; i++)
                {
                    // Every column of every row is read, so a grid of three rows and two columns
                    // yields up to six denominations.
                    for (int j = 0; j < denominaciones.ColumnCount; j++)
                    {
                        if (Convert.ToString(denominaciones.Rows[i].Cells[j].Value) != "0" && Convert.ToString(denominaciones.Rows[i].Cells[j].Value) != "0.0000")
                        {
                            ejecuta = "INSERT INTO tblDenominaciones (COD_MON, DEN_MON) VALUES (" + codigo + ", " + Convert.ToDouble(denominaciones.Rows[i].Cells[j].Value) + ")";
                            cmdComando.CommandText = ejecuta;
                            conexion.Open();
                            cmdComando.ExecuteReader();
                            conexion.Close();
                        }
                    }
                }
            }
            else
            {
                // The insert path uses the same cell loop, with no prior delete.
                ejecuta = "INSERT INTO tblMonedas (COD_MON, DES_MON, TIP_CAM, ABREVIA) VALUES (" + codigo + ", '" + descripcion + "', " + tipCam + ", '" + abreviatura + "')";
                cmdComando.CommandText = ejecuta;
                conexion.Open();
                cmdComando.ExecuteReader();
                conexion.Close();
                for (int i = 0; i < denominaciones.Rows.Count; i++)
                {
                    for (int j = 0; j < denominaciones.ColumnCount; j++)
                    {
                        if (Convert.ToString(denominaciones.Rows[i].Cells[j].Value) != "0" && Convert.ToString(denominaciones.Rows[i].Cells[j].Value) != "0.0000")
                        {
                            ejecuta = "INSERT INTO tblDenominaciones (COD_MON, DEN_MON) VALUES (" + codigo + ", " + Convert.ToDouble(denominaciones.Rows[i].Cells[j].Value) + ")";
                            cmdComando.CommandText = ejecuta;
                            conexion.Open();
                            cmdComando.ExecuteReader();
                            conexion.Close();
                        }
                    }
                }
            }
            // Shown once, after either path.
            MessageBox.Show("Grabado con éxito");
        }
    }
}
