using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Pruebas.Comun
{
    /// <summary>Ayuda de las pruebas para los diálogos modales que abre el código probado.</summary>
    public static class Dialogos
    {
        /// <summary>
        /// Mientras corre la acción, cada diálogo modal que se abre se atiende: las cajas de mensaje se cierran
        /// (contestadas con respuesta, si se da) y su texto queda en la lista que se devuelve; las demás formas
        /// se atienden con responder (que las llena y las cierra).
        /// </summary>
        public static List<string> ConDialogos(Action accion, Action<Form> responder, DialogResult respuesta = DialogResult.None)
        {
            List<string> mensajes = new List<string>();
            Timer reloj = new Timer { Interval = 50 };
            reloj.Tick += (s, e) =>
            {
                List<Form> abiertas = new List<Form>();
                foreach (Form f in Application.OpenForms) abiertas.Add(f);
                foreach (Form f in abiertas)
                {
                    if (!f.Visible || !f.Modal) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        mensajes.Add(texto != null ? (string)texto.GetValue(f) : f.Text);
                        if (respuesta != DialogResult.None) f.DialogResult = respuesta;
                        f.Close();
                    }
                    else if (responder != null)
                        responder(f);
                }
            };
            reloj.Start();
            try { accion(); }
            finally { reloj.Stop(); reloj.Dispose(); }
            return mensajes;
        }

        static List<string> textos = new List<string>();
        static Timer cierra;

        /// <summary>Desde aquí contesta cada mensaje (MessageBox) con Sí (o Aceptar) y guarda su texto en la lista (una sola para todas las pruebas).</summary>
        public static List<string> Mensajes()
        {
            textos.Clear();
            if (cierra != null)
                return textos;
            cierra = new Timer { Interval = 50 };
            cierra.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && f.GetType().Name.Contains("MessageBox"))
                    {
                        FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        textos.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
                        List<Button> botones = f.Controls.OfType<Button>().ToList();
                        Button boton = botones.FirstOrDefault(b => b.DialogResult == DialogResult.Yes || b.Text == "Yes" || b.Text == "Sí")
                            ?? botones.FirstOrDefault(b => b.DialogResult == DialogResult.OK || b.Text == "OK");
                        if (boton != null)
                            boton.PerformClick();
                        else
                            f.Close();
                        return;
                    }
                }
            };
            cierra.Start();
            return textos;
        }
    }
}
