using System;
using System.Windows.Forms;
using PS_VariablesGlobales;

namespace PS_Recodificar
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación: el inicio de sesión y, si se ingresó, el recodificador.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Globales.InicializarVariables();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmInicio());

            if (Globales.bIngresar)
            {
                frmActualiza frmPrincipal = new frmActualiza();
                frmPrincipal.ShowDialog();
                frmPrincipal.Dispose();
            }
        }
    }
}
