using System;
using IxveRa;

namespace IxveRaEjemplo
{
    // Hace el papel del programa que imprime: un ticket de venta y los de tiempo aire por las dos
    // rutas (0: impresora de Windows, 1: puerto Star) y el ticket de prueba. Los bytes quedan en
    // bin/impresora.prn y bin/puertostar.prn.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            for (int ruta = 0; ruta <= 1; ruta++)
            {
                CreaTicket t = new CreaTicket();
                t.PortablePrinter = ruta;
                t.impresora = "Tickets";
                t.PortName = "BT:Star";
                t.Logo("1B+40");
                t.TextoCentro("COMERCIAL EJEMPLO");
                t.TextoIzquierda("Cajero: Ana");
                t.TextoDerecha("Caja 1");
                t.TextoExtremos("Fecha 14/12/2026", "Hora:10:30");
                t.LineasIgual();
                t.EncabezadoVenta();
                t.LineasGuion();
                t.AgregaArticulo("Refresco", 2, 15.5, 31);
                t.LineasTotales();
                t.AgregaTotales("Total", 31);
                t.LineasAsterisco();
                t.CodigoBarras("0001234");
                t.CortaTicket();
                t.AbreCajon();
                t.ticketRecarga("Telcel", "F-1", "100", "Recarga exitosa", 3);
                t.ticketDevolucion("Telcel", "100");
            }
            new Imprime().ImprimePrueba("Tickets");
        }
    }
}
