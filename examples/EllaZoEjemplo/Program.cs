using System;
using System.IO;
using System.Windows.Forms;
using EllaZo;

namespace EllaZoEjemplo
{
    /// <summary>
    /// Hace lo que el punto de venta: llena Apartado (empresa DSN=Empresa, caja 907, clienta T07C1 o la
    /// del primer argumento, vendedora T07V, usuario T07U, almacén T07MER, carpeta con Delfin.ini) y abre
    /// frmApartados. Datos: datos.sql.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Apartado.sCadenaConexion = "DSN=Empresa";
            Apartado.bytManejadorBD = PS_Conexiones.Conexiones.DevuelveManejadorBaseDeDatos(Apartado.sCadenaConexion);
            Apartado.iNumCaja = 907;
            Apartado.iCajaTurno = 1;
            Apartado.sCodCliente = args.Length > 0 ? args[0] : "T07C1";
            Apartado.sCodVendedor = "T07V";
            Apartado.sCodUsuario = "T07U";
            Apartado.sAlmacenMercancia = "T07MER";
            Apartado.sRutaApp = Path.Combine(Application.StartupPath, "EllaZoEjemplo");
            Apartado.iNumeroEmpresaActiva = 1;
            Application.EnableVisualStyles();
            Application.Run(new frmApartados());
        }
    }
}
