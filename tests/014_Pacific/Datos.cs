/*
 * Prepares the Pacific tests. Siembra runs datos.sql, found next to the test assembly, against the
 * company database and writes Delfin.ini into a shared temporary folder, whose path it returns.
 * Pedido builds a home-delivery order for the seeded T14 customer and articles.
 */
using System.IO;
using Pacific;
using static Pruebas.Comun.BaseDatos;

namespace Pacific.Tests
{
    /// <summary>
    /// Datos de prueba (claves T14, datos.sql del ejemplo) y una carpeta appPath con su Delfin.ini.
    /// </summary>
    static class Datos
    {
        /// <summary>
        /// Pone los datos y devuelve la carpeta appPath con Delfin.ini de la edición dada.
        /// </summary>
        public static string Siembra(int iEdicion = 1)
        {
            Guion("Empresa", File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Datos).Assembly.Location), "datos.sql")));
            string sRuta = Path.Combine(Path.GetTempPath(), "PacificPruebas");
            Directory.CreateDirectory(sRuta);
            // The ini names the virtual warehouse T14V, the mercancía T14M and the edition. The
            // folder is fixed and the file is rewritten on every call, so the last edition written
            // is the one in effect.
            File.WriteAllText(Path.Combine(sRuta, "Delfin.ini"), "[ENTREGA DOMICILIO]\r\nALMACEN_VIRTUAL=T14V\r\n[FAST FOOD]\r\nMERCANCIA=T14M\r\n[VARIOS]\r\nEDICION=" + iEdicion + "\r\n");
            return sRuta;
        }

        public static PedidoED Pedido(string sFolio)
        {
            PedidoED pedido = new PedidoED();
            pedido.Folio = sFolio;
            pedido.Cliente = "T14CLI";
            pedido.Ruta = "R1";
            // Almacen matches ALMACEN_VIRTUAL in the ini.
            pedido.Almacen = "T14V";
            pedido.Sucursal = "1";
            pedido.Tipo = (byte)TypePedido.EntregaDomicilio;
            pedido.Nota = "Tocar el timbre";
            pedido.Cambio = 500;
            pedido.Detalles.Add(new DetallePedido { Codigo1Articulo = "T14PIZZA", Unidad = "PZA", CantidadCargada = 2, PrecioUnitario = 150, PreciosinImpuesto = 129.3103m, Impuesto1 = 16 });
            pedido.Detalles.Add(new DetallePedido { Codigo1Articulo = "T14REF", Unidad = "PZA", CantidadCargada = 3, PrecioUnitario = 20, PreciosinImpuesto = 17.2414m, Impuesto1 = 16 });
            // The totals agree with the lines: 2 × 150 + 3 × 20 = 360, and 360 / 1.16 gives
            // 310.3448, leaving 49.6552 of IVA at 16%.
            pedido.Totales.SubTotal = 310.3448m;
            pedido.Totales.Iva = 49.6552m;
            pedido.Totales.Total = 360;
            return pedido;
        }
    }
}
