/*
 * Builds either a purchase order or a warehouse transfer from the stock levels of chosen articles,
 * reading and writing the main database through AC_General.conexionPV and a dependency database
 * through the connection passed to the constructor. Two pairs of radio buttons pick the origin
 * side (Administrador or Dependencia) and the operation (purchase order or transfer); their click
 * handlers call one of four setup methods that reload the warehouse combos and the grouping tree.
 * btnProcesar_Click picks connections and warehouse codes and collects article codes. It maps them
 * to a unit with TablaUndEqui and computes quantities with DatosTablaOC or DatosTablaTRRC. It then
 * shows the result in modal dialogs and, when the static continuar flags come back true, writes it
 * with GeneraOC or GeneraTR. The static fields Dependencia, IdSucursalDep, TipoAlm, UsuarioUser
 * and IdUsuario are read by the setup and save methods, so they should hold values before the form
 * loads.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using PS_Folios;
using EvsaNor;
using PS_BaseDatos;
using PS_Mensajes;
using PS_FuncionesVB;

namespace BribeVio
{
    public class FrmAC036OCyTraspasos : Form
    {
        /// <summary>
        /// Se declaran las tablas que se usaran en la clase
        /// </summary>
        DataTable ArticulosDes;
        /// <summary>
        /// Warehouse rows whose order matches the items of cmbAlmacen in the load, Limpiar and
        /// Dependencia paths, so cmbAlmacen.SelectedIndex is used directly as a row index into it.
        /// </summary>
        DataTable Almacen;
        DataTable AlmacenDependencia;
        /// <summary>
        /// In Administrador modes this is the result of JuntaTablas, which appends the dependency
        /// rows to Almacen itself and returns it, so AlmacenAuxiliar and Almacen end up as the same
        /// table object with main-branch rows first.
        /// </summary>
        DataTable AlmacenAuxiliar;
        /// <summary>
        /// Candidate destination warehouses; its row order matches cmbDestinoAlmacen, whose
        /// SelectedIndex btnProcesar_Click uses to read COD_ALM.
        /// </summary>
        DataTable AlmacenDestino;
        DataTable Dependencias;
        /// <summary>
        /// Filled only when chkBase is unchecked; TablaUndEqui reads the row at
        /// cmbUnidad.SelectedIndex, so it must be loaded whenever the base unit is not used.
        /// </summary>
        DataTable Unidades;
        /// <summary>
        /// Article codes to evaluate; btnProcesar_Click fills it by range, by grouping or by whole
        /// warehouse, and for transfers later replaces it with the codes also found in
        /// ArticulosDepedencia.
        /// </summary>
        DataTable ArticulosOrigen;
        /// <summary>
        /// Article codes present in the comparison warehouse; only the transfer path reads it, as
        /// the second table for JuntaTablasArticulos and the dependency list shown by
        /// FrmAC038TablasDesiguales.
        /// </summary>
        DataTable ArticulosDepedencia;
        DataTable ArticulosProceso;
        /// <summary>
        /// Output of TablaUndEqui: each article code with the unit code and equivalence used for
        /// every later quantity.
        /// </summary>
        DataTable ArticulosProcesados;
        /// <summary>
        /// Intermediate list of warehouse articles that is narrowed to the checked groupings by
        /// JuntaTablasArticulos1 before becoming ArticulosOrigen.
        /// </summary>
        DataTable ArticulosAlmancen;
        /// <summary>
        /// Se declara la conexion a utilizar
        /// </summary>
        DbConnection ConexionDependencia;
        /// <summary>
        /// Set at the start of every btnProcesar_Click: the main connection for Administrador, the
        /// dependency connection otherwise; the origin side of every read and write.
        /// </summary>
        DbConnection ConexionProcesar;
        /// <summary>
        /// Second side of an operation: a new ODBC connection for Dependencia transfers, the main
        /// connection for Dependencia purchase orders and the dependency connection for
        /// Administrador.
        /// </summary>
        DbConnection ConexionProcesarDestino;
        /// <summary>
        /// Declaraciones de variables a utilizar
        /// </summary>
        string CodigoSucursal;
        /// <summary>
        /// Origin and destination branch codes; btnProcesar_Click sets them for transfers and
        /// GeneraTR writes them as SUC_ORI of the exit header and SUC_REF of the entry rows.
        /// </summary>
        string COD_SUCUOrigen;
        string COD_SUCUDestio;
        /// <summary>
        /// Text put into cmbDependencia by the setup methods after they fill it from
        /// AC_General.TablaDependenciaOCyTC.
        /// </summary>
        public static string Dependencia;
        /// <summary>
        /// COD_SUCU of the dependency branch; it filters dependency warehouses in Administrador
        /// modes, is the origin branch of Dependencia transfers and the COD_SUCU of Dependencia
        /// purchase orders.
        /// </summary>
        public static string IdSucursalDep;
        /// <summary>
        /// Compared as text with COD_TIP of the selected origin warehouse in
        /// AdministradoryOrdendeCompra to decide whether to preload dependency and destination.
        /// </summary>
        public static string TipoAlm;
        /// <summary>
        /// User code that ValidaUsuario returns when the target database has any user whose TIP_USU
        /// equals IdUsuario.
        /// </summary>
        public static string UsuarioUser;
        public static string UsuarioPassword;
        /// <summary>
        /// Parsed with Convert.ToInt16 in ValidaUsuario, so it must hold a number.
        /// </summary>
        public static string IdUsuario;
        /// <summary>
        /// COD_TIP of the selected origin warehouse; destination warehouses are filtered to this
        /// same type.
        /// </summary>
        int TipoAlmacen;
        int ArticulosDesiguales;
        int contador;
        /// <summary>
        /// Stays false until AdministradoryOrdendeCompra or DependenciayOC runs; while false the
        /// cmbAlmacen selection handler does nothing, and nothing in this class sets it back to
        /// false.
        /// </summary>
        bool entrada;
        /// <summary>
        /// Rows with computed quantities; shown in FrmAC037Tablas and then passed to GeneraOC or
        /// GeneraTR.
        /// </summary>
        DataTable ArticulosDatos;
        DataTable tablaArticulos;
        /// <summary>
        /// One row per checked child node of the tree, holding the parent node Name as COD_GPO and
        /// the child node Name as COD_AGR.
        /// </summary>
        DataTable tablaArticulos2;
        /// <summary>
        /// Articles belonging to the checked groupings; it remains null when no child node is
        /// checked, and btnProcesar_Click branches on that null.
        /// </summary>
        DataTable AgrupacionesArticulos;
        bool iguales = false;
        bool proveedor = false;
        //variable que guarda la respuesta del DataGrid Compra
        public static bool continuar = false;
        //variable que guarda la respuesta del DataGrid de Tablas Diferentes
        public static bool continuar1 = false;
        /// <summary>
        /// Constructor que obtiene la ConneccionDependencia
        /// </summary>
        /// <param name="conexion"></param>
        public FrmAC036OCyTraspasos(DbConnection conexion)
        {
            InitializeComponent();
            ConexionDependencia = conexion;
            // With KeyPreview on, the form receives key presses before the focused control, so
            // Frm_KeyDown can close it on Escape from any field.
            this.KeyPreview = true;
        }
        /// <summary>
        /// Inicializando la clase
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAC036OCyTraspasos_Load(object sender, EventArgs e)
        {
            // Branch code of the row with ES_PRINCIPAL not zero; it filters the main-branch
            // warehouses and is the origin branch in Administrador transfers.
            CodigoSucursal = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblSucursales WHERE ES_PRINCIPAL <> 0", AC_General.conexionPV);
            //-->Llena Almacen
            Almacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + CodigoSucursal + "' AND COD_TIP<>3", AC_General.conexionPV);
            // Combo shows DES_ALM and keeps COD_TIP as value; the code still reads other columns
            // through the row at SelectedIndex, so the combo and the table must stay in the same
            // order.
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbAlmacen, Almacen, "DES_ALM", "COD_TIP");
            // Selecting by text picks the first row; this assumes at least one warehouse was
            // returned.
            cmbAlmacen.Text = Almacen.Rows[0]["DES_ALM"].ToString();
            //-->Llena Arbol
            AC_General.ArbolActualizacionOCT(trvAgrupaciones, "SELECT * FROM tblagrupacionart", "SELECT * FROM tblcatagrupacionart WHERE COD_GPO = ", AC_General.conexionPV);
            trvAgrupaciones.ExpandAll();
            //-->Deja la forma como el Click de Administrador (con el foco, la primera opción), que Mono no da al entrar
            radAdministrador_Click(radAdministrador, EventArgs.Empty);
        }
        /// <summary>
        /// Evento del GroupBox Origen que se efectua cuando este se entra
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gpbOrigen_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Evento del checkBox Base que confirma si el chekbox esta chequeado 
        /// si esta checado el comboBox de Unidad no se podra seleccionar nada, si no se podra
        /// y ademas llenara el conmboBox Unidad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBase_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means the base unit (equivalence 1) is used for every article; unchecked
            // loads the unit catalogue so a single unit can be forced in TablaUndEqui.
            if (chkBase.Checked == true)
            {
                cmbUnidad.Enabled = false;
            }
            else
            {
                // Units are reloaded each time the box is unchecked, so cmbUnidad always matches
                // the current Unidades rows.
                cmbUnidad.Enabled = true;
                //-->Llena combo de Unidad
                Unidades = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatUnidades ORDER BY DES_UND", AC_General.conexionPV);
                ZenneTra.ControlesNetGeneral.LlenaCombo(cmbUnidad, Unidades, "DES_UND", "COD_UND");
                // Preselects the first unit by name, which needs at least one row in
                // tblCatUnidades.
                cmbUnidad.Text = Unidades.Rows[0]["DES_UND"].ToString();
            }
        }
        /// <summary>
        /// Junta las tablas recibidas y devuelve una tabla una
        /// </summary>
        /// <param name="Tabla1"></param>
        /// <param name="Tabla2"></param>
        /// <returns></returns>
        private DataTable JuntaTablas(DataTable Tabla1, DataTable Tabla2)
        {

            // Appends every row of Tabla2 to Tabla1 in place, copying five columns as text, and
            // returns Tabla1 itself; Tabla1 must already have those columns. With 3 main and 2
            // dependency warehouses, the result holds 5 rows, main ones at indexes 0 to 2.
            int NumeroTabla1Filas = Tabla1.Rows.Count;
            int NumeroTabla2Filas = Tabla2.Rows.Count;
            DataRow NuevoRegistro;
            for (int i = 0; i < NumeroTabla2Filas; i++)
            {
                NuevoRegistro = Tabla1.NewRow();
                NuevoRegistro["COD_ALM"] = Tabla2.Rows[i]["COD_ALM"].ToString();
                NuevoRegistro["DES_ALM"] = Tabla2.Rows[i]["DES_ALM"].ToString();
                NuevoRegistro["COD_TIP"] = Tabla2.Rows[i]["COD_TIP"].ToString();
                NuevoRegistro["COD_SUCU"] = Tabla2.Rows[i]["COD_SUCU"].ToString();
                NuevoRegistro["SIN_EXIST"] = Tabla2.Rows[i]["SIN_EXIST"].ToString();
                Tabla1.Rows.Add(NuevoRegistro);
            }
            return Tabla1;
        }
        /// <summary>
        /// Evento del RadioButtos OrdendeCompra que si esta activo
        /// identifica cual usuario esta seleccionado y llena los datos necesarios en caso de ser Adiminstrador
        /// llenar con la OrdendeCompraAdministrador si no con la OrdendeCompraDependecia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radOrdenCompra_Click(object sender, EventArgs e)
        {
            // radAdministrador and radDependencia share the gpbOrigen group box, so at most one of
            // these two branches runs.
            if (radAdministrador.Checked == true)
            {
                AdministradoryOrdendeCompra();
            }
            if (radDependencia.Checked == true)
            {
                DependenciayOC();
            }
        }
        /// <summary>
        /// Evento del RadioButtos OrdendeCompra que si esta activo
        /// identifica cual usuario esta seleccionado y llena los datos necesarios en caso de ser Adiminstrador
        /// llenar con la TraspasoAlmacenAdministrador si no con la TraspasoAlmacenDependencia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton1_Click(object sender, EventArgs e)
        {
            // Wired to radTraspasoAlmacen's Click; it chooses the transfer setup for the current
            // origin side.
            if (radAdministrador.Checked == true)
            {
                AdministradoryTraspaso();
            }
            if (radDependencia.Checked == true)
            {
                DependenciayTR();
            }
        }
        /// <summary>
        /// Evento del chkDestino que identifica cuando ha sido chequeado
        /// si esta chequeado se habilitara los combos necesarios si no se deshabilitara
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDestino_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked in code also runs this handler when the value changes, as
            // AdministradoryTraspaso and DependenciayTR do.
            if (chkDestino.Checked == true)
            {
                if (radDependencia.Checked == true)
                {
                    if (radTraspasoAlmacen.Checked == true)
                    {
                        cmbDependencia.Enabled = true;
                    }
                }
                // This overrides the block above: when checked, the dependency combo ends up
                // disabled for Administrador transfers and enabled in every other mode, and the
                // destination combo is enabled except for Administrador purchase orders, where
                // both are disabled below.
                if (radAdministrador.Checked == true && radTraspasoAlmacen.Checked == true)
                { cmbDependencia.Enabled = false; }
                else cmbDependencia.Enabled = true;
                cmbDestinoAlmacen.Enabled = true;

                if (radAdministrador.Checked == true)
                {
                    if (radOrdenCompra.Checked == true)
                    {
                        cmbDestinoAlmacen.Enabled = false;
                        cmbDependencia.Enabled = false;
                    }
                }
            }
            else
            {
                // Unchecking only changes controls for Dependencia transfers; other modes keep
                // their current enabled state.
                if (radDependencia.Checked == true)
                {
                    if (radTraspasoAlmacen.Checked == true)
                    {
                        cmbDependencia.Enabled = false;
                        cmbDestinoAlmacen.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Evento del BotonBusquedaProveedor que llama el evento de busqueda de proveedor en
        /// busqueda siempre y cuando el administrador o la dependencia este seleccionado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBusquedaProveedor_Click(object sender, EventArgs e)
        {
            // The supplier picker and the name lookup run on the main database for Administrador
            // and on the dependency database for Dependencia.
            if (radAdministrador.Checked == true)
            {
                txtProveedor.Text = ComponentesNetGeneral.CuadroBusqueda("SELECT COD_PROV AS 'Código', NOM_PROV AS 'Nombre' FROM tblCatProveedor ORDER BY COD_PROV", AC_General.conexionPV);
                lblNombreProveedor.Text = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NOM_PROV FROM tblCatProveedor WHERE COD_PROV ='" + SqlTexto(txtProveedor.Text) + "'", AC_General.conexionPV);
            }
            if (radDependencia.Checked == true)
            {
                // The code chosen in the picker is escaped with SqlTexto before the name lookup,
                // so a code containing a quote still forms a valid string literal.
                txtProveedor.Text = ComponentesNetGeneral.CuadroBusqueda("SELECT COD_PROV AS 'Código', NOM_PROV AS 'Nombre' FROM tblCatProveedor ORDER BY COD_PROV", ConexionDependencia);
                lblNombreProveedor.Text = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NOM_PROV FROM tblCatProveedor WHERE COD_PROV ='" + SqlTexto(txtProveedor.Text) + "'", ConexionDependencia);
            }
        }
        /// <summary>
        /// Evento del TxtProveedor que busca el proveedor si existe si no no
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtProveedor_Leave(object sender, EventArgs e)
        {
            // Leaving an empty box clears the name label; otherwise the name is looked up on
            // ConexionDependencia whichever origin is selected.
            if (txtProveedor.Text != "")
            {
                lblNombreProveedor.Text = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NOM_PROV FROM tblCatProveedor WHERE COD_PROV ='" + SqlTexto(txtProveedor.Text) + "'", ConexionDependencia);
                // An empty result means no supplier matched; the label then holds a message, so
                // later checks look at txtProveedor rather than at this label.
                if (lblNombreProveedor.Text == "")
                {
                    lblNombreProveedor.Text = "No existe proveedor con ese código";

                }
                else proveedor = true;

            }
            else lblNombreProveedor.Text = "";
        }
        /// <summary>
        /// Evento de el comboBox Almacen que identifica si la variable estrada 
        /// esta en true si es asi se empezara a llenar los datos necesarios de el 
        /// cmbAlmacen si no no se realizara nada en el interior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAlmacen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selection changes until a purchase order setup has set entrada, which also
            // covers the combo fills made during Load.
            if (entrada == true)
            {
                // Administrador with either operation, or Dependencia with a transfer, reload
                // dependency and destination; Dependencia with a purchase order falls to the else
                // branch, which disables chkDestino.
                if ((radAdministrador.Checked == true && radOrdenCompra.Checked == true) || (radAdministrador.Checked == true && radTraspasoAlmacen.Checked == true) || (radDependencia.Checked == true && radTraspasoAlmacen.Checked == true))
                {

                    if (radDependencia.Checked == true && radTraspasoAlmacen.Checked == true)
                    {
                        // For Dependencia transfers the dependency combo is emptied before
                        // LlenaCombo refills it.
                        cmbDependencia.Items.Clear();
                    }

                    //-->LLena combobox Dependencias
                    ZenneTra.ControlesNetGeneral.LlenaCombo(cmbDependencia, AC_General.TablaDependenciaOCyTC, "DES_SUCU", "Id_Sucursal");
                    cmbDependencia.Text = Dependencia;
                    cmbDependencia.Enabled = false;
                    //-->LLena combobox Destinoalmacen
                    cmbDestinoAlmacen.Items.Clear();
                    // The row index must come from the table the combo was filled from: Almacen
                    // for Dependencia transfers, AlmacenAuxiliar for Administrador modes.
                    if (radDependencia.Checked == true && radTraspasoAlmacen.Checked == true)
                        TipoAlmacen = (Convert.ToInt16(Almacen.Rows[cmbAlmacen.SelectedIndex]["COD_TIP"].ToString()));
                    else
                        TipoAlmacen = (Convert.ToInt16(AlmacenAuxiliar.Rows[cmbAlmacen.SelectedIndex]["COD_TIP"].ToString()));
                    // Dependencia transfers may target any dependency warehouse of the same
                    // COD_TIP; Administrador modes also restrict it to branch IdSucursalDep.
                    if (radDependencia.Checked == true && radTraspasoAlmacen.Checked == true)
                        AlmacenDestino = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_TIP = " + TipoAlmacen, ConexionDependencia);
                    else
                        AlmacenDestino = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + IdSucursalDep + "' AND COD_TIP = " + TipoAlmacen, ConexionDependencia);
                    // With no matching warehouse the destination controls are disabled and emptied
                    // and a message is shown, so btnProcesar_Click finds no destination to read.
                    if (AlmacenDestino.Rows.Count > 0)
                    {
                        ZenneTra.ControlesNetGeneral.LlenaCombo(cmbDestinoAlmacen, AlmacenDestino, "DES_ALM", "COD_TIP");

                        cmbDestinoAlmacen.Text = AlmacenDestino.Rows[0]["DES_ALM"].ToString();
                    }
                    else
                    {
                        // chkDestino.Checked is set to false here, which runs
                        // chkDestino_CheckedChanged for the current mode.
                        chkDestino.Enabled = false;
                        cmbDependencia.Enabled = false;
                        cmbDestinoAlmacen.Enabled = false;
                        chkDestino.Checked = false;
                        cmbDependencia.Items.Clear();
                        cmbDestinoAlmacen.Items.Clear();
                        cmbDependencia.Text = "";
                        cmbDestinoAlmacen.Text = "";
                        System.Windows.Forms.MessageBox.Show("No existe el almacén origen en la dependencia", "Almacen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // Compares display names only; when the origin name equals the first
                    // destination name chkDestino is enabled, otherwise Dependencia transfers get
                    // it disabled.
                    if (cmbAlmacen.Text == cmbDestinoAlmacen.Text)
                    {
                        chkDestino.Enabled = true;
                        chkDestino.Refresh();
                        if (radDependencia.Checked == true && radTraspasoAlmacen.Checked == true)
                        {
                            cmbDependencia.Enabled = false;
                            cmbDependencia.Refresh();
                        }
                        else cmbDependencia.Enabled = false;
                    }


                    else if (radDependencia.Checked == true && radTraspasoAlmacen.Checked == true)
                    {
                        // In this branch cmbDependencia ends disabled in every case, so the
                        // dependency is always the preset one.
                        cmbDependencia.Enabled = false;
                        chkDestino.Enabled = false;
                        cmbDependencia.Refresh();
                    }
                }
                else
                {
                    if (radTraspasoAlmacen.Checked == true && radDependencia.Checked == false)
                    {
                        chkDestino.Enabled = true;
                        cmbDependencia.Enabled = false;
                        cmbDestinoAlmacen.Enabled = false;
                        chkDestino.Checked = false;
                        cmbDependencia.Items.Clear();
                        cmbDestinoAlmacen.Items.Clear();
                        cmbDependencia.Text = "";
                        cmbDestinoAlmacen.Text = "";
                    }
                    else chkDestino.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Activa algunos componentes dentro de la interfaz y llena los datos necesarios 
        /// para Administrador y Orden de Compra
        /// </summary>
        private void AdministradoryOrdendeCompra()
        {
            //Limpia el treeview
            trvAgrupaciones.Nodes.Clear();
            // Resets every control this mode uses before refilling; Items.Clear on cmbAlmacen
            // empties the list that its SelectedIndex refers to.
            cmbDependencia.Text = "";
            cmbDestinoAlmacen.Text = "";
            //-->Limpiar cmbAlmacen
            cmbAlmacen.Items.Clear();
            //-->Activa y deahblita componentes
            chkDestino.Enabled = true;
            chkDestino.Checked = false;
            cmbDependencia.Enabled = false;
            cmbDependencia.Items.Clear();
            cmbDestinoAlmacen.Enabled = false;
            cmbDestinoAlmacen.Items.Clear();
            txtProveedor.Enabled = true;
            btnBusquedaProveedor.Enabled = true;
            // From here cmbAlmacen_SelectedIndexChanged reacts, so the fill and Text assignment
            // below already run that handler.
            entrada = true;
            //-->Llena Almacen
            Almacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + CodigoSucursal + "'", AC_General.conexionPV);
            // Dependency warehouses of branch IdSucursalDep are added so an order can be placed
            // for a dependency warehouse from the main database.
            AlmacenDependencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + IdSucursalDep + "'", ConexionDependencia);
            // After this call Almacen and AlmacenAuxiliar refer to the same table holding both
            // sets of rows.
            AlmacenAuxiliar = JuntaTablas(Almacen, AlmacenDependencia);
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbAlmacen, AlmacenAuxiliar, "DES_ALM", "COD_TIP");
            // Requires the merged table to have at least one row; the first row is a main-branch
            // warehouse when the main query returned any.
            cmbAlmacen.Text = AlmacenAuxiliar.Rows[0]["DES_ALM"].ToString();
            //-->Llena Arbol
            AC_General.ArbolActualizacionOCT(trvAgrupaciones, "SELECT * FROM tblagrupacionart", "SELECT * FROM tblcatagrupacionart WHERE COD_GPO = ", AC_General.conexionPV);
            //LLENA AUTOMATICAMENTE EL COMBOBOX CON SU DEPENDENDIA
            if (IdSucursalDep == AlmacenAuxiliar.Rows[cmbAlmacen.SelectedIndex]["COD_SUCU"].ToString() && TipoAlm == AlmacenAuxiliar.Rows[cmbAlmacen.SelectedIndex]["COD_TIP"].ToString())
            {
                //-->LLena combobox Dependencias
                ZenneTra.ControlesNetGeneral.LlenaCombo(cmbDependencia, AC_General.TablaDependenciaOCyTC, "DES_SUCU", "Id_Sucursal");
                // Reached only when the selected row's COD_SUCU equals IdSucursalDep and its
                // COD_TIP equals TipoAlm, both compared as text; then the dependency and its
                // warehouses of the same type are preloaded.
                cmbDependencia.Text = Dependencia;
                cmbDependencia.Enabled = false;
                chkDestino.Enabled = true;
                // COD_TIP is stored as text in the table and converted here; a non-numeric value
                // would throw.
                TipoAlmacen = (Convert.ToInt16(AlmacenAuxiliar.Rows[cmbAlmacen.SelectedIndex]["COD_TIP"].ToString()));
                AlmacenDestino = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + IdSucursalDep + "' AND COD_TIP = " + TipoAlmacen, ConexionDependencia);
                if (AlmacenDestino.Rows.Count > 0)
                {
                    ZenneTra.ControlesNetGeneral.LlenaCombo(cmbDestinoAlmacen, AlmacenDestino, "DES_ALM", "COD_TIP");

                    cmbDestinoAlmacen.Text = AlmacenDestino.Rows[0]["DES_ALM"].ToString();
                }
                else
                {
                    chkDestino.Enabled = false;
                    cmbDependencia.Enabled = false;
                    cmbDestinoAlmacen.Enabled = false;
                    chkDestino.Checked = false;
                    cmbDependencia.Items.Clear();
                    cmbDestinoAlmacen.Items.Clear();
                    cmbDependencia.Text = "";
                    cmbDestinoAlmacen.Text = "";

                    System.Windows.Forms.MessageBox.Show("No existe el almacén origen en la dependencia", "Recodificar Clientes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Activa nuevos componentes para administrador y traspaso de almacen y 
        /// llena los datos necesarios y normales
        /// </summary>
        private void AdministradoryTraspaso()
        {
            // Administrador transfers need no supplier, so its box is cleared and disabled;
            // entrada is not touched here.
            chkDestino.Enabled = true;
            cmbDependencia.Enabled = false;
            cmbDestinoAlmacen.Enabled = true;
            txtProveedor.Enabled = false;
            btnBusquedaProveedor.Enabled = false;
            cmbAlmacen.Items.Clear();
            cmbDependencia.Items.Clear();
            cmbDestinoAlmacen.Items.Clear();
            //Limpia el treeview
            trvAgrupaciones.Nodes.Clear();
            txtProveedor.Text = "";

            // Initial branch pair for a transfer from the main branch to the dependency;
            // btnProcesar_Click recomputes it from chkDestino before saving.
            COD_SUCUOrigen = CodigoSucursal;
            COD_SUCUDestio = IdSucursalDep;
            //-->Llena Almacen
            Almacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + CodigoSucursal + "'", AC_General.conexionPV);
            AlmacenDependencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + IdSucursalDep + "'", ConexionDependencia);
            AlmacenAuxiliar = JuntaTablas(Almacen, AlmacenDependencia);
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbAlmacen, AlmacenAuxiliar, "DES_ALM", "COD_TIP");
            // Almacen and AlmacenAuxiliar are one object here, so this selects the first merged
            // row.
            cmbAlmacen.Text = Almacen.Rows[0]["DES_ALM"].ToString();
            //-->Llena Arbol
            AC_General.ArbolActualizacionOCT(trvAgrupaciones, "SELECT * FROM tblagrupacionart", "SELECT * FROM tblcatagrupacionart WHERE COD_GPO = ", AC_General.conexionPV);

            //-->LLena combobox Dependencias
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbDependencia, AC_General.TablaDependenciaOCyTC, "DES_SUCU", "Id_Sucursal");

            //-->LLena combobox Destinoalmacen


            TipoAlmacen = (Convert.ToInt16(Almacen.Rows[cmbAlmacen.SelectedIndex]["COD_TIP"].ToString()));
            // SelectedIndex comes from the combo filled with AlmacenAuxiliar, which is the same
            // table as Almacen, so the index lines up.
            AlmacenDestino = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + IdSucursalDep + "' AND COD_TIP = " + TipoAlmacen, ConexionDependencia);
            cmbDestinoAlmacen.Items.Clear();
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbDestinoAlmacen, AlmacenDestino, "DES_ALM", "COD_TIP");
            // Assumes the dependency has at least one warehouse of this type in branch
            // IdSucursalDep.
            cmbDestinoAlmacen.Text = AlmacenDestino.Rows[0]["DES_ALM"].ToString();

            cmbDependencia.Text = Dependencia;
            // Checking the box runs chkDestino_CheckedChanged, which for Administrador transfers
            // disables cmbDependencia and enables the destination combo.
            chkDestino.Checked = true;
        }

        /// <summary>
        /// Activa los componetes necesarios para Dependencia y Orden de Compra
        /// </summary>
        private void DependenciayOC()
        {
            cmbAlmacen.Items.Clear();
            //Limpia el treeview
            trvAgrupaciones.Nodes.Clear();
            cmbDependencia.Text = "";
            cmbDestinoAlmacen.Text = "";
            //-->Limpiar cmbAlmacen
            cmbAlmacen.Items.Clear();
            //-->Activa y deahblita componentes
            chkDestino.Enabled = false;
            // A Dependencia purchase order has no separate destination; btnProcesar_Click later
            // uses the origin warehouse as destination.
            chkDestino.Checked = false;
            cmbDependencia.Enabled = false;
            cmbDependencia.Items.Clear();
            cmbDestinoAlmacen.Enabled = false;
            cmbDestinoAlmacen.Items.Clear();
            txtProveedor.Enabled = true;
            btnBusquedaProveedor.Enabled = true;
            // Turns on the cmbAlmacen handler, so the fill below runs its else branch and disables
            // chkDestino.
            entrada = true;
            cmbAlmacen.Items.Clear();
            //-->Llena Almacen
            Almacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes", ConexionDependencia);
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbAlmacen, Almacen, "DES_ALM", "COD_TIP");
            cmbAlmacen.Text = Almacen.Rows[0]["DES_ALM"].ToString();
            trvAgrupaciones.Nodes.Clear();
            //-->Llena Arbol
            AC_General.ArbolActualizacionOCT(trvAgrupaciones, "SELECT * FROM tblagrupacionart", "SELECT * FROM tblcatagrupacionart WHERE COD_GPO = ", ConexionDependencia);
        }
        /// <summary>
        /// Activa nuevos componentes para Dependencia y Traspaso de Almacen y 
        /// llena los datos necesarios y normales.
        /// </summary>
        private void DependenciayTR()
        {

            // The end state of this method is chkDestino checked and disabled, cmbDependencia
            // disabled with the preset dependency, and the destination combo enabled.
            chkDestino.Enabled = true;
            cmbDependencia.Enabled = true;
            cmbDestinoAlmacen.Enabled = true;
            txtProveedor.Enabled = false;
            btnBusquedaProveedor.Enabled = false;
            cmbAlmacen.Items.Clear();
            cmbDependencia.Items.Clear();
            cmbDestinoAlmacen.Items.Clear();
            trvAgrupaciones.Nodes.Clear();
            //-->Llena Almacen

            cmbAlmacen.Items.Clear();
            // Row order of Almacen matches cmbAlmacen, which cmbAlmacen_SelectedIndexChanged and
            // btnProcesar_Click rely on for Dependencia transfers.
            Almacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes", ConexionDependencia);
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbAlmacen, Almacen, "DES_ALM", "COD_TIP");
            cmbAlmacen.Text = Almacen.Rows[0]["DES_ALM"].ToString();
            trvAgrupaciones.Nodes.Clear();
            //-->Llena Arbol
            AC_General.ArbolActualizacionOCT(trvAgrupaciones, "SELECT * FROM tblagrupacionart", "SELECT * FROM tblcatagrupacionart WHERE COD_GPO = ", ConexionDependencia);
            // Checking first runs chkDestino_CheckedChanged while the box is still enabled;
            // disabling it afterwards keeps the user from changing it.
            chkDestino.Checked = true;
            chkDestino.Enabled = false;
            cmbDependencia.Items.Clear();
            cmbDestinoAlmacen.Items.Clear();
            cmbDependencia.Enabled = true;
            cmbDestinoAlmacen.Enabled = true;

            // The destination list is filtered by the first warehouse's type, so it holds any
            // dependency warehouse of that same COD_TIP, with no branch filter.
            TipoAlmacen = (Convert.ToInt16(Almacen.Rows[cmbAlmacen.SelectedIndex]["COD_TIP"].ToString()));
            AlmacenDestino = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_TIP = " + TipoAlmacen, ConexionDependencia);
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbDestinoAlmacen, AlmacenDestino, "DES_ALM", "COD_TIP");
            cmbDestinoAlmacen.Text = AlmacenDestino.Rows[0]["DES_ALM"].ToString();

            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbDependencia, AC_General.TablaDependenciaOCyTC, "DES_SUCU", "Id_Sucursal");
            cmbDependencia.Text = Dependencia;
            // The dependency is fixed to the preset one; btnProcesar_Click reads its row in
            // AC_General.TablaDependenciaOCyTC for the DSN and destination branch.
            cmbDependencia.Enabled = false;
        }
        /// <summary>
        /// Evento del RadioButton Administrador que dependiendo de radioButon que este activo llama a su evento
        /// correspondiente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radAdministrador_Click(object sender, EventArgs e)
        {
            // Also called from Load; radOrdenCompra and radTraspasoAlmacen share gpbOCyTraspaso,
            // so only one setup runs.
            if (radOrdenCompra.Checked == true)
            {
                AdministradoryOrdendeCompra();
            }
            if (radTraspasoAlmacen.Checked == true)
            {
                AdministradoryTraspaso();
            }
        }
        /// <summary>
        /// Evento del RadioButton Administrador que dependiendo de radioButon que este activo llama a su evento
        /// correspondiente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radDependencia_Click(object sender, EventArgs e)
        {
            // Same dispatch as radAdministrador_Click for the Dependencia side.
            if (radOrdenCompra.Checked == true)
            {
                DependenciayOC();
            }

            if (radTraspasoAlmacen.Checked == true)
            {
                DependenciayTR();
            }
        }
        /// <summary>
        /// Busca un articulo  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBusquedaDel_Click(object sender, EventArgs e)
        {
            articulo(txtDelArticulo);
        }
        /// <summary>
        /// Opens the article picker and writes the chosen code into the given box; it is shared by
        /// the From and To buttons of the range.
        /// </summary>
        private void articulo(TextBox txtArticulo)
        {
            if (radAdministrador.Checked == true)
            {
                if (radOrdenCompra.Checked == true)
                {

                    // Purchase orders list articles with COD_TIPO other than 3; transfers also
                    // leave out COD_TIPO 2. The database follows the origin side.
                    txtArticulo.Text = ComponentesNetGeneral.CuadroBusqueda("SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' FROM tblCatArticulos WHERE COD_TIPO<>3 ORDER BY COD1_ART", AC_General.conexionPV);
                }
                else
                {
                    txtArticulo.Text = ComponentesNetGeneral.CuadroBusqueda("SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' FROM tblCatArticulos WHERE COD_TIPO<>3 AND COD_TIPO<>2 ORDER BY COD1_ART", AC_General.conexionPV);
                }
            }
            else
            {
                if (radOrdenCompra.Checked == true)
                {
                    txtArticulo.Text = ComponentesNetGeneral.CuadroBusqueda("SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' FROM tblCatArticulos WHERE COD_TIPO<>3 ORDER BY COD1_ART", ConexionDependencia);
                }
                else
                {
                    txtArticulo.Text = ComponentesNetGeneral.CuadroBusqueda("SELECT COD1_ART AS 'Código', DES1_ART AS 'Nombre' FROM tblCatArticulos WHERE COD_TIPO<>3 AND COD_TIPO<>2 ORDER BY COD1_ART", ConexionDependencia);
                }
            }
        }
        /// <summary>
        /// Busca un articulo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBusquedaAl_Click(object sender, EventArgs e)
        {
            articulo(txtAlArticulo);
        }
        /// <summary>
        /// Duplica las comillas simples de un valor para usarlo dentro de una cadena SQL
        /// </summary>
        /// <param name="valor"></param>
        /// <returns></returns>
        private static string SqlTexto(string valor)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil; null becomes an empty string.
            return valor == null ? "" : valor.Replace("'", "''");
        }
        /// <summary>
        /// Realiza los procesos necesarios para realizar los cambios en la base de datos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProcesar_Click(object sender, EventArgs e)
        {
            // Every origin-side read and write of this run goes through ConexionProcesar.
            if (radAdministrador.Checked == true)
                ConexionProcesar = AC_General.conexionPV;
            else
                ConexionProcesar = ConexionDependencia;
            string ALMACEN, ALMACENDEST;
            // Stays 0 when no criterion radio is checked; both quantity methods then leave every
            // amount at 0, so nothing is produced. Otherwise 1 means below maximum, 2 below
            // minimum and 3 at or below reorder.
            int Criteriosele = 0;
            // A supplier is required only for purchase orders; transfers skip this check.
            if (txtProveedor.Text == "" && radOrdenCompra.Checked == true)
            {
                System.Windows.Forms.MessageBox.Show("Favor de seleccionar un proveedor", "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Administrador transfers go from the main branch to the dependency branch when
            // chkDestino is checked, or stay within the main branch when it is not. Purchase
            // orders leave both codes untouched because GeneraOC does not use them.
            if (radAdministrador.Checked == true)
            {
                if (radTraspasoAlmacen.Checked == true)
                {
                    if (chkDestino.Checked == true)
                    {
                        COD_SUCUOrigen = CodigoSucursal;
                        COD_SUCUDestio = IdSucursalDep;
                    }
                    else
                    {
                        COD_SUCUOrigen = CodigoSucursal;
                        COD_SUCUDestio = CodigoSucursal;
                    }
                }
            }
            else
            {
                // Dependencia transfers take the destination branch from the COD_SUCU of the
                // selected row of AC_General.TablaDependenciaOCyTC, so cmbDependencia must have a
                // selection.
                if (radTraspasoAlmacen.Checked == true)
                {
                    COD_SUCUOrigen = IdSucursalDep;
                    COD_SUCUDestio = AC_General.TablaDependenciaOCyTC.Rows[cmbDependencia.SelectedIndex]["COD_SUCU"].ToString();
                }
            }

            // Administrador purchase orders read AlmacenAuxiliar, the table their combo was filled
            // from; every other mode reads Almacen.
            if (radAdministrador.Checked == true && radOrdenCompra.Checked == true)
                ALMACEN = AlmacenAuxiliar.Rows[cmbAlmacen.SelectedIndex]["COD_ALM"].ToString();
            else
                ALMACEN = Almacen.Rows[cmbAlmacen.SelectedIndex]["COD_ALM"].ToString();

            // ALMACENDEST is set again just below, so the value chosen here is replaced in every
            // mode.
            if (cmbDestinoAlmacen.Enabled == true)
                ALMACENDEST = AlmacenDestino.Rows[cmbDestinoAlmacen.SelectedIndex]["COD_ALM"].ToString();
            else
                ALMACENDEST = ALMACEN;

            // Dependencia purchase orders use the origin warehouse as destination; every other
            // mode reads AlmacenDestino at cmbDestinoAlmacen.SelectedIndex, so a destination row
            // must be selected there.
            if (radDependencia.Checked == true && radOrdenCompra.Checked == true)
            {

                ALMACENDEST = ALMACEN;
            }
            else ALMACENDEST = AlmacenDestino.Rows[cmbDestinoAlmacen.SelectedIndex]["COD_ALM"].ToString();
            //-->Llena STOCKMAX
            string STOCKMAX;
            // PROT_MAX of the origin warehouse on the main database for Administrador, of the
            // destination warehouse on the dependency database otherwise; only transfers use it,
            // as the protection percentage, after Convert.ToInt32, so it must be an integer.
            if (radAdministrador.Checked == true)
                STOCKMAX = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT PROT_MAX FROM tblCatAlmacenes WHERE COD_ALM = '" + ALMACEN + "'", AC_General.conexionPV);
            else

                STOCKMAX = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT PROT_MAX FROM tblCatAlmacenes WHERE COD_ALM = '" + ALMACENDEST + "'", ConexionDependencia);
            //-->Confirmar Criterio
            if (radExiMenorAlMaximo.Checked == true)
            {
                Criteriosele = 1;
            }
            else if (radExiMenorAlMinimo.Checked == true)
            {
                Criteriosele = 2;
            }
            else if (radExiMenorIgualReorden.Checked == true)
            {
                Criteriosele = 3;
            }
            DbProviderFactory factoria;

            // Dependencia transfers open their destination through an ODBC DSN taken from the
            // Conexion column of the selected dependency row; the connection is created and
            // configured here but not opened.
            if (radDependencia.Checked == true && radTraspasoAlmacen.Checked == true)
            {
                ConexionProcesarDestino = null;
                factoria = null;

                // Needs the System.Data.Odbc provider to be registered with DbProviderFactories.
                factoria = DbProviderFactories.GetFactory("System.Data.Odbc");
                ConexionProcesarDestino = factoria.CreateConnection();
                ConexionProcesarDestino.ConnectionString = "DSN=" + AC_General.TablaDependenciaOCyTC.Rows[cmbDependencia.SelectedIndex]["Conexion"].ToString();
            }
            else if (radDependencia.Checked == true)
            {
                ConexionProcesarDestino = AC_General.conexionPV;
            }
            else
            {
                ConexionProcesarDestino = ConexionDependencia;
            }
            iguales = false;

            //Agrupación de Artículos marcados

            tablaArticulos = new DataTable();
            tablaArticulos2 = new DataTable();
            AgrupacionesArticulos = null;

            // Only tablaArticulos2 is read later; it collects the COD_GPO and COD_AGR pairs of the
            // checked tree children.
            tablaArticulos.Columns.Add("opciones");
            tablaArticulos2.Columns.Add("COD_GPO");
            tablaArticulos2.Columns.Add("COD_AGR");

            //recorrido del árbol

            int cont = 0;
            TreeNode padre;
            TreeNode hijos;


            // Walks only root nodes and their direct children; a checked child counts only when
            // its parent is also checked, which trvAgrupaciones_NodeMouseClick keeps in step.
            foreach (TreeNode n in this.trvAgrupaciones.Nodes)
            {
                if (n.Checked == true)
                {
                    padre = new System.Windows.Forms.TreeNode();
                    padre.Text = n.Text;
                    padre.Name = n.Name;

                    if (n.GetNodeCount(false) != 0)
                    {
                        foreach (TreeNode subNodo in n.Nodes)
                        {
                            if (subNodo.Checked == true)
                            {
                                tablaArticulos2.Rows.Add();
                                // Rows.Add() appends an empty row and cont equals the row count
                                // before the add, so Rows[cont] is the row just added.
                                DataRow fila = tablaArticulos2.Rows[cont];
                                fila["COD_GPO"] = padre.Name;

                                hijos = new System.Windows.Forms.TreeNode();
                                hijos.Text = subNodo.Text;
                                hijos.Name = subNodo.Name;
                                fila["COD_AGR"] = hijos.Name;

                                padre.Nodes.Add(hijos);
                                cont++;
                            }
                        }
                    }
                }
            }
            int contador = 0;
            // With no checked child AgrupacionesArticulos stays null, which selects the
            // no-grouping branches below.
            if (tablaArticulos2.Rows.Count != 0)
            {
                AgrupacionesArticulos = new System.Data.DataTable();
                AgrupacionesArticulos.Columns.Add("COD1_ART");
                // ToTable with distinct true removes repeated group and grouping pairs, so each is
                // queried once.
                DataTable ValoresDistintos2 = tablaArticulos2.DefaultView.ToTable(true, new string[] { "COD_GPO", "COD_AGR" });

                for (int y = 0; y < ValoresDistintos2.Rows.Count; y++)
                {
                    // Node Names are converted with Convert.ToInt32, so tree nodes must carry
                    // numeric codes; a fixed list of four article codes is left out.
                    DataTable TablaArticulosGDAG = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD1_ART FROM tblGpoArticulos WHERE COD1_ART NOT IN('DEPURADO','VTADIA','PSECOMISION','PS_CFDI33_GLOBAL_SAT') AND COD_GPO = " + Convert.ToInt32(ValoresDistintos2.Rows[y]["COD_GPO"]) + " AND COD_AGR = " + Convert.ToInt32(ValoresDistintos2.Rows[y]["COD_AGR"]), ConexionProcesar);

                    for (int x = 0; x < TablaArticulosGDAG.Rows.Count; x++)
                    {
                        // Keeps an article only when ES_SERVICIO reads exactly "0"; any other
                        // value, including an empty result for an article missing from the
                        // catalogue, drops it.
                        if (ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT ES_SERVICIO FROM tblCatArticulos WHERE COD1_ART='" + TablaArticulosGDAG.Rows[x]["COD1_ART"].ToString() + "'", ConexionProcesar) == "0")
                        {
                            AgrupacionesArticulos.Rows.Add();
                            DataRow fila = AgrupacionesArticulos.Rows[contador];
                            DataRow TablaArticulosGDAGdr;
                            TablaArticulosGDAGdr = TablaArticulosGDAG.Rows[x];
                            fila["COD1_ART"] = TablaArticulosGDAGdr["COD1_ART"];
                            contador++;
                        }
                    }

                }
            }
            // Four cases follow: no range and no grouping takes every article of the warehouse;
            // range plus grouping takes the range narrowed to the grouping; grouping alone takes
            // the warehouse narrowed to the grouping; anything else runs the range query, even
            // when only one end is filled or when checked groups yielded no article. Transfers
            // read the destination warehouse, on the destination connection when chkDestino is
            // checked; purchase orders read the origin warehouse.
            if (txtDelArticulo.Text == "" && txtAlArticulo.Text == "" && AgrupacionesArticulos == null)
            {
                //-->Llena ArticulosOrigen
                if (radTraspasoAlmacen.Checked == true)
                {
                    if (chkDestino.Checked == true)
                        ArticulosOrigen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionProcesarDestino);
                    else
                        ArticulosOrigen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionProcesar);
                }
                else ArticulosOrigen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD_ALM ='" + ALMACEN + "' Order By COD1_ART", ConexionProcesar);


            }
            else if (txtDelArticulo.Text != "" && txtAlArticulo.Text != "" && AgrupacionesArticulos != null && AgrupacionesArticulos.Rows.Count > 0)
            {
                //-->Llena ArticulosOrigen
                if (radTraspasoAlmacen.Checked == true)
                {
                    if (chkDestino.Checked == true)
                        ArticulosAlmancen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD1_ART NOT IN('DEPURADO','VTADIA','PSECOMISION','PS_CFDI33_GLOBAL_SAT') AND (COD1_ART BETWEEN '" + SqlTexto(txtDelArticulo.Text) + "' AND '" + SqlTexto(txtAlArticulo.Text) + "') AND COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionProcesarDestino);
                    else
                        ArticulosAlmancen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD1_ART NOT IN('DEPURADO','VTADIA','PSECOMISION','PS_CFDI33_GLOBAL_SAT') AND (COD1_ART BETWEEN '" + SqlTexto(txtDelArticulo.Text) + "' AND '" + SqlTexto(txtAlArticulo.Text) + "') AND COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionProcesar);
                }
                else ArticulosAlmancen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD1_ART NOT IN('DEPURADO','VTADIA','PSECOMISION','PS_CFDI33_GLOBAL_SAT') AND (COD1_ART BETWEEN '" + SqlTexto(txtDelArticulo.Text) + "' AND '" + SqlTexto(txtAlArticulo.Text) + "') AND COD_ALM ='" + ALMACEN + "' Order By COD1_ART", ConexionProcesar);

                // The intersection keeps the order of AgrupacionesArticulos and drops the four
                // excluded codes.
                ArticulosAlmancen = JuntaTablasArticulos1(AgrupacionesArticulos, ArticulosAlmancen);

                ArticulosOrigen = ArticulosAlmancen;
            }
            else if (txtDelArticulo.Text == "" && txtAlArticulo.Text == "" && AgrupacionesArticulos != null && AgrupacionesArticulos.Rows.Count > 0)
            {
                //-->Llena ArticulosOrigen
                if (radTraspasoAlmacen.Checked == true)
                {
                    if (chkDestino.Checked == true)
                        ArticulosAlmancen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionProcesarDestino);
                    else
                        ArticulosAlmancen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionProcesar);
                }
                else
                    ArticulosAlmancen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD_ALM ='" + ALMACEN + "' Order By COD1_ART", ConexionProcesar);
                ArticulosAlmancen = JuntaTablasArticulos1(AgrupacionesArticulos, ArticulosAlmancen);

                ArticulosOrigen = ArticulosAlmancen;

            }
            else
            {
                // Range only, or an unmatched combination: the BETWEEN bounds are the raw box
                // values, so an empty lower bound starts from the lowest code.
                if (radTraspasoAlmacen.Checked == true)
                {
                    if (chkDestino.Checked == true)
                        ArticulosOrigen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD1_ART NOT IN('DEPURADO','VTADIA','PSECOMISION','PS_CFDI33_GLOBAL_SAT') AND (COD1_ART BETWEEN '" + SqlTexto(txtDelArticulo.Text) + "' AND '" + SqlTexto(txtAlArticulo.Text) + "') AND COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionProcesarDestino);
                    else
                        ArticulosOrigen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD1_ART NOT IN('DEPURADO','VTADIA','PSECOMISION','PS_CFDI33_GLOBAL_SAT') AND (COD1_ART BETWEEN '" + SqlTexto(txtDelArticulo.Text) + "' AND '" + SqlTexto(txtAlArticulo.Text) + "') AND COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionProcesar);
                }
                else
                    ArticulosOrigen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD1_ART NOT IN('DEPURADO','VTADIA','PSECOMISION','PS_CFDI33_GLOBAL_SAT') AND (COD1_ART BETWEEN '" + SqlTexto(txtDelArticulo.Text) + "' AND '" + SqlTexto(txtAlArticulo.Text) + "') AND COD_ALM ='" + ALMACEN + "' Order By COD1_ART", ConexionProcesar);
            }
            //-->Llena ArticulosDepedencia
            if (radDependencia.Checked == true && radOrdenCompra.Checked == true)
                ArticulosDepedencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD_ALM ='" + ALMACEN + "' Order By COD1_ART", ConexionDependencia);
            else if (radAdministrador.Checked == true && radOrdenCompra.Checked == true)
                ArticulosDepedencia = ArticulosOrigen;
            else if (txtDelArticulo.Text == "" && txtAlArticulo.Text == "")
                ArticulosDepedencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionDependencia);
            else
                ArticulosDepedencia = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT DISTINCT(COD1_ART) FROM tblExiporAlmacen WHERE COD1_ART NOT IN('DEPURADO','VTADIA','PSECOMISION','PS_CFDI33_GLOBAL_SAT') AND (COD1_ART BETWEEN '" + SqlTexto(txtDelArticulo.Text) + "' AND '" + SqlTexto(txtAlArticulo.Text) + "') AND COD_ALM ='" + ALMACENDEST + "' Order By COD1_ART", ConexionDependencia);

            // ArticulosDepedencia, filled just above, is only read on the transfer path: for
            // Administrador purchase orders it is the same table as ArticulosOrigen, and for
            // transfers it lists the destination warehouse on the dependency database, with the
            // range if one was typed.
            if (ArticulosOrigen.Rows.Count > 0)
            {
                if (radOrdenCompra.Checked == true)//Orden Compra
                {
                    //INSERTAR EN orden de compra
                    //INSERT INTO `TblOComRen

                    //-->Confirmar Proveedor
                    if (ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NOM_PROV FROM tblCatProveedor WHERE COD_PROV = '" + SqlTexto(txtProveedor.Text) + "'", ConexionProcesar) == "")
                    {
                        System.Windows.Forms.MessageBox.Show("El proveedor no existe en la Base de Datos Central. No se puede generar la Orden", "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    //-->Llena datos
                    ArticulosProcesados = TablaUndEqui(ArticulosOrigen, ConexionProcesar);
                    ArticulosDatos = DatosTablaOC(ArticulosProcesados, ConexionProcesar, Criteriosele, ALMACEN);
                    if (ArticulosDatos.Rows.Count > 0)
                    {
                        // The dialog shows the rows and sets the static continuar flag that is
                        // read right after it closes.
                        FrmAC037Tablas FrmAC037Tablas = new FrmAC037Tablas(ArticulosDatos);
                        FrmAC037Tablas.ShowDialog();
                        if (continuar == true)
                        {

                            //-->Guarda datos
                            if (GeneraOC(ArticulosDatos, ConexionProcesar, ALMACEN, ConexionProcesarDestino) == true)
                            {
                                System.Windows.Forms.MessageBox.Show("Movimiento Reaizado");
                            }
                            else System.Windows.Forms.MessageBox.Show("No hay artículos con el criterio seleccionado");
                        }
                        else System.Windows.Forms.MessageBox.Show("Movimiento Cancelado");
                    }
                    else System.Windows.Forms.MessageBox.Show("No hay artículos para procesar.", "Artículos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else //Traspaso de Almacen
                {
                    //Generar Traspaso
                    //checkbox local o no
                    //si es local abrir movimiento
                    //si no abrir el otro movimiento en base a la dependencia
                    if (chkDestino.Checked == false || radDependencia.Checked == true)
                    {
                        // Within a single database, or from a dependency, both destination and
                        // origin stock come from ConexionProcesar; across databases, units and
                        // destination stock come from the destination connection and origin stock
                        // from the main database.
                        ArticulosProcesados = TablaUndEqui(ArticulosOrigen, ConexionProcesar);
                        ArticulosDatos = DatosTablaTRRC(ArticulosProcesados, ConexionProcesar, ConexionProcesar, Criteriosele, Convert.ToInt32(STOCKMAX), ALMACEN, ALMACENDEST);
                    }
                    else
                    {
                        ArticulosProcesados = TablaUndEqui(ArticulosOrigen, ConexionProcesarDestino);

                        ArticulosDatos = DatosTablaTRRC(ArticulosProcesados, ConexionProcesarDestino, AC_General.conexionPV, Criteriosele, Convert.ToInt32(STOCKMAX), ALMACEN, ALMACENDEST);
                    }
                    if (ArticulosDatos.Rows.Count > 0)
                    {
                        // Keeps only computed articles also present in ArticulosDepedencia and, as
                        // a side effect, fills ArticulosDes with those that are not, for the next
                        // dialog.
                        ArticulosOrigen = JuntaTablasArticulos(ArticulosDatos, ArticulosDepedencia);

                        // ArticulosDatos itself is not narrowed here; the intersection only feeds
                        // this comparison dialog.
                        FrmAC038TablasDesiguales f = new FrmAC038TablasDesiguales(ArticulosOrigen, ArticulosDepedencia, ArticulosDes);
                        f.ShowDialog();
                        // Both dialogs must answer yes, first the differences and then the
                        // quantities, before anything is written.
                        if (continuar1 == true)
                        {
                            FrmAC037Tablas FrmAC037Tablas = new FrmAC037Tablas(ArticulosDatos);
                            FrmAC037Tablas.ShowDialog();
                            if (continuar == true)
                            {
                                //Guarda datos
                                if (chkDestino.Checked == true)
                                {
                                    // With chkDestino checked the entry is written through
                                    // ConexionProcesarDestino; otherwise both exit and entry go to
                                    // the origin database.
                                    GeneraTR(ArticulosDatos, ConexionProcesar, ALMACEN, ALMACENDEST, ConexionProcesarDestino);

                                }
                                else GeneraTR(ArticulosDatos, ConexionProcesar, ALMACEN, ALMACENDEST, ConexionProcesar);
                                // GeneraTR returns nothing, so this message follows any run that
                                // completes without an exception.
                                System.Windows.Forms.MessageBox.Show("Movimiento Reaizado");
                            }
                            else System.Windows.Forms.MessageBox.Show("Movimiento Cancelado");
                        }
                        else System.Windows.Forms.MessageBox.Show("Movimiento Cancelado");
                    }
                    else System.Windows.Forms.MessageBox.Show("No hay artículos para procesar.", "Artículos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else System.Windows.Forms.MessageBox.Show("No hay artículos para procesar.", "Artículos", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Procesos para realizar el traspaso de almacenes, rellena los datos necesarios en los almacenes necesarios
        /// de las tablas correspondientes.
        /// </summary>
        /// <param name="tablaTR"></param>
        /// <param name="conexionOrigen"></param>
        /// <param name="AlmancenOrigenCodigo"></param>
        /// <param name="AlmacenDestinoCodigo"></param>
        /// <param name="ConexionProcesarDestino"></param>
        private void GeneraTR(System.Data.DataTable tablaTR, DbConnection conexionOrigen, string AlmancenOrigenCodigo, string AlmacenDestinoCodigo, DbConnection ConexionProcesarDestino)
        {
            // Helper objects from the referenced libraries that supply date formatting, article
            // checks, folio numbers and cost layers for both halves of the transfer.
            PS_BaseDatos.clsFormato varFormato = new PS_BaseDatos.clsFormatoClass();
            PS_FuncionesVB.clsArticulos varArticulos = new PS_FuncionesVB.clsArticulosClass();
            PS_Folios.clsFolios varFolios = new PS_Folios.clsFoliosClass();
            PS_FuncionesVB.clsCostos varCostos = new PS_FuncionesVB.clsCostosClass();

            #region Traspasos de un Almacén a Otro
            string GRALM_REF_MOV, GRALM_FEC_ALT, GRALM_HORA, GRALM_COD_ALM, GRALM_ALM_REF, GRALM_TIP_MOV, GRALM_TIP_GRL, GRALM_FOL_GRL,
                GRALM_TIP_REF, GRALM_FEC_REF, GRALM_GRP_MOV, GRALM_SUC_ORI, GRALM_COD_USU, GRALM_SUC_REF, GRALM_REF_DES;
            string GRALM_AUX1, GRALM_AUX2;
            int GRALM_STS_MOV, GRALM_COD_MOV;
            decimal GRALM_TC_MOV, GRALM_CAN_TOT, GRALM_CTO_TOT;
            long GRALM_TOT_IMP;
            //Articulos
            string GRALM_XCODART, GRALM_COD_ART, GRALM_COD_UND, GRALM_UNI_MED, GRALM_XCOD_MON, GRALM_XTIP_DOLAR, GRALM_COD_ORI, GRALM_NUM_MOV, GRALM_ART_DES;
            decimal GRALM_XCAN_REN, GRALM_XEQV_UND, GRALM_XTC_ART, GRALM_CAN_ART, GRALM_EQV_UND, GRALM_COS_PRO,
                GRALM_TIP_DOLAR, GRALM_TIP_CAM, GRALM_IMP_TOT, GRALM_CONS_ART;
            int GRALM_COD_MON;
            decimal Costo = 0;

            // The exit movement gets its own folio for type TALM and a general folio for SALM,
            // both drawn from the origin database.
            GRALM_REF_MOV = varFolios.GeneraFolio(false, "TALM", conexionOrigen.ConnectionString, 1, false);
            GRALM_FOL_GRL = varFolios.RegresaFolioGrl(false, "SALM", conexionOrigen.ConnectionString);
            GRALM_COD_ALM = AlmancenOrigenCodigo;
            GRALM_TIP_MOV = "TALM";
            // Hour, minute and second are padded to two digits, so 9:05:03 becomes "09:05:03"; the
            // date below gives yyyy-MM-dd the same way.
            GRALM_HORA = ((DateTime.Now.Hour.ToString("00")) + ":" + (DateTime.Now.Minute.ToString("00")) + ":" + (DateTime.Now.Second.ToString("00")));
            GRALM_STS_MOV = 1;
            GRALM_COD_MOV = 1;
            GRALM_TC_MOV = Convert.ToDecimal(1d);
            // The header item count is the number of article rows being moved.
            GRALM_TOT_IMP = tablaTR.Rows.Count;
            GRALM_CAN_TOT = 0;
            GRALM_CTO_TOT = 0;
            GRALM_FEC_ALT = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");
            // CostoTotal must run before the detail loops: it writes each article's average cost
            // into CantidadPrecio, which both loops read, and returns the total quantity and cost
            // for the header.
            CostoTotal(tablaTR, conexionOrigen, ref GRALM_CTO_TOT, ref GRALM_CAN_TOT);
            GRALM_ALM_REF = AlmacenDestinoCodigo;
            GRALM_TIP_GRL = "SALM";
            GRALM_TIP_REF = "TALM";
            GRALM_FEC_REF = GRALM_FEC_ALT;
            GRALM_GRP_MOV = "";
            // Branch codes set by btnProcesar_Click for this transfer.
            GRALM_SUC_ORI = COD_SUCUOrigen;
            GRALM_COD_USU = ValidaUsuario(conexionOrigen);
            // SUC_REF of the exit header is the branch that owns the origin warehouse on the
            // origin database.
            GRALM_SUC_REF = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblcatalmacenes WHERE COD_ALM='" + GRALM_COD_ALM + "';", conexionOrigen);
            GRALM_AUX1 = "";
            GRALM_AUX2 = "";

            // Writes the exit header; the same call is made later for the entry on the destination
            // database.
            EvsaNor.clsAlmacen.GrabarGeneralAlmacen(conexionOrigen, conexionOrigen.ConnectionString.ToString(), false,
                GRALM_REF_MOV, GRALM_FEC_ALT, GRALM_HORA, GRALM_COD_ALM, GRALM_ALM_REF, GRALM_TIP_MOV, GRALM_TIP_GRL,
                GRALM_COD_MOV, GRALM_TC_MOV, GRALM_TOT_IMP, GRALM_CAN_TOT, GRALM_CTO_TOT, (EvsaNor.clsAlmacen.EstatusMovimientoAlmacen)GRALM_STS_MOV,
                GRALM_FOL_GRL, GRALM_TIP_REF, GRALM_FEC_REF, GRALM_GRP_MOV, GRALM_SUC_ORI, GRALM_COD_USU, GRALM_SUC_REF, ref GRALM_AUX1,
                ref GRALM_AUX2);

            GRALM_COD_ORI = conexionOrigen.ConnectionString.ToString();
            GRALM_CONS_ART = 0;
            // NUM_MOV is read back by REF_MOV after the header is written, so the header must
            // exist before any detail row.
            GRALM_NUM_MOV = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NUM_MOV FROM tblGralAlmacen WHERE REF_MOV='" + GRALM_REF_MOV + "';", conexionOrigen);

            for (int row = 0; row < tablaTR.Rows.Count; row++)
            {
                //INSERT INTO `tblRenAlmacen
                GRALM_XCODART = tablaTR.Rows[row]["COD1_ART"].ToString();
                GRALM_COD_UND = tablaTR.Rows[row]["COD_UND"].ToString();
                GRALM_XCAN_REN = Convert.ToDecimal(tablaTR.Rows[row]["CantidadATraspasar"].ToString());
                GRALM_XEQV_UND = Convert.ToDecimal(tablaTR.Rows[row]["EQV_UND"].ToString());
                GRALM_XTC_ART = Convert.ToDecimal(1d);

                GRALM_COD_ART = GRALM_XCODART;
                GRALM_CAN_ART = GRALM_XCAN_REN;
                GRALM_UNI_MED = GRALM_COD_UND;
                GRALM_COS_PRO = Convert.ToDecimal(tablaTR.Rows[row]["CantidadPrecio"].ToString());
                GRALM_EQV_UND = GRALM_XEQV_UND;

                // An article with no currency code is treated as currency 1, and a currency
                // without exchange rate as rate 1.
                GRALM_XCOD_MON = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_MON FROM tblCatArticulos WHERE COD1_ART='" + GRALM_COD_ART + "';", conexionOrigen);
                if (GRALM_XCOD_MON == null || GRALM_XCOD_MON == "")
                    GRALM_COD_MON = 1;
                else
                    GRALM_COD_MON = Convert.ToInt32(GRALM_XCOD_MON);
                GRALM_XTIP_DOLAR = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT TIP_CAM FROM tblMonedas WHERE COD_MON=" + GRALM_COD_MON + ";", conexionOrigen);
                // TIP_DOLAR has an empty-value fallback of 1; TIP_CAM on the next line is
                // converted without one, so the currency row must exist.
                if (GRALM_XTIP_DOLAR == null || GRALM_XTIP_DOLAR == "")
                    GRALM_TIP_DOLAR = Convert.ToDecimal(1);
                else
                    GRALM_TIP_DOLAR = Convert.ToDecimal(GRALM_XTIP_DOLAR);
                GRALM_TIP_CAM = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT TIP_CAM FROM tblMonedas WHERE COD_MON=" + GRALM_COD_MON + ";", conexionOrigen));
                if (GRALM_COD_MON > 1)
                    Costo = GRALM_COS_PRO * GRALM_TIP_CAM / GRALM_TIP_DOLAR;
                else
                    Costo = GRALM_COS_PRO * GRALM_TIP_CAM;

                // Quantity in base units: 3 boxes with an equivalence of 12 give 36; this value
                // drives the cost layer and the stock update.
                GRALM_IMP_TOT = GRALM_CAN_ART * GRALM_EQV_UND;

                varArticulos.ArticuloConCaducidadActiva(conexionOrigen.ConnectionString.ToString(), ref GRALM_XCODART);

                // One exit detail row per article, linked to the header by NUM_MOV and REF_MOV,
                // with the CostoTotal average as unit cost.
                ComponentesNetGeneral.FunicionEjecucion("INSERT INTO tblRenAlmacen (NUM_MOV,REF_MOV,COD_ALM,ALM_REF,COD1_ART,CAN_REN,COD_UND,COS_UNI,COD_USU,FOL_GRL,EQV_UND,SUC_REF,TC_ART) VALUES ("
                 + GRALM_NUM_MOV + ",'" + GRALM_REF_MOV + "','" + GRALM_COD_ALM + "','" + GRALM_ALM_REF + "','" + GRALM_COD_ART + "'," +
                 GRALM_CAN_ART + ",'" + GRALM_UNI_MED + "'," + GRALM_COS_PRO + ",'" + GRALM_COD_USU + "','" + GRALM_FOL_GRL + "'," +
                 GRALM_EQV_UND + ",'" + GRALM_SUC_REF + "'," + GRALM_XTC_ART + ");", conexionOrigen);


                // Records a cost layer for the exit with the quantity in base units.
                varCostos.GrabarCapaDeCostos(ref GRALM_COD_ORI, GRALM_REF_MOV, varFormato.GenerarFecha(System.DateTime.Now,
                    Convert.ToByte(4)), GRALM_TIP_GRL, GRALM_COD_ART, GRALM_CAN_ART, GRALM_UNI_MED, GRALM_EQV_UND, GRALM_COS_PRO, Convert.ToInt16(GRALM_COD_MON),
                    GRALM_TIP_DOLAR, GRALM_COD_ALM, 0, GRALM_IMP_TOT, "", "18000101", "");

                // GRALM_CONS_ART is passed by reference and kept across iterations, so its value
                // from one article carries into the next call.
                varCostos.SalidaPromedioNET(GRALM_COD_ALM, GRALM_REF_MOV, ref GRALM_CONS_ART, GRALM_COD_ART,
                    conexionOrigen.ConnectionString.ToString());

                // Updates origin stock by the base-unit quantity of this row.
                EvsaNor.clsAlmacen.ActualizarExistencia1(conexionOrigen, GRALM_IMP_TOT, GRALM_COD_ART, GRALM_COD_ALM);
            }
            #endregion




            #region Almacén Destino por Traspaso de Artículos

            DataTable varRenTR;
            // The entry rows are rebuilt from the exit rows just saved, so article, unit,
            // quantity, cost and exchange rate match on both sides.
            varRenTR = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblRenAlmacen WHERE REF_MOV ='" + GRALM_REF_MOV + "';", conexionOrigen);

            // The entry half uses movement type RMER and general type EALM.
            GRALM_TIP_MOV = "RMER";
            GRALM_TIP_GRL = "EALM";

            // Entry folios come from the destination database, which may be a different one from
            // the exit's.
            GRALM_REF_DES = varFolios.GeneraFolio(false, GRALM_TIP_MOV, ConexionProcesarDestino.ConnectionString, 1, false);
            GRALM_FOL_GRL = varFolios.RegresaFolioGrl(false, GRALM_TIP_GRL, ConexionProcesarDestino.ConnectionString);

            GRALM_COD_ALM = AlmacenDestinoCodigo;
            GRALM_ALM_REF = AlmancenOrigenCodigo;
            GRALM_TIP_REF = GRALM_TIP_MOV;
            GRALM_COD_USU = ValidaUsuario(ConexionProcesarDestino);
            // Reuses the exit's date, time, item count and totals; the slot that held SUC_ORI in
            // the exit header carries the exit REF_MOV here.
            EvsaNor.clsAlmacen.GrabarGeneralAlmacen(ConexionProcesarDestino, ConexionProcesarDestino.ConnectionString.ToString(), true,
                GRALM_REF_DES, GRALM_FEC_ALT, GRALM_HORA, GRALM_COD_ALM, GRALM_ALM_REF, GRALM_TIP_MOV, GRALM_TIP_GRL,
                GRALM_COD_MOV, GRALM_TC_MOV, GRALM_TOT_IMP, GRALM_CAN_TOT, GRALM_CTO_TOT, (EvsaNor.clsAlmacen.EstatusMovimientoAlmacen)GRALM_STS_MOV,
                GRALM_FOL_GRL, GRALM_TIP_REF, GRALM_FEC_REF, GRALM_GRP_MOV, GRALM_REF_MOV, GRALM_COD_USU, GRALM_SUC_REF, ref GRALM_AUX1,
                ref GRALM_AUX2);


            GRALM_COD_ORI = ConexionProcesarDestino.ConnectionString.ToString();
            GRALM_NUM_MOV = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NUM_MOV FROM tblGralAlmacen WHERE REF_MOV='" + GRALM_REF_DES + "';", ConexionProcesarDestino);

            // Entry detail rows are tagged with the destination branch set in btnProcesar_Click.
            GRALM_SUC_REF = COD_SUCUDestio;
            for (int row = 0; row < varRenTR.Rows.Count; row++)
            {
                ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD1_ART,EQV_UND,COD_UND FROM tblUndCosPreArt WHERE COD1_ART='" + varRenTR.Rows[row]["COD1_ART"].ToString() + "';", ConexionProcesarDestino);

                // Stamps the last-purchase date of the article on the destination database.
                ComponentesNetGeneral.FunicionEjecucion("UPDATE tblCatArticulos SET FEC_UCO=" + varFormato.GenerarFecha(System.DateTime.Now, Convert.ToByte(4)) + " WHERE COD1_ART='" + varRenTR.Rows[row]["COD1_ART"].ToString() + "';", ConexionProcesarDestino);

                // tablaTR is indexed with the same row number as varRenTR, so the code expects the
                // saved rows back in insertion order.
                GRALM_COS_PRO = Convert.ToDecimal(tablaTR.Rows[row]["CantidadPrecio"].ToString());
                Costo = GRALM_COS_PRO;
                ComponentesNetGeneral.FunicionEjecucion("UPDATE tblUndCosPreArt SET COS_UCO=" + Costo + " WHERE COD1_ART='" +
                    varRenTR.Rows[row]["COD1_ART"].ToString() + "' AND COD_UND='" + varRenTR.Rows[row]["COD_UND"].ToString() + "';",
                    ConexionProcesarDestino);

                GRALM_XCOD_MON = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_MON FROM tblCatArticulos WHERE COD1_ART='" +
                    varRenTR.Rows[row]["COD1_ART"].ToString() + "';", ConexionProcesarDestino);
                if (GRALM_XCOD_MON == null || GRALM_XCOD_MON == "")
                    GRALM_COD_MON = 1;
                else
                    GRALM_COD_MON = Convert.ToInt32(GRALM_XCOD_MON);
                GRALM_XTIP_DOLAR = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT TIP_CAM FROM tblMonedas WHERE COD_MON=" + GRALM_COD_MON + ";", ConexionProcesarDestino);
                if (GRALM_XTIP_DOLAR == null || GRALM_XTIP_DOLAR == "")
                    GRALM_TIP_DOLAR = Convert.ToDecimal(1);
                else
                    GRALM_TIP_DOLAR = Convert.ToDecimal(GRALM_XTIP_DOLAR);

                GRALM_ART_DES = varRenTR.Rows[row]["COD1_ART"].ToString();
                // Base-unit quantity recomputed from the saved row: CAN_REN 3 and EQV_UND 12 give
                // 36.
                GRALM_IMP_TOT = Convert.ToDecimal(varRenTR.Rows[row]["CAN_REN"].ToString()) *
                        Convert.ToDecimal(varRenTR.Rows[row]["EQV_UND"].ToString());
                varArticulos.ArticuloConCaducidadActiva(GRALM_COD_ORI, ref GRALM_ART_DES);

                // Entry detail row on the destination database with the values copied from the
                // saved exit row.
                ComponentesNetGeneral.FunicionEjecucion("INSERT INTO tblRenAlmacen (NUM_MOV,REF_MOV,COD_ALM,ALM_REF,COD1_ART,CAN_REN,COD_UND,COS_UNI,COD_USU,FOL_GRL,EQV_UND,SUC_REF,TC_ART) VALUES ("
                + GRALM_NUM_MOV + ",'" + GRALM_REF_DES + "','" + GRALM_COD_ALM + "','" + GRALM_ALM_REF + "','" + varRenTR.Rows[row]["COD1_ART"].ToString() + "'," +
                Convert.ToDecimal(varRenTR.Rows[row]["CAN_REN"].ToString()) + ",'" + varRenTR.Rows[row]["COD_UND"].ToString() + "'," +
                Convert.ToDecimal(varRenTR.Rows[row]["COS_UNI"].ToString()) + ",'" + GRALM_COD_USU + "','" + GRALM_FOL_GRL + "'," +
                Convert.ToDecimal(varRenTR.Rows[row]["EQV_UND"].ToString()) + ",'" + GRALM_SUC_REF + "'," + Convert.ToDecimal(varRenTR.Rows[row]["TC_ART"].ToString()) + ");"
                , ConexionProcesarDestino);


                varCostos.GrabarCapaDeCostos(ref GRALM_COD_ORI, GRALM_REF_DES, varFormato.GenerarFecha(System.DateTime.Now,
                    Convert.ToByte(4)), GRALM_TIP_GRL, varRenTR.Rows[row]["COD1_ART"].ToString(),
                    Convert.ToDecimal(varRenTR.Rows[row]["CAN_REN"].ToString()), varRenTR.Rows[row]["COD_UND"].ToString(),
                    Convert.ToDecimal(varRenTR.Rows[row]["EQV_UND"].ToString()), GRALM_COS_PRO, Convert.ToInt16(GRALM_COD_MON),
                    GRALM_TIP_DOLAR, GRALM_COD_ALM, 0, GRALM_IMP_TOT, "", "18000101", "");

                // Raises stock in the destination warehouse by the base-unit quantity.
                EvsaNor.clsAlmacen.ActualizarExistencia(ConexionProcesarDestino, GRALM_IMP_TOT, varRenTR.Rows[row]["COD1_ART"].ToString(), GRALM_COD_ALM);

                // Recomputes the article's average cost on the destination side after its new cost
                // layer.
                varCostos.CalCostoPromedioNET(varRenTR.Rows[row]["COD1_ART"].ToString(), GRALM_COD_ORI,
                    varFormato.GenerarFecha(System.DateTime.Now, Convert.ToByte(4)));

            }
            #endregion

        }

        /// <summary>
        /// For each row, reads the average cost COS_PRO of that article and unit on the origin
        /// database, or 0 when there is none, writes it into CantidadPrecio of the caller's table
        /// and adds up totals. Rows with quantities 2 and 3 and costs 10.5 and 4 give cost 33 and
        /// quantity 5.
        /// </summary>
        private void CostoTotal(System.Data.DataTable tablaTR, DbConnection conexionOrigen, ref decimal cCostoTotal, ref decimal cCantidadTotal)
        {

            decimal decCosto, decCantidad;
            decimal decPromedio = 0;
            DataTable varPrecios;
            cCostoTotal = 0;
            cCantidadTotal = 0;
            for (int row = 0; row < tablaTR.Rows.Count; row++)
            {
                varPrecios = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COS_REP,COS_PRO,COS_UCO FROM tblUndCosPreArt WHERE COD_UND='" + tablaTR.Rows[row]["COD_UND"].ToString() + "' AND COD1_ART='" + tablaTR.Rows[row]["COD1_ART"].ToString() + "';", conexionOrigen);

                decCantidad = Convert.ToDecimal(tablaTR.Rows[row]["CantidadATraspasar"].ToString());
                decPromedio = 0;
                // Only the first matching price row is used.
                if (varPrecios.Rows.Count > 0)
                {
                    decPromedio = Convert.ToDecimal(varPrecios.Rows[0]["COS_PRO"].ToString());
                }
                // Changes the caller's table in place; GeneraTR later reads this column for unit
                // costs.
                tablaTR.Rows[row]["CantidadPrecio"] = decPromedio;
                // Quantities stay in the row's unit; they are not converted to base units here.
                cCostoTotal = (cCostoTotal + decCantidad * decPromedio);
                decCosto = decCantidad;
                cCantidadTotal = cCantidadTotal + decCosto;
            }

        }

        /// <summary>
        /// Returns false only for an empty table. Otherwise ValidaFolioOCOM reserves a folio with a
        /// bare header on the origin database, the header is filled with zero totals, one detail
        /// row per article is written, and the totals are rewritten at the end. When chkDestino is
        /// checked or the origin is Dependencia, the same header and rows are also inserted on
        /// ConexionProcesarDestino.
        /// </summary>
        private bool GeneraOC(System.Data.DataTable tablaOC, DbConnection conexionOrigen, string AlmancenOrigenCodigo, DbConnection ConexionProcesarDestino)
        {
            if (tablaOC.Rows.Count > 0)
            {
                //-->Genera Orden de Compra
                string OCOM_FOL_OCOM = "";
                string OCOM_FOL_GRL = "";
                // On success this has already inserted a header row holding only FOL_OCOM, which
                // the UPDATE below fills.
                ValidaFolioOCOM(conexionOrigen, ref OCOM_FOL_OCOM, ref OCOM_FOL_GRL);
                string OCOM_FEC_OCOM;
                string OCOM_FEC_REG;
                string OCOM_HORA_REG;
                string OCOM_COD_USU;
                string OCOM_USU_AUT;
                short OCOM_COD_ESTATUS;
                short OCOM_COD_TIP;
                string OCOM_NOTA;
                string OCOM_COD_SUCU;
                string OCOM_COD_PROV;
                short OCOM_COD_MON;
                double OCOM_TIP_CAM;
                double OCOM_IMP_OCOM;
                double OCOM_DES_OCOM;
                double OCOM_SUB_OCOM;
                double OCOM_IVA_OCOM;
                double OCOM_CARGOS_TOT;
                double OCOM_CARGOS_IMP;
                double OCOM_TOT_OCOM;
                short OCOM_IMPORTACION;
                string OCOM_COD_ALM;
                string OCOM_FOL_REQS;
                short OCOM_COD_CPRE;
                double OCOM_RETEN_TOT;
                string OCOM_PED_IMP;
                string OCOM_PED_FEC;
                OCOM_FEC_OCOM = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00");
                OCOM_FEC_REG = OCOM_FEC_OCOM;
                OCOM_HORA_REG = System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00") + ":" + System.DateTime.Now.Second.ToString("00");
                OCOM_COD_USU = ValidaUsuario(conexionOrigen);
                OCOM_USU_AUT = OCOM_COD_USU;
                // Status 4 is the status DatosTablaOC counts as pending orders, so the backorder
                // of this order counts as ordered stock in later runs.
                OCOM_COD_ESTATUS = 4;
                OCOM_COD_TIP = 1;
                OCOM_NOTA = "";
                // Administrador orders take the branch from tblParametrosgenerales on the main
                // database; Dependencia orders use IdSucursalDep.
                if (radAdministrador.Checked == true)
                    OCOM_COD_SUCU = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_SUCU FROM tblParametrosgenerales", AC_General.conexionPV);
                else OCOM_COD_SUCU = IdSucursalDep;
                // Already escaped here, so the later queries can place it directly inside quotes.
                OCOM_COD_PROV = SqlTexto(txtProveedor.Text);
                OCOM_COD_MON = 1;
                OCOM_TIP_CAM = 1;
                // Amounts start at zero and are accumulated per article; the final UPDATE after
                // the loop writes the real totals.
                OCOM_IMP_OCOM = 0;
                OCOM_DES_OCOM = 0;
                OCOM_SUB_OCOM = OCOM_IMP_OCOM - OCOM_DES_OCOM;
                OCOM_IVA_OCOM = 0;
                OCOM_CARGOS_TOT = 0;
                OCOM_CARGOS_IMP = 0;
                OCOM_TOT_OCOM = OCOM_SUB_OCOM + OCOM_IVA_OCOM;
                OCOM_IMPORTACION = 0;
                OCOM_COD_ALM = AlmancenOrigenCodigo;
                OCOM_FOL_REQS = "";
                OCOM_COD_CPRE = 1;
                OCOM_RETEN_TOT = 0;
                OCOM_PED_IMP = "";
                OCOM_PED_FEC = OCOM_FEC_OCOM;
                //INSERTA ENCABEZADO
                GuardaCambios("UPDATE tblOComEnc SET FEC_OCOM ='" + OCOM_FEC_OCOM + "', FEC_REG ='" + OCOM_FEC_REG + "', HORA_REG = '" + OCOM_HORA_REG + "', COD_USU ='" + OCOM_COD_USU + "', USU_AUT ='" + OCOM_USU_AUT + "', COD_ESTATUS =" + OCOM_COD_ESTATUS + ", COD_TIP =" + OCOM_COD_TIP + ", NOTA ='" + OCOM_NOTA + "', FOL_GRL ='" + OCOM_FOL_GRL + "', COD_SUCU ='" + OCOM_COD_SUCU + "', COD_PROV ='" + OCOM_COD_PROV + "', COD_MON =" + OCOM_COD_MON + ", TIP_CAM =" + OCOM_TIP_CAM + ", IMP_OCOM =" + OCOM_IMP_OCOM + ", DES_OCOM =" + OCOM_DES_OCOM + ", SUB_OCOM =" + OCOM_SUB_OCOM + ", IVA_OCOM =" + OCOM_IVA_OCOM + ", CARGOS_TOT =" + OCOM_CARGOS_TOT + ", CARGOS_IMP =" + OCOM_CARGOS_IMP + ", TOT_OCOM =" + OCOM_TOT_OCOM + ", IMPORTACION =" + OCOM_IMPORTACION + ", COD_ALM ='" + OCOM_COD_ALM + "', FOL_REQS ='" + OCOM_FOL_REQS + "', COD_CPRE =" + OCOM_COD_CPRE + ", RETEN_TOT =" + OCOM_RETEN_TOT + ", PED_IMP ='" + OCOM_PED_IMP + "', PED_FEC ='" + OCOM_PED_FEC + "'  WHERE FOL_OCOM ='" + OCOM_FOL_OCOM + "'", conexionOrigen);
                // The destination side gets a full INSERT because ValidaFolioOCOM only reserved
                // the folio on the origin database.
                if (chkDestino.Checked == true || radDependencia.Checked == true)
                {
                    GuardaCambios("INSERT INTO tblOComEnc (FOL_OCOM, FEC_OCOM, FEC_REG, HORA_REG, COD_USU, USU_AUT, COD_ESTATUS, COD_TIP, NOTA, FOL_GRL, COD_SUCU, COD_PROV, COD_MON, TIP_CAM, IMP_OCOM, DES_OCOM, SUB_OCOM, IVA_OCOM, CARGOS_TOT, CARGOS_IMP, TOT_OCOM, IMPORTACION, COD_ALM, FOL_REQS, COD_CPRE, RETEN_TOT, PED_IMP, PED_FEC) VALUES ('" + OCOM_FOL_OCOM + "', '" + OCOM_FEC_OCOM + "', '" + OCOM_FEC_REG + "', '" + OCOM_HORA_REG + "', '" + OCOM_COD_USU + "', '" + OCOM_USU_AUT + "', " + OCOM_COD_ESTATUS + ", " + OCOM_COD_TIP + ", '" + OCOM_NOTA + "', '" + OCOM_FOL_GRL + "', '" + OCOM_COD_SUCU + "', '" + OCOM_COD_PROV + "', " + OCOM_COD_MON + ", " + OCOM_TIP_CAM + ", " + OCOM_IMP_OCOM + ", " + OCOM_DES_OCOM + ", " + OCOM_SUB_OCOM + ", " + OCOM_IVA_OCOM + ", " + OCOM_CARGOS_TOT + ", " + OCOM_CARGOS_IMP + ", " + OCOM_TOT_OCOM + ", " + OCOM_IMPORTACION + ", '" + OCOM_COD_ALM + "', '" + OCOM_FOL_REQS + "', " + OCOM_COD_CPRE + ", " + OCOM_RETEN_TOT + ", '" + OCOM_PED_IMP + "', '" + OCOM_PED_FEC + "')", ConexionProcesarDestino);
                }
                for (int row = 0; row < tablaOC.Rows.Count; row++)
                {
                    string OCOM_COD_ART, OCOM_UNI_MED;
                    double OCOM_CAN_ART, OCOM_EQV_UND, OCOM_BACKORDER, OCOM_POR_IMP1, OCOM_POR_IMP2,
                        OCOM_CAN_SURT, OCOM_POR_ARANCEL, OCOM_IMP_ARANCEL, OCOM_COS_UNI;
                    int OCOM_GRAVA_IMP1, OCOM_TIM_ENTREGA;
                    double Descuento1, Descuento2, Descuento3, Descuento4, Descuento5, Descuento6;
                    OCOM_COD_ART = tablaOC.Rows[row]["COD1_ART"].ToString();
                    OCOM_CAN_ART = Convert.ToDouble(tablaOC.Rows[row]["CantidadAComprar"].ToString());
                    OCOM_UNI_MED = tablaOC.Rows[row]["COD_UND"].ToString();
                    OCOM_EQV_UND = Convert.ToDouble(tablaOC.Rows[row]["EQV_UND"].ToString());
                    OCOM_BACKORDER = Convert.ToDouble(tablaOC.Rows[row]["CantidadAComprar"].ToString());
                    DataTable TablaArticulosImp;
                    // The article row must exist: its COD_IMP and IMP2_ART give both tax
                    // percentages and whether tax 1 is itself taxed.
                    TablaArticulosImp = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_IMP, IMP2_ART FROM tblCatArticulos WHERE COD1_ART = '" + OCOM_COD_ART + "'", conexionOrigen);
                    OCOM_POR_IMP1 = Convert.ToDouble(EvsaNor.ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP = " + Convert.ToInt32(TablaArticulosImp.Rows[0]["COD_IMP"].ToString()), conexionOrigen));
                    OCOM_POR_IMP2 = Convert.ToDouble(EvsaNor.ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP = " + Convert.ToInt32(TablaArticulosImp.Rows[0]["IMP2_ART"].ToString()), conexionOrigen));
                    OCOM_GRAVA_IMP1 = Convert.ToInt32(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT GRAVA_IMP  FROM tblImpuestos WHERE COD_IMP = " + Convert.ToInt32(TablaArticulosImp.Rows[0]["COD_IMP"].ToString()), conexionOrigen));
                    OCOM_CAN_SURT = 0;
                    OCOM_POR_ARANCEL = 0;
                    OCOM_IMP_ARANCEL = 0;

                    int ExisteArtProveedor;
                    DataTable Precios;
                    // A price agreed with this supplier takes priority; without one the unit's
                    // last cost COS_UCO is used with the supplier's default discounts and delivery
                    // time.
                    ExisteArtProveedor = Convert.ToInt32(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COUNT(COD_PROV) FROM tblArtiProveedor WHERE COD1_ART ='" + OCOM_COD_ART + "' AND COD_PROV = '" + OCOM_COD_PROV + "'", conexionOrigen));
                    //Calcula
                    if (ExisteArtProveedor > 0)
                    {
                        // COS_PROV is converted to local money with the exchange rate of its
                        // currency.
                        Precios = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COS_PROV, COD_MON, DESCTO1, DESCTO2, DESCTO3, DESCTO4, DESCTO5, DESCTO6, DIAS_ENTR FROM tblArtiProveedor WHERE COD1_ART ='" + OCOM_COD_ART + "' AND COD_PROV = '" + OCOM_COD_PROV + "'", conexionOrigen);
                        OCOM_COS_UNI = Convert.ToDouble(Precios.Rows[0]["COS_PROV"].ToString()) * Convert.ToDouble(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT TIP_CAM FROM tblMonedas WHERE COD_MON = " + Convert.ToInt16(Precios.Rows[0]["COD_MON"].ToString()), conexionOrigen));
                        Descuento1 = Convert.ToDouble(Precios.Rows[0]["DESCTO1"].ToString());
                        Descuento2 = Convert.ToDouble(Precios.Rows[0]["DESCTO2"].ToString());
                        Descuento3 = Convert.ToDouble(Precios.Rows[0]["DESCTO3"].ToString());
                        Descuento4 = Convert.ToDouble(Precios.Rows[0]["DESCTO4"].ToString());
                        Descuento5 = Convert.ToDouble(Precios.Rows[0]["DESCTO5"].ToString());
                        Descuento6 = Convert.ToDouble(Precios.Rows[0]["DESCTO6"].ToString());
                        OCOM_TIM_ENTREGA = Convert.ToInt16(Precios.Rows[0]["DIAS_ENTR"].ToString());
                    }
                    else
                    {
                        // The supplier row must exist; the check in btnProcesar_Click confirmed it
                        // on the origin database.
                        Precios = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT PORC_DES1, PORC_DES2, PORC_DES3, PORC_DES4, PORC_DES5, PORC_DES6, TIM_ENTREGA FROM tblCatProveedor WHERE COD_PROV = '" + OCOM_COD_PROV + "'", conexionOrigen);
                        OCOM_COS_UNI = Convert.ToDouble(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COS_UCO FROM tblUndCospreArt WHERE COD1_ART ='" + OCOM_COD_ART + "' AND COD_UND ='" + OCOM_UNI_MED + "'", conexionOrigen));
                        Descuento1 = Convert.ToDouble(Precios.Rows[0]["PORC_DES1"].ToString());
                        Descuento2 = Convert.ToDouble(Precios.Rows[0]["PORC_DES2"].ToString());
                        Descuento3 = Convert.ToDouble(Precios.Rows[0]["PORC_DES3"].ToString());
                        Descuento4 = Convert.ToDouble(Precios.Rows[0]["PORC_DES4"].ToString());
                        Descuento5 = Convert.ToDouble(Precios.Rows[0]["PORC_DES5"].ToString());
                        Descuento6 = Convert.ToDouble(Precios.Rows[0]["PORC_DES6"].ToString());
                        OCOM_TIM_ENTREGA = Convert.ToInt16(Precios.Rows[0]["TIM_ENTREGA"].ToString());
                    }
                    // IMPORTE of the detail row is the undiscounted amount.
                    double ImporteArt = OCOM_COS_UNI * OCOM_CAN_ART;
                    // Descuentos en cascada sobre el costo unitario
                    double DescImp1 = OCOM_COS_UNI * (Descuento1 / 100);
                    double CostoDesc1 = OCOM_COS_UNI - DescImp1;
                    double DescImp2 = CostoDesc1 * (Descuento2 / 100);
                    double CostoDesc2 = CostoDesc1 - DescImp2;
                    double DescImp3 = CostoDesc2 * (Descuento3 / 100);
                    double CostoDesc3 = CostoDesc2 - DescImp3;
                    double DescImp4 = CostoDesc3 * (Descuento4 / 100);
                    double CostoDesc4 = CostoDesc3 - DescImp4;
                    double DescImp5 = CostoDesc4 * (Descuento5 / 100);
                    double CostoDesc5 = CostoDesc4 - DescImp5;
                    double DescImp6 = CostoDesc5 * (Descuento6 / 100);
                    // Discounts apply in cascade: cost 100 with 10% and 5% gives 10, then 4.5 on
                    // 90, total discount 14.5 and net cost 85.5.
                    double DescuentoTotal = DescImp1 + DescImp2 + DescImp3 + DescImp4 + DescImp5 + DescImp6;
                    double CostoNeto = OCOM_COS_UNI - DescuentoTotal;
                    // Taxes are per line: net 85.5, quantity 2 and 16% give 27.36.
                    double Impuesto1Art = CostoNeto * (OCOM_POR_IMP1 / 100) * OCOM_CAN_ART;
                    double Impuesto2Art;
                    // When GRAVA_IMP1 is 1, tax 2 is charged on net plus tax 1: (85.5 + 13.68) ×
                    // 8% × 2 = 15.8688.
                    if (OCOM_GRAVA_IMP1 == 1)
                    {
                        Impuesto2Art = (CostoNeto + CostoNeto * (OCOM_POR_IMP1 / 100)) * (OCOM_POR_IMP2 / 100) * OCOM_CAN_ART;
                    }
                    else
                    {
                        Impuesto2Art = CostoNeto * (OCOM_POR_IMP2 / 100) * OCOM_CAN_ART;
                    }
                    // Gross and discounts are accumulated separately: 100 × 2 gives 200 gross and
                    // 14.5 × 2 gives 29 discount, so the header subtotal becomes 171 before taxes.
                    double SubTotalArt = OCOM_COS_UNI * OCOM_CAN_ART;
                    OCOM_IMP_OCOM += SubTotalArt;
                    double ImpArt = Impuesto1Art + Impuesto2Art;
                    OCOM_IVA_OCOM += ImpArt;
                    OCOM_DES_OCOM += DescuentoTotal * OCOM_CAN_ART;
                    //Graba Artículos
                    GuardaCambios("INSERT INTO TblOComRen (FOL_OCOM, COD1_ART, CAN_ART, COD_UND, EQV_UND, BACKORDER, IMP1_REG, IMP2_REG, GRAVA_IMP1, IMPORTE, CAN_SURT, POR_ARANCEL, IMP_ARANCEL, COS_UNI, DESCUENTO1, DESCUENTO2, DESCUENTO3, DESCUENTO4, DESCUENTO5, DESCUENTO6, TIM_ENTREGA, COS_COM, IMP1_IMP, IMP2_IMP) VALUES ('" + OCOM_FOL_OCOM + "', '" + OCOM_COD_ART + "', " + OCOM_CAN_ART + ", '" + OCOM_UNI_MED + "', " + OCOM_EQV_UND + ", " + OCOM_BACKORDER + ", " + OCOM_POR_IMP1 + ", " + OCOM_POR_IMP2 + ", " + OCOM_GRAVA_IMP1 + ", " + ImporteArt + ", " + OCOM_CAN_SURT + ", " + OCOM_POR_ARANCEL + ", " + OCOM_IMP_ARANCEL + ", " + OCOM_COS_UNI + ", " + Descuento1 + ", " + Descuento2 + ", " + Descuento3 + ", " + Descuento4 + ", " + Descuento5 + ", " + Descuento6 + ", " + OCOM_TIM_ENTREGA + ", " + CostoNeto + ", " + Impuesto1Art + ", " + Impuesto2Art + ")", conexionOrigen);
                    // Same detail row on the destination side under the same folio.
                    if (chkDestino.Checked == true || radDependencia.Checked == true)
                    {
                        GuardaCambios("INSERT INTO TblOComRen (FOL_OCOM, COD1_ART, CAN_ART, COD_UND, EQV_UND, BACKORDER, IMP1_REG, IMP2_REG, GRAVA_IMP1, IMPORTE, CAN_SURT, POR_ARANCEL, IMP_ARANCEL, COS_UNI, DESCUENTO1, DESCUENTO2, DESCUENTO3, DESCUENTO4, DESCUENTO5, DESCUENTO6, TIM_ENTREGA, COS_COM, IMP1_IMP, IMP2_IMP) VALUES ('" + OCOM_FOL_OCOM + "', '" + OCOM_COD_ART + "', " + OCOM_CAN_ART + ", '" + OCOM_UNI_MED + "', " + OCOM_EQV_UND + ", " + OCOM_BACKORDER + ", " + OCOM_POR_IMP1 + ", " + OCOM_POR_IMP2 + ", " + OCOM_GRAVA_IMP1 + ", " + ImporteArt + ", " + OCOM_CAN_SURT + ", " + OCOM_POR_ARANCEL + ", " + OCOM_IMP_ARANCEL + ", " + OCOM_COS_UNI + ", " + Descuento1 + ", " + Descuento2 + ", " + Descuento3 + ", " + Descuento4 + ", " + Descuento5 + ", " + Descuento6 + ", " + OCOM_TIM_ENTREGA + ", " + CostoNeto + ", " + Impuesto1Art + ", " + Impuesto2Art + ")", ConexionProcesarDestino);
                    }
                }

                // Subtotal is gross minus discounts and total is subtotal plus both taxes; the
                // destination header receives the same figures.
                OCOM_SUB_OCOM = OCOM_IMP_OCOM - OCOM_DES_OCOM;
                OCOM_TOT_OCOM = OCOM_SUB_OCOM + OCOM_IVA_OCOM;
                GuardaCambios("UPDATE tblOComEnc SET IMP_OCOM =" + OCOM_IMP_OCOM + ", DES_OCOM =" + OCOM_DES_OCOM + ", SUB_OCOM =" + OCOM_SUB_OCOM + ", IVA_OCOM =" + OCOM_IVA_OCOM + ", TOT_OCOM =" + OCOM_TOT_OCOM + " WHERE FOL_OCOM ='" + OCOM_FOL_OCOM + "'", conexionOrigen);
                if (chkDestino.Checked == true || radDependencia.Checked == true)
                {
                    GuardaCambios("UPDATE tblOComEnc SET IMP_OCOM =" + OCOM_IMP_OCOM + ", DES_OCOM =" + OCOM_DES_OCOM + ", SUB_OCOM =" + OCOM_SUB_OCOM + ", IVA_OCOM =" + OCOM_IVA_OCOM + ", TOT_OCOM =" + OCOM_TOT_OCOM + " WHERE FOL_OCOM ='" + OCOM_FOL_OCOM + "'", ConexionProcesarDestino);
                }
                return true;
            }

            return false;
        }
        /// <summary>
        /// Llena los datos en la tabla correspondiente
        /// </summary>
        /// <param name="Tabla1"></param>
        /// <param name="conexion"></param>
        /// <param name="Criterio"></param>
        /// <param name="Proteccion"></param>
        /// <param name="AlmancenOrigenCodigo"></param>
        /// <param name="AlmacenDestinoCodigo"></param>
        /// <returns></returns>
        private System.Data.DataTable DatosTablaTRRC(System.Data.DataTable Tabla1, DbConnection conexion, DbConnection conexion1, int Criterio, int Proteccion, string AlmancenOrigenCodigo, string AlmacenDestinoCodigo)
        {
            // For each article, divides base-unit stock values by the article's equivalence,
            // compares destination stock with the selected criterion and proposes moving the
            // smaller of the room below destination maximum and the origin stock above its
            // protected amount. Only rows with a positive amount are returned.
            System.Data.DataRow NuevoRegistro;
            System.Data.DataTable NuevaTabla = new System.Data.DataTable();
            NuevaTabla.Columns.Add("COD1_ART");
            NuevaTabla.Columns.Add("COD_UND");
            NuevaTabla.Columns.Add("EQV_UND");
            NuevaTabla.Columns.Add("Existencia");
            NuevaTabla.Columns.Add("Maximo");
            NuevaTabla.Columns.Add("Reorden");
            NuevaTabla.Columns.Add("Minimo");
            NuevaTabla.Columns.Add("Equivalencia");
            NuevaTabla.Columns.Add("CantProtegida");
            NuevaTabla.Columns.Add("CantidadATraspasar");
            NuevaTabla.Columns.Add("CantidadPrecio");
            decimal SumaExistencia, Existencia, Maximo, Reorden, Minimo;
            decimal STR_SQLE1, Maximo1, Reorden1, STR_SQLE2;
            string STR_SQL, STR_SQLE;

            decimal ExistenciaNivelOrigen;
            for (int i = 0; i < Tabla1.Rows.Count; i++)
            {
                NuevoRegistro = NuevaTabla.NewRow();
                NuevoRegistro["COD1_ART"] = Tabla1.Rows[i]["COD1_ART"].ToString();
                NuevoRegistro["COD_UND"] = Tabla1.Rows[i]["COD_UND"].ToString();
                NuevoRegistro["EQV_UND"] = Tabla1.Rows[i]["EQV_UND"].ToString();
                STR_SQL = Tabla1.Rows[i]["COD1_ART"].ToString();
                // The equivalence divides every value read below; destination stock, maximum,
                // reorder and minimum come from conexion and must exist there, while origin values
                // come from conexion1 and default to 0 when missing.
                SumaExistencia = Convert.ToDecimal(Tabla1.Rows[i]["EQV_UND"].ToString());
                STR_SQLE2 = 0;
                ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblExiPorAlmacen WHERE (COD1_ART = '" + STR_SQL + "')", conexion);
                //************************************************************
                //*** ALMACÉN DESTINO
                Existencia = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT EXI_ALM FROM tblExiPorAlmacen WHERE (COD1_ART = '" + STR_SQL + "') AND (COD_ALM ='" + AlmacenDestinoCodigo + "')", conexion)) / SumaExistencia;
                //************************************************************
                //*** ALMACÉN ORIGEN
                STR_SQLE = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT EXI_ALM FROM tblExiPorAlmacen WHERE (COD1_ART = '" + STR_SQL + "') AND (COD_ALM ='" + AlmancenOrigenCodigo + "')", conexion1);
                // An article missing from the origin warehouse counts as zero stock there.
                if (STR_SQLE == "")
                {
                    STR_SQLE = "0";
                }
                ExistenciaNivelOrigen = Convert.ToDecimal(STR_SQLE) / SumaExistencia;
                //************************************************************
                Maximo = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT MAX_ART FROM tblExiPorAlmacen WHERE (COD1_ART = '" + STR_SQL + "') AND (COD_ALM ='" + AlmacenDestinoCodigo + "')", conexion)) / SumaExistencia;
                Reorden = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT REO_ART FROM tblExiPorAlmacen WHERE (COD1_ART = '" + STR_SQL + "') AND (COD_ALM ='" + AlmacenDestinoCodigo + "')", conexion)) / SumaExistencia;
                Minimo = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT MIN_ART FROM tblExiPorAlmacen WHERE (COD1_ART = '" + STR_SQL + "') AND (COD_ALM ='" + AlmacenDestinoCodigo + "')", conexion)) / SumaExistencia;
                STR_SQLE = "";
                //************************************************************
                //*** ALMACÉN ORIGEN
                STR_SQLE = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT MAX_ART FROM tblExiPorAlmacen WHERE (COD1_ART = '" + STR_SQL + "') AND (COD_ALM ='" + AlmancenOrigenCodigo + "')", conexion1);
                if (STR_SQLE == "")
                {
                    STR_SQLE = "0";
                }
                // Protected amount is origin MAX_ART times the protection percentage: maximum 200
                // and PROT_MAX 25 give 50.
                STR_SQLE1 = Convert.ToDecimal(STR_SQLE) * (Convert.ToDecimal(Proteccion) / 100);
                //************************************************************

                Maximo1 = ExistenciaNivelOrigen - STR_SQLE1;
                // Maximo1 is origin stock above protection and Reorden1 the room left below
                // destination maximum.
                Reorden1 = Maximo - Existencia;
                STR_SQLE = "";
                // Nothing moves while origin stock is at or below the protected amount, whatever
                // the criterion.
                if (ExistenciaNivelOrigen <= STR_SQLE1)
                {
                    STR_SQLE2 = 0;
                }
                else
                {
                    // Each criterion only decides whether to move; the amount is always the
                    // smaller of the two limits. Destination 4 with maximum 10 gives room 6;
                    // origin 20 with 5 protected gives 15, so 6 move; with origin 8 only 3 move.
                    switch (Criterio)
                    {
                        case 1:
                            if (Existencia < Maximo)
                            {
                                if (Maximo1 >= Reorden1)
                                {
                                    STR_SQLE2 = Reorden1;
                                }
                                else
                                {
                                    STR_SQLE2 = Maximo1;
                                }
                            }
                            else
                            {
                                STR_SQLE2 = 0;
                            }
                            break;
                        case 2:
                            if (Existencia < Minimo)
                            {
                                if (Maximo1 >= Reorden1)
                                {
                                    STR_SQLE2 = Reorden1;
                                }
                                else
                                {
                                    STR_SQLE2 = Maximo1;
                                }
                            }
                            else
                            {
                                STR_SQLE2 = 0;
                            }
                            break;
                        case 3:
                            //*** Existencia menor o igual a Reorden
                            if (Existencia <= Reorden)
                            {
                                if (Maximo1 >= Reorden1)
                                {
                                    STR_SQLE2 = Reorden1;
                                }
                                else
                                {
                                    STR_SQLE2 = Maximo1;
                                }
                            }
                            else
                            {
                                STR_SQLE2 = 0;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // For units larger than the base unit small amounts are dropped: with equivalence
                // 12, any amount under 6 becomes 0.
                if (SumaExistencia > 1 && STR_SQLE2 < SumaExistencia / 2)
                {
                    STR_SQLE2 = 0;
                }

                NuevoRegistro["Existencia"] = Existencia;
                NuevoRegistro["Maximo"] = Maximo;
                NuevoRegistro["Reorden"] = Reorden;
                NuevoRegistro["Minimo"] = Minimo;
                NuevoRegistro["Equivalencia"] = SumaExistencia;
                NuevoRegistro["CantProtegida"] = STR_SQLE1;
                NuevoRegistro["CantidadATraspasar"] = STR_SQLE2;
                // Placeholder; CostoTotal fills it with the average cost before saving.
                NuevoRegistro["CantidadPrecio"] = "0";
                // Articles with nothing to move are left out of the result.
                if (STR_SQLE2 > 0)
                {
                    NuevaTabla.Rows.Add(NuevoRegistro);
                }
            }
            return NuevaTabla;

        }

        /// <summary>
        /// Llena los datos en la tabla correspondiente
        /// </summary>
        /// <param name="Tabla1"></param>
        /// <param name="conexion"></param>
        /// <param name="Criterio"></param>
        ///  <param name="almacen"></param>
        /// <returns></returns>
        private System.Data.DataTable DatosTablaOC(System.Data.DataTable Tabla1, DbConnection conexion, int Criterio, string almacen)
        {
            // For each article, divides warehouse stock and limits by the ordering unit's
            // equivalence, adds backorders of status 4 purchase orders, subtracts pending
            // backorders of customer orders and buys up to Maximo when the criterion triggers.
            // Articles without a stock row in the warehouse are left out.
            System.Data.DataRow NuevoRegistro;
            System.Data.DataTable NuevaTabla = new System.Data.DataTable();
            NuevaTabla.Columns.Add("COD1_ART");
            NuevaTabla.Columns.Add("COD_UND");
            NuevaTabla.Columns.Add("EQV_UND");
            NuevaTabla.Columns.Add("Existencia");
            NuevaTabla.Columns.Add("Maximo");
            NuevaTabla.Columns.Add("Reorden");
            NuevaTabla.Columns.Add("Minimo");
            NuevaTabla.Columns.Add("Ordenados");
            NuevaTabla.Columns.Add("Pedidos");
            NuevaTabla.Columns.Add("ExistenciaRelativa");
            NuevaTabla.Columns.Add("CantidadAComprar");
            decimal ValorOrdenados, Existencia, Maximo, Reorden, Minimo, ValorPedidos;
            decimal EXISTENCIARELATIVA, CantidadAComprar;
            decimal EquivalenciaPedido, CantidadBase;
            string COD_ART;
            decimal EquivalenciaOrd, ordenadosABackOrder;

            DataTable TablaDatos, TablaPedidos;
            for (int i = 0; i < Tabla1.Rows.Count; i++)
            {
                NuevoRegistro = NuevaTabla.NewRow();
                NuevoRegistro["COD1_ART"] = Tabla1.Rows[i]["COD1_ART"].ToString();
                NuevoRegistro["COD_UND"] = Tabla1.Rows[i]["COD_UND"].ToString();
                NuevoRegistro["EQV_UND"] = Tabla1.Rows[i]["EQV_UND"].ToString();
                COD_ART = Tabla1.Rows[i]["COD1_ART"].ToString();
                // Each article's values are expressed in this ordering unit from here on.
                EquivalenciaOrd = Convert.ToDecimal(Tabla1.Rows[i]["EQV_UND"].ToString());
                //*** Existencia
                TablaDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT EXI_ALM, MAX_ART, REO_ART, MIN_ART FROM tblExiPorAlmacen WHERE (COD1_ART ='" + COD_ART + "') AND (COD_ALM = '" + almacen + "')", conexion);
                int i1;
                // No stock row for the article in the warehouse means nothing is bought for it.
                if (TablaDatos.Rows.Count > 0)
                {

                    Existencia = Convert.ToDecimal(TablaDatos.Rows[0]["EXI_ALM"].ToString()) / EquivalenciaOrd;
                    Maximo = Convert.ToDecimal(TablaDatos.Rows[0]["MAX_ART"].ToString()) / EquivalenciaOrd;
                    Reorden = Convert.ToDecimal(TablaDatos.Rows[0]["REO_ART"].ToString()) / EquivalenciaOrd;
                    Minimo = Convert.ToDecimal(TablaDatos.Rows[0]["MIN_ART"].ToString()) / EquivalenciaOrd;
                    // Every purchase order line of the article, from any warehouse, is considered;
                    // only those whose header status is 4 count.
                    TablaDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT BACKORDER, EQV_UND, FOL_OCOM FROM tblOcomRen WHERE (COD1_ART = '" + COD_ART + "')", conexion);
                    ValorOrdenados = 0;
                    ValorPedidos = 0;
                    CantidadAComprar = 0;
                    if (TablaDatos.Rows.Count > 0)
                    {
                        for (i1 = 0; i1 < TablaDatos.Rows.Count; i1++)
                        {
                            //*** Estatus : 4, en firme
                            if (ComponentesNetGeneral.CuentaRegistroConVariasCondiciones("SELECT COD_ESTATUS FROM tblOcomEnc WHERE FOL_OCOM ='" + TablaDatos.Rows[i1]["FOL_OCOM"].ToString() + "'", conexion) == 4)
                            {

                                // Backorders are converted through base units: 2 pending at
                                // equivalence 12 count as 4 in an ordering unit of 6.
                                ordenadosABackOrder = Convert.ToDecimal(TablaDatos.Rows[i1]["BACKORDER"].ToString()) * Convert.ToDecimal(TablaDatos.Rows[i1]["EQV_UND"].ToString()) / EquivalenciaOrd;
                                ValorOrdenados = ValorOrdenados + ordenadosABackOrder;
                            }
                        }
                    }
                    else
                    {
                        ValorOrdenados = 0;
                    }
                    //*** Pedidos
                    TablaPedidos = ComponentesNetGeneral.ObtieneDatosParaDataTable("Select * FROM tblRenPedidos WHERE (COD1_ART ='" + COD_ART + "') AND (STS_PED = 5)", conexion);
                    if (TablaPedidos.Rows.Count > 0)
                    {
                        for (i1 = 0; i1 < TablaPedidos.Rows.Count; i1++)
                        {

                            TablaDatos = ComponentesNetGeneral.ObtieneDatosParaDataTable("Select STS_PED FROM tblEncPedidos WHERE (FOL_PED ='" + TablaPedidos.Rows[i1]["FOL_PED"].ToString() + "')", conexion);

                            //*** estatus : 6, en piso
                            if (TablaDatos.Rows.Count > 0)
                            {
                                // Only lines with STS_PED 5 whose header has STS_PED 6 subtract
                                // from available stock.
                                if (Convert.ToInt32(TablaDatos.Rows[0]["STS_PED"].ToString()) == 6)
                                {
                                    //*** conviertiendo en Unidad Base
                                    EquivalenciaPedido = Convert.ToDecimal(ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT EQV_UND FROM tblUndCospreArt WHERE (COD_UND ='" + TablaPedidos.Rows[i1]["COD_UND"] + "') AND (COD1_ART ='" + TablaPedidos.Rows[i1]["COD1_ART"].ToString() + "')", conexion));
                                    // CAN_BACK is turned into base units with the line unit's
                                    // equivalence, then into ordering units.
                                    CantidadBase = Convert.ToDecimal(TablaPedidos.Rows[i1]["CAN_BACK"].ToString()) * EquivalenciaPedido;
                                    ValorPedidos = ValorPedidos + CantidadBase / EquivalenciaOrd;
                                }
                            }
                        }

                    }
                    else
                    {
                        ValorPedidos = 0;
                    }
                    // Stock 10, ordered 4 and pending 3 give 11; with maximum 20, criterion 1 buys
                    // 9.
                    EXISTENCIARELATIVA = Existencia + ValorOrdenados - ValorPedidos;
                    // All three criteria refill up to Maximo; they differ only in the threshold
                    // that triggers the purchase.
                    switch (Criterio)
                    {
                        case 1:
                            if (EXISTENCIARELATIVA < Maximo)
                            {
                                CantidadAComprar = Maximo - EXISTENCIARELATIVA;
                            }
                            else
                            {
                                CantidadAComprar = 0;
                            }
                            break;
                        case 2:
                            if (EXISTENCIARELATIVA < Minimo)
                            {
                                CantidadAComprar = Maximo - EXISTENCIARELATIVA;
                            }
                            else
                            {
                                CantidadAComprar = 0;
                            }
                            break;
                        case 3:
                            if (EXISTENCIARELATIVA <= Reorden)
                            {
                                CantidadAComprar = Maximo - EXISTENCIARELATIVA;
                            }
                            else
                            {
                                CantidadAComprar = 0;
                            }
                            break;
                        default:

                            break;
                    }
                    // Same rule as transfers: with equivalence 12, amounts under 6 become 0.
                    if (EquivalenciaOrd > 1 && CantidadAComprar < EquivalenciaOrd / 2)
                    {
                        CantidadAComprar = 0;
                    }
                    NuevoRegistro["Existencia"] = Existencia;
                    NuevoRegistro["Maximo"] = Maximo;
                    NuevoRegistro["Reorden"] = Reorden;
                    NuevoRegistro["Minimo"] = Minimo;
                    NuevoRegistro["Ordenados"] = ValorOrdenados;
                    NuevoRegistro["Pedidos"] = ValorPedidos;
                    NuevoRegistro["ExistenciaRelativa"] = EXISTENCIARELATIVA;
                    NuevoRegistro["CantidadAComprar"] = CantidadAComprar;

                }
                else
                {
                    // The prepared row is discarded for articles without stock data.
                    CantidadAComprar = 0;
                }

                if (CantidadAComprar > 0)
                {
                    NuevaTabla.Rows.Add(NuevoRegistro);
                }
            }
            return NuevaTabla;
        }

        /// <summary>
        /// Llena la tabla correspondiente y la devuelve para regresar la equivalencia y la unidad segun corresponda
        /// </summary>
        /// <param name="Tabla1"></param>
        /// <param name="conexion"></param>
        /// <returns></returns>
        private System.Data.DataTable TablaUndEqui(System.Data.DataTable Tabla1, System.Data.Common.DbConnection conexion)
        {
            // Gives each article a unit and an equivalence: the unit whose EQV_UND is 1 when
            // chkBase is checked, otherwise the unit chosen in cmbUnidad with that article's own
            // equivalence.
            System.Data.DataRow NuevoRegistro;
            System.Data.DataTable NuevaTabla = new System.Data.DataTable();
            NuevaTabla.Columns.Add("COD1_ART");
            NuevaTabla.Columns.Add("COD_UND");
            NuevaTabla.Columns.Add("EQV_UND");
            int i;

            //-->Llenar tabla
            for (i = 0; i < Tabla1.Rows.Count; i++)
            {
                // chkBase is read on every row, so all rows follow the same choice.
                if (chkBase.Checked == true)
                {
                    NuevoRegistro = NuevaTabla.NewRow();
                    NuevoRegistro["COD1_ART"] = Tabla1.Rows[i]["COD1_ART"].ToString();
                    NuevoRegistro["COD_UND"] = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COD_UND FROM tblUndCosPreArt WHERE (COD1_ART = '" + Tabla1.Rows[i]["COD1_ART"].ToString() + "') AND (EQV_UND = 1)", conexion);
                    NuevoRegistro["EQV_UND"] = 1;
                    NuevaTabla.Rows.Add(NuevoRegistro);
                }
                else
                {
                    NuevoRegistro = NuevaTabla.NewRow();
                    NuevoRegistro["COD1_ART"] = Tabla1.Rows[i]["COD1_ART"].ToString();
                    // Needs Unidades to be loaded and a unit selected, which
                    // chkBase_CheckedChanged does when the box is unchecked.
                    NuevoRegistro["COD_UND"] = Unidades.Rows[cmbUnidad.SelectedIndex]["COD_UND"].ToString();
                    // The article must have the chosen unit in tblUndCosPreArt, since the quantity
                    // methods convert this value to decimal.
                    NuevoRegistro["EQV_UND"] = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT EQV_UND FROM tblUndCosPreArt WHERE (COD1_ART = '" + Tabla1.Rows[i]["COD1_ART"].ToString() + "') AND COD_UND = '" + Unidades.Rows[cmbUnidad.SelectedIndex]["COD_UND"].ToString() + "'", conexion);
                    NuevaTabla.Rows.Add(NuevoRegistro);
                }
            }

            return NuevaTabla;
        }
        /// <summary>
        /// Junta las tablas para tomar siempre los datos en concreto 
        /// y lo devuelve en una tabla
        /// </summary>
        /// <param name="Tabla1"></param>
        /// <param name="Tabla2"></param>
        /// <returns></returns>
        private System.Data.DataTable JuntaTablasArticulos(System.Data.DataTable Tabla1, System.Data.DataTable Tabla2)
        {
            // Returns the codes of Tabla1 found in Tabla2, in Tabla1 order, and rebuilds
            // ArticulosDes with the codes not found. Repeated codes in Tabla1 are kept each time
            // they match.
            ArticulosDesiguales = 0;
            int NumeroTabla1Filas = Tabla1.Rows.Count;
            int NumeroTabla2Filas = Tabla2.Rows.Count;
            DataRow NuevoRegistro;
            System.Data.DataTable Tabla3 = new System.Data.DataTable();
            Tabla3.Columns.Add("COD1_ART");
            int contTables = 0;
            bool Encontrado;
            ArticulosDes = new DataTable();
            ArticulosDes.Columns.Add("COD1_ART");
            //NumeroTabla1Filas son los artículos a copiar del origen
            //NumeroTabla2Filas son los artículos a copiar del destino
            for (int i = 0; i < NumeroTabla1Filas; i++)
            {
                //Por cada artículo del origen (i)
                Encontrado = false;
                for (int x = 0; x < NumeroTabla2Filas; x++)
                {
                    //Por cada artículo del destino (x)
                    if (Tabla1.Rows[i]["COD1_ART"].ToString() == Tabla2.Rows[x]["COD1_ART"].ToString())
                    {
                        NuevoRegistro = Tabla3.NewRow();
                        NuevoRegistro["COD1_ART"] = Tabla1.Rows[i]["COD1_ART"].ToString();
                        Tabla3.Rows.Add(NuevoRegistro);
                        // Moving x to the end stops the inner search after the first match.
                        x = NumeroTabla2Filas;
                        contTables++;
                        Encontrado = true;
                    }
                }//for

                // Codes with no counterpart go to ArticulosDes, which btnProcesar_Click passes to
                // FrmAC038TablasDesiguales.
                if (!Encontrado)
                {
                    NuevoRegistro = ArticulosDes.NewRow();
                    NuevoRegistro["COD1_ART"] = Tabla1.Rows[i]["COD1_ART"].ToString();
                    ArticulosDes.Rows.Add(NuevoRegistro);
                    ArticulosDesiguales++;
                }
            }//for
            // Overwrites the loop count with twice the number of unmatched rows: 10 origin rows
            // with 7 matches give 6.
            ArticulosDesiguales = Tabla1.Rows.Count - Tabla3.Rows.Count + (Tabla1.Rows.Count - Tabla3.Rows.Count);
            return Tabla3;
        }
        /// <summary>
        /// Valida un usuario en la base 
        /// </summary>
        /// <param name="conexion"></param>
        /// <returns></returns>
        private string ValidaUsuario(DbConnection conexion)
        {
            // Picks the user code written on movements and orders for a database: UsuarioUser when
            // any user there has TIP_USU equal to IdUsuario, otherwise "SIST" when that user
            // exists, otherwise the first user with TIP_USU 1.
            string COUNTTIP,
                COUNTSIS,
                COD_USUDEF = "";
            DataTable TablaUsuDef;
            // Counts come back as text and are compared with "0".
            COUNTTIP = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COUNT(COD_USU) FROM tblUsuarios WHERE TIP_USU = " + Convert.ToInt16(IdUsuario), conexion);
            /********************************************************************************/
            //*** Confirmar si existe el usuario del Sistema en el Destino.
            COUNTSIS = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COUNT(COD_USU) FROM tblUsuarios WHERE COD_USU = 'SIST'", conexion);
            /********************************************************************************/
            if (COUNTTIP != "0")
                return UsuarioUser;
            else if (COUNTSIS != "0")
                return "SIST";
            else
            {
                /********************************************************************************/
                //*** Busca Usuario del Sistema (Administrador)
                TablaUsuDef = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_USU FROM tblUsuarios WHERE TIP_USU = 1", conexion);
                // This last fallback needs at least one user with TIP_USU 1.
                COD_USUDEF = TablaUsuDef.Rows[0]["COD_USU"].ToString();
                return COD_USUDEF;
            }


        }
        /// <summary>
        /// Valida que el folio exista en la OrdendeCompra y si no es asi lo crea
        /// </summary>
        /// <param name="conexion"></param>
        /// <param name="FOL_OCOM"></param>
        /// <param name="FOL_GRL"></param>
        private void ValidaFolioOCOM(DbConnection conexion, ref string FOL_OCOM, ref string FOL_GRL)
        {

            // Draws order folios until one is not yet in tblOCOMEnc, inserts a header holding only
            // that folio and returns it with its general folio through the ref parameters. If it
            // gives up, the refs keep the caller's values.
            string sRefMov;
            string sFolGrl, Cuenta;
            int bFolConse = 0, nCont = 0, nCont1 = 0;
            PS_Folios.clsFolios _objFol = new PS_Folios.clsFoliosClass();
            PS_Mensajes.clsMensajesClass _objMsgs = new PS_Mensajes.clsMensajesClass();

            do
            {
                // Each pass starts with a fresh folio, so values drawn in the else branches below
                // are replaced here.
                sRefMov = _objFol.COMGeneraFolio(false, "OCOM", conexion.ConnectionString);
                sFolGrl = _objFol.COMRegresaFolioGrl(false, "OCOM", conexion.ConnectionString);
                Cuenta = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT COUNT(FOL_OCOM) FROM tblOCOMEnc WHERE FOL_OCOM='" + sRefMov + "';", conexion);
                // A free folio is claimed immediately by inserting its header row, which ends the
                // loop.
                if (Convert.ToInt32(Cuenta) == 0)
                {
                    GuardaCambios("INSERT INTO tblOCOMEnc (FOL_OCOM) VALUES ('" + sRefMov + "')", conexion);
                    bFolConse = 1;
                    FOL_OCOM = sRefMov;
                    FOL_GRL = sFolGrl;
                }
                else
                {
                    // After 40 taken folios the generators are called with true and the counter
                    // restarts; once that has happened three times, the next time 40 is reached
                    // the message is shown.
                    if (nCont >= 40 && bFolConse == 0)
                    {
                        if (nCont1 == 3)
                        {
                            System.Windows.Forms.MessageBox.Show(_objMsgs.RecursosDeMensajes(132) + Environment.NewLine +
                                _objMsgs.RecursosDeMensajes(817), _objMsgs.RecursosDeMensajes(100), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here leaves FOL_OCOM and FOL_GRL unchanged.
                            return;
                        }
                        else
                        {
                            sRefMov = _objFol.COMGeneraFolio(true, "OCOM", conexion.ConnectionString);
                            sFolGrl = _objFol.COMRegresaFolioGrl(true, "OCOM", conexion.ConnectionString);
                            nCont1++;
                            nCont = 0;
                        }
                    }
                    else
                    {
                        sRefMov = _objFol.COMGeneraFolio(false, "OCOM", conexion.ConnectionString);
                        sFolGrl = _objFol.COMRegresaFolioGrl(false, "OCOM", conexion.ConnectionString);
                    }
                }
                nCont++;
            } while (bFolConse == 0);

            bFolConse = 0;
            // After a folio is claimed both generators are called once more with true; their
            // results are not used.
            _objFol.COMGeneraFolio(true, "OCOM", conexion.ConnectionString);
            _objFol.COMRegresaFolioGrl(true, "OCOM", conexion.ConnectionString);
        }
        /// <summary>
        /// Ejecuta la sentencia indicada sobre la conexion
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="conexion"></param>
        private void GuardaCambios(string cadena, DbConnection conexion)
        {
            // Empty statements are skipped.
            if (cadena != "")
            {
                DbCommand Comando = conexion.CreateCommand();
                Comando.CommandText = cadena;
                // The connection is opened and closed around each statement, so it is expected to
                // be closed when this is called.
                conexion.Open();
                Comando.ExecuteReader();
                conexion.Close();
            }
        }
        /// <summary>
        /// Evento que limpia toda la interfaz a los valores por default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            // Setting Checked in code does not raise the radio buttons' Click events, so the mode
            // setup methods are not run again.
            radOrdenCompra.Checked = true;
            // Checking chkBase runs chkBase_CheckedChanged when the value changes, which disables
            // cmbUnidad.
            chkBase.Checked = true;
            cmbDependencia.Enabled = false;
            chkDestino.Checked = false;
            chkDestino.Enabled = false;
            radExiMenorAlMaximo.Checked = true;
            txtAlArticulo.Text = "";
            txtDelArticulo.Text = "";
            txtProveedor.Text = "";
            // Reloads only main-branch warehouses, with no COD_TIP filter and no dependency rows.
            Almacen = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT * FROM tblCatAlmacenes WHERE COD_SUCU ='" + CodigoSucursal + "'", AC_General.conexionPV);
            cmbAlmacen.Items.Clear();
            ZenneTra.ControlesNetGeneral.LlenaCombo(cmbAlmacen, Almacen, "DES_ALM", "COD_TIP");
        }
        /// <summary>
        /// Cierra el fromulario para salir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            // Works from any field because KeyPreview was enabled in the constructor.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Ayuda
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAyuda_Click(object sender, EventArgs e)
        {
            string ruta;
            // The help file is looked up under Ayuda in the application's startup folder and
            // opened at this form's topic.
            ruta = System.Windows.Forms.Application.StartupPath + "\\Ayuda\\AC_ManualUsuario.chm";
            System.Windows.Forms.Help.ShowHelp(this, ruta, "1419_OCyTraspasos.htm");
        }
        /// <summary>
        /// Junta las tablas y devuelve la nueva tabla
        /// </summary>
        /// <param name="Tabla1"></param>
        /// <param name="Tabla2"></param>
        /// <returns></returns>
        private System.Data.DataTable JuntaTablasArticulos1(System.Data.DataTable Tabla1, System.Data.DataTable Tabla2)
        {
            // Returns the codes present in both tables, in Tabla1 order, skipping a fixed list of
            // four codes, and resets ArticulosDesiguales to 0.
            ArticulosDesiguales = 0;
            int NumeroTabla1Filas = Tabla1.Rows.Count;
            int NumeroTabla2Filas = Tabla2.Rows.Count;
            DataRow NuevoRegistro;
            System.Data.DataTable Tabla3 = new System.Data.DataTable();
            Tabla3.Columns.Add("COD1_ART");
            for (int i = 0; i < NumeroTabla1Filas; i++)
            {
                for (int x = 0; x < NumeroTabla2Filas; x++)
                {
                    // Codes are compared as text, so they must match exactly, including case and
                    // spaces.
                    if (Tabla1.Rows[i]["COD1_ART"].ToString() != "VTADIA" && Tabla1.Rows[i]["COD1_ART"].ToString() != "DEPURADO" && Tabla1.Rows[i]["COD1_ART"].ToString() != "PSECOMISION" && Tabla1.Rows[i]["COD1_ART"].ToString() != "PS_CFDI33_GLOBAL_SAT" && Tabla2.Rows[x]["COD1_ART"].ToString() != "VTADIA" && Tabla2.Rows[x]["COD1_ART"].ToString() != "DEPURADO" && Tabla2.Rows[x]["COD1_ART"].ToString() != "PSECOMISION" && Tabla2.Rows[x]["COD1_ART"].ToString() != "PS_CFDI33_GLOBAL_SAT" && Tabla1.Rows[i]["COD1_ART"].ToString() == Tabla2.Rows[x]["COD1_ART"].ToString())
                    {
                        NuevoRegistro = Tabla3.NewRow();
                        NuevoRegistro["COD1_ART"] = Tabla1.Rows[i]["COD1_ART"].ToString();
                        Tabla3.Rows.Add(NuevoRegistro);
                        x = NumeroTabla2Filas;
                    }
                }//for
            }//for

            return Tabla3;
        }
        /// <summary>
        /// Evento del clic sobre el arbol de agrupaciones
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvAgrupaciones_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Evento que selecciona los nodos dependeindo de el nodo seleccionado 
        /// si es un nodo padre marca todos los hijos si no selecciona todo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvAgrupaciones_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            bool Activo = true;
            // FullPath holds the path separator only for child nodes, so a click on a child
            // updates parents and a click on a root updates its children.
            if (e.Node.FullPath.IndexOf(@"\") > 0)
            {
                foreach (TreeNode aux in this.trvAgrupaciones.Nodes)
                {
                    // Each parent becomes checked when at least one of its children is checked:
                    // children A checked and B unchecked leave the parent checked.
                    Activo = false;
                    foreach (TreeNode aux1 in aux.Nodes)
                    {
                        if (aux1.Checked == true)
                        {
                            Activo = true;
                            break;
                        }
                        else Activo = false;
                    }
                    if (Activo == true)
                    {
                        aux.Checked = true;
                    }
                    else aux.Checked = false;
                }
            }
            else
            {
                // Each root's state is copied to all its children, so checking a root selects
                // every grouping under it.
                foreach (TreeNode aux2 in this.trvAgrupaciones.Nodes)
                {
                    if (aux2.Checked == true)
                    {
                        foreach (TreeNode aux3 in aux2.Nodes)
                        {
                            aux3.Checked = true;
                        }
                    }
                    else
                    {
                        foreach (TreeNode aux4 in aux2.Nodes)
                        {
                            aux4.Checked = false;
                        }
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created; InitializeComponent here never
            // assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires every event handler used above;
        /// radAdministrador, radOrdenCompra, radExiMenorAlMaximo and chkBase start checked, while
        /// cmbUnidad, cmbDependencia and cmbDestinoAlmacen start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAC036OCyTraspasos));
            this.gpbOrigen = new System.Windows.Forms.GroupBox();
            this.btnBusquedaAl = new System.Windows.Forms.Button();
            this.txtAlArticulo = new System.Windows.Forms.TextBox();
            this.lblAlArt = new System.Windows.Forms.Label();
            this.btnBusquedaDel = new System.Windows.Forms.Button();
            this.txtDelArticulo = new System.Windows.Forms.TextBox();
            this.lblDelArt = new System.Windows.Forms.Label();
            this.cmbAlmacen = new System.Windows.Forms.ComboBox();
            this.lblAlmacen = new System.Windows.Forms.Label();
            this.radDependencia = new System.Windows.Forms.RadioButton();
            this.radAdministrador = new System.Windows.Forms.RadioButton();
            this.gpbCriterio = new System.Windows.Forms.GroupBox();
            this.radExiMenorIgualReorden = new System.Windows.Forms.RadioButton();
            this.radExiMenorAlMinimo = new System.Windows.Forms.RadioButton();
            this.radExiMenorAlMaximo = new System.Windows.Forms.RadioButton();
            this.gpbUnidad = new System.Windows.Forms.GroupBox();
            this.cmbUnidad = new System.Windows.Forms.ComboBox();
            this.chkBase = new System.Windows.Forms.CheckBox();
            this.gpbOCyTraspaso = new System.Windows.Forms.GroupBox();
            this.cmbDestinoAlmacen = new System.Windows.Forms.ComboBox();
            this.lblDestinoAlmacen = new System.Windows.Forms.Label();
            this.cmbDependencia = new System.Windows.Forms.ComboBox();
            this.chkDestino = new System.Windows.Forms.CheckBox();
            this.lblDependencia = new System.Windows.Forms.Label();
            this.lblNombreProveedor = new System.Windows.Forms.Label();
            this.btnBusquedaProveedor = new System.Windows.Forms.Button();
            this.radTraspasoAlmacen = new System.Windows.Forms.RadioButton();
            this.txtProveedor = new System.Windows.Forms.TextBox();
            this.lblProveedor = new System.Windows.Forms.Label();
            this.radOrdenCompra = new System.Windows.Forms.RadioButton();
            this.gpbAgrupaciones = new System.Windows.Forms.GroupBox();
            this.trvAgrupaciones = new System.Windows.Forms.TreeView();
            this.btnAyuda = new System.Windows.Forms.Button();
            this.btnLimpiar = new System.Windows.Forms.Button();
            this.btnProcesar = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.gpbOrigen.SuspendLayout();
            this.gpbCriterio.SuspendLayout();
            this.gpbUnidad.SuspendLayout();
            this.gpbOCyTraspaso.SuspendLayout();
            this.gpbAgrupaciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpbOrigen
            // 
            this.gpbOrigen.Controls.Add(this.btnBusquedaAl);
            this.gpbOrigen.Controls.Add(this.txtAlArticulo);
            this.gpbOrigen.Controls.Add(this.lblAlArt);
            this.gpbOrigen.Controls.Add(this.btnBusquedaDel);
            this.gpbOrigen.Controls.Add(this.txtDelArticulo);
            this.gpbOrigen.Controls.Add(this.lblDelArt);
            this.gpbOrigen.Controls.Add(this.cmbAlmacen);
            this.gpbOrigen.Controls.Add(this.lblAlmacen);
            this.gpbOrigen.Controls.Add(this.radDependencia);
            this.gpbOrigen.Controls.Add(this.radAdministrador);
            this.gpbOrigen.Location = new System.Drawing.Point(18, 18);
            this.gpbOrigen.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpbOrigen.Name = "gpbOrigen";
            this.gpbOrigen.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpbOrigen.Size = new System.Drawing.Size(651, 103);
            this.gpbOrigen.TabIndex = 0;
            this.gpbOrigen.TabStop = false;
            this.gpbOrigen.Text = "Origen";
            this.gpbOrigen.Enter += new System.EventHandler(this.gpbOrigen_Enter);
            // 
            // btnBusquedaAl
            // 
            this.btnBusquedaAl.BackColor = System.Drawing.Color.Azure;
            this.btnBusquedaAl.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnBusquedaAl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBusquedaAl.Location = new System.Drawing.Point(589, 64);
            this.btnBusquedaAl.Name = "btnBusquedaAl";
            this.btnBusquedaAl.Size = new System.Drawing.Size(55, 30);
            this.btnBusquedaAl.TabIndex = 9;
            this.btnBusquedaAl.Text = "...";
            this.btnBusquedaAl.UseVisualStyleBackColor = false;
            this.btnBusquedaAl.Click += new System.EventHandler(this.btnBusquedaAl_Click);
            // 
            // txtAlArticulo
            // 
            this.txtAlArticulo.Location = new System.Drawing.Point(391, 64);
            this.txtAlArticulo.MaxLength = 20;
            this.txtAlArticulo.Name = "txtAlArticulo";
            this.txtAlArticulo.Size = new System.Drawing.Size(192, 26);
            this.txtAlArticulo.TabIndex = 8;
            // 
            // lblAlArt
            // 
            this.lblAlArt.AutoSize = true;
            this.lblAlArt.Location = new System.Drawing.Point(301, 67);
            this.lblAlArt.Name = "lblAlArt";
            this.lblAlArt.Size = new System.Drawing.Size(84, 20);
            this.lblAlArt.TabIndex = 7;
            this.lblAlArt.Text = "Al Artículo:";
            // 
            // btnBusquedaDel
            // 
            this.btnBusquedaDel.BackColor = System.Drawing.Color.Azure;
            this.btnBusquedaDel.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnBusquedaDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBusquedaDel.Location = new System.Drawing.Point(589, 20);
            this.btnBusquedaDel.Name = "btnBusquedaDel";
            this.btnBusquedaDel.Size = new System.Drawing.Size(55, 30);
            this.btnBusquedaDel.TabIndex = 6;
            this.btnBusquedaDel.Text = "...";
            this.btnBusquedaDel.UseVisualStyleBackColor = false;
            this.btnBusquedaDel.Click += new System.EventHandler(this.btnBusquedaDel_Click);
            // 
            // txtDelArticulo
            // 
            this.txtDelArticulo.Location = new System.Drawing.Point(391, 22);
            this.txtDelArticulo.MaxLength = 20;
            this.txtDelArticulo.Name = "txtDelArticulo";
            this.txtDelArticulo.Size = new System.Drawing.Size(193, 26);
            this.txtDelArticulo.TabIndex = 5;
            // 
            // lblDelArt
            // 
            this.lblDelArt.AutoSize = true;
            this.lblDelArt.Location = new System.Drawing.Point(291, 24);
            this.lblDelArt.Name = "lblDelArt";
            this.lblDelArt.Size = new System.Drawing.Size(94, 20);
            this.lblDelArt.TabIndex = 4;
            this.lblDelArt.Text = "Del Artículo:";
            // 
            // cmbAlmacen
            // 
            this.cmbAlmacen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlmacen.FormattingEnabled = true;
            this.cmbAlmacen.Location = new System.Drawing.Point(83, 64);
            this.cmbAlmacen.Name = "cmbAlmacen";
            this.cmbAlmacen.Size = new System.Drawing.Size(208, 28);
            this.cmbAlmacen.TabIndex = 3;
            this.cmbAlmacen.SelectedIndexChanged += new System.EventHandler(this.cmbAlmacen_SelectedIndexChanged);
            // 
            // lblAlmacen
            // 
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Location = new System.Drawing.Point(6, 64);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Size = new System.Drawing.Size(71, 20);
            this.lblAlmacen.TabIndex = 2;
            this.lblAlmacen.Text = "Almacén";
            // 
            // radDependencia
            // 
            this.radDependencia.AutoSize = true;
            this.radDependencia.Location = new System.Drawing.Point(163, 20);
            this.radDependencia.Name = "radDependencia";
            this.radDependencia.Size = new System.Drawing.Size(122, 24);
            this.radDependencia.TabIndex = 1;
            this.radDependencia.Text = "Dependencia";
            this.radDependencia.UseVisualStyleBackColor = true;
            this.radDependencia.Click += new System.EventHandler(this.radDependencia_Click);
            // 
            // radAdministrador
            // 
            this.radAdministrador.AutoSize = true;
            this.radAdministrador.Checked = true;
            this.radAdministrador.Location = new System.Drawing.Point(21, 20);
            this.radAdministrador.Name = "radAdministrador";
            this.radAdministrador.Size = new System.Drawing.Size(125, 24);
            this.radAdministrador.TabIndex = 0;
            this.radAdministrador.TabStop = true;
            this.radAdministrador.Text = "Administrador";
            this.radAdministrador.UseVisualStyleBackColor = true;
            this.radAdministrador.Click += new System.EventHandler(this.radAdministrador_Click);
            // 
            // gpbCriterio
            // 
            this.gpbCriterio.Controls.Add(this.radExiMenorIgualReorden);
            this.gpbCriterio.Controls.Add(this.radExiMenorAlMinimo);
            this.gpbCriterio.Controls.Add(this.radExiMenorAlMaximo);
            this.gpbCriterio.Location = new System.Drawing.Point(18, 129);
            this.gpbCriterio.Name = "gpbCriterio";
            this.gpbCriterio.Size = new System.Drawing.Size(375, 114);
            this.gpbCriterio.TabIndex = 1;
            this.gpbCriterio.TabStop = false;
            this.gpbCriterio.Text = "Criterio";
            // 
            // radExiMenorIgualReorden
            // 
            this.radExiMenorIgualReorden.AutoSize = true;
            this.radExiMenorIgualReorden.Location = new System.Drawing.Point(21, 83);
            this.radExiMenorIgualReorden.Name = "radExiMenorIgualReorden";
            this.radExiMenorIgualReorden.Size = new System.Drawing.Size(270, 24);
            this.radExiMenorIgualReorden.TabIndex = 4;
            this.radExiMenorIgualReorden.Text = "Existencia menor o igual a reorden";
            this.radExiMenorIgualReorden.UseVisualStyleBackColor = true;
            // 
            // radExiMenorAlMinimo
            // 
            this.radExiMenorAlMinimo.AutoSize = true;
            this.radExiMenorAlMinimo.Location = new System.Drawing.Point(21, 51);
            this.radExiMenorAlMinimo.Name = "radExiMenorAlMinimo";
            this.radExiMenorAlMinimo.Size = new System.Drawing.Size(218, 24);
            this.radExiMenorAlMinimo.TabIndex = 3;
            this.radExiMenorAlMinimo.Text = "Existencia menor al mínimo";
            this.radExiMenorAlMinimo.UseVisualStyleBackColor = true;
            // 
            // radExiMenorAlMaximo
            // 
            this.radExiMenorAlMaximo.AutoSize = true;
            this.radExiMenorAlMaximo.Checked = true;
            this.radExiMenorAlMaximo.Location = new System.Drawing.Point(21, 20);
            this.radExiMenorAlMaximo.Name = "radExiMenorAlMaximo";
            this.radExiMenorAlMaximo.Size = new System.Drawing.Size(222, 24);
            this.radExiMenorAlMaximo.TabIndex = 2;
            this.radExiMenorAlMaximo.TabStop = true;
            this.radExiMenorAlMaximo.Text = "Existencia menor al máximo";
            this.radExiMenorAlMaximo.UseVisualStyleBackColor = true;
            // 
            // gpbUnidad
            // 
            this.gpbUnidad.Controls.Add(this.cmbUnidad);
            this.gpbUnidad.Controls.Add(this.chkBase);
            this.gpbUnidad.Location = new System.Drawing.Point(409, 129);
            this.gpbUnidad.Name = "gpbUnidad";
            this.gpbUnidad.Size = new System.Drawing.Size(260, 114);
            this.gpbUnidad.TabIndex = 2;
            this.gpbUnidad.TabStop = false;
            this.gpbUnidad.Text = "Unidad";
            // 
            // cmbUnidad
            // 
            this.cmbUnidad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnidad.Enabled = false;
            this.cmbUnidad.FormattingEnabled = true;
            this.cmbUnidad.Location = new System.Drawing.Point(28, 65);
            this.cmbUnidad.Name = "cmbUnidad";
            this.cmbUnidad.Size = new System.Drawing.Size(225, 28);
            this.cmbUnidad.TabIndex = 1;
            // 
            // chkBase
            // 
            this.chkBase.AutoSize = true;
            this.chkBase.Checked = true;
            this.chkBase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBase.Location = new System.Drawing.Point(28, 35);
            this.chkBase.Name = "chkBase";
            this.chkBase.Size = new System.Drawing.Size(65, 24);
            this.chkBase.TabIndex = 0;
            this.chkBase.Text = "Base";
            this.chkBase.UseVisualStyleBackColor = true;
            this.chkBase.CheckedChanged += new System.EventHandler(this.chkBase_CheckedChanged);
            // 
            // gpbOCyTraspaso
            // 
            this.gpbOCyTraspaso.Controls.Add(this.cmbDestinoAlmacen);
            this.gpbOCyTraspaso.Controls.Add(this.lblDestinoAlmacen);
            this.gpbOCyTraspaso.Controls.Add(this.cmbDependencia);
            this.gpbOCyTraspaso.Controls.Add(this.chkDestino);
            this.gpbOCyTraspaso.Controls.Add(this.lblDependencia);
            this.gpbOCyTraspaso.Controls.Add(this.lblNombreProveedor);
            this.gpbOCyTraspaso.Controls.Add(this.btnBusquedaProveedor);
            this.gpbOCyTraspaso.Controls.Add(this.radTraspasoAlmacen);
            this.gpbOCyTraspaso.Controls.Add(this.txtProveedor);
            this.gpbOCyTraspaso.Controls.Add(this.lblProveedor);
            this.gpbOCyTraspaso.Controls.Add(this.radOrdenCompra);
            this.gpbOCyTraspaso.Location = new System.Drawing.Point(18, 249);
            this.gpbOCyTraspaso.Name = "gpbOCyTraspaso";
            this.gpbOCyTraspaso.Size = new System.Drawing.Size(651, 252);
            this.gpbOCyTraspaso.TabIndex = 3;
            this.gpbOCyTraspaso.TabStop = false;
            // 
            // cmbDestinoAlmacen
            // 
            this.cmbDestinoAlmacen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDestinoAlmacen.Enabled = false;
            this.cmbDestinoAlmacen.FormattingEnabled = true;
            this.cmbDestinoAlmacen.Location = new System.Drawing.Point(419, 192);
            this.cmbDestinoAlmacen.Name = "cmbDestinoAlmacen";
            this.cmbDestinoAlmacen.Size = new System.Drawing.Size(208, 28);
            this.cmbDestinoAlmacen.TabIndex = 10;
            // 
            // lblDestinoAlmacen
            // 
            this.lblDestinoAlmacen.AutoSize = true;
            this.lblDestinoAlmacen.Location = new System.Drawing.Point(415, 169);
            this.lblDestinoAlmacen.Name = "lblDestinoAlmacen";
            this.lblDestinoAlmacen.Size = new System.Drawing.Size(71, 20);
            this.lblDestinoAlmacen.TabIndex = 9;
            this.lblDestinoAlmacen.Text = "Almacén";
            // 
            // cmbDependencia
            // 
            this.cmbDependencia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDependencia.Enabled = false;
            this.cmbDependencia.FormattingEnabled = true;
            this.cmbDependencia.Location = new System.Drawing.Point(167, 193);
            this.cmbDependencia.Name = "cmbDependencia";
            this.cmbDependencia.Size = new System.Drawing.Size(208, 28);
            this.cmbDependencia.TabIndex = 8;
            // 
            // chkDestino
            // 
            this.chkDestino.AutoSize = true;
            this.chkDestino.Location = new System.Drawing.Point(47, 165);
            this.chkDestino.Name = "chkDestino";
            this.chkDestino.Size = new System.Drawing.Size(87, 24);
            this.chkDestino.TabIndex = 6;
            this.chkDestino.Text = "Destino:";
            this.chkDestino.UseVisualStyleBackColor = true;
            this.chkDestino.CheckedChanged += new System.EventHandler(this.chkDestino_CheckedChanged);
            // 
            // lblDependencia
            // 
            this.lblDependencia.AutoSize = true;
            this.lblDependencia.Location = new System.Drawing.Point(163, 166);
            this.lblDependencia.Name = "lblDependencia";
            this.lblDependencia.Size = new System.Drawing.Size(104, 20);
            this.lblDependencia.TabIndex = 7;
            this.lblDependencia.Text = "Dependencia";
            // 
            // lblNombreProveedor
            // 
            this.lblNombreProveedor.Location = new System.Drawing.Point(43, 83);
            this.lblNombreProveedor.Name = "lblNombreProveedor";
            this.lblNombreProveedor.Size = new System.Drawing.Size(496, 47);
            this.lblNombreProveedor.TabIndex = 4;
            // 
            // btnBusquedaProveedor
            // 
            this.btnBusquedaProveedor.BackColor = System.Drawing.Color.Azure;
            this.btnBusquedaProveedor.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnBusquedaProveedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBusquedaProveedor.Location = new System.Drawing.Point(245, 52);
            this.btnBusquedaProveedor.Name = "btnBusquedaProveedor";
            this.btnBusquedaProveedor.Size = new System.Drawing.Size(55, 30);
            this.btnBusquedaProveedor.TabIndex = 3;
            this.btnBusquedaProveedor.Text = "...";
            this.btnBusquedaProveedor.UseVisualStyleBackColor = false;
            this.btnBusquedaProveedor.Click += new System.EventHandler(this.btnBusquedaProveedor_Click);
            // 
            // radTraspasoAlmacen
            // 
            this.radTraspasoAlmacen.AutoSize = true;
            this.radTraspasoAlmacen.Location = new System.Drawing.Point(6, 126);
            this.radTraspasoAlmacen.Name = "radTraspasoAlmacen";
            this.radTraspasoAlmacen.Size = new System.Drawing.Size(181, 24);
            this.radTraspasoAlmacen.TabIndex = 5;
            this.radTraspasoAlmacen.Text = "Traspaso de Almacén";
            this.radTraspasoAlmacen.UseVisualStyleBackColor = true;
            this.radTraspasoAlmacen.Click += new System.EventHandler(this.radioButton1_Click);
            // 
            // txtProveedor
            // 
            this.txtProveedor.Location = new System.Drawing.Point(134, 54);
            this.txtProveedor.MaxLength = 10;
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(100, 26);
            this.txtProveedor.TabIndex = 2;
            this.txtProveedor.Leave += new System.EventHandler(this.txtProveedor_Leave);
            // 
            // lblProveedor
            // 
            this.lblProveedor.AutoSize = true;
            this.lblProveedor.Location = new System.Drawing.Point(43, 57);
            this.lblProveedor.Name = "lblProveedor";
            this.lblProveedor.Size = new System.Drawing.Size(85, 20);
            this.lblProveedor.TabIndex = 1;
            this.lblProveedor.Text = "Proveedor:";
            // 
            // radOrdenCompra
            // 
            this.radOrdenCompra.AutoSize = true;
            this.radOrdenCompra.Checked = true;
            this.radOrdenCompra.Location = new System.Drawing.Point(6, 25);
            this.radOrdenCompra.Name = "radOrdenCompra";
            this.radOrdenCompra.Size = new System.Drawing.Size(153, 24);
            this.radOrdenCompra.TabIndex = 0;
            this.radOrdenCompra.TabStop = true;
            this.radOrdenCompra.Text = "Orden de Compra";
            this.radOrdenCompra.UseVisualStyleBackColor = true;
            this.radOrdenCompra.Click += new System.EventHandler(this.radOrdenCompra_Click);
            // 
            // gpbAgrupaciones
            // 
            this.gpbAgrupaciones.Controls.Add(this.trvAgrupaciones);
            this.gpbAgrupaciones.Location = new System.Drawing.Point(680, 18);
            this.gpbAgrupaciones.Name = "gpbAgrupaciones";
            this.gpbAgrupaciones.Size = new System.Drawing.Size(246, 553);
            this.gpbAgrupaciones.TabIndex = 4;
            this.gpbAgrupaciones.TabStop = false;
            this.gpbAgrupaciones.Text = "Agrupaciones";
            // 
            // trvAgrupaciones
            // 
            this.trvAgrupaciones.CheckBoxes = true;
            this.trvAgrupaciones.Location = new System.Drawing.Point(7, 20);
            this.trvAgrupaciones.Name = "trvAgrupaciones";
            this.trvAgrupaciones.ShowLines = false;
            this.trvAgrupaciones.ShowPlusMinus = false;
            this.trvAgrupaciones.Size = new System.Drawing.Size(233, 529);
            this.trvAgrupaciones.TabIndex = 0;
            this.trvAgrupaciones.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvAgrupaciones_NodeMouseClick);
            this.trvAgrupaciones.Click += new System.EventHandler(this.trvAgrupaciones_Click);
            // 
            // btnAyuda
            // 
            this.btnAyuda.BackColor = System.Drawing.Color.Azure;
            this.btnAyuda.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnAyuda.Location = new System.Drawing.Point(482, 511);
            this.btnAyuda.Name = "btnAyuda";
            this.btnAyuda.Size = new System.Drawing.Size(90, 60);
            this.btnAyuda.TabIndex = 8;
            this.btnAyuda.Text = "Ayuda";
            this.btnAyuda.UseVisualStyleBackColor = false;
            this.btnAyuda.Click += new System.EventHandler(this.btnAyuda_Click);
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.BackColor = System.Drawing.Color.Azure;
            this.btnLimpiar.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnLimpiar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLimpiar.Location = new System.Drawing.Point(101, 511);
            this.btnLimpiar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new System.Drawing.Size(90, 60);
            this.btnLimpiar.TabIndex = 5;
            this.btnLimpiar.Text = "Limpiar";
            this.btnLimpiar.UseVisualStyleBackColor = false;
            this.btnLimpiar.Click += new System.EventHandler(this.btnLimpiar_Click);
            // 
            // btnProcesar
            // 
            this.btnProcesar.BackColor = System.Drawing.Color.Azure;
            this.btnProcesar.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnProcesar.Location = new System.Drawing.Point(228, 511);
            this.btnProcesar.Name = "btnProcesar";
            this.btnProcesar.Size = new System.Drawing.Size(90, 60);
            this.btnProcesar.TabIndex = 6;
            this.btnProcesar.Text = "Procesar";
            this.btnProcesar.UseVisualStyleBackColor = false;
            this.btnProcesar.Click += new System.EventHandler(this.btnProcesar_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.Azure;
            this.btnSalir.BackgroundImage = global::BribeVio.Properties.Resources.boton;
            this.btnSalir.Location = new System.Drawing.Point(355, 511);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 60);
            this.btnSalir.TabIndex = 7;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // FrmAC036OCyTraspasos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(938, 579);
            this.Controls.Add(this.btnAyuda);
            this.Controls.Add(this.btnLimpiar);
            this.Controls.Add(this.btnProcesar);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.gpbAgrupaciones);
            this.Controls.Add(this.gpbOCyTraspaso);
            this.Controls.Add(this.gpbUnidad);
            this.Controls.Add(this.gpbCriterio);
            this.Controls.Add(this.gpbOrigen);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAC036OCyTraspasos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Traspaso de Almacen";
            this.Load += new System.EventHandler(this.FrmAC036OCyTraspasos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_KeyDown);
            this.gpbOrigen.ResumeLayout(false);
            this.gpbOrigen.PerformLayout();
            this.gpbCriterio.ResumeLayout(false);
            this.gpbCriterio.PerformLayout();
            this.gpbUnidad.ResumeLayout(false);
            this.gpbUnidad.PerformLayout();
            this.gpbOCyTraspaso.ResumeLayout(false);
            this.gpbOCyTraspaso.PerformLayout();
            this.gpbAgrupaciones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Radio buttons are grouped by their container: gpbOrigen holds Administrador and
        /// Dependencia, gpbOCyTraspaso the two operations and gpbCriterio the three criteria, so
        /// each group allows one choice.
        /// </summary>
        private System.Windows.Forms.GroupBox gpbOrigen;
        private System.Windows.Forms.RadioButton radDependencia;
        private System.Windows.Forms.RadioButton radAdministrador;
        private System.Windows.Forms.TextBox txtDelArticulo;
        private System.Windows.Forms.Label lblDelArt;
        private System.Windows.Forms.ComboBox cmbAlmacen;
        private System.Windows.Forms.Label lblAlmacen;
        private System.Windows.Forms.Button btnBusquedaDel;
        private System.Windows.Forms.Button btnBusquedaAl;
        private System.Windows.Forms.TextBox txtAlArticulo;
        private System.Windows.Forms.Label lblAlArt;
        private System.Windows.Forms.GroupBox gpbCriterio;
        private System.Windows.Forms.RadioButton radExiMenorIgualReorden;
        private System.Windows.Forms.RadioButton radExiMenorAlMinimo;
        private System.Windows.Forms.RadioButton radExiMenorAlMaximo;
        private System.Windows.Forms.GroupBox gpbUnidad;
        private System.Windows.Forms.ComboBox cmbUnidad;
        private System.Windows.Forms.CheckBox chkBase;
        private System.Windows.Forms.GroupBox gpbOCyTraspaso;
        private System.Windows.Forms.Label lblNombreProveedor;
        private System.Windows.Forms.Button btnBusquedaProveedor;
        private System.Windows.Forms.RadioButton radTraspasoAlmacen;
        private System.Windows.Forms.TextBox txtProveedor;
        private System.Windows.Forms.Label lblProveedor;
        private System.Windows.Forms.RadioButton radOrdenCompra;
        private System.Windows.Forms.CheckBox chkDestino;
        private System.Windows.Forms.ComboBox cmbDestinoAlmacen;
        private System.Windows.Forms.Label lblDestinoAlmacen;
        private System.Windows.Forms.ComboBox cmbDependencia;
        private System.Windows.Forms.Label lblDependencia;
        private System.Windows.Forms.GroupBox gpbAgrupaciones;
        private System.Windows.Forms.TreeView trvAgrupaciones;
        private System.Windows.Forms.Button btnAyuda;
        private System.Windows.Forms.Button btnLimpiar;
        private System.Windows.Forms.Button btnProcesar;
        private System.Windows.Forms.Button btnSalir;
    }
}
