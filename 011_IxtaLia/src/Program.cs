using System;
using System.Windows.Forms;
using EvsaNor;

namespace IxtaLia
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación: conecta la empresa de DELFIN.INI y abre la pantalla principal.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DP_General.ConectaBD(ComponentesNetGeneral.LeerArchivoINI("VARIOS", "EMPRESA", Application.StartupPath));
            Application.Run(new FrmDC002PrincipalDependencia());
        }
    }
}
