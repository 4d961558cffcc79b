using System;
using System.Windows.Forms;
using PS_CargoClientes;

namespace PSCargoClientesEjemplo
{
    /// <summary>
    /// Hace el papel del punto de venta: abre el cargo masivo a clientes con la base de la empresa
    /// (DSN=Empresa), el usuario, la caja y la sucursal de la sesión. Argumentos opcionales:
    /// usuario caja sucursal (por omisión ADMIN 1 01).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            new clsCargoClientes().CargoClientes("DSN=Empresa",
                args.Length > 0 ? args[0] : "ADMIN",
                args.Length > 1 ? Convert.ToInt32(args[1]) : 1,
                args.Length > 2 ? args[2] : "01");
        }
    }
}
