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
    // Trabajos de la parte 4 de la AC: paquete de actualización, transacciones de las dependencias y
    // órdenes de compra / traspasos, por las formas del programa contra las bases y el sustituto del servicio.
    public class PaquetesPruebas
    {
        static string Carpeta(string nombre)
        {
            string carpeta = Path.Combine(Path.GetTempPath(), nombre);
            if (Directory.Exists(carpeta))
                Directory.Delete(carpeta, true);
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        static void Articulos()
        {
            Ejecuta("Empresa", "DELETE FROM tblAgrupacionArt WHERE COD_GPO = 922", "DELETE FROM tblCatAgrupacionArt WHERE COD_GPO = 922",
                "DELETE FROM tblGpoArticulos WHERE COD1_ART IN ('T22A', 'T22B')", "DELETE FROM tblCatArticulos WHERE COD1_ART IN ('T22A', 'T22B')",
                "INSERT INTO tblAgrupacionArt (COD_GPO, DES_GPO) VALUES (922, 'GRUPO T22')",
                "INSERT INTO tblCatAgrupacionArt (COD_GPO, COD_AGR, DES_AGR) VALUES (922, 9221, 'ABARROTES T22'), (922, 9222, 'LIMPIEZA T22')",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, IMP2_ART) VALUES ('T22A', 'ARROZ T22', 922, 923), ('T22B', 'FRIJOL T22', 922, 923)",
                "INSERT INTO tblGpoArticulos (COD1_ART, COD_GPO, COD_AGR) VALUES ('T22A', 922, 9221), ('T22B', 922, 9222)");
        }

        /// <summary>Las dependencias de ejemplo (006_BribeVio/sucursales.sql, CEN y SUR, cada una con su base DP) en lugar de las de las pruebas de la parte 2, que toman las mismas bases DP.</summary>
        static void Ejemplo()
        {
            Ejecuta("AC", "DELETE FROM tblac_dependencias WHERE Conexion_DP IN ('DPSucursal1', 'DPSucursal2')");
            Guion("AC", File.ReadAllText(Path.Combine(Pruebas.Comun.Procesos.Raiz, "006_BribeVio", "sucursales.sql")));
        }

        /// <summary>Los artículos de la agrupación marcada van en el paquete de la dependencia de ejemplo SUR, que se nombra y se registra como SUR.</summary>
        [Fact]
        public void EnviarPaquete_ArticulosDeLaAgrupacionMarcadaLleganAlServicio()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            Ejemplo();
            Articulos();
            string paquetes = Carpeta("t22paq"), recibidos = Carpeta("t22srv");
            Ejecuta("AC", "UPDATE tblac_config SET Ruta_Paquetes = '" + paquetes + "'");
            using (FrmAC023Articulos articulos = new FrmAC023Articulos())
            {
                articulos.Show();
                TreeNode grupo = ((TreeView)Campo(articulos, "trvAgrupacionesArticulos")).Nodes["922"];
                grupo.Checked = true;
                grupo.Nodes["9221"].Checked = true;
                Datos.Clic(articulos, "btnAceptar");
            }
            string zip = Envia("SUCURSAL SUR", recibidos);
            string nombre = Path.GetFileName(zip);
            Assert.StartsWith("AC_SUR_", nombre);
            Ionic.Zip.ZipFile.Read(zip).ExtractAll(recibidos);
            string xml = File.ReadAllText(Path.Combine(recibidos, nombre.Replace(".zip", ".xml")));
            Assert.Contains("<COD1_ART>T22A</COD1_ART>", xml);
            Assert.DoesNotContain("T22B", xml);
            Assert.Equal("1 SUR", Valor("AC", "SELECT CONCAT_WS(' ', Envio_Recep, Sucursal) FROM tblac_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
            Assert.Equal("2 SUR", Valor("DPSucursal2", "SELECT CONCAT_WS(' ', Envio_Recep, Sucursal) FROM tbldp_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
            // Enviado el paquete, lo pendiente se vacía.
            Assert.Equal(0, AC_General.tablaArticulos.Rows.Count);
        }
        /// <summary>
        /// Clientes y políticas del paquete, aceptados y luego reemplazados sin Lista de precios ni Unidades: el paquete ya no
        /// las lleva y el grupo marcado queda una sola vez.
        /// </summary>
        [Fact]
        public void PaqueteReemplazado_NoLlevaLoQueSeDesmarco()
        {
            Datos.Sesion();
            Ejecuta("Empresa", "DELETE FROM tblAgrupacionCte WHERE COD_GPO = 923", "DELETE FROM tblCatAgrupacionCte WHERE COD_GPO = 923",
                "INSERT INTO tblAgrupacionCte VALUES (923, 'GRUPO T23')", "INSERT INTO tblCatAgrupacionCte VALUES (923, 9231, 'MAYOREO T23')");
            foreach (bool marcada in new[] { true, false })
                ConDialogos(() =>
                {
                    using (FrmAC021Clientes clientes = new FrmAC021Clientes())
                    using (FrmAC022Politicas politicas = new FrmAC022Politicas())
                    {
                        clientes.Show();
                        Campo<CheckBox>(clientes, "chkListaDePrecios").Checked = marcada;
                        TreeNode grupo = Campo<TreeView>(clientes, "trvAgrupacionesClientes").Nodes["923"];
                        grupo.Checked = grupo.Nodes["9231"].Checked = true;
                        Datos.Clic(clientes, "btnAceptar");
                        politicas.Show();
                        Campo<CheckBox>(politicas, "chkUnidades").Checked = marcada;
                        Datos.Clic(politicas, "btnAceptar");
                    }
                }, null, DialogResult.Yes);
            Type creaXML = typeof(AC_General).Assembly.GetType("BribeVio.AC_creaXML");
            Assert.False((bool)creaXML.GetField("ListaPrecios_21").GetValue(null));
            Assert.False((bool)creaXML.GetField("Unidades_22").GetValue(null));
            Assert.Equal("GRUPO T23", Assert.Single(AC_General.Clientes.Nodes.Cast<TreeNode>()).Text);
            AC_General.Clientes.Nodes.Clear();
            AC_General.tablaClientes1 = new System.Data.DataTable();
        }

        /// <summary>Actualizar dependencia → Enviar paquete a la dependencia elegida, con el sustituto de transferencia guardando en recibidos; el zip que llegó.</summary>
        static string Envia(string dependencia, string recibidos)
        {
            Process servidor = Datos.Servidor(recibidos);
            try
            {
                using (FrmAC018ActualizarDependencia actualizar = new FrmAC018ActualizarDependencia())
                {
                    actualizar.Show();
                    ComboBox dependencias = (ComboBox)Campo(actualizar, "cmbDependencias");
                    dependencias.SelectedIndex = dependencias.Items.IndexOf(dependencia);
                    Datos.Clic(actualizar, "btnEnviarPaquete");
                }
            }
            finally
            {
                servidor.Kill();
            }
            return Directory.GetFiles(recibidos, "AC_*.zip").Single();
        }

        [Fact]
        public void RecibirTransacciones_PideALaDependenciaYLeeSuPaquete()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 1);
            Datos.Sesion();
            string paquetes = Carpeta("t22paq"), recibidos = Carpeta("t22srv");
            Ejecuta("AC", "UPDATE tblac_config SET Ruta_Paquetes = '" + paquetes + "'");
            if (Valor("DP", "SELECT COUNT(*) FROM tbldp_disparador") == "0")
                Ejecuta("DP", "INSERT INTO tbldp_disparador () VALUES ()");
            using (FrmAC026RecibirTransacciones recibir = new FrmAC026RecibirTransacciones())
            {
                recibir.Show();
                ComboBox dependencias = (ComboBox)Campo(recibir, "cmbDependencias");
                dependencias.SelectedIndex = dependencias.Items.IndexOf("SUCURSAL T6");
                ((CheckBox)Campo(recibir, "chkIncluirMovimientos")).Checked = true;
                ConDialogos(() => Datos.Clic(recibir, "btnRecibirPaquete"), null, DialogResult.Yes);
            }
            string hoy = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Equal(hoy + "_" + hoy + "_1", Valor("DP", "SELECT Envio_Archivo FROM tbldp_disparador"));

            // El paquete que la dependencia (011) sube y registra en tblac_paquetes con Envio_Recep 2.
            string nombre = "T6_T22_20260101_000000";
            File.WriteAllText(Path.Combine(paquetes, nombre + ".xml"), "<?xml version='1.0' encoding='UTF-8'?><Estructura_del_Paquete_de_Transacciones>" +
                "<Nota_de_Venta /><Nota_de_Venta /><Factura /></Estructura_del_Paquete_de_Transacciones>");
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                zip.AddFile(Path.Combine(paquetes, nombre + ".xml"), "");
                zip.Save(Path.Combine(recibidos, nombre + ".zip"));
            }
            File.Delete(Path.Combine(paquetes, nombre + ".xml"));
            Ejecuta("AC", "DELETE FROM tblac_paquetes WHERE Nombre_Paquete = '" + nombre + ".zip'",
                "INSERT INTO tblac_paquetes (Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal, Fecha_Crea, Carga, Tam_Bytes, Fecha_Procesa) VALUES ('" + nombre + ".zip', '20260101', 'DSN=DP', 2, 'T6', '20260101', 1, 0, '19000101')");
            Process servidor = Datos.Servidor(recibidos);
            try
            {
                using (FrmAC039SeleccionArchivos seleccion = new FrmAC039SeleccionArchivos())
                {
                    seleccion.Show();
                    DataGridView lista = (DataGridView)Campo(seleccion, "dgvPaquetes");
                    lista.ClearSelection();
                    foreach (DataGridViewRow fila in lista.Rows)
                        fila.Selected = fila.Cells["Nombre_Paquete"].Value.ToString() == nombre + ".zip";
                    Datos.Clic(seleccion, "btnLeer");
                    System.Data.DataTable contenido = (System.Data.DataTable)((DataGridView)Campo(seleccion, "dgvContenido")).DataSource;
                    Assert.Equal("2", contenido.Select("Transacción = 'Nota_de_Venta'")[0]["Cantidad"].ToString());
                }
            }
            finally
            {
                servidor.Kill();
            }
            Assert.True(File.Exists(Path.Combine(paquetes, nombre + ".xml")));
            Assert.Equal(hoy, Convert.ToDateTime(Valor("AC", "SELECT Fecha_Procesa FROM tblac_paquetes WHERE Nombre_Paquete = '" + nombre + ".zip'")).ToString("yyyy-MM-dd"));
        }
        // Con los datos que se entregan (db/datos/empresa.sql: la sucursal principal con su almacén 01, la moneda y los folios de
        // órdenes y traspasos; sucursales.sql: la dependencia CEN con su almacén y sus folios), los artículos con su
        // nivel de inventario en el almacén 01 de la base central y, los de existencias dadas, en el almacén CEN de Dependencia1
        // (sin órdenes ni movimientos de almacén anteriores en ella).
        static void Inventario(string existencias, string existenciasCentro = null)
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            Ejemplo();
            Articulos();
            Ejecuta("Empresa", "DELETE FROM tblCatProveedor WHERE COD_PROV = 'T22P'", "INSERT INTO tblCatProveedor (COD_PROV, NOM_PROV, TIM_ENTREGA) VALUES ('T22P', 'PROVEEDOR T22', 3)",
                "DELETE FROM tblArtiProveedor WHERE COD1_ART IN ('T22A', 'T22B')",
                "INSERT INTO tblArtiProveedor (COD1_ART, COD_PROV, COS_PROV, COD_MON, DIAS_ENTR) VALUES ('T22A', 'T22P', 10, 1, 2), ('T22B', 'T22P', 10, 1, 2)",
                "DELETE FROM tblOComEnc WHERE COD_PROV IN ('T22P', 'P01')");
            Ejecuta("Dependencia1", "DELETE FROM tblCatArticulos WHERE COD1_ART IN ('T22A', 'T22B')", "DELETE FROM tblOComEnc", "DELETE FROM tblOCOMRen", "DELETE FROM tblGralAlmacen", "DELETE FROM tblRenAlmacen",
                "DELETE FROM tblArtiProveedor WHERE COD1_ART IN ('T22A', 'T22B')",
                "INSERT INTO tblArtiProveedor (COD1_ART, COD_PROV, COS_PROV, COD_MON, DIAS_ENTR) VALUES ('T22A', 'P01', 10, 1, 2), ('T22B', 'P01', 10, 1, 2)",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, IMP2_ART) VALUES ('T22A', 'ARROZ T22', 922, 923), ('T22B', 'FRIJOL T22', 922, 923)");
            foreach (string dsn in new[] { "Empresa", "Dependencia1" })
                Ejecuta(dsn, "DELETE FROM tblImpuestos WHERE COD_IMP IN (922, 923)",
                    "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP, GRAVA_IMP) VALUES (922, 'IVA T22', 16, 0), (923, 'EXENTO T22', 0, 0)",
                    "DELETE FROM tblOCOMRen WHERE COD1_ART IN ('T22A', 'T22B')", "DELETE FROM tblUndCosPreArt WHERE COD1_ART IN ('T22A', 'T22B')",
                    "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, COS_UCO, COS_PRO) VALUES ('T22A', 'PZA', 1, 9, 9), ('T22B', 'PZA', 1, 11, 11)",
                    "DELETE FROM tblExiPorAlmacen WHERE COD1_ART IN ('T22A', 'T22B')", "DELETE FROM tblRenAlmacen WHERE COD1_ART IN ('T22A', 'T22B')",
                    "DELETE FROM tblCostos WHERE COD1_ART IN ('T22A', 'T22B')");
            Ejecuta("Empresa", "INSERT INTO tblExiPorAlmacen (COD1_ART, COD_ALM, EXI_ALM, MAX_ART, REO_ART, MIN_ART) VALUES " + existencias);
            if (existenciasCentro != null)
                Ejecuta("Dependencia1", "INSERT INTO tblExiPorAlmacen (COD1_ART, COD_ALM, EXI_ALM, MAX_ART, REO_ART, MIN_ART) VALUES " + existenciasCentro);
        }

        /// <summary>
        /// Lo que hace el usuario desde Acceder a dependencia (SUCURSAL CENTRO, botón OC y traspasos): dentro de FrmAC036
        /// hace sus pasos y procesa desde el almacén dado, continúa y acepta en FrmAC038/FrmAC037, y cierra; da los mensajes.
        /// </summary>
        static List<string> OCyTraspasos(Action<FrmAC036OCyTraspasos> pasos, string origen = "ALMACEN GENERAL")
        {
            using (FrmAC003AccederADependencia acceder = new FrmAC003AccederADependencia())
            {
                acceder.Show();
                ComboBox dependencias = (ComboBox)Campo(acceder, "cmbDependencia");
                dependencias.SelectedIndex = dependencias.Items.IndexOf("SUCURSAL CENTRO");
                return ConDialogos(() => Datos.Clic(acceder, "btnOCyTraspasos"), f =>
                {
                    if (f is FrmAC038TablasDesiguales)
                        Datos.Clic(f, "btnContinuar");
                    else if (f is FrmAC037Tablas)
                        Datos.Clic(f, "btnAceptar");
                    else
                    {
                        pasos((FrmAC036OCyTraspasos)f);
                        ComboBox almacen = (ComboBox)Campo(f, "cmbAlmacen");
                        almacen.SelectedIndex = almacen.Items.IndexOf(origen);
                        Datos.Clic(f, "btnProcesar");
                        f.Close();
                    }
                }, DialogResult.Yes);
            }
        }

        /// <summary>Con lo que la forma trae marcado al abrir (Administrador y Orden de Compra), sin tocar los botones de opción.</summary>
        static List<string> OrdenDeCompra()
        {
            return OCyTraspasos(f => ((TextBox)Campo(f, "txtProveedor")).Text = "T22P");
        }

        /// <summary>Dos órdenes seguidas toman los folios consecutivos de OCOM, cada una con sus renglones (por máximo), subtotal, total y la sucursal principal.</summary>
        [Fact]
        public void OrdenDeCompra_PorMaximoConFoliosConsecutivos()
        {
            Inventario("('T22A', '01', 2, 10, 4, 3), ('T22B', '01', 12, 10, 4, 3)");
            string folio = Valor("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON = 'OCOM'");
            Assert.Contains("Movimiento Reaizado", OrdenDeCompra());
            Ejecuta("Empresa", "UPDATE tblExiPorAlmacen SET MAX_ART = 15 WHERE COD1_ART = 'T22B'");
            Assert.Contains("Movimiento Reaizado", OrdenDeCompra());
            string siguiente = PS_Folios.clsFolios.Siguiente(folio, 1);
            Assert.Equal(folio + " 8.0000|" + siguiente + " 3.0000", Valor("Empresa", "SELECT GROUP_CONCAT(CONCAT_WS(' ', FOL_OCOM, CAN_ART) ORDER BY COD1_ART SEPARATOR '|') FROM tblOCOMRen WHERE COD1_ART IN ('T22A', 'T22B')"));
            // Encabezados: importe 8 x 10 y 3 x 10, IVA 16 %, subtotal y total.
            Assert.Equal("80.0000|12.8000|80.0000|92.8000", Valor("Empresa", "SELECT CONCAT(IMP_OCOM, '|', IVA_OCOM, '|', SUB_OCOM, '|', TOT_OCOM) FROM tblOComEnc WHERE FOL_OCOM = '" + folio + "'"));
            Assert.Equal("34.8000", Valor("Empresa", "SELECT TOT_OCOM FROM tblOComEnc WHERE FOL_OCOM = '" + siguiente + "'"));
            Assert.Equal("01|01", Valor("Empresa", "SELECT GROUP_CONCAT(COD_SUCU SEPARATOR '|') FROM tblOComEnc WHERE COD_PROV = 'T22P'"));
        }

        /// <summary>
        /// Una orden abierta de una caja (12 piezas) y un pedido de cliente de dos cajas cuentan en piezas: 2 + 12 - 24 deja -10 y se
        /// piden 40 para llegar al máximo 30; el descuento del proveedor (10 % de 10) va por cada pieza en el encabezado.
        /// </summary>
        [Fact]
        public void OrdenDeCompra_PendientesEnOtraUnidadYDescuentoPorPieza()
        {
            Inventario("('T22A', '01', 2, 30, 4, 3)");
            Ejecuta("Empresa", "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND) VALUES ('T22A', 'CJA', 12)",
                "UPDATE tblArtiProveedor SET DESCTO1 = 10 WHERE COD1_ART = 'T22A' AND COD_PROV = 'T22P'",
                "INSERT INTO tblOComEnc (FOL_OCOM, COD_PROV, COD_ESTATUS) VALUES ('T22OC', 'T22P', 4)",
                "INSERT INTO tblOCOMRen (FOL_OCOM, COD1_ART, CAN_ART, COD_UND, EQV_UND, BACKORDER) VALUES ('T22OC', 'T22A', 1, 'CJA', 12, 1)",
                "DELETE FROM tblRenPedidos WHERE FOL_PED = 'T22PED'", "DELETE FROM tblEncPedidos WHERE FOL_PED = 'T22PED'",
                "INSERT INTO tblEncPedidos (FOL_PED, STS_PED) VALUES ('T22PED', 6)",
                "INSERT INTO tblRenPedidos (COD1_ART, FOL_PED, COD_UND, STS_PED, CAN_BACK) VALUES ('T22A', 'T22PED', 'CJA', 5, 2)");
            Assert.Contains("Movimiento Reaizado", OrdenDeCompra());
            Ejecuta("Empresa", "DELETE FROM tblRenPedidos WHERE FOL_PED = 'T22PED'", "DELETE FROM tblEncPedidos WHERE FOL_PED = 'T22PED'");
            Assert.Equal("40.0000", Valor("Empresa", "SELECT CAN_ART FROM tblOCOMRen WHERE COD1_ART = 'T22A' AND FOL_OCOM <> 'T22OC'"));
            Assert.Equal("400.0000|40.0000|360.0000", Valor("Empresa", "SELECT CONCAT(IMP_OCOM, '|', DES_OCOM, '|', SUB_OCOM) FROM tblOComEnc WHERE COD_PROV = 'T22P' AND FOL_OCOM <> 'T22OC'"));
        }

        /// <summary>Tras procesar con una agrupación marcada, al desmarcarla se vuelve a procesar con todos los artículos del almacén.</summary>
        [Fact]
        public void OrdenDeCompra_SinAgrupacionesTrasUnaConAgrupacionTomaTodos()
        {
            Inventario("('T22A', '01', 2, 10, 4, 3), ('T22B', '01', 2, 10, 4, 3)");
            string folio = Valor("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON = 'OCOM'");
            List<string> mensajes = OCyTraspasos(delegate (FrmAC036OCyTraspasos f)
            {
                ((TextBox)Campo(f, "txtProveedor")).Text = "T22P";
                TreeNode grupo = ((TreeView)Campo(f, "trvAgrupaciones")).Nodes["922"];
                grupo.Checked = grupo.Nodes["9221"].Checked = true;
                Datos.Clic(f, "btnProcesar");
                grupo.Checked = grupo.Nodes["9221"].Checked = false;
            });
            Assert.Equal(2, mensajes.Count(m => m == "Movimiento Reaizado"));
            Assert.Equal(folio + " T22A|" + PS_Folios.clsFolios.Siguiente(folio, 1) + " T22B", Valor("Empresa", "SELECT GROUP_CONCAT(CONCAT_WS(' ', FOL_OCOM, COD1_ART) ORDER BY FOL_OCOM SEPARATOR '|') FROM tblOCOMRen WHERE COD1_ART IN ('T22A', 'T22B')"));
        }

        /// <summary>
        /// Desde la dependencia CEN, con sus folios de sucursales.sql: dos órdenes toman los consecutivos con su prefijo, en su base
        /// y en la central; dentro de ella, un traspaso graba los dos lados con sus folios.
        /// </summary>
        [Fact]
        public void Dependencia_OrdenesConSuPrefijoYTraspasoConSusFolios()
        {
            Inventario("('T22A', '01', 10, 10, 4, 3)", "('T22A', 'CEN', 1, 6, 2, 1), ('T22B', 'CEN', 2, 6, 2, 1)");
            Action<FrmAC036OCyTraspasos> orden = f =>
            {
                ((RadioButton)Campo(f, "radDependencia")).PerformClick();
                ((TextBox)Campo(f, "txtProveedor")).Text = "P01";
            };
            Assert.Contains("Movimiento Reaizado", OCyTraspasos(orden, "ALMACEN CENTRO"));
            Ejecuta("Dependencia1", "UPDATE tblExiPorAlmacen SET MAX_ART = 9 WHERE COD1_ART = 'T22B'");
            Assert.Contains("Movimiento Reaizado", OCyTraspasos(orden, "ALMACEN CENTRO"));
            foreach (string dsn in new[] { "Empresa", "Dependencia1" })
                Assert.Equal("OCCEN00001 GOCEN00001 CEN|OCCEN00002 GOCEN00002 CEN", Valor(dsn, "SELECT GROUP_CONCAT(CONCAT_WS(' ', FOL_OCOM, FOL_GRL, COD_SUCU) ORDER BY FOL_OCOM SEPARATOR '|') FROM tblOComEnc WHERE COD_PROV = 'P01'"));

            Assert.Contains("Movimiento Reaizado", OCyTraspasos(delegate (FrmAC036OCyTraspasos f)
            {
                ((RadioButton)Campo(f, "radDependencia")).PerformClick();
                ((RadioButton)Campo(f, "radTraspasoAlmacen")).PerformClick();
            }, "ALMACEN CENTRO"));
            Assert.Equal("TA00001 GS00001 RM00001|RM00001 GE00001 TA00001", Valor("Dependencia1", "SELECT GROUP_CONCAT(CONCAT_WS(' ', REF_MOV, FOL_GRL, REF_TRA) ORDER BY COD_CON DESC SEPARATOR '|') FROM tblGralAlmacen"));
        }

        /// <summary>El traspaso del almacén general al de la dependencia CEN (su base) graba los dos lados con sus folios y mueve la existencia.</summary>
        [Fact]
        public void Traspaso_DeLaMatrizAlAlmacenDeLaDependenciaHastaSuMaximo()
        {
            Inventario("('T22A', '01', 10, 10, 4, 3), ('T22B', '01', 12, 10, 4, 3)", "('T22A', 'CEN', 1, 6, 2, 1), ('T22B', 'CEN', 6, 6, 2, 1)");
            string salida = Valor("Empresa", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON = 'TALM'"), entrada = Valor("Dependencia1", "SELECT FOL_CON FROM tblConceptos WHERE COD_CON = 'RMER'");
            Assert.Contains("Movimiento Reaizado", OCyTraspasos(delegate (FrmAC036OCyTraspasos f)
            {
                ((RadioButton)Campo(f, "radTraspasoAlmacen")).PerformClick();
            }));
            // T22A sube de 1 a su máximo 6 y sale de la matriz; T22B ya está en su máximo.
            Assert.Equal("5.0000|12.0000", Valor("Empresa", "SELECT GROUP_CONCAT(EXI_ALM ORDER BY COD1_ART SEPARATOR '|') FROM tblExiPorAlmacen WHERE COD1_ART IN ('T22A', 'T22B')"));
            Assert.Equal("6.0000", Valor("Dependencia1", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART = 'T22A' AND COD_ALM = 'CEN'"));
            Assert.Equal(salida + " 5.0000", Valor("Empresa", "SELECT CONCAT_WS(' ', REF_MOV, CAN_REN) FROM tblRenAlmacen WHERE COD1_ART = 'T22A'"));
            Assert.Equal(entrada + " 5.0000", Valor("Dependencia1", "SELECT CONCAT_WS(' ', REF_MOV, CAN_REN) FROM tblRenAlmacen WHERE COD1_ART = 'T22A'"));
            Assert.Equal(salida + " " + entrada, Valor("Dependencia1", "SELECT CONCAT_WS(' ', REF_TRA, REF_MOV) FROM tblGralAlmacen WHERE REF_MOV = '" + entrada + "'"));
            Assert.Equal("-5.0000", Valor("Empresa", "SELECT CAN_COS FROM tblCostos WHERE COD1_ART = 'T22A'"));
            Assert.Equal("5.0000", Valor("Dependencia1", "SELECT CAN_COS FROM tblCostos WHERE COD1_ART = 'T22A'"));
        }

        /// <summary>En el traspaso, el artículo sin renglón de costo en la matriz para su unidad no toma el costo del artículo anterior.</summary>
        [Fact]
        public void Traspaso_ArticuloSinCostoNoTomaElDelAnterior()
        {
            Inventario("('T22A', '01', 10, 10, 4, 3), ('T22B', '01', 10, 10, 4, 3)", "('T22A', 'CEN', 1, 6, 2, 1), ('T22B', 'CEN', 1, 6, 2, 1)");
            Ejecuta("Empresa", "DELETE FROM tblUndCosPreArt WHERE COD1_ART = 'T22B'");
            Assert.Contains("Movimiento Reaizado", OCyTraspasos(f => ((RadioButton)Campo(f, "radTraspasoAlmacen")).PerformClick()));
            Assert.Equal("T22A 5.0000 9.0000|T22B 5.0000 0.0000", Valor("Empresa", "SELECT GROUP_CONCAT(CONCAT_WS(' ', COD1_ART, CAN_REN, COS_UNI) ORDER BY COD1_ART SEPARATOR '|') FROM tblRenAlmacen WHERE COD1_ART IN ('T22A', 'T22B')"));
        }
    }
}
