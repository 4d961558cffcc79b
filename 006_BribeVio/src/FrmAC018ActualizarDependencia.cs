/*
 * Lets the user pick one dependency or all of them, open the screens that build a package, and
 * send that package to each target over ODBC. Load fills the combo through ConstruirForms. The
 * send handler reads the static package tables in AC_General and expands the chosen client,
 * supplier and article groupings into plain code lists on AC_creaXML. It then calls
 * AC_creaXML.crear once for each target connection. After a send, or a confirmed clear, the
 * AC_General tables and tree nodes are replaced with empty ones and
 * FrmAC025ConsultarPaquete.banderaborrar is set, so the package state shared by these forms starts
 * over.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using ZenneTra;
using System.Windows.Input;
using EvsaNor;
using BribeVio.Properties;

namespace BribeVio
{
    public partial class FrmAC018ActualizarDependencia : Form
    {
        #region Declaraciones

        /// <summary>
        /// Connection string of the last target built, "DSN=" followed by the Conexion_Dp name; in
        /// "all" mode it ends up holding the last dependency's value.
        /// </summary>
        internal string DSN;
        /// <summary>
        /// ODBC connection created for each target and handed to AC_creaXML.crear; it is not opened
        /// here.
        /// </summary>
        internal DbConnection Conexion;

        #endregion Declaraciones

        public FrmAC018ActualizarDependencia()
        {
            InitializeComponent();
            // KeyPreview lets Frm_KeyDown see Escape before the focused child control does, so
            // Escape closes the form from any control.
            this.KeyPreview = true;
        }

        #region Botones

        #region Envíos

        /// <summary>
        /// Each Envíos button only delegates to ConstruirForms; this form keeps no package data of
        /// its own, which lives in the AC_General tables.
        /// </summary>
        private void btnFormatosDeDocumentos_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmFormatosDeDocumentos();
        }

        private void btnPoliticas_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmPoliticas();
        }

        private void btnPrecios_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmPrecios();
        }

        private void btnArticulos_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmArticulos();
        }

        private void btnClientes_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmClientes();
        }

        private void btnProveedores_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmProveedores();
        }

        #endregion Envíos

        #region Consultar Paquete

        private void btnconsultarPaquete_Click(object sender, EventArgs e)
        {
            ConstruirForms.ConstruyeFrmConsultarPaquete();
        }

        #endregion Consultar Paquete

        #region Botón Salir

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Botón Salir

        #region Botón de Escape (cerrar)

        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        #endregion Botón de Escape (cerrar)

        #endregion Botones

        #region CheckedChanged

        /// <summary>
        /// radDependencia has no handler of its own; checking it unchecks radTodas, which raises
        /// this event and turns the combo back on.
        /// </summary>
        private void radTodas_CheckedChanged(object sender, EventArgs e)
        {
            if (radTodas.Checked)
            {
                cmbDependencias.Enabled = false;
            }
            else
            {
                cmbDependencias.Enabled = true;
            }
        }

        #endregion  CheckedChanged

        /// <summary>
        /// The send handler reads bdlocal by the combo's SelectedIndex, so the items loaded here
        /// must keep the same order as the rows of tblac_Dependencias.
        /// </summary>
        private void FrmAC018ActualizarDependencia_Load(object sender, EventArgs e)
        {
            ConstruirForms.CargaFrmActualizarDependencia(cmbDependencias);
        }

        private void btnEnviarPaquete_Click(object sender, EventArgs e)
        {
            // New tables on every send keep codes from an earlier send out of this one; the three
            // grouping tables get a single "codigo" column.
            AC_creaXML.Formatos = new DataTable();
            AC_creaXML.AgrupacionesArticulos = new DataTable();
            AC_creaXML.AgrupacionesClientes = new DataTable();
            AC_creaXML.AgrupacionesProveedores = new DataTable();

            AC_creaXML.AgrupacionesClientes.Columns.Add("codigo");
            AC_creaXML.AgrupacionesProveedores.Columns.Add("codigo");
            AC_creaXML.AgrupacionesArticulos.Columns.Add("codigo");

            // ToTable on the DefaultView copies the rows the view exposes, so any filter or sort
            // set on it carries over; if tablaFormatos is empty, Formatos stays the empty table
            // created above.
            if (AC_General.tablaFormatos.Rows.Count != 0)
            {
                AC_creaXML.Formatos = AC_General.tablaFormatos.DefaultView.ToTable();
            }

            // i is the index of the row just appended to the output table, since Rows.Add() always
            // appends at the end; it is reset to 0 before each grouping type.
            int i = 0;
            if (AC_General.tablaClientes2.Rows.Count != 0)
            {
                // ToTable(true, ...) keeps distinct COD_GPO/COD_AGR pairs, so a pair that appears
                // several times is queried once; for example, rows (1,2),(1,2),(1,3) give two
                // queries.
                DataTable DtClienteinicial = ((DataView)AC_General.tablaClientes2.DefaultView).ToTable(true, "COD_GPO", "COD_AGR");
                
                for (int cnt = 0; cnt < DtClienteinicial.Rows.Count; cnt++)
                {
                    // The client codes of each pair are appended in turn; a client that belongs to
                    // two selected pairs appears twice. Convert.ToInt32 makes both keys numeric
                    // before they are joined into the SQL text.
                    DataTable DtConsulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CLI FROM tblGpoClientes WHERE COD_GPO = " + Convert.ToInt32(DtClienteinicial.Rows[cnt]["COD_GPO"]) + " AND COD_AGR = " + Convert.ToInt32(DtClienteinicial.Rows[cnt]["COD_AGR"]), AC_General.conexionPV);
                    for (int cnt2 = 0; cnt2 < DtConsulta.Rows.Count; cnt2++)
                    {
                        AC_creaXML.AgrupacionesClientes.Rows.Add();
                        DataRow rowCliente = AC_creaXML.AgrupacionesClientes.Rows[i];
                        DataRow rowConsultaClientes = DtConsulta.Rows[cnt2];
                        rowCliente["codigo"] = rowConsultaClientes["COD_CLI"];
                        i++;
                    }
                }
            }
            i = 0;
            if (AC_General.tablaProveedores2.Rows.Count != 0)
            {
                // Same expansion as for clients, but reading COD_PROV from tblGpoAgrProveedor.
                DataTable DtProveedoresinicial = ((DataView)AC_General.tablaProveedores2.DefaultView).ToTable(true, "COD_GPO", "COD_AGR");

                for (int cnt = 0; cnt < DtProveedoresinicial.Rows.Count; cnt++)
                {
                    DataTable DtConsulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_PROV FROM tblGpoAgrProveedor WHERE COD_GPO = " + Convert.ToInt32(DtProveedoresinicial.Rows[cnt]["COD_GPO"]) + " AND COD_AGR = " + Convert.ToInt32(DtProveedoresinicial.Rows[cnt]["COD_AGR"]), AC_General.conexionPV);
                    for (int cnt2 = 0; cnt2 < DtConsulta.Rows.Count; cnt2++)
                    {
                        AC_creaXML.AgrupacionesProveedores.Rows.Add();
                        DataRow rowProveedores = AC_creaXML.AgrupacionesProveedores.Rows[i];
                        DataRow rowConsultaProveedores = DtConsulta.Rows[cnt2];
                        rowProveedores["codigo"] = rowConsultaProveedores["COD_PROV"];
                        i++;
                    }
                }
            }
            i = 0;
            if (AC_General.tablaArticulos2.Rows.Count != 0)
            {
                // Same expansion again, reading COD1_ART from tblGpoArticulos.
                DataTable DtArticulosinicial = ((DataView)AC_General.tablaArticulos2.DefaultView).ToTable(true, "COD_GPO", "COD_AGR");

                for (int cnt = 0; cnt < DtArticulosinicial.Rows.Count; cnt++)
                {
                    DataTable DtConsulta = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD1_ART FROM tblGpoArticulos WHERE COD_GPO = " + Convert.ToInt32(DtArticulosinicial.Rows[cnt]["COD_GPO"]) + " AND COD_AGR = " + Convert.ToInt32(DtArticulosinicial.Rows[cnt]["COD_AGR"]), AC_General.conexionPV);
                    for (int cnt2 = 0; cnt2 < DtConsulta.Rows.Count; cnt2++)
                    {
                        AC_creaXML.AgrupacionesArticulos.Rows.Add();
                        DataRow rowArticulos = AC_creaXML.AgrupacionesArticulos.Rows[i];
                        DataRow rowConsultaArticulos = DtConsulta.Rows[cnt2];
                        rowArticulos["codigo"] = rowConsultaArticulos["COD1_ART"];
                        i++;
                    }
                }
            }
           
            // Reads every dependency's branch id and DSN name through the global connection; this
            // row order is the one the combo index relies on.
            DataTable bdSuc=ComponentesNetGeneral.ObtieneDatosParaDataTable( "SELECT Id_Sucursal, Conexion_Dp FROM tblac_Dependencias",AC_General.conexionGlobal);
            DataTable ODBC = new DataTable();
            ODBC.Columns.Add("COD_SUCU");
            ODBC.Columns.Add("DES_SUCU");
            for (int i1 = 0; i1 < bdSuc.Rows.Count; i1++)
            {
                ODBC.Rows.Add();
                // Quotes are doubled so the id stays inside the string literal. Only non-principal
                // branches match, and the first match supplies the code and description.
                DataTable query = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblSucursales WHERE ES_PRINCIPAL = 0 AND COD_SUCU = '" + bdSuc.Rows[i1]["Id_Sucursal"].ToString().Replace("'", "''") + "'", AC_General.conexionPV);
                var fila = query.Rows[0];
                // Row i1 of ODBC is paired with row i1 of bdSuc, so the two tables line up by
                // position.
                var filaodbc = ODBC.Rows[i1];
                filaodbc["COD_SUCU"] = fila["COD_SUCU"];
                filaodbc["DES_SUCU"] = fila["DES_SUCU"];                
            }
            // bdlocal joins the dependency data and the branch data by position, giving one row
            // per dependency.
            DataTable bdlocal = new DataTable();
            bdlocal.Columns.Add("Id_Sucursal");
            bdlocal.Columns.Add("Conexion_Dp");
            bdlocal.Columns.Add("COD_SUCU");
            bdlocal.Columns.Add("DES_SUCU");
            for (int i2 = 0; i2 < bdSuc.Rows.Count; i2++)
            {
                bdlocal.Rows.Add();
                var fila1 = bdlocal.Rows[i2];
                var fila2 = bdSuc.Rows[i2];
                fila1["Id_Sucursal"] = fila2["Id_Sucursal"];
                fila1["Conexion_Dp"] = fila2["Conexion_Dp"];
            }
            for (int i3 = 0; i3 < ODBC.Rows.Count; i3++)
            {
                var fila3 = bdlocal.Rows[i3];
                var fila4 = ODBC.Rows[i3];
                fila3["COD_SUCU"] = fila4["COD_SUCU"];
                fila3["DES_SUCU"] = fila4["DES_SUCU"];
            }
            // The DSN name is read for the selected position before the radio buttons are checked.
            string miodbc = bdlocal.Rows[cmbDependencias.SelectedIndex]["Conexion_Dp"].ToString();
            if (radDependencia.Checked)
            {
                // For a Conexion_Dp of X the string becomes "DSN=X", an ODBC data source name
                // connection string.
                DSN = "DSN=" + miodbc;
                Conexion = null;
                DbProviderFactory factory = null;
                // The factory is found by the invariant name System.Data.Odbc. The static fields
                // on AC_creaXML are set before crear is called, because crear is given only the
                // connection and reads the DSN and name from those fields.
                factory = DbProviderFactories.GetFactory("System.Data.Odbc");
                Conexion = factory.CreateConnection();
                Conexion.ConnectionString =DSN;
                AC_creaXML.conexiondependencia = DSN;
                AC_creaXML.nombreconexion = miodbc;
                AC_creaXML.crear(Conexion);
            }
            if (radTodas.Checked)
            {
                // Reads every DSN name again and calls crear once per dependency; each pass
                // overwrites DSN, Conexion and the AC_creaXML fields before its call.
                DataTable bd = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Conexion_Dp From tblAC_Dependencias", AC_General.conexionGlobal);
                for (int i1 = 0; i1 < bd.Rows.Count; i1++)
                {
                    DSN = "DSN=" + bd.Rows[i1]["Conexion_Dp"].ToString();
                    Conexion = null;
                    DbProviderFactory factory = null;
                    factory = DbProviderFactories.GetFactory("System.Data.Odbc");
                    Conexion = factory.CreateConnection();
                    Conexion.ConnectionString = DSN;
                    AC_creaXML.conexiondependencia = DSN;
                    AC_creaXML.nombreconexion = bd.Rows[i1]["Conexion_Dp"].ToString();
                    AC_creaXML.crear(Conexion);
                }
            }




            // Once sent, the package is emptied by swapping each shared table for a new,
            // columnless one.
            AC_General.tablaArticulos = null;
            AC_General.tablaArticulos = new DataTable();
            AC_General.tablaArticulos2 = null;
            AC_General.tablaArticulos2 = new DataTable();
            AC_General.tablaClientes1 = null;
            AC_General.tablaClientes1 = new DataTable();
            AC_General.tablaClientes2 = null;
            AC_General.tablaClientes2 = new DataTable();
            AC_General.tablaFormatos = null;
            AC_General.tablaFormatos = new DataTable();
            AC_General.tablaPoliticas1 = null;
            AC_General.tablaPoliticas1 = new DataTable();
            AC_General.tablaPoliticas2 = null;
            AC_General.tablaPoliticas2 = new DataTable();
            AC_General.tablaPrecios = null;
            AC_General.tablaPrecios = new DataTable();
            AC_General.tablaProveedores = null;
            AC_General.tablaProveedores = new DataTable();
            AC_General.tablaProveedores2 = null;
            AC_General.tablaProveedores2 = new DataTable();

            AC_General.tablaArticulos2.Columns.Clear();
            AC_General.tablaClientes2.Columns.Clear();
            AC_General.tablaProveedores2.Columns.Clear();

            // The shared tree nodes are cleared so that the trees shown on the other forms match
            // the emptied tables.
            AC_General.Articulos.Nodes.Clear();
            AC_General.Clientes.Nodes.Clear();
            AC_General.Proveedores.Nodes.Clear();

            // The static flag on FrmAC025ConsultarPaquete is set here, as in the clear handler;
            // only this send path also calls AC_creaXML.Boleanosfalse.
            FrmAC025ConsultarPaquete.banderaborrar = true;
            AC_creaXML.Boleanosfalse();
        }

        private void btnLimpiarPaquete_Click(object sender, EventArgs e)
        {
            // The reset runs only when the user answers Yes; it matches the reset after a send but
            // sends nothing and skips Boleanosfalse.
            DialogResult resultado = MessageBox.Show("¿Desea limpiar el paquete?", "Mensaje", MessageBoxButtons.YesNo);
            if (resultado == DialogResult.Yes)
            {
                AC_General.tablaArticulos = null;
                AC_General.tablaArticulos = new DataTable();
                AC_General.tablaArticulos2 = null;
                AC_General.tablaArticulos2 = new DataTable();
                AC_General.tablaClientes1 = null;
                AC_General.tablaClientes1 = new DataTable();
                AC_General.tablaClientes2 = null;
                AC_General.tablaClientes2 = new DataTable();
                AC_General.tablaFormatos = null;
                AC_General.tablaFormatos = new DataTable();
                AC_General.tablaPoliticas1 = null;
                AC_General.tablaPoliticas1 = new DataTable();
                AC_General.tablaPoliticas2 = null;
                AC_General.tablaPoliticas2 = new DataTable();
                AC_General.tablaPrecios = null;
                AC_General.tablaPrecios = new DataTable();
                AC_General.tablaProveedores = null;
                AC_General.tablaProveedores = new DataTable();
                AC_General.tablaProveedores2 = null;
                AC_General.tablaProveedores2 = new DataTable();

                AC_General.tablaArticulos2.Columns.Clear();
                AC_General.tablaClientes2.Columns.Clear();
                AC_General.tablaProveedores2.Columns.Clear();

                AC_General.Articulos.Nodes.Clear();
                AC_General.Clientes.Nodes.Clear();
                AC_General.Proveedores.Nodes.Clear();

                FrmAC025ConsultarPaquete.banderaborrar = true;

                MessageBox.Show("Proceso terminado.", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
