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

        /// <summary>Llama un método (también privado, también de una clase base) del objeto.</summary>
        public static object Invoca(object objeto, string metodo, params object[] argumentos)
        {
            for (Type t = objeto.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(objeto, argumentos);
            }
            throw new MissingMethodException(metodo);
        }
    }
}
