/*
 * Refreshes a cash-register monitor grid once a second. Aceptar builds the shared tables and
 * starts the timer, and each tick rebuilds them. For every register it reads the description,
 * shift and current user, plus today's income and withdrawal sums for that shift, using one ODBC
 * connection per dependency. The refresh runs in two modes: one dependency picked in the combo, or
 * all dependencies. Row indexes stay aligned across the grid, CodigosCajas and conn, so a
 * double-click can map the selected row back to its register code and DSN and open the detail
 * form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using EvsaNor;
using PS_Controles;
using ZenneTra;
using System.Data.Odbc;
using PS_Folios;

namespace BribeVio
{
    public partial class FrmAC016MonitorDeCajas : Form
    {
        /// <summary>
        /// Refresh timer. The Tick handler is attached once in Load. After that, Aceptar, the radio
        /// buttons, double-click and closing only switch Enabled on or off.
        /// </summary>
        internal Timer lee = new Timer();
        /// <summary>
        /// Static, so shared by every instance of the form. tablaDatos is the grid's data, and
        /// CodigosCajas holds each row's register code at the same row index.
        /// </summary>
        public static DataTable tablaDatos,CodigosCajas;
        /// <summary>
        /// One row per grid row in "Todas" mode, holding that row's dependency id and DSN name. It
        /// is left with no columns in single-dependency mode.
        /// </summary>
        public static DataTable conn;
        /// <summary>
        /// Set on every tick to the ODBC connection of the dependency last queried, and passed on
        /// to the detail form.
        /// </summary>
        public static DbConnection conexion;
        internal int codigoCaja;
        internal int contador;
        public FrmAC016MonitorDeCajas()
        {
            InitializeComponent();
            // Lets the form see Escape before the focused control does, so Frm_KeyDown closes it
            // even while the grid has focus.
            KeyPreview = true;
        }
        private void btnSalir_Click(object sender, EventArgs e)
        {
            lee.Enabled = false;
            Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {

            // A dependency must be chosen unless "Todas" is checked.
            if (cmbDependencia.Text == "" && !radTodas.Checked)
                return;
            // Fresh tables on each Aceptar, so the column set matches the mode. "Todas" adds a
            // leading Sucursal column and fills conn.
            tablaDatos = new DataTable();
            conn = new DataTable();
                    if (radDependencia.Checked)
                    {
                        tablaDatos.Columns.Add("Caja");
                        tablaDatos.Columns.Add("Turno");
                        tablaDatos.Columns.Add("Cajero");
                        tablaDatos.Columns.Add("Importe en Caja");
                    }
                    else
                    {
                        conn.Columns.Add("Id_Sucursal");
                        conn.Columns.Add("Conexion");
                        tablaDatos.Columns.Add("Sucursal");
                        tablaDatos.Columns.Add("Caja");
                        tablaDatos.Columns.Add("Turno");
                        tablaDatos.Columns.Add("Cajero");
                        tablaDatos.Columns.Add("Importe en Caja");
                    }

                    CodigosCajas = new DataTable();
                    CodigosCajas.Columns.Add("codigos");
            
            // Starts the refresh. The first tick, and so the first fill, comes about one second
            // later.
            lee.Enabled = true;
        }
        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Escape))
                Close();
        }

        private void FrmAC016MonitorDeCajas_Load(object sender, EventArgs e)
        {
            // Fills the dependency combo. The single-dependency tick uses its SelectedIndex as a
            // row index into tblac_Dependencias.
            ConstruirForms.CargaFrmMonitorDeCajas(cmbDependencia);
            lee.Interval = 1000;
            lee.Tick += new EventHandler(OnTimerTick);
            
        }

        private void FrmAC016MonitorDeCajas_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Esc and the window's close box stop the refresh too, not only Salir.
            lee.Enabled = false;
        }

        private void dgvCajas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks report row -1 and open nothing.
            if (e.RowIndex < 0)
                return;
            // An empty first cell in the first row counts as a grid with no data, so nothing
            // opens.
            if (dgvCajas.Rows[0].Cells[0].Value.ToString() == "")
                return;
            // Grid row N maps to CodigosCajas row N, because the tick fills both at the same
            // index.
            codigoCaja = Convert.ToInt32(CodigosCajas.Rows[dgvCajas.CurrentCell.RowIndex]["codigos"]);
            // The single-dependency DSN is looked up again by the combo position. In "Todas" mode
            // the DSN comes from the conn row that matches the clicked row.
            if (radDependencia.Checked)
            {
                DataTable t = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion FROM tblac_Dependencias", AC_General.conexionGlobal);
                DataTable tabla4 = new DataTable();
                tabla4.Columns.Add("COD_SUCU");
                tabla4.Columns.Add("DES_SUCU");
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    tabla4.Rows.Add();

                    // Takes the first matching branch row with ES_PRINCIPAL = 0 from the PV
                    // connection. Rows[0] requires at least one match for each dependency.
                    DataTable tabla3 = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_SUCU, DES_SUCU FROM tblSucursales WHERE ES_PRINCIPAL = 0 AND COD_SUCU = '" + t.Rows[i]["Id_Sucursal"].ToString() + "'", AC_General.conexionPV);

                    DataRow pit = tabla3.Rows[0];
                    DataRow pit2 = tabla4.Rows[i];
                    pit2["COD_SUCU"] = pit["COD_SUCU"];
                    pit2["DES_SUCU"] = pit["DES_SUCU"];
                }

                DataTable tableconCodigoNombre = new DataTable();
                //obtenemos el nombre
                tableconCodigoNombre.Columns.Add("Id_Sucursal");
                tableconCodigoNombre.Columns.Add("Conexion");
                tableconCodigoNombre.Columns.Add("COD_SUCU");
                tableconCodigoNombre.Columns.Add("DES_SUCU");
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    // Copies id and DSN row for row, so tableconCodigoNombre row i lines up with
                    // tblac_Dependencias row i and with tabla4 row i.
                    tableconCodigoNombre.Rows.Add();
                    DataRow pita = tableconCodigoNombre.Rows[i];
                    DataRow pita2 = t.Rows[i];
                    pita["Id_Sucursal"] = pita2["Id_Sucursal"];
                    pita["Conexion"] = pita2["Conexion"];
                }
                //agregamos el nombre que le corresponde
                for (int i = 0; i < tabla4.Rows.Count; i++)
                {
                    DataRow pita = tableconCodigoNombre.Rows[i];
                    DataRow pita2 = tabla4.Rows[i];
                    pita["COD_SUCU"] = pita2["COD_SUCU"];
                    pita["DES_SUCU"] = pita2["DES_SUCU"];
                }
                // Caja, Cajero and Turno are read from the clicked grid row. The DSN comes from
                // the row at the combo's SelectedIndex.
                ConstruirForms.ConstruyeFrmMonitorCaja(codigoCaja, dgvCajas.Rows[dgvCajas.CurrentCell.RowIndex].Cells["Caja"].Value.ToString(), dgvCajas.Rows[dgvCajas.CurrentCell.RowIndex].Cells["Cajero"].Value.ToString(), dgvCajas.Rows[dgvCajas.CurrentCell.RowIndex].Cells["Turno"].Value.ToString(), conexion, "DSN=" + tableconCodigoNombre.Rows[(cmbDependencia.SelectedIndex)]["Conexion"]);
            }
            else
            {
                // conn row N holds the DSN of the dependency that produced grid row N. For
                // example, if dependency A has 2 registers and B has 3, rows 2 to 4 carry B's DSN.
                ConstruirForms.ConstruyeFrmMonitorCaja(codigoCaja, dgvCajas.Rows[dgvCajas.CurrentCell.RowIndex].Cells["Caja"].Value.ToString(), dgvCajas.Rows[dgvCajas.CurrentCell.RowIndex].Cells["Cajero"].Value.ToString(), dgvCajas.Rows[dgvCajas.CurrentCell.RowIndex].Cells["Turno"].Value.ToString(), conexion, "DSN=" + conn.Rows[dgvCajas.CurrentCell.RowIndex]["Conexion"]);
            }
            // Stops the refresh after the detail form is opened. Pressing Aceptar resumes it.
            lee.Enabled = false;
        }

        private void dgvCajas_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void cmbDependencia_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void radDependencia_CheckedChanged(object sender, EventArgs e)
        {
            // The combo only applies in single-dependency mode.
            if (radDependencia.Checked)
                cmbDependencia.Enabled = true;
            else
                cmbDependencia.Enabled = false;
            // Switching mode stops the refresh, because the tables' columns were built for the
            // other mode. Aceptar must be pressed again to rebuild them.
            if (lee.Enabled)
                lee.Enabled = false;
        }

        private void OnTimerTick(Object sender, EventArgs e)
        {

            // The grid is cleared before each refill. Under Mono removing the grid's rows does not
            // delete them from the bound table, so the table is emptied first, with the codes and
            // DSNs kept at the same row indexes.
            tablaDatos.Clear();
            CodigosCajas.Clear();
            conn.Clear();
            ControlesNetGeneral.LimpiaGridView(dgvCajas);
            if (radDependencia.Checked)
            {
                

                // The combo position picks the row here, so the combo and this query must list
                // dependencies in the same order.
                DataTable auxDepConn = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion FROM tblac_Dependencias", AC_General.conexionGlobal);


                // This local string hides the static conn table inside this branch only.
                string conn = "DSN=" + auxDepConn.Rows[cmbDependencia.SelectedIndex]["Conexion"];





                conexion = null;
                DbProviderFactory factory = null;
                // A new ODBC connection object is made on each tick from the DSN, and kept in the
                // static field for the double-click.
                factory = DbProviderFactories.GetFactory("System.Data.Odbc");
                conexion = factory.CreateConnection();
                conexion.ConnectionString = conn;


                // Lists every register code first. Each register then gets its own detail, income,
                // user and withdrawal queries.
                DataTable tabla4 = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CAJ FROM tblCajas", conexion);
                for (int x = 0; x < tabla4.Rows.Count; x++)
                {
                    double auxIngresos = 0.00, auxEgresos = 0.00;
                    // Obtiene la fecha actual
                    DateTime now = DateTime.Now;
                    // Pasa la fecha a un string con el formato indicado. Asi se podrá utilizar en
                    // el query de SQL.
                    string str = now.ToString("yyyy-MM-dd");
                    DataTable tabla3 = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT COD_CAJ AS codigo, DES_CAJ AS Caja, TUR_CAJ AS Turno, USU_ACT AS Cajero FROM tblCajas WHERE COD_CAJ = '" + tabla4.Rows[x]["COD_CAJ"] + "'", conexion);
                    // Income is the sum of IMP_MBA + IMP_CAR over every concept except RCAJ.
                    // Withdrawals, queried below, are the same sum for RCAJ only.
                    DataTable tabla = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(IMP_MBA + IMP_CAR) AS 'Ingresos' FROM tblAuxCaja WHERE COD_CON <> 'RCAJ' AND COD_CAJ =" + Convert.ToInt32(tabla3.Rows[0]["codigo"]) + " AND FEC_DOC = '" + str + "' AND TUR_CAJ = " + Convert.ToInt32(tabla3.Rows[0]["Turno"]), conexion);
                    DataTable tabla2 = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT NOM_USU AS Cajero From tblUsuarios WHERE COD_USU = '" + tabla3.Rows[0]["Cajero"] + "'", conexion);

                    DataTable pit = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT SUM(IMP_MBA + IMP_CAR) AS 'Egresos' FROM tblAuxCaja WHERE COD_CON = 'RCAJ' AND COD_CAJ =" + Convert.ToInt32(tabla3.Rows[0]["codigo"]) + " AND FEC_DOC = '" + str + "' AND TUR_CAJ = " + Convert.ToInt32(tabla3.Rows[0]["Turno"]), conexion);
                    // Rows are written at index x, so grid row x and CodigosCajas row x describe
                    // the same register.
                    for (int i = 0; i < tabla3.Rows.Count; i++)
                    {
                        tablaDatos.Rows.Add();
                        CodigosCajas.Rows.Add();
                        DataRow pit1 = tablaDatos.Rows[x];
                        DataRow pit3 = tabla3.Rows[i];
                        DataRow pit5 = CodigosCajas.Rows[x];
                        pit1["Caja"] = pit3["Caja"];
                        pit1["Turno"] = pit3["Turno"];
                        pit5["codigos"] = pit3["codigo"];
                    }
                    for (int i = 0; i < tabla2.Rows.Count; i++)
                    {
                        DataRow pit1 = tablaDatos.Rows[x];
                        DataRow pit3 = tabla2.Rows[i];
                        pit1["Cajero"] = pit3["Cajero"];
                    }
                    // SUM yields one row. A NULL, meaning no movements, gives an empty string
                    // through ToString, so the amount stays 0.00.
                    if (tabla.Rows[0]["Ingresos"].ToString() != "" && tabla.Rows.Count != 0)

                        for (int i = 0; i < tabla.Rows.Count; i++)
                        {
                            DataRow pit4 = tabla.Rows[i];
                            auxIngresos = Convert.ToDouble(pit4["Ingresos"]);
                        }
                    if (pit.Rows[0]["Egresos"].ToString() != "" && pit.Rows.Count != 0)
                    {
                        for (int i = 0; i < pit.Rows.Count; i++)
                        {
                            DataRow pit1 = pit.Rows[i];
                            auxEgresos = Convert.ToDouble(pit1["Egresos"]);
                        }
                    }
                    DataRow pit2 = tablaDatos.Rows[x];
                    // For example, income 1500.5 and withdrawals 200 give "1,300.50" under a
                    // culture that groups with commas and uses a dot for decimals.
                    pit2["Importe en Caja"] = (auxIngresos - auxEgresos).ToString("#,##0.00");
                }
            }
            else
            {
                // Next free row across all dependencies, because grid, CodigosCajas and conn rows
                // run on continuously from one dependency to the next.
                int contVerificador = 0;
                DataTable tableconCodigoNombre = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Id_Sucursal, Conexion FROM tblAC_Dependencias", AC_General.conexionGlobal);
                for (int s = 0; s < tableconCodigoNombre.Rows.Count; s++)
                {



                    string cadenaConexion = "DSN=" + tableconCodigoNombre.Rows[s]["Conexion"];




                    conexion = null;
                    DbProviderFactory factory = null;
                    factory = DbProviderFactories.GetFactory("System.Data.Odbc");
                    conexion = factory.CreateConnection();
                    conexion.ConnectionString = cadenaConexion;
                    // Reset for each dependency. After the first failed query, the remaining
                    // registers of that dependency are skipped, but rows already added for it
                    // stay.
                    bool prueba = true;

                    DataTable dataDatos = new DataTable();

                    DataTable auxDatos = new DataTable();
                    DataTable auxIngresos = new DataTable();
                    DataTable auxEgresos = new DataTable();
                    DataTable auxCajeros = new DataTable();
                    DataTable auxSucursales = new DataTable();



                    if (prueba)
                        prueba = AC_General.pruebaLlenaDataTable(ref dataDatos, "SELECT COD_CAJ FROM tblCajas", conexion);

                    if (prueba)
                        for (int x = 0; x < dataDatos.Rows.Count; x++)
                        {
                            double sumaIngresos = 0.00, sumaEgresos = 0.00;
                            // Obtiene la fecha actual
                            DateTime now = DateTime.Now;
                            // Pasa la fecha a un string con el formato indicado. Asi se podrá utilizar en
                            // el query de SQL.
                            string str = now.ToString("yyyy-MM-dd");

                            if (prueba)
                                prueba = AC_General.pruebaLlenaDataTable(ref auxDatos, "SELECT COD_CAJ AS codigo, DES_CAJ AS Caja, TUR_CAJ AS Turno, USU_ACT AS Cajero FROM tblCajas WHERE COD_CAJ = '" + dataDatos.Rows[x]["COD_CAJ"] + "'", conexion);

                            if (prueba)
                                prueba = AC_General.pruebaLlenaDataTable(ref auxIngresos, "SELECT SUM(IMP_MBA + IMP_CAR) AS 'Ingresos' FROM tblAuxCaja WHERE COD_CON <> 'RCAJ' AND COD_CAJ =" + Convert.ToInt32(auxDatos.Rows[0]["codigo"]) + " AND FEC_DOC = '" + str + "' AND TUR_CAJ = " + Convert.ToInt32(auxDatos.Rows[0]["Turno"]), conexion);

                            if (prueba)
                                prueba = AC_General.pruebaLlenaDataTable(ref auxCajeros, "SELECT NOM_USU AS Cajero From tblUsuarios WHERE COD_USU = '" + auxDatos.Rows[0]["Cajero"] + "'", conexion);

                            if (prueba)
                                prueba = AC_General.pruebaLlenaDataTable(ref auxEgresos, "SELECT SUM(IMP_MBA + IMP_CAR) AS 'Egresos' FROM tblAuxCaja WHERE COD_CON = 'RCAJ' AND COD_CAJ =" + Convert.ToInt32(auxDatos.Rows[0]["codigo"]) + " AND FEC_DOC = '" + str + "' AND TUR_CAJ = " + Convert.ToInt32(auxDatos.Rows[0]["Turno"]), conexion);

                            // The branch name is read through the dependency's own connection,
                            // using its Id_Sucursal from the global table.
                            if (prueba)
                                prueba = AC_General.pruebaLlenaDataTable(ref auxSucursales, "SELECT DES_SUCU FROM tblSucursales WHERE COD_SUCU = '" + tableconCodigoNombre.Rows[s]["Id_Sucursal"] + "'", conexion);



                            // Rows are added only after all five queries succeed, so a register is
                            // either fully shown or missing.
                            if (prueba)
                            {
                            for (int i = 0; i < auxDatos.Rows.Count; i++)
                            {
                                tablaDatos.Rows.Add();
                                CodigosCajas.Rows.Add();
                                DataRow pit1 = tablaDatos.Rows[contVerificador];
                                DataRow pit3 = auxDatos.Rows[i];
                                DataRow pit5 = CodigosCajas.Rows[contVerificador];
                                // The branch name is taken from auxSucursales at the same index as
                                // the register detail row.
                                DataRow pit6 = auxSucursales.Rows[i];

                                pit1["Sucursal"] = pit6["DES_SUCU"];
                                pit1["Caja"] = pit3["Caja"];
                                pit1["Turno"] = pit3["Turno"];

                                pit5["codigos"] = pit3["codigo"];
                            }
                            for (int i = 0; i < auxCajeros.Rows.Count; i++)
                            {
                                DataRow pit1 = tablaDatos.Rows[contVerificador];
                                DataRow pit3 = auxCajeros.Rows[i];

                                pit1["Cajero"] = pit3["Cajero"];
                            }
                            if (auxIngresos.Rows[0]["Ingresos"].ToString() != "" && auxIngresos.Rows.Count != 0)

                                for (int i = 0; i < auxIngresos.Rows.Count; i++)
                                {
                                    DataRow pit4 = auxIngresos.Rows[i];
                                    sumaIngresos = Convert.ToDouble(pit4["Ingresos"]);
                                }
                            if (auxEgresos.Rows[0]["Egresos"].ToString() != "" && auxEgresos.Rows.Count != 0)
                            {
                                for (int i = 0; i < auxEgresos.Rows.Count; i++)
                                {
                                    DataRow pit1 = auxEgresos.Rows[i];
                                    sumaEgresos = Convert.ToDouble(pit1["Egresos"]);
                                }
                            }

                            DataRow pit2 = tablaDatos.Rows[contVerificador];
                            pit2["Importe en Caja"] = Convert.ToDecimal(sumaIngresos - sumaEgresos).ToString("#,##0.00");
                            // Adds one conn row per grid row, so the double-click handler can find
                            // the DSN by grid row index.
                            conn.Rows.Add();
                            DataRow pit7 = conn.Rows[contVerificador];
                            DataRow pit8 = tableconCodigoNombre.Rows[s];
                            pit7["Id_Sucursal"] = pit8["Id_Sucursal"];
                            pit7["Conexion"] = pit8["Conexion"];
                            contVerificador++;
                            }
                        }
                }
            }



            // The grid is refilled from tablaDatos. The alignment and format are set again after
            // each fill.
            ControlesNetGeneral.LlenaGrid(dgvCajas, tablaDatos);
            dgvCajas.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCajas.Columns["Turno"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCajas.Columns["Importe en Caja"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvCajas.Columns["Importe en Caja"].DefaultCellStyle.Format = "c";
        }

        private void radTodas_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the other radio button: a mode change stops the refresh until Aceptar
            // rebuilds the tables.
            if(lee.Enabled)
                lee.Enabled = false;
        }
    }
}
