/*
 * Runs datos.sql against the Empresa database, then creates a home-delivery order through
 * ManagerPedidos, changes its note, and moves it through four status updates, printing the order
 * and the counts as it goes. FunctionStatic hands out a PEDI folio from the same appPath the
 * manager uses, and every later call finds the order by that folio.
 */
using System;
using System.Collections;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using Pacific;

namespace PacificEjemplo
{
    /// <summary>
    /// Hace la parte del punto de venta: pone sus datos de muestra (datos.sql, claves T14) y lleva un
    /// pedido a domicilio por sus estados con ManagerPedidos; appPath es la carpeta PacificEjemplo con
    /// su Delfin.ini.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            string appPath = Path.Combine(Application.StartupPath, "PacificEjemplo");
            using (OdbcConnection cnx = new OdbcConnection("DSN=Empresa"))
            {
                cnx.Open();
                // Splits on every semicolon and skips blank pieces; comment lines are not filtered
                // out here.
                foreach (string sentencia in File.ReadAllText(Path.Combine(appPath, "datos.sql")).Split(';'))
                    if (sentencia.Trim() != "") new OdbcCommand(sentencia, cnx).ExecuteNonQuery();
            }

            ManagerPedidos manager = new ManagerPedidos(appPath, 1, "DSN=Delfin");
            PedidoED pedido = new PedidoED();
            // The folio is drawn first because AddPedido and every later lookup use it as the
            // order's key.
            pedido.Folio = FunctionStatic.RegresaFolioGrl(false, "PEDI", appPath, 1, "");
            pedido.Cliente = "T14CLI";
            pedido.Ruta = "R1";
            pedido.Almacen = "T14V";
            pedido.Sucursal = "1";
            pedido.Tipo = (byte)TypePedido.EntregaDomicilio;
            pedido.Nota = "Tocar el timbre";
            pedido.Cambio = 500;
            pedido.Hora = DateTime.Now.TimeOfDay;
            // PreciosinImpuesto is the price divided by 1.16: 150 / 1.16 = 129.3103 and 20 / 1.16
            // = 17.2414, which matches Impuesto1 of 16.
            pedido.Detalles.Add(new DetallePedido { Codigo1Articulo = "T14PIZZA", Unidad = "PZA", CantidadCargada = 2, PrecioUnitario = 150, PreciosinImpuesto = 129.3103m, Impuesto1 = 16 });
            pedido.Detalles.Add(new DetallePedido { Codigo1Articulo = "T14REF", Unidad = "PZA", CantidadCargada = 3, PrecioUnitario = 20, PreciosinImpuesto = 17.2414m, Impuesto1 = 16 });
            // The totals are set by hand: 2 × 150 + 3 × 20 = 360 total, 360 / 1.16 = 310.3448
            // subtotal, and 360 − 310.3448 = 49.6552 VAT.
            pedido.Totales.SubTotal = 310.3448m;
            pedido.Totales.Iva = 49.6552m;
            pedido.Totales.Total = 360;
            manager.AddPedido(pedido);
            Console.WriteLine("Pedido nuevo " + pedido.Folio);

            pedido.Nota = "Tocar el timbre dos veces";
            manager.UpdatePedido(pedido);
            // Read back by folio and type, so the printout shows the note as UpdatePedido stored
            // it.
            Muestra(manager.GetPedido(pedido.Folio, TypePedido.EntregaDomicilio));
            Console.WriteLine("Pedidos a domicilio: " + manager.GetPedidos(TypePedido.EntregaDomicilio).Count
                + ", En_Preparacion: " + manager.GetPedidos(TypePedido.EntregaDomicilio, EstatusPedido.En_Preparacion).Count);

            // Each label names the status that follows the one passed: En_Preparacion leads to
            // Para entrega, Para_Entrega to En ruta, and En_Ruta to Entregado. Only the last call
            // passes Liquidado itself. From Para_Entrega on, REP1 is passed in place of the empty
            // string.
            Console.WriteLine("Para entrega: " + manager.UpdateEstatusPedido(pedido.Folio, EstatusPedido.En_Preparacion, "USR", 14, ""));
            Console.WriteLine("En ruta: " + manager.UpdateEstatusPedido(pedido.Folio, EstatusPedido.Para_Entrega, "USR", 14, "REP1"));
            Console.WriteLine("Entregado: " + manager.UpdateEstatusPedido(pedido.Folio, EstatusPedido.En_Ruta, "USR", 14, "REP1"));
            Console.WriteLine("Liquidado: " + manager.UpdateEstatusPedido(pedido.Folio, EstatusPedido.Liquidado, "USR", 14, "REP1"));
            Muestra(manager.GetPedido(pedido.Folio, TypePedido.EntregaDomicilio));

            Console.WriteLine("Suma de cambios: " + manager.GetSumaCambiosPedidos(new ArrayList { pedido.Folio }));
            Console.WriteLine("Caja 14 de pedidos (tipo 2): " + manager.GetCodigoCaja(2, 14));
        }

        static void Muestra(PedidoED pedido)
        {
            // Estatus is cast to EstatusPedido so the status prints by name instead of by number.
            Console.WriteLine(pedido.Folio + " " + pedido.Fecha.ToString("dd/MM/yyyy") + " " + pedido.Hora + " cliente " + pedido.Cliente + " estatus " + (EstatusPedido)pedido.Estatus
                + " total " + pedido.Totales.Total + " nota \"" + pedido.Nota + "\"");
            foreach (DetallePedido d in pedido.Detalles)
                Console.WriteLine("  " + d.CantidadCargada + " " + d.Unidad + " " + d.Codigo1Articulo + " a " + d.PrecioUnitario);
        }
    }
}
