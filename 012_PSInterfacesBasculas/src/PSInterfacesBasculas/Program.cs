/*
 * Resets the shared globals, runs frmInicio as the first message loop, and then opens
 * frmGeneradorTrama as a modal dialog only if Globales.bIngresar was set to true while frmInicio
 * was running.
 */
using System;
using System.Windows.Forms;
using PSInterfacesBasculas.Forms;
using PS_VariablesGlobales;

namespace PSInterfacesBasculas
{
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
            Application.Run(new frmInicio());

            if (Globales.bIngresar)
            {
                Forms.frmGeneradorTrama frmMenu = new Forms.frmGeneradorTrama();
                frmMenu.ShowDialog();
            }
        }
    }
}
