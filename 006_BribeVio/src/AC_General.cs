using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using EvsaNor;

namespace BribeVio
{
    /// <summary>
    /// Conexiones y datos que comparten todas las pantallas de la AC (escrita desde sus llamadas).
    /// </summary>
    public static class AC_General
    {
        //Conexiones: Delfin (lista de empresas), BD de la AC y BD central del punto de venta
        public static DbConnection conexionD;
        public static DbConnection conexionGlobal;
        public static DbConnection conexionPV;

        public static string idEmpresa;
        public static SortedList dsnLista = new SortedList();
        public static int tipocolumna;

        //Tablas del paquete de actualización (vacías hasta que cada pantalla las llena)
        public static DataTable tablaPoliticas1 = new DataTable();
        public static DataTable tablaPoliticas2 = new DataTable();
        public static DataTable tablaClientes1 = new DataTable();
        public static DataTable tablaClientes2 = new DataTable();
        public static DataTable tablaPrecios = new DataTable();
        public static DataTable tablaProveedores = new DataTable();
        public static DataTable tablaProveedores2 = new DataTable();
        public static DataTable tablaArticulos = new DataTable();
        public static DataTable tablaArticulos2 = new DataTable();
        public static DataTable tablaFormatos = new DataTable();
        public static DataTable TablaDependenciaOCyTC = new DataTable();

        public static TreeView Clientes = new TreeView();
        public static TreeView Articulos = new TreeView();
        public static TreeView Proveedores = new TreeView();

        /// <summary>
        /// Crea la conexión con el manejador que pide la cadena: Jet por OleDb, DSN por ODBC y las demás por SqlClient.
        /// </summary>
        public static DbConnection CreaConexion(string cadena)
        {
            string manejador;
            if (cadena.StartsWith("Provider=Microsoft.Jet.OLEDB"))
                manejador = "System.Data.OleDb";
            else if (cadena.StartsWith("DSN="))
                manejador = "System.Data.Odbc";
            else
                manejador = "System.Data.SqlClient";
            DbConnection conexion = DbProviderFactories.GetFactory(manejador).CreateConnection();
            conexion.ConnectionString = cadena;
            return conexion;
        }

        /// <summary>
        /// Abre Delfin (cadena del ajuste Delfin) y toma de tblEmpresas las conexiones de la empresa: CONX_AC para la AC y CONEXION para el punto de venta.
        /// </summary>
        public static void ConectaBD(string idEmpresa)
        {
            conexionD = CreaConexion(ConfigurationManager.AppSettings["Delfin"]);
            DataTable empresa = Consulta(conexionD, "SELECT CONEXION, CONX_AC FROM tblEmpresas WHERE NUM_EMP = ?", Convert.ToInt32(idEmpresa));
            if (empresa.Rows.Count == 0)
            {
                MessageBox.Show("La empresa " + idEmpresa + " no existe", "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            conexionGlobal = CreaConexion(empresa.Rows[0]["CONX_AC"].ToString());
            conexionPV = CreaConexion(empresa.Rows[0]["CONEXION"].ToString());
        }

        public static bool pruebaLlenaDataTable(ref DataTable tabla, string sentencia, DbConnection conexion)
        {
            try
            {
                tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentencia, conexion);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Los dos folios deben tener el mismo prefijo (lo que va antes de la parte numérica).
        /// </summary>
        public static bool ComparaFolios(string folio, string folioExtra)
        {
            if (Prefijo(folio) != Prefijo(folioExtra))
            {
                MessageBox.Show("El folio y el folio extra deben tener el mismo prefijo", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private static string Prefijo(string folio)
        {
            folio = (folio ?? "").Trim();
            int i = folio.Length;
            while (i > 0 && char.IsDigit(folio[i - 1]))
                i--;
            return folio.Substring(0, i);
        }

        /// <summary>
        /// Conceptos fijos de ingresos/retiros, que no se pueden eliminar.
        /// </summary>
        public static bool ExisteConcepto(string codigo)
        {
            switch ((codigo ?? "").Trim().ToUpper())
            {
                case "IEFE":
                case "REFE":
                case "TIPS":
                case "REDN":
                case "DCLI":
                case "DTC":
                    return true;
            }
            return false;
        }

        //Trabajos de las partes siguientes de la AC (folios, usuarios de la dependencia, perfiles,
        //paquetes y traspasos): se escriben con la pantalla que los usa.
        /// <summary>
        /// El folio debe terminar en su parte numérica y su prefijo no lo puede usar otro folio: el de otro tipo
        /// (tblTipoConcepto) ni el de otro concepto o serie de facturas (tblConceptos, tipo 9). codigo es el propio:
        /// un tipo cuando general, un concepto o serie si no (o con tipo 9).
        /// </summary>
        public static bool RevisaPrefijo(DbConnection conexion, string folio, int tipo, string codigo, bool general)
        {
            folio = (folio ?? "").Trim();
            if (folio.Length == 0 || !char.IsDigit(folio[folio.Length - 1]))
            {
                MessageBox.Show("El folio " + folio + " debe terminar en número", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            DataTable otros = Consulta(conexion, "SELECT COD_TIP, FOL_TIP FROM tblTipoConcepto WHERE COD_TIP <> ?", general ? codigo : "");
            otros.Merge(Consulta(conexion, "SELECT COD_CON AS COD_TIP, FOL_CON AS FOL_TIP FROM tblConceptos WHERE COD_CON <> ?", general && tipo != 9 ? "" : codigo));
            foreach (DataRow otro in otros.Rows)
            {
                if (otro[1].ToString().Trim().Length > 0 && Prefijo(otro[1].ToString()) == Prefijo(folio))
                {
                    MessageBox.Show("El prefijo " + Prefijo(folio) + " ya lo usa " + otro[0], "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Los conceptos fijos deben quedar en su tipo: modo 0, IEFE y RCAJ son de caja (tipo 2) y NVEN de ventas (1);
        /// modo 1, el ingreso IEFE va con el concepto IEFE y el retiro REFE con RCAJ.
        /// </summary>
        public static bool ValidaTipoConcepto(string codigo, string tipo, int modo)
        {
            codigo = (codigo ?? "").Trim().ToUpper();
            if (modo == 0)
            {
                if (codigo == "IEFE" || codigo == "RCAJ")
                    return tipo == "2";
                if (codigo == "NVEN")
                    return tipo == "1";
                return true;
            }
            if (codigo == "IEFE")
                return tipo == "IEFE";
            if (codigo == "REFE")
                return tipo == "RCAJ";
            return true;
        }

        /// <summary>
        /// Usuario de la dependencia: código y contraseña capturados, la contraseña igual a su confirmación y
        /// no usada por otro usuario vigente (en el punto de venta el usuario entra con su contraseña).
        /// </summary>
        public static bool ValidarUsuarioPassword(string codigo, string contrasena1, string contrasena2, DbConnection conexion)
        {
            if (codigo == "" || contrasena1 == "" || contrasena2 == "")
            {
                MessageBox.Show("Falta capturar algún campo");
                return false;
            }
            if (contrasena1 != contrasena2)
            {
                MessageBox.Show("Existe diferencia en las contraseñas");
                return false;
            }
            DataTable otros = Consulta(conexion, "SELECT COD_USU FROM tblUsuarios WHERE PASS1_USU = ? AND COD_USU <> ? AND ESTATUS <> 9", contrasena1, codigo);
            if (otros.Rows.Count != 0)
            {
                MessageBox.Show("La contraseña ya está asignada a otro usuario", "Usuario", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A un usuario nuevo o que cambió de perfil le cambia los menús (de cada módulo de tblPlantillaMenus)
        /// por los de la plantilla de su perfil, cada módulo en su tabla de menús.
        /// </summary>
        public static void CopiaMenu(bool nuevo, bool perfilCambiado, string codigo, string tipoUsuario, DbConnection conexion)
        {
            if (!nuevo && !perfilCambiado)
                return;
            string[,] tablas = { { "10", "tblMenusPV" }, { "11", "tblMenusFF" }, { "20", "tblMenusCP" }, { "30", "tblMenusGT" }, { "40", "tblMenusVR" }, { "50", "tblMenusED" }, { "60", "tblMenusCA" } };
            DataTable plantilla = Consulta(conexion, "SELECT MODULO_EDICION, ORDEN_MENU, NOMBRE_OPCION FROM tblPlantillaMenus WHERE COD_PERFIL = ? ORDER BY MODULO_EDICION, ORDEN_MENU", Convert.ToInt32(tipoUsuario));
            DataTable modulos = Consulta(conexion, "SELECT DISTINCT MODULO_EDICION FROM tblPlantillaMenus");
            for (int i = 0; i < tablas.GetLength(0); i++)
            {
                if (modulos.Select("MODULO_EDICION = " + tablas[i, 0]).Length == 0)
                    continue;
                Ejecuta(conexion, "DELETE FROM " + tablas[i, 1] + " WHERE COD_USUARIO = ?", codigo);
                foreach (DataRow opcion in plantilla.Select("MODULO_EDICION = " + tablas[i, 0]))
                    Ejecuta(conexion, "INSERT INTO " + tablas[i, 1] + " (COD_USUARIO, ORDEN_MENU, NOMBRE_OPCION) VALUES (?, ?, ?)", codigo, opcion["ORDEN_MENU"], opcion["NOMBRE_OPCION"]);
            }
        }

        /// <summary>
        /// Consulta, Valor y Ejecuta abren la conexión, pasan la sentencia con un parámetro (?) por cada valor
        /// a PS_Folios.Conexion y la cierran.
        /// </summary>
        public static DataTable Consulta(DbConnection conexion, string sentencia, params object[] valores)
        {
            conexion.Open();
            try { return PS_Folios.Conexion.Tabla(conexion, sentencia, valores); }
            finally { conexion.Close(); }
        }

        /// <summary>
        /// La primera columna del primer renglón (null si no hay renglones).
        /// </summary>
        public static object Valor(DbConnection conexion, string sentencia, params object[] valores)
        {
            conexion.Open();
            try { return PS_Folios.Conexion.Valor(conexion, sentencia, valores); }
            finally { conexion.Close(); }
        }

        public static void Ejecuta(DbConnection conexion, string sentencia, params object[] valores)
        {
            conexion.Open();
            try { PS_Folios.Conexion.Ejecuta(conexion, sentencia, valores); }
            finally { conexion.Close(); }
        }

        /// <summary>
        /// El árbol de agrupaciones de artículos de OC y traspasos, de la base que se indica (central o dependencia).
        /// </summary>
        public static void ArbolActualizacionOCT(TreeView arbol, string sentenciaGrupos, string sentenciaHijos, DbConnection conexion)
        {
            ArbolConsultas(arbol, sentenciaGrupos, sentenciaHijos, "DES_GPO", "COD_GPO", "DES_AGR", "COD_AGR", conexion);
        }

        /// <summary>
        /// Árbol de los formatos de documentos (carpeta Formatos junto al programa): un nodo por carpeta con sus
        /// archivos como hijos y los archivos sueltos; Name = ruta del archivo dentro de Formatos.
        /// </summary>
        public static void ArbolFormatosDeDocumentos(TreeView arbol)
        {
            string carpeta = System.IO.Path.Combine(AC_creaXML.path, "Formatos");
            arbol.Nodes.Clear();
            arbol.CheckBoxes = true;
            if (!System.IO.Directory.Exists(carpeta))
                return;
            foreach (string subcarpeta in System.IO.Directory.GetDirectories(carpeta))
            {
                TreeNode padre = arbol.Nodes.Add(System.IO.Path.GetFileName(subcarpeta), System.IO.Path.GetFileName(subcarpeta));
                foreach (string archivo in System.IO.Directory.GetFiles(subcarpeta))
                    padre.Nodes.Add(System.IO.Path.Combine(padre.Name, System.IO.Path.GetFileName(archivo)), System.IO.Path.GetFileName(archivo));
            }
            foreach (string archivo in System.IO.Directory.GetFiles(carpeta))
                arbol.Nodes.Add(System.IO.Path.GetFileName(archivo), System.IO.Path.GetFileName(archivo));
            arbol.ExpandAll();
        }

        /// <summary>
        /// Opciones del menú de la AC: los botones de la pantalla principal (Name = Id_Opcion, Tag = Orden_Menu).
        /// </summary>
        public static void llenadoMenus(TreeView arbol)
        {
            string[,] opciones = { { "btnAccederADependencia", "Acceder a dependencia" }, { "btnConsultarDependencia", "Consultar dependencia" },
                { "btnMonitorDeCajas", "Monitor de cajas" }, { "btnActualizarDependencia", "Actualizar dependencia" },
                { "btnRecibirTransacciones", "Recibir transacciones" }, { "btnConfigurar", "Configurar" }, { "btnAyuda", "Ayuda" }, { "btnSalir", "Salir" } };
            arbol.Nodes.Clear();
            arbol.CheckBoxes = true;
            for (int i = 0; i < opciones.GetLength(0); i++)
                arbol.Nodes.Add(opciones[i, 0], opciones[i, 1]).Tag = i + 1;
        }

        /// <summary>
        /// El árbol de opciones con palomeadas las que tiene el perfil (columna Id_Opcion).
        /// </summary>
        public static void llenadoMenusPerfilesExistentes(DataTable idOpciones, TreeView arbol)
        {
            llenadoMenus(arbol);
            foreach (DataRow opcion in idOpciones.Rows)
                foreach (TreeNode nodo in arbol.Nodes.Find(opcion["Id_Opcion"].ToString(), false))
                    nodo.Checked = true;
        }

        /// <summary>
        /// Árbol de agrupaciones del punto de venta central: un nodo por grupo y sus agrupaciones como hijos.
        /// </summary>
        public static void ArbolActualizacion(TreeView arbol, string sentenciaGrupos, string sentenciaHijos)
        {
            ArbolConsultas(arbol, sentenciaGrupos, sentenciaHijos, "DES_GPO", "COD_GPO", "DES_AGR", "COD_AGR", conexionPV);
        }

        /// <summary>
        /// Árbol de grupos (Name = código del grupo) con sus agrupaciones (Name = código de la agrupación); la sentencia de hijos termina en "COD_GPO = " y el código va como parámetro.
        /// </summary>
        public static void ArbolConsultas(TreeView arbol, string sentenciaGrupos, string sentenciaHijos, string desGrupo, string codGrupo, string desAgrupacion, string codAgrupacion, DbConnection conexion)
        {
            arbol.Nodes.Clear();
            arbol.CheckBoxes = true;
            DataTable grupos = ComponentesNetGeneral.ObtieneDatosParaDataTable(sentenciaGrupos, conexion);
            foreach (DataRow grupo in grupos.Rows)
            {
                TreeNode padre = arbol.Nodes.Add(grupo[codGrupo].ToString(), grupo[desGrupo].ToString());
                DataTable hijos = Consulta(conexion, sentenciaHijos + "?", grupo[codGrupo]);
                foreach (DataRow hijo in hijos.Rows)
                    padre.Nodes.Add(hijo[codAgrupacion].ToString(), hijo[desAgrupacion].ToString());
            }
        }

        /// <summary>
        /// Enter marca o desmarca el nodo seleccionado (y sus hijos).
        /// </summary>
        public static void ControlesArbol(TreeView arbol)
        {
            TreeNode nodo = arbol.SelectedNode;
            if (nodo == null)
                return;
            nodo.Checked = !nodo.Checked;
            foreach (TreeNode hijo in nodo.Nodes)
                hijo.Checked = nodo.Checked;
        }

        /// <summary>
        /// Llena la rejilla con el resultado de la sentencia (que termina en "CAMPO = ", o en "CAMPO = '" como la de
        /// FrmAC014: la comilla se quita) para cada código de la tabla, que va como parámetro.
        /// </summary>
        public static void LlenaDataGrid(DataGridView rejilla, DataTable codigos, string sentencia, string campo, DbConnection conexion)
        {
            DataTable resultado = null;
            foreach (DataRow fila in codigos.Rows)
            {
                DataTable tabla = Consulta(conexion, sentencia.TrimEnd('\'') + "?", fila[campo]);
                if (resultado == null)
                    resultado = tabla.Clone();
                foreach (DataRow renglon in tabla.Rows)
                    resultado.ImportRow(renglon);
            }
            rejilla.DataSource = resultado;
        }
    }
}
