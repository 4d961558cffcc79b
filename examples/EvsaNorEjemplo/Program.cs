// Ejemplo de 008 EvsaNor: hace lo que haría el punto de venta anfitrión. Toma la conexión de la empresa 1
// de Delfin (ObtieneDSN), abre el cuadro de búsqueda de artículos y pide el precio del elegido
// (clsDevuelvePrecios con el evaluador LansaNix) para el cliente EJ008C o el público en general.
//   mariadb --no-defaults --socket=.db/mysqld.sock -uroot empresa < examples/EvsaNorEjemplo/datos.sql
//   ./run.sh EvsaNorEjemplo
using System;
using System.Data.Odbc;
using System.Windows.Forms;
using EvsaNor;
using LansaNixDLL;

namespace EvsaNorEjemplo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            string cadena = ComponentesNetGeneral.ObtieneDSN("", "1", Application.StartupPath, "CONEXION");
            string codigo = ComponentesNetGeneral.CuadroBusqueda("SELECT COD1_ART AS 'Código', DES1_ART AS Nombre FROM tblCatArticulos", new OdbcConnection(cadena));
            if (codigo == "") return;
            foreach (string cliente in new[] { "", "EJ008C" })
            {
                string c = cliente;
                LansaNix evaluador = new LansaNixClass();
                bool checador = false;
                byte resultado = clsDevuelvePrecios.DevuelvePrecio(ref c, codigo, 1, "", 1, false, ref evaluador, ref cadena, ref checador, 4);
                MessageBox.Show(codigo + "  " + clsDevuelvePrecios.Descripcion1Articulo() + "\nCliente: " + c + "  (resultado " + resultado + ")" +
                    "\nPrecio sin impuestos: " + clsDevuelvePrecios.PrecioSinImpuestos().ToString("c") +
                    "\nPrecio con impuestos: " + clsDevuelvePrecios.PrecioConImpuestos().ToString("c") +
                    "\nEn oferta: " + (clsDevuelvePrecios.ArticuloEstaOfertado() ? "sí" : "no") +
                    "  Descuento: " + clsDevuelvePrecios.DescuentoAplicadoAlPrecio().ToString("0.##") + " %", "Precio");
            }
        }
    }
}
