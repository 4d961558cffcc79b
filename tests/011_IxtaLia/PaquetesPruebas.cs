/*
 * Tests how branch data is packed into a zip, uploaded and recorded. Each test loads scenario 1
 * with Datos.Escenario. Most tests also start a service process with Datos.Servidor and stop it in
 * finally, so an assertion that fails does not leave the process running. The form's handlers or
 * the DP_CreaXML methods are then called directly. A test opens the package through the single XML
 * entry in the zip (Abre) and queries it with XPath. It then reads the package rows in the DP and
 * AC databases and the ENVIADO flags in the company database (Enviado).
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace IxtaLia.Tests
{
    public class PaquetesPruebas
    {
        /// <summary>
        /// Loads the zip's only entry as XML. Single throws when the archive has zero entries or
        /// more than one, so an extra file fails the test.
        /// </summary>
        static XmlDocument Abre(string zip)
        {
            using (ZipFile z = ZipFile.Read(zip))
            using (MemoryStream m = new MemoryStream())
            {
                z.Entries.Single().Extract(m);
                // Extract leaves the stream at its end, so it is rewound before Load or the XML
                // reader would find nothing to read.
                m.Position = 0;
                XmlDocument d = new XmlDocument();
                d.Load(m);
                return d;
            }
        }

        /// <summary>
        /// Returns ENVIADO as text for the row whose key column equals the value. The table and
        /// column names go straight into the SQL.
        /// </summary>
        static string Enviado(string tabla, string llave, string valor)
        {
            return Valor("Empresa", "SELECT ENVIADO FROM " + tabla + " WHERE " + llave + " = '" + valor + "'");
        }

        /// <summary>El botón Enviar paquete de la pantalla principal: arma el zip, lo sube al servicio, marca lo enviado y registra el paquete en la DP y en la AC.</summary>
        [Fact]
        public void EnviarPaquete_ArmaSubeYMarcaLoEnviado()
        {
            Process servidor = Datos.Servidor();
            try
            {
                Datos.Escenario(1, Datos.Url);
                FrmDC002PrincipalDependencia principal = new FrmDC002PrincipalDependencia();
                // Assert.Empty fails if any dialog appears during the click, so an error message
                // from any step of the send fails here.
                Assert.Empty(ConDialogos(() =>
                {
                    principal.Show();
                    ((Button)Campo(principal, "btnEnviar")).PerformClick();
                }, null));
                principal.Close();
                // The package is named after the branch code and an underscore, and Single
                // requires exactly one such zip in the folder.
                string zip = Directory.GetFiles(Datos.Carpeta, Datos.Sucursal + "_*.zip").Single();
                // Only the zip may remain, with no loose XML left beside it.
                Assert.Empty(Directory.GetFiles(Datos.Carpeta, "*.xml"));
                string nombre = Path.GetFileName(zip);
                // Comparing the bytes shows that the copy the service stored in Recibidos matches
                // the local zip exactly.
                Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(Path.Combine(Datos.Recibidos, nombre)));
                XmlDocument d = Abre(zip);
                // The sale note DP11-NV1 must carry both its line for ART1 and its customer answer
                // inside the same note element.
                Assert.NotNull(d.SelectSingleNode("//Nota_de_Venta[Datos_Generales_NV/folioNV='DP11-NV1']/Partidas_NV[articulo='ART1']"));
                Assert.NotNull(d.SelectSingleNode("//Nota_de_Venta[Datos_Generales_NV/folioNV='DP11-NV1']/Respuestas_NV[RESP_CLI='SI']"));
                Assert.NotNull(d.SelectSingleNode("//Facturas[Datos_Generales_Factura/foliofact='DP11-F1']"));
                Assert.NotNull(d.SelectSingleNode("//Devolucion_Cliente"));
                Assert.Equal("empresa", d.SelectSingleNode("//DatosVersion/basedatosGB").InnerText);
                // La versión y el RFC de la empresa que trae db/datos/empresa.sql.
                Assert.Equal("1 XAXX010101000", d.SelectSingleNode("//DatosVersion/version").InnerText + " " + d.SelectSingleNode("//DatosVersion/SAP").InnerText);
                // Envio_Recep 1 marks the package as delivered in DP, and the AC row must hold the
                // DP connection string.
                Assert.Equal("1", Valor("DP", "SELECT Envio_Recep FROM tbldp_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
                Assert.Equal("DSN=DP", Valor("AC", "SELECT Conexion FROM tblac_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
                // Every document type seeded with a DP11 folio must be flagged as sent after the
                // upload.
                Assert.Equal("1", Enviado("tblGralVentas", "REF_DOC", "DP11-NV1"));
                Assert.Equal("1", Enviado("tblFacturasEnc", "FOLIO_FAC", "DP11-F1"));
                Assert.Equal("1", Enviado("tblEncPedidos", "FOL_PED", "DP11-P1"));
                Assert.Equal("1", Enviado("tblEncCargosAbonos", "FOL_DOC", "DP11-C1"));
                Assert.Equal("1", Enviado("tblGralAlmacen", "REF_MOV", "DP11-A1"));
                Assert.Equal("1", Enviado("tblEncDevolucion", "FOL_DEV", "DP11-D1"));
            }
            finally
            {
                Datos.Detiene(servidor);
            }
        }

        /// <summary>Sin servicio: el paquete queda en -1 con su mensaje (paso 2, la subida) y nada se marca como enviado.</summary>
        [Fact]
        public void Crear_SinServicio_MarcaElPaqueteConError()
        {
            // Uses a free port where no service listens, so the upload step fails while the zip is
            // still built.
            Datos.Escenario(1, "http://127.0.0.1:" + Pruebas.Comun.Procesos.PuertoLibre() + "/RobotWS/Service.asmx");
            var mensajes = ConDialogos(DP_CreaXML.crear, null);
            string nombre = Path.GetFileName(Directory.GetFiles(Datos.Carpeta, Datos.Sucursal + "_*.zip").Single());
            // Exactly one dialog appears, and its text begins with the step prefix "2 -- ".
            Assert.StartsWith("2 -- ", Assert.Single(mensajes));
            // Envio_Recep -1 records the failure, the AC gets no row, and the sale stays at
            // ENVIADO 0.
            Assert.Equal("-1", Valor("DP", "SELECT Envio_Recep FROM tbldp_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
            Assert.Equal("0", Valor("AC", "SELECT COUNT(*) FROM tblac_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
            Assert.Equal("0", Enviado("tblGralVentas", "REF_DOC", "DP11-NV1"));
        }

        /// <summary>Reenvío del rango de fechas que pide la AC (Envio_Archivo): solo entra lo del rango, y los movimientos de la misma
        /// caja o el cargo del mismo folio fuera del rango siguen sin enviar (BD local configurada después de abrir).</summary>
        [Fact]
        public void SolicitudDeLaAC_ReenviaSoloElRango()
        {
            Process servidor = Datos.Servidor();
            try
            {
                Datos.Escenario(1, Datos.Url);
                // La BD local se configura con el programa ya abierto: el reenvío debe usarla.
                Ejecuta("DP", "UPDATE tbldp_config SET Cnx_BDLocal = ''");
                // Connecting while Cnx_BDLocal is empty means that a value read at connect time
                // would be the empty one.
                DP_General.ConectaBD("1");
                // Envio_Archivo carries the range that the AC requests, written as two dates and a
                // trailing field joined by underscores.
                Ejecuta("DP", "UPDATE tbldp_config SET Cnx_BDLocal = 'Empresa'", "UPDATE tbldp_disparador SET Envio_Archivo = '2026-12-01_2026-12-02_0'");
                FrmDC002PrincipalDependencia principal = new FrmDC002PrincipalDependencia();
                Assert.Empty(ConDialogos(() =>
                {
                    principal.Show();
                    // Calls the timer handler directly instead of waiting for the timer to fire.
                    Invoca(principal, "tmrDisparador_Tick", null, EventArgs.Empty);
                }, null));
                principal.Close();
                // The request is cleared once it has been handled, so the next tick does not
                // resend it.
                Assert.Equal("", Valor("DP", "SELECT Envio_Archivo FROM tbldp_disparador"));
                string zip = Directory.GetFiles(Datos.Carpeta, Datos.Sucursal + "_*.zip").Single();
                string nombre = Path.GetFileName(zip);
                Assert.True(File.Exists(Path.Combine(Datos.Recibidos, nombre)));
                XmlDocument d = Abre(zip);
                // NV1 falls inside the requested range and NV9 outside it, so only the first goes
                // into the package.
                Assert.NotNull(d.SelectSingleNode("//Operaciones_de_caja[folio='DP11-NV1']"));
                Assert.Null(d.SelectSingleNode("//Operaciones_de_caja[folio='DP11-NV9']"));
                Assert.Equal("1", Valor("DP", "SELECT Envio_Recep FROM tbldp_paquetes WHERE Nombre_Paquete = '" + nombre + "'"));
                Assert.Equal("1", Enviado("tblAuxCaja", "REF_DOC", "DP11-NV1"));
                Assert.Equal("0", Enviado("tblAuxCaja", "REF_DOC", "DP11-NV9"));
                // Both rows share folio DP11-C1, but only the ABO row inside the range is marked,
                // while the CAR row stays at 0.
                Assert.Equal("1", Valor("Empresa", "SELECT ENVIADO FROM tblEncCargosAbonos WHERE FOL_DOC = 'DP11-C1' AND COD_CON = 'ABO'"));
                Assert.Equal("0", Valor("Empresa", "SELECT ENVIADO FROM tblEncCargosAbonos WHERE FOL_DOC = 'DP11-C1' AND COD_CON = 'CAR'"));
            }
            finally
            {
                Datos.Detiene(servidor);
            }
        }

        /// <summary>Movimientos de caja sin REF_DOC: se marca como enviado exactamente lo que salió. El reenvío de un rango deja sin
        /// enviar el de fuera del rango; el envío siguiente lleva solo ese, y ya ninguno queda sin enviar.</summary>
        [Fact]
        public void MovimientosDeCajaSinReferencia_SalenUnaSolaVez()
        {
            Process servidor = Datos.Servidor();
            try
            {
                Datos.Escenario(1, Datos.Url);
                // Seeds two box movements for box 912 with no REF_DOC, one inside the range
                // requested below and one outside it. Their hours, 11:00 and 12:00, tell them
                // apart in the XML.
                Ejecuta("Empresa", "DELETE FROM tblAuxCaja WHERE COD_CAJ = 912",
                    "INSERT INTO tblAuxCaja (COD_CAJ, COD_CON, FEC_DOC, TUR_CAJ, IMP_MBA, HORA_DOC) VALUES (912, 'RCAJ', '2026-12-01', 1, 200.5, '11:00:00'), (912, 'RCAJ', '2026-12-20', 1, 300, '12:00:00')");
                // Ordering by FEC_DOC returns the flags as "earlier,later", for example "1,0"
                // after the range resend.
                string enviados = "SELECT GROUP_CONCAT(ENVIADO ORDER BY FEC_DOC) FROM tblAuxCaja WHERE COD_CAJ = 912";
                DP_CreaXML.crear1("2026-12-01", "2026-12-02", "0 AND 0");
                Assert.Equal("1,0", Valor("Empresa", enviados));
                // Takes a snapshot of the zips that already exist, so Except(antes).Single() can
                // pick out the one package that crear adds.
                string[] antes = Directory.GetFiles(Datos.Carpeta, "*.zip");
                // Waits just over a second, so the second package is built in a later second than
                // the first.
                System.Threading.Thread.Sleep(1100);
                DP_CreaXML.crear();
                Assert.Equal("1,1", Valor("Empresa", enviados));
                XmlDocument d = Abre(Directory.GetFiles(Datos.Carpeta, "*.zip").Except(antes).Single());
                // The second package holds only the 12:00 movement, and the one already sent by
                // the range is not repeated.
                Assert.Equal("12:00:00", Assert.Single(d.SelectNodes("//Operaciones_de_caja[caja='912']").Cast<XmlNode>()).SelectSingleNode("hora").InnerText);
            }
            finally
            {
                Datos.Detiene(servidor);
            }
        }

        /// <summary>El disparador por tiempo de la pantalla principal: a los 10 minutos no envía; cumplidos los 30, arma el paquete (lo que sube
        /// y marca lo revisa EnviarPaquete).</summary>
        [Fact]
        public void DisparadorPorTiempo_EnviaAlCumplirse()
        {
            Process servidor = Datos.Servidor();
            try
            {
                Datos.Escenario(1, Datos.Url);
                // Sets the time trigger to 30 minutes.
                Ejecuta("DP", "UPDATE tbldp_disparador SET PorTiempo = 30");
                FrmDC002PrincipalDependencia principal = new FrmDC002PrincipalDependencia();
                // ultimoEnvio is private, so it is set by reflection to fake the time of the last
                // send.
                FieldInfo ultimo = typeof(FrmDC002PrincipalDependencia).GetField("ultimoEnvio", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Empty(ConDialogos(() =>
                {
                    principal.Show();
                    // Ten minutes is less than 30, so the tick must not build a zip.
                    ultimo.SetValue(principal, DateTime.Now.AddMinutes(-10));
                    Invoca(principal, "tmrDisparador_Tick", null, EventArgs.Empty);
                    Assert.Empty(Directory.GetFiles(Datos.Carpeta, "*.zip"));
                    // Thirty-one minutes is past 30, so this tick builds the package.
                    ultimo.SetValue(principal, DateTime.Now.AddMinutes(-31));
                    Invoca(principal, "tmrDisparador_Tick", null, EventArgs.Empty);
                }, null));
                principal.Close();
                Assert.Single(Directory.GetFiles(Datos.Carpeta, Datos.Sucursal + "_*.zip"));
            }
            finally
            {
                Datos.Detiene(servidor);
            }
        }
    }
}
