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

        [Fact]
        public void EnviarPaquete_ArticulosDeLaAgrupacionMarcadaLleganAlServicio()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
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
            string zip = Envia("SUCURSAL T6", recibidos);
            string nombre = Path.GetFileName(zip);
            Ionic.Zip.ZipFile.Read(zip).ExtractAll(recibidos);
            string xml = File.ReadAllText(Path.Combine(recibidos, nombre.Replace(".zip", ".xml")));
            Assert.Contains("<COD1_ART>T22A</COD1_ART>", xml);
            Assert.DoesNotContain("T22B", xml);
            Assert.Equal("1", Valor("AC", "SELECT Envio_Recep FROM tblac_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
            Assert.Equal("2", Valor("DP", "SELECT Envio_Recep FROM tbldp_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
            // Enviado el paquete, lo pendiente se vacía.
            Assert.Equal(0, AC_General.tablaArticulos.Rows.Count);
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

        /// <summary>Las dependencias de ejemplo (006_BribeVio/sucursales.sql) tienen cada una su base DP: el paquete que se elige para SUR se nombra y se registra como SUR.</summary>
        [Fact]
        public void EnviarPaquete_ALaDependenciaDeEjemploSurSeNombraSur()
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            // Las bases DP del ejemplo son solo suyas (las pruebas de la parte 2 también las dan a D1 y D2).
            Ejecuta("AC", "DELETE FROM tblac_dependencias WHERE Conexion_DP IN ('DPSucursal1', 'DPSucursal2')");
            Guion("AC", File.ReadAllText(Path.Combine(Pruebas.Comun.Procesos.Raiz, "006_BribeVio", "sucursales.sql")));
            string paquetes = Carpeta("t22paq"), recibidos = Carpeta("t22srv");
            Ejecuta("AC", "UPDATE tblac_config SET Ruta_Paquetes = '" + paquetes + "'");
            string nombre = Path.GetFileName(Envia("SUCURSAL SUR", recibidos));
            Assert.StartsWith("AC_SUR_", nombre);
            Assert.Equal("SUR", Valor("AC", "SELECT Sucursal FROM tblac_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
            Assert.Equal("SUR", Valor("DPSucursal2", "SELECT Sucursal FROM tbldp_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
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
        // Almacén T22ALM de la matriz y T22DEP de la dependencia T6 (la misma base Empresa), artículos con
        // su nivel de inventario, proveedor y los conceptos de folio de órdenes y traspasos.
        static void Inventario(string existencias)
        {
            Datos.Escenario("1, 1, 1, 1, 1, 1, 1, 1", 0);
            Datos.Sesion();
            Articulos();
            Ejecuta("Empresa", "INSERT INTO tblSucursales (COD_SUCU, DES_SUCU, ES_PRINCIPAL) SELECT 'T22M', 'MATRIZ T22', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblSucursales WHERE ES_PRINCIPAL <> 0)",
                "INSERT INTO tblMonedas (COD_MON, TIP_CAM) SELECT 1, 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblMonedas WHERE COD_MON = 1)",
                "DELETE FROM tblCatAlmacenes WHERE COD_ALM IN ('T22ALM', 'T22DEP')",
                "INSERT INTO tblCatAlmacenes (COD_ALM, COD_SUCU, DES_ALM, COD_TIP) SELECT 'T22ALM', COD_SUCU, 'ALMACEN T22', 1 FROM tblSucursales WHERE ES_PRINCIPAL <> 0 LIMIT 1",
                "INSERT INTO tblCatAlmacenes (COD_ALM, COD_SUCU, DES_ALM, COD_TIP) VALUES ('T22DEP', 'T6', 'ALMACEN T6', 1)",
                "DELETE FROM tblImpuestos WHERE COD_IMP IN (922, 923)",
                "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP, GRAVA_IMP) VALUES (922, 'IVA T22', 16, 0), (923, 'EXENTO T22', 0, 0)",
                "DELETE FROM tblUndCosPreArt WHERE COD1_ART IN ('T22A', 'T22B')",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, COS_UCO, COS_PRO) VALUES ('T22A', 'PZA', 1, 9, 9), ('T22B', 'PZA', 1, 11, 11)",
                "DELETE FROM tblExiPorAlmacen WHERE COD1_ART IN ('T22A', 'T22B')",
                "INSERT INTO tblExiPorAlmacen (COD1_ART, COD_ALM, EXI_ALM, MAX_ART, REO_ART, MIN_ART) VALUES " + existencias,
                "DELETE FROM tblCatProveedor WHERE COD_PROV = 'T22P'", "INSERT INTO tblCatProveedor (COD_PROV, NOM_PROV, TIM_ENTREGA) VALUES ('T22P', 'PROVEEDOR T22', 3)",
                "DELETE FROM tblArtiProveedor WHERE COD1_ART IN ('T22A', 'T22B')",
                "INSERT INTO tblArtiProveedor (COD1_ART, COD_PROV, COS_PROV, COD_MON, DIAS_ENTR) VALUES ('T22A', 'T22P', 10, 1, 2)",
                "DELETE FROM tblOComEnc WHERE COD_PROV = 'T22P'", "DELETE FROM tblOCOMRen WHERE COD1_ART IN ('T22A', 'T22B')",
                "DELETE FROM tblRenAlmacen WHERE COD1_ART IN ('T22A', 'T22B')", "DELETE FROM tblGralAlmacen WHERE COD_ALM IN ('T22ALM', 'T22DEP')",
                "DELETE FROM tblCostos WHERE COD1_ART IN ('T22A', 'T22B')");
            foreach (string concepto in new[] { "OCOM", "TALM", "RMER" })
                Ejecuta("Empresa", "INSERT INTO tblConceptos (COD_CON, FOL_CON) SELECT '" + concepto + "', '" + concepto + "0001' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblConceptos WHERE COD_CON = '" + concepto + "')");
            foreach (string tipo in new[] { "OCOM", "SALM", "EALM" })
                Ejecuta("Empresa", "INSERT INTO tblTipoConcepto (COD_TIP, FOL_TIP) SELECT '" + tipo + "', '" + tipo + "0001' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblTipoConcepto WHERE COD_TIP = '" + tipo + "')");
        }

        /// <summary>
        /// Lo que hace el usuario desde Acceder a dependencia (SUCURSAL T6, botón OC y traspasos): dentro de FrmAC036
        /// hace sus pasos y procesa, continúa y acepta en FrmAC038/FrmAC037, y cierra; da los mensajes.
        /// </summary>
        static List<string> OCyTraspasos(Action<FrmAC036OCyTraspasos> pasos)
        {
            using (FrmAC003AccederADependencia acceder = new FrmAC003AccederADependencia())
            {
                acceder.Show();
                ComboBox dependencias = (ComboBox)Campo(acceder, "cmbDependencia");
                dependencias.SelectedIndex = dependencias.Items.IndexOf("SUCURSAL T6");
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
                        almacen.SelectedIndex = almacen.Items.IndexOf("ALMACEN T22");
                        Datos.Clic(f, "btnProcesar");
                        f.Close();
                    }
                }, DialogResult.Yes);
            }
        }

        [Fact]
        public void OrdenDeCompra_PorMaximoConSubtotalYTotal()
        {
            Inventario("('T22A', 'T22ALM', 2, 10, 4, 3), ('T22B', 'T22ALM', 12, 10, 4, 3)");
            Assert.Contains("Movimiento Reaizado", OCyTraspasos(delegate (FrmAC036OCyTraspasos f)
            {
                ((RadioButton)Campo(f, "radOrdenCompra")).PerformClick();
                ((TextBox)Campo(f, "txtProveedor")).Text = "T22P";
            }));
            string folio = Valor("Empresa", "SELECT FOL_OCOM FROM tblOCOMRen WHERE COD1_ART = 'T22A'");
            Assert.Equal("8.0000", Valor("Empresa", "SELECT CAN_ART FROM tblOCOMRen WHERE COD1_ART = 'T22A'"));
            Assert.Equal("", Valor("Empresa", "SELECT FOL_OCOM FROM tblOCOMRen WHERE COD1_ART = 'T22B'"));
            // Encabezado: importe 8 x 10, IVA 16 %, subtotal y total.
            Assert.Equal("80.0000|12.8000|80.0000|92.8000", Valor("Empresa", "SELECT CONCAT(IMP_OCOM, '|', IVA_OCOM, '|', SUB_OCOM, '|', TOT_OCOM) FROM tblOComEnc WHERE FOL_OCOM = '" + folio + "'"));
        }

        [Fact]
        public void Traspaso_DeLaMatrizAlAlmacenDeLaDependenciaHastaSuMaximo()
        {
            Inventario("('T22A', 'T22ALM', 10, 10, 4, 3), ('T22B', 'T22ALM', 12, 10, 4, 3), ('T22A', 'T22DEP', 1, 6, 2, 1), ('T22B', 'T22DEP', 6, 6, 2, 1)");
            Assert.Contains("Movimiento Reaizado", OCyTraspasos(delegate (FrmAC036OCyTraspasos f)
            {
                ((RadioButton)Campo(f, "radTraspasoAlmacen")).PerformClick();
            }));
            // T22A sube de 1 a su máximo 6 y sale de la matriz; T22B ya está en su máximo.
            Assert.Equal("5.0000", Valor("Empresa", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART = 'T22A' AND COD_ALM = 'T22ALM'"));
            Assert.Equal("6.0000", Valor("Empresa", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART = 'T22A' AND COD_ALM = 'T22DEP'"));
            Assert.Equal("12.0000", Valor("Empresa", "SELECT EXI_ALM FROM tblExiPorAlmacen WHERE COD1_ART = 'T22B' AND COD_ALM = 'T22ALM'"));
            Assert.Equal("2", Valor("Empresa", "SELECT COUNT(*) FROM tblRenAlmacen WHERE COD1_ART = 'T22A' AND CAN_REN = 5"));
            Assert.Equal("-5.0000|5.0000", Valor("Empresa", "SELECT GROUP_CONCAT(CAN_COS ORDER BY CAN_COS SEPARATOR '|') FROM tblCostos WHERE COD1_ART = 'T22A'"));
        }
    }
}
