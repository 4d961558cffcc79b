/*
 * Tests the consultation forms for a dependency (stock, customer balances, supplier balances) and
 * the cash-box monitors, using their own T6 rows in the dependency databases. The query tests mark
 * tree nodes, click Consultar and read the grid's DataTable. Cajas lays down the dependency T6M,
 * its box and its movements in the AC, Empresa and Dependencia2 databases, then rebuilds the
 * session. The monitor tests call OnTimerTick by reflection instead of waiting for the timer, and
 * read the static tablaDatos and CodigosCajas.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Reflexion;

namespace BribeVio.Tests
{
    // Parte 3 de la AC: consultas de una dependencia (existencias, saldos de clientes y de proveedores) y los
    // monitores de cajas, contra las bases de dependencia (DSN Dependencia1 y Dependencia2) con filas propias T6.
    public class ConsultasMonitorPruebas
    {
        /// <summary>Marca el grupo 961 del árbol, consulta y regresa la rejilla como tabla.</summary>
        static DataTable Consulta(Form forma, string arbol, string rejilla)
        {
            ((TreeView)Campo(forma, arbol)).Nodes["961"].Checked = true;
            // The result is read from the grid's DataSource, so the cast expects a DataTable to be
            // bound there.
            Datos.Clic(forma, "btnConsultar");
            return (DataTable)((DataGridView)Campo(forma, rejilla)).DataSource;
        }

        static string Celda(DataTable tabla, string codigo, string columna)
        {
            // The filter is built by string concatenation on the Código column. If no row matches,
            // indexing [0] throws and the test fails.
            return tabla.Select("Código = '" + codigo + "'")[0][columna].ToString();
        }

        [Fact]
        public void ConsultarExistencias_DeLasAgrupacionesMarcadasDeSuGrupoYAlDia()
        {
            // El grupo 962 con sus agrupaciones 1 y 2 marcadas; la agrupación 2 del grupo 963 no se marcó.
            Ejecuta("Dependencia1", "DELETE FROM tblAgrupacionArt WHERE COD_GPO IN (962, 963)", "DELETE FROM tblCatAgrupacionArt WHERE COD_GPO IN (962, 963)",
                "DELETE FROM tblGpoArticulos WHERE COD_GPO IN (962, 963)", "DELETE FROM tblCatArticulos WHERE COD1_ART LIKE 'T6AGR%'",
                "INSERT INTO tblAgrupacionArt VALUES (962, 'GRUPO T6 A'), (963, 'GRUPO T6 B')",
                "INSERT INTO tblCatAgrupacionArt VALUES (962, 1, 'UNO'), (962, 2, 'DOS'), (963, 2, 'OTRO DOS')",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, EXI_ACT) VALUES ('T6AGR1', 'A UNO', 1), ('T6AGR2', 'A DOS', 2), ('T6AGR3', 'B DOS', 3)",
                "INSERT INTO tblGpoArticulos VALUES ('T6AGR1', 962, 1), ('T6AGR2', 962, 2), ('T6AGR3', 963, 2)");
            // T6AGR3 belongs to group 963, which is never checked, so only T6AGR1 and T6AGR2 come
            // back.
            using (FrmAC013ConsultarExistencias existencias = new FrmAC013ConsultarExistencias(Datos.Conexion("Dependencia1")))
            {
                existencias.Show();
                TreeNode grupo = ((TreeView)Campo(existencias, "trvAgrupacionesExistencias")).Nodes["962"];
                grupo.Checked = true;
                grupo.Nodes["1"].Checked = true;
                grupo.Nodes["2"].Checked = true;
                Datos.Clic(existencias, "btnConsultar");
                DataTable tabla = (DataTable)((DataGridView)Campo(existencias, "dgvExistencias")).DataSource;
                Assert.Equal(new[] { "T6AGR1", "T6AGR2" }, tabla.Rows.Cast<DataRow>().Select(r => r["Código"].ToString()).OrderBy(c => c));
                // Existencia is formatted with four decimals: 1 becomes "1.0000".
                Assert.Equal("1.0000", Celda(tabla, "T6AGR1", "Existencia"));
                Assert.Equal("A DOS", Celda(tabla, "T6AGR2", "Descripción"));
                Ejecuta("Dependencia1", "UPDATE tblCatArticulos SET EXI_ACT = 5 WHERE COD1_ART = 'T6AGR1'");
                // Running the query again reads the current value, so the update to 5 shows up as
                // "5.0000".
                Datos.Clic(existencias, "btnConsultar");
                Assert.Equal("5.0000", Celda((DataTable)((DataGridView)Campo(existencias, "dgvExistencias")).DataSource, "T6AGR1", "Existencia"));
            }
        }

        [Fact]
        public void ConsultarSaldoDeClientes_DeLasAgrupacionesMarcadas()
        {
            Ejecuta("Dependencia1", "DELETE FROM tblAgrupacionCte WHERE COD_GPO = 961", "DELETE FROM tblGpoClientes WHERE COD_GPO = 961",
                "DELETE FROM tblCatClientes WHERE COD_CLI LIKE 'T6CLI%'", "INSERT INTO tblAgrupacionCte VALUES (961, 'CLIENTES T6')",
                "INSERT INTO tblCatClientes (COD_CLI, NOM_CLI, SAL_CLI) VALUES ('T6CLI1', 'CLIENTE T6', 1500.25)",
                "INSERT INTO tblGpoClientes VALUES ('T6CLI1', 961, 1)");
            // The balance 1500.25 comes back as "1500.2500", with the same four-decimal format.
            using (FrmAC014ConsultarSaldoDeClientes saldos = new FrmAC014ConsultarSaldoDeClientes(Datos.Conexion("Dependencia1")))
            {
                saldos.Show();
                DataTable tabla = Consulta(saldos, "trvAgrupacionesSaldoClientes", "dgvSaldoClientes");
                Assert.Equal("1500.2500", Celda(tabla, "T6CLI1", "Saldo"));
                Assert.Equal("CLIENTE T6", Celda(tabla, "T6CLI1", "Nombre"));
            }
        }

        [Fact]
        public void ConsultarSaldoDeProveedores_YOrdenarPorSaldo()
        {
            Ejecuta("Dependencia2", "DELETE FROM tblGpoProveedor WHERE COD_GPO = 961", "DELETE FROM tblGpoAgrProveedor WHERE COD_GPO = 961",
                "DELETE FROM tblCatProveedor WHERE COD_PROV LIKE 'T6PRV%'", "INSERT INTO tblGpoProveedor VALUES (961, 'PROVEEDORES T6')",
                "INSERT INTO tblCatProveedor (COD_PROV, NOM_PROV, SAL_PROV) VALUES ('T6PRV1', 'PROVEEDOR A', 900), ('T6PRV2', 'PROVEEDOR B', 40)",
                "INSERT INTO tblGpoAgrProveedor VALUES ('T6PRV1', 961, 1), ('T6PRV2', 961, 1)");
            // PROVEEDOR A has a balance of 900 and B has 40.
            using (FrmAC015ConsultarSaldoDeProveedores saldos = new FrmAC015ConsultarSaldoDeProveedores(Datos.Conexion("Dependencia2")))
            {
                saldos.Show();
                DataTable tabla = Consulta(saldos, "trvAgrupacionesSaldoProveedores", "dgvSaldoProveedores");
                Assert.Equal("900.0000", Celda(tabla, "T6PRV1", "Saldo"));
                // Ordering is available once a query has filled the grid.
                Assert.True(((GroupBox)Campo(saldos, "gpbOrdenar")).Enabled);
                ((RadioButton)Campo(saldos, "radPorSaldo")).Checked = true;
                DataGridView rejilla = (DataGridView)Campo(saldos, "dgvSaldoProveedores");
                Assert.Equal("T6PRV2", rejilla.Rows[0].Cells["Código"].Value.ToString());
            }
        }

        /// <summary>La dependencia T6M (SUCURSAL T6M, DSN Dependencia2) con la caja 961 de hoy: 500 de venta y 120 de retiro.</summary>
        static void Cajas()
        {
            // This AC row points dependency T6M at the DSN Dependencia2. The monitor shows the
            // dependency by the name in tblSucursales.
            Ejecuta("AC", "DELETE FROM tblac_dependencias WHERE Id_Sucursal = 'T6M'", "INSERT INTO tblac_dependencias VALUES ('T6M', 'Dependencia2', 'DP', 0)");
            Ejecuta("Empresa", "DELETE FROM tblSucursales WHERE COD_SUCU = 'T6M'", "INSERT INTO tblSucursales VALUES ('T6M', 'SUCURSAL T6M', 0)");
            // La dependencia también se nombra en su propia base (el monitor de todas lee ahí el nombre).
            Ejecuta("Dependencia2", "DELETE FROM tblSucursales WHERE COD_SUCU = 'T6M'", "INSERT INTO tblSucursales VALUES ('T6M', 'SUCURSAL T6M', 0)",
                "DELETE FROM tblCajas WHERE COD_CAJ = 961", "DELETE FROM tblAuxCaja WHERE COD_CAJ = 961",
                "DELETE FROM tblGralVentas WHERE CAJA_DOC = 961", "DELETE FROM tblUsuarios WHERE COD_USU = 'T6CAJ'", "DELETE FROM tblEmpresa WHERE COD_EMPRESA = 961",
                "INSERT INTO tblEmpresa (COD_EMPRESA, NOM_EMP, NOM_COM) VALUES (961, 'EMPRESA T6', 'TIENDA T6')",
                "INSERT INTO tblUsuarios (COD_USU, NOM_USU) VALUES ('T6CAJ', 'CAJERO T6')",
                "INSERT INTO tblCajas (COD_CAJ, DES_CAJ, TUR_CAJ, USU_ACT, ULTIMA_NV) VALUES (961, 'CAJA T6', 1, 'T6CAJ', 'T6NV2')",
                "INSERT INTO tblAuxCaja (COD_CAJ, COD_CON, FEC_DOC, TUR_CAJ, IMP_MBA, COD_FRP) VALUES (961, 'VTA', CURDATE(), 1, 500, 1), (961, 'RCAJ', CURDATE(), 1, 120, NULL)",
                "INSERT INTO tblGralVentas (REF_DOC, FEC_REG, CAJA_DOC, CAJA_TUR, TOT_DOC, CREDITO) VALUES ('T6NV1', CURDATE(), 961, 1, 300, 0), ('T6NV2', CURDATE(), 961, 1, 200, 1)");
            // Sesion writes DELFIN.INI and opens the global connection for company 1, so the
            // monitor can list dependencies.
            Datos.Sesion();
        }

        [Fact]
        public void MonitorDeCajas_ImporteDeCadaCajaYSeRefresca()
        {
            Cajas();
            using (FrmAC016MonitorDeCajas monitor = new FrmAC016MonitorDeCajas())
            {
                monitor.Show();
                ComboBox dependencias = (ComboBox)Campo(monitor, "cmbDependencia");
                // The dependency is chosen by its display name. An unknown name leaves the index
                // at -1.
                dependencias.SelectedIndex = dependencias.Items.IndexOf("SUCURSAL T6M");
                Datos.Clic(monitor, "btnAceptar");
                // Calling the timer handler directly gives one refresh without waiting. Box 961
                // shows 500 of VTA minus 120 of RCAJ = 380.00.
                Invoca(monitor, "OnTimerTick", null, EventArgs.Empty);
                Assert.Equal("380.00", FrmAC016MonitorDeCajas.tablaDatos.Select("Caja = 'CAJA T6'")[0]["Importe en Caja"].ToString());
                Assert.Equal("CAJERO T6", FrmAC016MonitorDeCajas.tablaDatos.Select("Caja = 'CAJA T6'")[0]["Cajero"].ToString());
                // 20 more in sales makes 520 − 120 = 400.00.
                Ejecuta("Dependencia2", "INSERT INTO tblAuxCaja (COD_CAJ, COD_CON, FEC_DOC, TUR_CAJ, IMP_MBA, COD_FRP) VALUES (961, 'VTA', CURDATE(), 1, 20, 1)");
                Invoca(monitor, "OnTimerTick", null, EventArgs.Empty);
                // Two ticks in a row check that a refresh replaces the rows instead of appending
                // them, so the box still has exactly one row.
                Invoca(monitor, "OnTimerTick", null, EventArgs.Empty);
                // Cada vuelta del reloj vuelve a llenar la rejilla: la caja sigue en un solo renglón, con el importe nuevo.
                Assert.Equal("400.00", Assert.Single(FrmAC016MonitorDeCajas.tablaDatos.Select("Caja = 'CAJA T6'"))["Importe en Caja"].ToString());
                // Los códigos de las cajas se llenan de nuevo con la rejilla, renglón por renglón.
                Assert.Equal(FrmAC016MonitorDeCajas.tablaDatos.Rows.Count, FrmAC016MonitorDeCajas.CodigosCajas.Rows.Count);
                monitor.Close();
                // Closing the monitor stops its timer "lee".
                Assert.False(((Timer)Campo(monitor, "lee")).Enabled);
            }
        }

        [Fact]
        public void MonitorCaja_DobleClicAbreLaCajaConIngresosRetirosYSaldo()
        {
            Cajas();
            using (FrmAC016MonitorDeCajas monitor = new FrmAC016MonitorDeCajas())
            {
                monitor.Show();
                ComboBox dependencias = (ComboBox)Campo(monitor, "cmbDependencia");
                dependencias.SelectedIndex = dependencias.Items.IndexOf("SUCURSAL T6M");
                Datos.Clic(monitor, "btnAceptar");
                Invoca(monitor, "OnTimerTick", null, EventArgs.Empty);
                DataGridView cajas = (DataGridView)Campo(monitor, "dgvCajas");
                DataGridViewRow renglon = cajas.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Caja"].Value.ToString() == "CAJA T6");
                cajas.CurrentCell = renglon.Cells["Caja"];
                // The double click opens FrmAC017MonitorCaja without blocking, so the test finds
                // it through Application.OpenForms. Single also checks that only one instance is
                // open.
                Invoca(monitor, "dgvCajas_CellDoubleClick", cajas, new DataGridViewCellEventArgs(0, renglon.Index));
                FrmAC017MonitorCaja caja = Application.OpenForms.OfType<FrmAC017MonitorCaja>().Single();
                try
                {
                    Assert.Equal(961, (int)Campo(caja, "codigoCaja"));
                    // The folio T6NV2 is the box's ULTIMA_NV. Credit 200 is the sale T6NV2 marked
                    // CREDITO = 1.
                    Invoca(caja, "OnTimerTick", null, EventArgs.Empty);
                    Assert.Equal("CAJERO T6", ((Label)Campo(caja, "lblNombreDelCajero")).Text);
                    Assert.Equal("T6NV2", ((Label)Campo(caja, "lblFolio")).Text);
                    Assert.Equal("500.00", ((TextBox)Campo(caja, "txtVentasDelTurno")).Text);
                    Assert.Equal("200.00", ((TextBox)Campo(caja, "txtCredito")).Text);
                    Assert.Equal("500.00", ((TextBox)Campo(caja, "txtMonedaNacional")).Text);
                    Assert.Equal("120.00", ((TextBox)Campo(caja, "txtRetirosDeCaja")).Text);
                    // El saldo de la caja es el mismo que da el monitor de todas: ingresos menos retiros.
                    Assert.Equal("380.00", ((TextBox)Campo(caja, "txtImporteEnCaja")).Text);
                    // Another 80 in withdrawals makes 120 + 80 = 200, and the box balance becomes
                    // 500 − 200 = 300.00.
                    Ejecuta("Dependencia2", "INSERT INTO tblAuxCaja (COD_CAJ, COD_CON, FEC_DOC, TUR_CAJ, IMP_MBA, COD_FRP) VALUES (961, 'RCAJ', CURDATE(), 1, 80, NULL)");
                    Invoca(caja, "OnTimerTick", null, EventArgs.Empty);
                    Assert.Equal("200.00", ((TextBox)Campo(caja, "txtRetirosDeCaja")).Text);
                    Assert.Equal("300.00", ((TextBox)Campo(caja, "txtImporteEnCaja")).Text);
                }
                finally
                {
                    // Closing in finally keeps a failed assertion from leaving the box form open
                    // for the next test.
                    caja.Close();
                }
                monitor.Close();
            }
        }
    }
}
