using System;
using System.Windows.Forms;
using PS_VariablesGlobales;

namespace PSDefinicionImpuestos
{
    /// <summary>
    /// Runs the login form first and opens the main window only after it closes, so FrmConsultas
    /// never starts unless FrmIniciarSesion set Globales.bIngresar.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Globales.InicializarVariables();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmIniciarSesion());

            if (Globales.bIngresar)
            {
                FrmConsultas frmMenu = new FrmConsultas();
                frmMenu.ShowDialog();
            }
        }
    }
}
