using System;
using System.Windows.Forms;

namespace MonComandas
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación: inicio de sesión y luego el monitor.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmIniciarSesion());

            if (FrmIniciarSesion.bIngresar)
            {
                Application.Run(new FrmMonitorComandas());
            }
        }
    }
}
