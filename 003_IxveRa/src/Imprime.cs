/*
 * Prints a fixed sample receipt by driving CreaTicket on its default route 0, sending each line
 * directly to the named Windows printer as it is formatted.
 */
using System;
using System.Windows.Forms;
using StarMicronics.StarIO;

using System.Drawing.Imaging;
namespace IxveRa
{
    public class Imprime
    {   
        /// <summary>
        /// One CreaTicket is kept for the life of this object, so impresora and its other settings
        /// carry over between calls.
        /// </summary>
        private CreaTicket funTick = new CreaTicket();
        public void ImprimePrueba(String nombre)
        {
            // Must be set before any line is sent, because every route 0 call prints to this name.
            funTick.impresora=nombre;
            funTick.TextoCentro("COMERCIAL EJEMPLO, S.A. de C.V.");
            funTick.TextoCentro("COMERCIAL EJEMPLO, S.A. de C.V.");
            funTick.TextoCentro("COMERCIAL EJEMPLO, S.A. de C.V.");
            funTick.TextoCentro("COMERCIAL EJEMPLO, S.A. de C.V.");
            funTick.TextoIzquierda("Empleado 1");
            funTick.TextoDerecha("Caja 1");
            funTick.TextoCentro("Ticket");
            funTick.TextoExtremos("Fecha 6/1/2011", "Hora:13:25");
            funTick.EncabezadoVenta();
            funTick.LineasGuion();
            funTick.LineasTotales();
            funTick.AgregaTotales("Subtotal", 235.25);
            funTick.LineasAsterisco();
            funTick.LineasIgual();
            funTick.CortaTicket();
        }
        public void ImprimeTicket(int iFormato)
        {
            
        }
    }
}
