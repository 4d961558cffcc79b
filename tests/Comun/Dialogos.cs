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
        /// (contestadas con respuesta, si se da) y su texto queda en la lista que se devuelve; cada una de las demás
        /// formas, una vez con responder (que las llena y las cierra) fuera del Tick, pues el reloj de Mono no suena
        /// mientras corre su Tick: así se atienden también los diálogos que abra responder. Si falla, su forma se
        /// cierra y el error sale al final.
        /// </summary>
        public static List<string> ConDialogos(Action accion, Action<Form> responder, DialogResult respuesta = DialogResult.None)
        {
            List<string> mensajes = new List<string>();
            HashSet<Form> atendidas = new HashSet<Form>();
            Exception error = null;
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
                    else if (responder != null && atendidas.Add(f))
                        f.BeginInvoke((Action)(() =>
                        {
                            try { responder(f); }
                            catch (Exception ex) { error = ex; f.Close(); }
                        }));
                }
            };
            reloj.Start();
            try { accion(); }
            finally { reloj.Stop(); reloj.Dispose(); }
            if (error != null) throw error;
            return mensajes;
        }

        /// <summary>Inicio de sesión de 012 y 015 (frmInicio): empresa, usuario, contraseña y Aceptar; devuelve sus mensajes.</summary>
        public static List<string> IniciaSesion(Form login, string empresa, string usuario, string clave)
        {
            if (!login.Visible) login.Show();
            Reflexion.Control<ComboBox>(login, "cmbEmpresas").Text = empresa;
            Reflexion.Control<TextBox>(login, "txtUsuario").Text = usuario;
            Reflexion.Control<TextBox>(login, "txtContrasena").Text = clave;
            List<string> mensajes = ConDialogos(() => Reflexion.Control<Button>(login, "btnAceptar").PerformClick(), null);
            if (!login.IsDisposed) login.Close();
            return mensajes;
        }

        /// <summary>
        /// Corre el Main de Program.cs (frmInicio en Application.Run y luego la ventana principal): se inicia sesión
        /// en frmInicio en cuanto se muestra y la ventana que abra después se atiende con principal; da los mensajes.
        /// </summary>
        public static List<string> Programa(Type programa, string empresa, string usuario, string clave, Action<Form> principal)
        {
            List<string> mensajes = new List<string>();
            Timer reloj = new Timer { Interval = 50 };
            reloj.Tick += (s, e) =>
            {
                Form inicio = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Name == "frmInicio");
                if (inicio == null) return;
                reloj.Stop();
                inicio.BeginInvoke((Action)(() => mensajes.AddRange(IniciaSesion(inicio, empresa, usuario, clave))));
            };
            reloj.Start();
            try { mensajes.AddRange(ConDialogos(() => Reflexion.Invoca(programa, "Main"), principal)); }
            finally { reloj.Dispose(); }
            return mensajes;
        }

        /// <summary>En la búsqueda (EvsaNor.FrmBusqueda y sus hijas) da doble clic al código dado; devuelve los renglones que mostraba ("código nombre").</summary>
        public static List<string> Elige(Form busqueda, string codigo)
        {
            DataGridView rejilla = Reflexion.Control<DataGridView>(busqueda, "dgvBusqueda");
            List<string> renglones = new List<string>();
            foreach (DataGridViewRow r in rejilla.Rows)
            {
                renglones.Add(r.Cells[0].Value + " " + r.Cells[1].Value);
                if (r.Cells[0].Value.ToString() == codigo) Reflexion.Invoca(rejilla, "SetCurrentCellAddressCore", 0, r.Index, true, false, false);
            }
            Reflexion.Invoca(busqueda, "dgvBusqueda_CellDoubleClick", rejilla, new DataGridViewCellEventArgs(0, rejilla.CurrentCell.RowIndex));
            return renglones;
        }
    }
}
