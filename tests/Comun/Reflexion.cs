using System.Reflection;
using System.Windows.Forms;

namespace Pruebas.Comun
{
    /// <summary>Ayuda de las pruebas para llegar a los controles y campos (también privados) de las formas.</summary>
    public static class Reflexion
    {
        public static T Control<T>(Form forma, string nombre) where T : Control
        {
            return (T)forma.Controls.Find(nombre, true)[0];
        }

        public static object Campo(object objeto, string nombre)
        {
            return objeto.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(objeto);
        }

        public static T Campo<T>(object objeto, string nombre)
        {
            return (T)Campo(objeto, nombre);
        }
    }
}
