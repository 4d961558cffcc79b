using System;
using System.Windows.Forms;
using PS_Conexiones;
using PS_VariablesGlobales;

namespace PS_CargoClientes
{
    /// <summary>
    /// Entry class the point-of-sale host calls to open the mass customer charge. It fills
    /// Globales with the company connection and keeps the user, till and branch that
    /// clsOperacion.GrabarCargo writes into each charge.
    /// </summary>
    public class clsCargoClientes
    {
        public static string sUsuReg = "";
        public static int iCajaCXC = 0;
        public static string sCodSucu = "";

        /// <summary>
        /// Shows FrmCargoCliente as a dialog; the driver code is taken from the connection string
        /// prefix (DSN= gives 4, ODBC).
        /// </summary>
        public void CargoClientes(string sCadenaConexion, string sUsuario, int iCaja, string sSucursal)
        {
            Globales.sCadenaDeConexionBD = sCadenaConexion;
            Globales.bytManejadorBD = Conexiones.DevuelveManejadorBaseDeDatos(sCadenaConexion);
            sUsuReg = sUsuario;
            iCajaCXC = iCaja;
            sCodSucu = sSucursal;
            FrmCargoCliente frmCargo = new FrmCargoCliente();
            frmCargo.ShowDialog();
        }
    }
}
