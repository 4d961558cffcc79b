/*
 * Deletes or deactivates catalog records in the administration database and in branch databases,
 * with one public method per catalog. Each method asks the user through message boxes and runs
 * count or select queries through the shared helper methods to refuse records still referenced
 * elsewhere. It then runs DELETE or UPDATE statements built by concatenation, with text values
 * passed through EscapaTexto. Every statement opens its connection, executes and closes it again,
 * so connections must be closed when handed in. BorraUsuario, EliminaPerfil and EliminaDependencia
 * share AC_General.conexionGlobal, while the catalog methods use the connection they receive.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Static helpers only; the class keeps no state of its own, so the only shared state is
    /// AC_General.conexionGlobal and the connections callers pass in.
    /// </summary>
    class AC_Borrar
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal:
        /// O'Neil becomes O''Neil, which the database reads back as O'Neil. A null input returns
        /// null, which the string concatenations below then treat as empty text.
        /// </summary>
        private static string EscapaTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Removes a user from the administration tables and, when the stored profile is "0", also
        /// from every dependency's ODBC databases. Any nonzero existencia lets the work proceed,
        /// while zero does nothing. pregunta chooses between a Yes/No confirmation and going ahead
        /// as if Yes had been chosen.
        /// </summary>
        public static void BorraUsuario(string usuario, int existencia, bool pregunta)
        {
            if (existencia != 0)
            {
                //Preguntar si se borra el usuario
                DialogResult pregunto = DialogResult.No;
                if (pregunta)
                {
                    pregunto = MessageBox.Show("¿Deseas eliminar al usuario?", "AC",
                        MessageBoxButtons.YesNo);
                }
                else
                {
                    pregunto = DialogResult.Yes;
                }
                if (pregunto == DialogResult.Yes)
                {
                    // The profile is read before the user row is deleted, because once the DELETE
                    // below has run the row this lookup reads is gone.
                    String atrapaPerfil = EvsaNor.ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Perfil_Usuario FROM tblAC_Usuarios WHERE Id_Usuario = '" + EscapaTexto(usuario) + "'",AC_General.conexionGlobal);

                    //Se borra al usuario de la tabla de usuarios de la BD de AC
                    String sqlBorraUsuarioAC;
                    // One command object serves both administration statements; only its
                    // CommandText changes between them.
                    DbCommand comando = AC_General.conexionGlobal.CreateCommand();
                    sqlBorraUsuarioAC = "DELETE FROM tblac_usuarios WHERE Id_Usuario ='" + EscapaTexto(usuario) + "'";
                    comando.CommandText = sqlBorraUsuarioAC;
                    // The shared connection is opened for this single statement and closed right
                    // after, so it has to be closed when the method starts.
                    AC_General.conexionGlobal.Open();
                    comando.ExecuteReader();
                    AC_General.conexionGlobal.Close();

                    //Se borra el menú del usuario
                    sqlBorraUsuarioAC = "DELETE FROM tblAC_Menus WHERE Id_Usuario ='" + EscapaTexto(usuario) + "'";
                    comando.CommandText = sqlBorraUsuarioAC;
                    AC_General.conexionGlobal.Open();
                    comando.ExecuteReader();
                    AC_General.conexionGlobal.Close();

                    // The comparison is on text: only the exact string "0" from the lookup leads
                    // to the per-dependency deletion, and any other value stops after the two
                    // administration tables.
                    if (atrapaPerfil == "0")
                    {
                        //Se borra al usuario de la tabla de usuarios de las dependencias y sus menús
                        DataTable dtDependencias;
                        // Each dependency row names two ODBC data sources: Conexion for the branch
                        // user and menu tables, and Conexion_DP for tblDP_Usuarios. An empty table
                        // means no branch is touched.
                        dtDependencias = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Conexion, Conexion_DP FROM tblAC_Dependencias",AC_General.conexionGlobal);
                        for (int j = 0; j < dtDependencias.Rows.Count; j++)
                        {
                            // The stored name becomes a DSN connection string, so a row holding
                            // SUC01 gives "DSN=SUC01".
                            string cadenaConexion = "DSN=" + dtDependencias.Rows[j]["Conexion"].ToString();

                            DbConnection conexion = null;
                            DbProviderFactory proveedor = null;
                            // A fresh ODBC connection is built for each dependency and stays
                            // closed until each statement opens it.
                            proveedor = DbProviderFactories.GetFactory("System.Data.Odbc");
                            conexion = proveedor.CreateConnection();
                            conexion.ConnectionString = cadenaConexion;

                            sqlBorraUsuarioAC = "DELETE FROM tblUsuarios WHERE COD_USU = '" + EscapaTexto(usuario) + "'";
                            comando = conexion.CreateCommand();
                            comando.CommandText = sqlBorraUsuarioAC;
                            conexion.Open();
                            comando.ExecuteReader();
                            conexion.Close();

                            DataTable dtEliminaMenu;
                            // Reads the distinct module codes in this branch's menu template for
                            // COD_Perfil 0; each code picks the menu table from which the user's
                            // rows are removed in the loop below.
                            dtEliminaMenu = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT MODULO_EDICION FROM tblPlantillaMenus WHERE COD_Perfil = 0", conexion);

                            string tablaMenu = "";
                            for (int i = 0; i < dtEliminaMenu.Rows.Count; i++)
                            {
                                String nomMenu = dtEliminaMenu.Rows[i]["MODULO_EDICION"].ToString();
                                // Maps a module code to its menu table, so "30" gives tblMenusGT,
                                // and the DELETE after the switch runs once per module code listed
                                // in the template.
                                switch (nomMenu)
                                {
                                    case "10":// Punto de Venta
                                        tablaMenu = "tblMenusPV";
                                        break;
                                    case "11":// Facturacion enfuncion de
                                        tablaMenu = "tblMenusFF";
                                        break;
                                    case "20":// Cuentas por pagar
                                        tablaMenu = "tblMenusCP";
                                        break;
                                    case "30":// Almacen
                                        tablaMenu = "tblMenusGT";
                                        break;
                                    case "40":// Ventas en pedidos
                                        tablaMenu = "tblMenusVR";
                                        break;
                                    case "50":// Edicion rapida
                                        tablaMenu = "tblMenusED";
                                        break;
                                    case "60":// Administrador Conta
                                        tablaMenu = "tblMenusCA";
                                        break;
                                }
                                // A table name cannot be passed as a quoted value, so it is
                                // concatenated into the statement directly; only the user code
                                // goes through EscapaTexto.
                                sqlBorraUsuarioAC = "DELETE FROM " + tablaMenu + " WHERE COD_USUARIO = '" + EscapaTexto(usuario) + "'";
                                comando = conexion.CreateCommand();
                                comando.CommandText = sqlBorraUsuarioAC;
                                conexion.Open();
                                comando.ExecuteReader();
                                conexion.Close();
                            }

                            // The same dependency row's Conexion_DP column supplies the second
                            // data source, reusing cadenaConexion.
                            cadenaConexion = "DSN=" + dtDependencias.Rows[j]["Conexion_DP"].ToString();

                            DbConnection conexionDP = null;
                            DbProviderFactory proveedorDP = null;
                            proveedorDP = DbProviderFactories.GetFactory("System.Data.Odbc");
                            conexionDP = proveedorDP.CreateConnection();
                            conexionDP.ConnectionString = cadenaConexion;

                            // Runs last for each dependency, after the branch user and menu rows;
                            // the outer loop then moves on to the next dependency.
                            sqlBorraUsuarioAC = "DELETE FROM tblDP_Usuarios WHERE Id_Usuario = '" + EscapaTexto(usuario) + "'";
                            comando = conexionDP.CreateCommand();
                            comando.CommandText = sqlBorraUsuarioAC;
                            conexionDP.Open();
                            comando.ExecuteReader();
                            conexionDP.Close();
                        }
                    }
                }
                if (!pregunta)
                {
                    MessageBox.Show("Falla en la conexión. Inténtalo de nuevo.", "AC", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Removes every node from the tree, leaving the TreeView control itself in place to be
        /// filled again.
        /// </summary>
        public static void BorraTreeView(TreeView treeView)
        {
            treeView.Nodes.Clear();
        }
        
        /// <summary>
        /// Deletes a profile and then its menu template from the administration database, but only
        /// when no user holds the profile, with no confirmation prompt. codigoPerfil is
        /// concatenated as a number, so 7 gives "WHERE Id_Perfil = 7".
        /// </summary>
        public static void EliminaPerfil(int opcion, int codigoPerfil)
        {
            DbCommand comando = AC_General.conexionGlobal.CreateCommand();
            String sqlBorra;

            int cuantosUsuarios = AC_Consultas.ConsultaUsuariosConPerfilAEliminar(codigoPerfil);
            // Any nonzero count shows the message in the else branch and leaves both tables
            // unchanged.
            if (cuantosUsuarios == 0)
            {
                //Eliminar de tblperfiles
                sqlBorra = "DELETE FROM tblAC_Perfiles WHERE Id_Perfil = " + codigoPerfil;

                comando.CommandText = sqlBorra;

                AC_General.conexionGlobal.Open();
                comando.ExecuteReader();
                AC_General.conexionGlobal.Close();

                //Eliminar de menú de perfiles
                sqlBorra = "DELETE FROM tblAC_PlantillaMenus WHERE Id_Perfil = " + codigoPerfil;
                comando.CommandText = sqlBorra;
                AC_General.conexionGlobal.Open();
                comando.ExecuteReader();
                AC_General.conexionGlobal.Close();
            }
            else
            {
                MessageBox.Show("Existen usuarios con este perfil. No es posible eliminar.");
            }
        }
        /// <summary>
        /// After a Yes answer, deletes the single dependency row for the branch id from the
        /// administration database; no other table is changed here.
        /// </summary>
        public static void EliminaDependencia(String idSucursal)
        {            
            String sqlBorra;
            DbCommand comando = AC_General.conexionGlobal.CreateCommand();

            DialogResult eliminar = MessageBox.Show("¿Deseas eliminar esta sucursal?", "AC", MessageBoxButtons.YesNo);
            if (eliminar == DialogResult.Yes)
            {
                //Eliminar de tblAC_dependencias
                sqlBorra = "DELETE FROM tblac_dependencias WHERE Id_Sucursal = '" + EscapaTexto(idSucursal) + "'";

                comando.CommandText = sqlBorra;

                AC_General.conexionGlobal.Open();
                comando.ExecuteReader();
                AC_General.conexionGlobal.Close();
            }           
        }
        /// <summary>
        /// Asks first, then refuses to delete a client that has any charge/payment header or any
        /// sales row. Otherwise it removes the client's catalog row and its points rows through the
        /// given connection, which must be closed on entry.
        /// </summary>
        public static void EliminaClientes(String codigo, DbConnection conexion)
        {
            String sqlBorra;

            int usoCodigo;
            DbCommand comando = conexion.CreateCommand();
           
            DialogResult eliminar = MessageBox.Show("¿Deseas eliminar este cliente?", "AC",
                                           MessageBoxButtons.YesNo);

            if (eliminar == DialogResult.Yes)
            {
                usoCodigo =
                    EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblEncCargosAbonos WHERE COD_CLI = '" +
                                                                                            EscapaTexto(codigo) + "'",conexion);
                // The && short-circuits, so tblGralVentas is counted only when no rows were found
                // in tblEncCargosAbonos; a count above zero in either table shows the movements
                // message.
                if (usoCodigo == 0 &&
                    EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblGralVentas WHERE COD_CLI = '" + EscapaTexto(codigo) + "'",conexion) == 0)
                {
                    // The catalog row is deleted before the points rows; both statements reuse the
                    // same command with only its text changed.
                    sqlBorra = "DELETE FROM tblCatClientes WHERE COD_CLI = '" + EscapaTexto(codigo) + "'";

                    comando.CommandText = sqlBorra;

                    conexion.Open();
                    comando.ExecuteReader();
                    conexion.Close();

                    sqlBorra = "DELETE FROM tblPuntosXCliente WHERE COD_CLI = '" + EscapaTexto(codigo) + "'";

                    comando.CommandText = sqlBorra;

                    conexion.Open();
                    comando.ExecuteReader();
                    conexion.Close();
                }
                else
                {
                    MessageBox.Show("El cliente tiene movimientos registrados.");
                }
            }
        }
        /// <summary>
        /// Refuses to delete a tax used by any article in either COD_IMP or IMP2_ART; both the
        /// usage check and the delete run only after the user confirms.
        /// </summary>
        public static void EliminaImpuestos(String codigo, DbConnection conexion)
        {
            
            String sqlBorra;            
            String solicitaCodigo;       
            
            DbCommand comando = conexion.CreateCommand();

            DialogResult eliminar = MessageBox.Show("¿Deseas eliminar este impuesto?", "AC",
                                        MessageBoxButtons.YesNo);

            if (eliminar == DialogResult.Yes)
            {
                solicitaCodigo = "SELECT COUNT(*) FROM tblCatArticulos WHERE COD_IMP = '" + EscapaTexto(codigo) +
                                    "' OR IMP2_ART = '" + EscapaTexto(codigo) + "'";

                int usoCodigo = EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones(solicitaCodigo,conexion);
                if (usoCodigo == 0)
                {
                    // Here codigo is parsed as an integer, so "5" gives "WHERE COD_IMP = 5"; text
                    // that is not a whole number throws FormatException at this point, after the
                    // usage check has already passed.
                    sqlBorra = "DELETE FROM tblImpuestos WHERE COD_IMP = " + Convert.ToInt32(codigo);
                    comando.CommandText = sqlBorra;
                    conexion.Open();
                    comando.ExecuteReader();
                    conexion.Close();
                }
                else
                {
                    MessageBox.Show("No es posible eliminar.");
                }
            }
        }
        /// <summary>
        /// Deletes a warehouse only when it has no rows in tblGralAlmacen and its type is held by
        /// exactly one warehouse in tblCatAlmacenes; the confirmation comes last, just before the
        /// delete.
        /// </summary>
        public static void EliminaAlmacenes(String codigo, String tipo, DbConnection conexion)
        {            
            String sqlBorra;            
            
            DbCommand comando = conexion.CreateCommand();

            int usoCodigo = EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblGralAlmacen WHERE  COD_ALM = '" + EscapaTexto(codigo) + "'",conexion);
            if (usoCodigo == 0)
            {
                // tipo is parsed as an integer for a numeric comparison, so non-numeric text
                // throws FormatException.
                int usaRegistro = EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblCatAlmacenes WHERE COD_TIP = " + Convert.ToInt32(tipo),conexion);
                // Only a count of exactly 1 reaches the prompt; a count of 0, or of 2 and more,
                // ends the method with no message and no change. For example, two warehouses of
                // type 3 both stay in place.
                if (usaRegistro == 1)
                {
                    DialogResult cancelar = MessageBox.Show("¿Deseas eliminar este almacén?", "AC",
                                            MessageBoxButtons.YesNo);
                    if (cancelar == DialogResult.Yes)
                    {
                        sqlBorra = "DELETE FROM tblCatAlmacenes WHERE COD_ALM = '" + EscapaTexto(codigo) + "'";
                        comando.CommandText = sqlBorra;
                        conexion.Open();
                        comando.ExecuteReader();
                        conexion.Close();
                    }
                }
            }
            else
            {
                MessageBox.Show("El almacén tiene movimientos registrados.");
            }
        }      
        /// <summary>
        /// Deletes a currency and then its denominations, with no confirmation prompt; currency
        /// code 1 is refused with a message. codigo is converted before any check, so "2" removes
        /// rows where COD_MON = 2, and non-numeric text throws FormatException.
        /// </summary>
        public static void EliminaMonedas(String codigo, DbConnection conexion)
        {
            
            String sqlBorra;
           
            DbCommand comando = conexion.CreateCommand();
            if (Convert.ToInt32(codigo) != 1)
            {
                sqlBorra = "DELETE FROM tblMonedas WHERE COD_MON = " + Convert.ToInt32(codigo);
                comando.CommandText = sqlBorra;
                conexion.Open();
                comando.ExecuteReader();
                conexion.Close();

                sqlBorra = "DELETE FROM tblDenominaciones WHERE COD_MON = " +
                            Convert.ToInt32(codigo);
                comando.CommandText = sqlBorra;
                conexion.Open();
                comando.ExecuteReader();
                conexion.Close();
            }
            else
            {
                MessageBox.Show("No es posible eliminar.");
            }
        }
        /// <summary>
        /// When vendedores is true this deletes a seller, otherwise the seller type codigoTV; tipo is
        /// not read.
        /// </summary>
        public static void EliminaVendedores(bool vendedores, String codigo, String tipo, String codigoTV, DbConnection conexion)
         {
            String sqlBorra;
            
            DbCommand comando = conexion.CreateCommand();
            
            bool tieneMovto = false;

            if (vendedores)
            {
                // The code is trimmed before the case-sensitive comparison, so " PISO " is refused
                // as well.
                if (codigo.Trim() == "PISO")
                {
                    MessageBox.Show("Registro reservado. No es posible eliminar.", "Información",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DataTable ven;
                String sqlSelect = "SELECT COD_VEN FROM tblVendedores WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                ven = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable(sqlSelect, conexion);
                // A seller code not found in tblVendedores ends the method silently.
                if (ven.Rows.Count != 0)
                {
                    //Ver si el vendedor esta asigndo a alguna mesa
                    DataTable mesa;
                    String sqlSelectM = "SELECT VENDEDOR FROM tblRenMesas WHERE VENDEDOR = '" + EscapaTexto(codigo) + "'";
                    mesa = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable(sqlSelectM, conexion);
                    // A table assignment or a pending sale is each enough on its own to block the
                    // deletion; both queries always run.
                    if (mesa.Rows.Count != 0)
                    {
                        tieneMovto = true;
                    }

                    //Ver si el vendedor tiene movimientos pendientes de cerrar
                    DataTable venta;
                    String sqlSelectV = "SELECT VEN_CAJ FROM tblVentaEnEspera WHERE VEN_CAJ = '" + EscapaTexto(codigo) + "'";
                    venta = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable(sqlSelectV, conexion);
                    if (venta.Rows.Count != 0)
                    {
                        tieneMovto = true;
                    }

                    if (tieneMovto == false)
                    {
                        //Ver si tiene registros en ventas
                        DataTable registroMovtos;
                        // sqlSelect is reused for the sales-line query. Its row count picks which
                        // of the two blocks below runs, and since nothing changes that count in
                        // between, only one of them runs.
                        sqlSelect = "SELECT COD_VEN FROM tblRenVentas WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                        registroMovtos = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable(sqlSelect, conexion);
                        // A seller with no sales lines is deleted after one confirmation; with
                        // sales lines the user chooses how they are handled.
                        if (registroMovtos.Rows.Count == 0)
                        {
                            DialogResult borrarVendedor = MessageBox.Show("¿Deseas borrar registro?", 
                                "Catálogos", MessageBoxButtons.YesNo);
                            if (borrarVendedor == DialogResult.Yes)
                            {
                                // Orders are moved to the code 'BORR' before the seller row is
                                // deleted, so no order keeps the deleted seller's code.
                                sqlBorra = "UPDATE tblEncPedidos SET COD_VEN = 'BORR' WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                                comando.CommandText = sqlBorra;
                                conexion.Open();
                                comando.ExecuteReader();
                                conexion.Close();

                                sqlBorra = "DELETE FROM tblVendedores WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                                comando.CommandText = sqlBorra;
                                conexion.Open();
                                comando.ExecuteReader();
                                conexion.Close();
                            }
                        }
                        if (registroMovtos.Rows.Count != 0)
                        {
                            //Preguntar si es reasignar o eliminar definitivamente
                            DialogResult eliminarDefinitivo = MessageBox.Show("¿Deseas borrar registro?", 
                                "Catálogos", MessageBoxButtons.YesNo);
                            // Yes here moves only the order headers to 'BORR' and deletes the
                            // seller, so tblRenVentas keeps the old code; No leads to a second
                            // prompt whose Yes also moves the sales lines.
                            if (eliminarDefinitivo == DialogResult.Yes)
                            {
                                sqlBorra = "UPDATE tblEncPedidos SET COD_VEN = 'BORR' WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                                comando.CommandText = sqlBorra;
                                conexion.Open();
                                comando.ExecuteReader();
                                conexion.Close();

                                sqlBorra = "DELETE FROM tblVendedores WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                                comando.CommandText = sqlBorra;
                                conexion.Open();
                                comando.ExecuteReader();
                                conexion.Close();
                            }
                            else
                            //Reasingar
                            {
                                eliminarDefinitivo = MessageBox.Show("Si elimina al vendedor, se asignará un código genérico a sus movimientos, ¿Deseas eliminarlo?", "Catálogos",
                                            MessageBoxButtons.YesNo);
                                if (eliminarDefinitivo == DialogResult.Yes)
                                {
                                    // Sales lines, then order headers, then the seller row are
                                    // changed in this order, each statement opening and closing
                                    // the connection on its own.
                                    sqlBorra = "UPDATE tblRenVentas SET COD_VEN = 'BORR' WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                                    comando.CommandText = sqlBorra;
                                    conexion.Open();
                                    comando.ExecuteReader();
                                    conexion.Close();

                                    sqlBorra = "UPDATE tblEncPedidos SET COD_VEN = 'BORR' WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                                    comando.CommandText = sqlBorra;
                                    conexion.Open();
                                    comando.ExecuteReader();
                                    conexion.Close();

                                    sqlBorra = "DELETE FROM tblVendedores WHERE COD_VEN = '" + EscapaTexto(codigo) + "'";
                                    comando.CommandText = sqlBorra;
                                    conexion.Open();
                                    comando.ExecuteReader();
                                    conexion.Close();
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("El vendedor tiene movimientos pendientes de cerrar. No es posible eliminar.", 
                            "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            else
            {
                DataTable dtTipVen;
                // Type deletion: codigoTV is parsed as an integer, and the type is refused while
                // any seller still carries it.
                string consulta = "SELECT COD_TIP FROM tblVendedores WHERE COD_TIP = " + Convert.ToInt32(codigoTV);
                dtTipVen = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable(consulta, conexion);
                if (dtTipVen.Rows.Count != 0)
                {
                    MessageBox.Show("Tipo asignado a uno o más vendedores.", "Información",
                        MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    // The type is deleted only when it exists in tblTipoVendedor and the user
                    // confirms; a type that is not found ends the method quietly.
                    dtTipVen = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_TIP FROM tblTipoVendedor WHERE COD_TIP = " +
                                    Convert.ToInt32(codigoTV), conexion);
                    if (dtTipVen.Rows.Count != 0)
                    {
                        DialogResult respuesta = MessageBox.Show("¿Deseas borrar registro?", "Catálogos",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (respuesta == DialogResult.Yes)
                        {
                            sqlBorra = "DELETE FROM tblTipoVendedor WHERE COD_TIP = " + Convert.ToInt32(codigoTV);
                            comando.CommandText = sqlBorra;
                            conexion.Open();
                            comando.ExecuteReader();
                            conexion.Close();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// pestana picks the target. 2 removes a tblConceptos row named by codConcepto, 3 a
        /// tblConceptoIE row named by codIR, and 4 a series named by codSF, which is a tblConceptos
        /// row with TIP_MOV 'FACT'. Any other value changes nothing.
        /// </summary>
        public static void EliminaFolios(int pestana, String codFolio, String codConcepto, String codIR,
            String codSF, DbConnection conexion)
        {            
            String sqlBorra;
           
            DbCommand comando = conexion.CreateCommand();
           
            if (pestana == 2)
            {
                // An empty concept code returns before any query runs.
                if (codConcepto.Length == 0)
                {
                    return;
                }
                // A true result from AC_General.ExisteConcepto blocks the delete with a message
                // before the concept is even looked up.
                bool valoresFijos = AC_General.ExisteConcepto(codConcepto);
                if (valoresFijos)
                {
                    MessageBox.Show("No es posible eliminar.", "Información",
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DataTable dtConM = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CON FROM tblConceptos WHERE COD_CON = '" + EscapaTexto(codConcepto) + "'",conexion);
                if (dtConM.Rows.Count != 0)
                {
                    DialogResult respuesta = MessageBox.Show("¿Deseas borrar registro?", "Tablas",
                        MessageBoxButtons.YesNo);
                    if (respuesta == DialogResult.Yes)
                    {
                        sqlBorra = "DELETE FROM tblConceptos WHERE COD_CON = '" + EscapaTexto(codConcepto) + "'";
                        comando.CommandText = sqlBorra;
                        conexion.Open();
                        comando.ExecuteReader();
                        conexion.Close();
                    }
                }
            }
            if (pestana == 3)
            {
                // valoresFijos starts true, and three checks can clear it: an empty code, any
                // tblAuxCaja row using the code, or one of the listed codes. The delete runs only
                // if none of them cleared it.
                bool valoresFijos = true;
                if (codIR.Length == 0)
                {
                    valoresFijos = false;
                }
                if (EvsaNor.ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COUNT(*) FROM tblAuxCaja WHERE CON_CEP = '" + EscapaTexto(codIR) + "'", conexion) != 0)
                {
                    MessageBox.Show("No es posible eliminar.", "Información",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    valoresFijos = false;
                }
                // Codes in this fixed list are refused whether or not any tblAuxCaja row uses
                // them.
                if (codIR == "IEFE" || codIR == "REFE" || codIR == "TIPS" || codIR == "REDN" || codIR == "DCLI" || codIR == "DTC")
                {
                    MessageBox.Show("No es posible eliminar.", "Información",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    valoresFijos = false;
                }
                if (valoresFijos)
                {
                    DataTable dtConIE = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CIE FROM tblConceptoIE WHERE COD_CIE = '" + EscapaTexto(codIR) + "'",conexion);
                    if (dtConIE.Rows.Count != 0)
                    {
                        DialogResult respuesta = MessageBox.Show("¿Deseas borrar registro?", "Tablas",
                            MessageBoxButtons.YesNo);
                        if (respuesta == DialogResult.Yes)
                        {
                            sqlBorra = "DELETE FROM tblConceptoIE WHERE COD_CIE = '" + EscapaTexto(codIR) + "'";
                            comando.CommandText = sqlBorra;
                            conexion.Open();
                            comando.ExecuteReader();
                            conexion.Close();
                        }
                    }
                }
            }
            if (pestana == 4)
            {
                // An empty series code returns at once.
                if (codSF == "")
                {
                    return;
                }
                // A series that any cash register row still references in FOL_FACT is refused
                // before the list of series is read.
                DataTable dtCaj = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT FOL_FACT FROM tblCajas WHERE FOL_FACT = '" + EscapaTexto(codSF) + "'",conexion);
                if (dtCaj.Rows.Count != 0)
                {
                    MessageBox.Show("No es posible eliminar. Una o más cajas están utilizando la serie.", "Información",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DataTable dtCon = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CON, TIP_MOV FROM tblConceptos WHERE TIP_MOV = 'FACT'",conexion);
                if (dtCon.Rows.Count != 0)
                {
                    // At least one FACT row must remain. With exactly one row the delete is
                    // refused whatever codSF is, and with two or more the loop looks for codSF.
                    // With A, B and C, codSF "B" is asked about and deleted, while "D" matches
                    // nothing and the method ends with no message.
                    if (dtCon.Rows.Count > 1)
                    {
                        for (int i = 0; i < dtCon.Rows.Count; i++)
                        {
                            if (dtCon.Rows[i]["COD_CON"].ToString() == codSF)
                            {
                                DialogResult respuesta = MessageBox.Show("¿Deseas borrar registro?", "Tablas",
                                    MessageBoxButtons.YesNo);
                                if (respuesta == DialogResult.No)
                                {
                                    // No ends the method; Yes deletes and then returns, so the
                                    // loop never goes on after the match.
                                    return;
                                }
                                sqlBorra = "DELETE FROM tblConceptos WHERE COD_CON = '" + EscapaTexto(codSF) + "'";
                                comando.CommandText = sqlBorra;
                                conexion.Open();
                                comando.ExecuteReader();
                                conexion.Close();
                                return;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("No es posible eliminar todas las series.", "Información",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is deleted: the user's tblUsuarios row is marked with ESTATUS 9, and a user
        /// already at 9 gets the cancelled message instead of a prompt. An unknown code ends
        /// silently.
        /// </summary>
        public static void EliminaUsuarios(String codigo, DbConnection conexion)
        {
            String sqlBorra;
            
            DbCommand comando = conexion.CreateCommand();

            DataTable dtUsr = EvsaNor.ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_USU, ESTATUS FROM tblUsuarios WHERE COD_USU = '" + EscapaTexto(codigo) + "'", conexion);
            if (dtUsr.Rows.Count != 0)
            {
                // Only the first returned row is checked, and a NULL ESTATUS would make
                // Convert.ToInt32 throw InvalidCastException.
                if (Convert.ToInt32(dtUsr.Rows[0]["ESTATUS"]) == 9)
                {
                    MessageBox.Show("Usuario cancelado.", "Información",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DialogResult pregunta = MessageBox.Show("¿Deseas cancelar al usuario?", "Usuario",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (pregunta == DialogResult.Yes)
                {
                    sqlBorra = "UPDATE tblUsuarios SET ESTATUS = 9 WHERE COD_USU = '" + EscapaTexto(codigo) + "'";
                    comando.CommandText = sqlBorra;
                    conexion.Open();
                    comando.ExecuteReader();
                    conexion.Close();
                }
            }
        }
    }
}
