using System.Collections.Generic;
using System.Windows.Forms;

namespace PS_Mensajes
{
    /// <summary>Idioma de los mensajes (Pacific). traduccion y enumIdioma_Espanol: español; IPINGLES: inglés.</summary>
    public enum TipoIdiomaPacific
    {
        traduccion = 0,
        enumIdioma_Espanol = 1,
        IPINGLES = 2
    }

    /// <summary>Idioma de los mensajes (Dortavex).</summary>
    public enum TipoIdiomaDortavex
    {
        Idioma_Spanish = 0
    }

    /// <summary>Icono de MensajePS.</summary>
    public enum IconosMensaje
    {
        Warning = 0
    }

    /// <summary>
    /// Catálogo de mensajes (antes el COM PS_Mensajes), escrito desde sus llamadas (006, 007, 008, 016):
    /// solo los números que el código pide, con un texto que dice lo que pasa en cada llamada.
    /// Un número que no está devuelve "Mensaje N".
    /// </summary>
    public class clsMensajes
    {
        static readonly Dictionary<int, string[]> catalogo = new Dictionary<int, string[]>
        {
            // número: { español, inglés }
            { 100, new[] { "Punto de Venta", "Point of Sale" } },
            { 132, new[] { "No se pudo asignar un folio a la orden de compra.", "A folio could not be assigned to the purchase order." } },
            { 146, new[] { "No se pudo asignar un folio al documento.", "A folio could not be assigned to the document." } },
            { 211, new[] { "Folios", "Folios" } },
            { 817, new[] { "El folio ya está ocupado; revise los folios del concepto.", "The folio is already used; check the folios of the concept." } },
            { 904, new[] { "El precio de venta es menor que el costo del artículo.", "The sale price is lower than the item cost." } },
            { 1004, new[] { "El artículo ya tiene un descuento aplicado.", "The item already has a discount applied." } },
        };

        public string RecursosDeMensajes(int iMensaje, TipoIdiomaPacific idioma = TipoIdiomaPacific.traduccion)
        {
            string[] textos;
            if (!catalogo.TryGetValue(iMensaje, out textos)) return "Mensaje " + iMensaje;
            return idioma == TipoIdiomaPacific.IPINGLES ? textos[1] : textos[0];
        }

        public string RecursosDeMensajes(int iMensaje, TipoIdiomaDortavex idioma)
        {
            return RecursosDeMensajes(iMensaje, TipoIdiomaPacific.enumIdioma_Espanol);
        }

        /// <summary>Muestra el mensaje iMensaje (más sTextoAdicional) con el título 100 y el icono.
        /// iBotones: 0 = Aceptar (MessageBoxButtons).</summary>
        public DialogResult MensajePS(int iMensaje, TipoIdiomaPacific idioma, string sTextoAdicional, int iBotones, IconosMensaje icono)
        {
            string texto = RecursosDeMensajes(iMensaje, idioma) + (string.IsNullOrEmpty(sTextoAdicional) ? "" : " " + sTextoAdicional);
            return MessageBox.Show(texto, RecursosDeMensajes(100, idioma), (MessageBoxButtons)iBotones, MessageBoxIcon.Warning);
        }
    }

    public class clsMensajesClass : clsMensajes
    {
    }
}
