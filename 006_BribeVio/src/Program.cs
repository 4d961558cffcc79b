using System;
using System.Windows.Forms;

namespace BribeVio
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación: inicio de sesión y, si se aceptó, la pantalla principal.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FrmAC001IniciarSesion inicio = new FrmAC001IniciarSesion();
            Application.Run(inicio);

            if (inicio.Usuario != null)
            {
                ConstruirForms.ConstruyeFrmPrincipalAC(inicio.Usuario);
            }
        }
    }
}
