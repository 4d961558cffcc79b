using System;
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

        /// <summary>Llama un método (también privado, también de una clase base) del objeto; si el objeto es un Type, uno estático de esa clase.</summary>
        public static object Invoca(object objeto, string metodo, params object[] argumentos)
        {
            Type tipo = objeto as Type;
            BindingFlags alcance = tipo != null ? BindingFlags.Static : BindingFlags.Instance;
            for (Type t = tipo ?? objeto.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(metodo, alcance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(tipo != null ? null : objeto, argumentos);
            }
            throw new MissingMethodException(metodo);
        }

        /// <summary>Oprime la tecla en el control (o la forma) por su OnKeyDown: la reciben los manejadores de su KeyDown.</summary>
        public static void Tecla(Control control, Keys tecla)
        {
            Invoca(control, "OnKeyDown", new KeyEventArgs(tecla));
        }
    }
}
