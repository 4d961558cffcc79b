using System.Windows.Forms;



namespace EvsaNor
{
    // Clase Publica.
    public class Teclados
    {
        // Nivel Clase.
        internal static string cadenaDeEnvio;
        /// <summary>
        /// These statics are shared by every call, so a nested or concurrent call overwrites the
        /// previous settings.
        /// </summary>
        internal static bool cancelado = false, tipoCampo = false, decimales = false;
        internal static int tamaño, x, y;

        // Metodo Publico
        public static string LlamaTeclado(bool tecladoNumerico, bool tipoContrasena, bool aceptaDecimales, int tamañoDeCadena, int coordenadaX,
            int coordenadaY)
        {
            // Asignamos var de entrada a var de nivel clase.
            tipoCampo = tipoContrasena;
            decimales = aceptaDecimales;
            x = coordenadaX;
            y = coordenadaY;
            tamaño = tamañoDeCadena;

            if (tecladoNumerico)
            {
                // Instanciamos el formulario.
                FrmTecladoNumerico frmTeclado = new FrmTecladoNumerico();
                //Presentamos el formulario.
                frmTeclado.ShowDialog();
            }
            else
            {
                // Instanciamos el formulario.
                FrmTeclado frmTeclado = new FrmTeclado();
                //Presentamos el formulario.
                frmTeclado.ShowDialog();
            }

            //Regresa Vacio si se cancelo el formulario.
            if (cancelado)
            {
                // A cancel returns the same empty string as confirming empty input; Cancelado
                // tells the two apart.
                return "";
            }
            else
            {
                return cadenaDeEnvio;
            }
        }
        // Variable publica.
        public bool Cancelado
        {
            // Instance property over a static field, so every instance reports the most recent
            // call.
            get { return cancelado; }
        }
    }
}
