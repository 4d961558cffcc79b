using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EllaZo;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Reflexion;

namespace EllaZo.Tests
{
    /// <summary>Datos T07 (datos.sql del ejemplo), la forma como la abre el anfitrión y ayuda para los diálogos modales.</summary>
    static class Datos
    {
        public const string Empresa = "DSN=Empresa";
        public static readonly string Ruta = Path.Combine(Path.GetTempPath(), "EllaZoPruebas");

        /// <summary>Corre las sentencias separadas por ';' (sin las líneas de comentario).</summary>
        /// <summary>Pone los datos T07 y una carpeta del programa con Delfin.ini ([AUTORIZACION] dado).</summary>
        public static void Preparar(string sAutorizacion = "CAMBIO_DE_PRECIO=1\r\nDESCUENTO=1\r\nVALIDA_PCIO=1\r\n")
        {
            Guion("Empresa", File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Datos).Assembly.Location), "datos.sql")));
            Directory.CreateDirectory(Ruta);
            File.WriteAllText(Path.Combine(Ruta, "Delfin.ini"), "[AUTORIZACION]\r\n" + sAutorizacion);
        }

        /// <summary>Lo que hace el anfitrión: llena Apartado y abre la forma.</summary>
        public static frmApartados Forma(string sCliente = "T07C1")
        {
            Apartado.sCadenaConexion = Empresa;
            Apartado.bytManejadorBD = 4;
            Apartado.iNumCaja = 907;
            Apartado.iCajaTurno = 1;
            Apartado.sCodCliente = sCliente;
            Apartado.sCodVendedor = "T07V";
            Apartado.sCodUsuario = "T07U";
            Apartado.sAlmacenMercancia = "T07MER";
            Apartado.sRutaApp = Ruta;
            Apartado.iNumeroEmpresaActiva = 1;
            frmApartados forma = new frmApartados();
            forma.Show();
            return forma;
        }

        public static string Texto(Form forma, string control)
        {
            return Control<Control>(forma, control).Text;
        }

        public static string Celda(Form forma, int renglon, string columna)
        {
            return Convert.ToString(Control<DataGridView>(forma, "dgvArticulos").Rows[renglon].Cells[columna].Value);
        }

        /// <summary>Captura el código en txtCodigo y da Enter, como la cajera.</summary>
        public static List<string> Captura(frmApartados forma, string sCodigo, string sCantidad = "1.0000")
        {
            Control<TextBox>(forma, "txtCantidad").Text = sCantidad;
            Control<TextBox>(forma, "txtCodigo").Text = sCodigo;
            return ConDialogos(() => Tecla(forma, "txtCodigo_KeyDown", Keys.Return));
        }

        public static void Tecla(object objeto, string manejador, Keys tecla)
        {
            Invoca(objeto, manejador, objeto, new KeyEventArgs(tecla));
        }

        /// <summary>
        /// Mientras corre la acción, cada caja de mensaje se contesta con sí (su texto queda en la lista
        /// que se devuelve) y cualquier otro diálogo modal se atiende una vez con responder, fuera del
        /// Tick (el reloj de Mono no vuelve a sonar mientras corre su Tick).
        /// </summary>
        public static List<string> ConDialogos(Action accion, Action<Form> responder = null)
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
                        f.DialogResult = DialogResult.Yes;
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

        /// <summary>Contesta la captura de pago con lo recibido y las demás ventanas con autorización T07S y el importe.</summary>
        public static Action<Form> Paga(string sImporte, string sRecibido)
        {
            return f =>
            {
                if (f.Controls.Find("txtRecibido", true).Length > 0)
                {
                    Control<TextBox>(f, "txtRecibido").Text = sRecibido;
                    ((Button)f.AcceptButton).PerformClick();
                }
                else
                    Responde("T07S", "super7", sImporte)(f);
            };
        }

        /// <summary>Contesta la ventana de contraseña con el usuario dado y la de importe con el importe dado.</summary>
        public static Action<Form> Responde(string sUsuario, string sPassword, string sImporte)
        {
            return f =>
            {
                if (f.Controls.Find("txtUsuario", true).Length > 0)
                {
                    Control<TextBox>(f, "txtUsuario").Text = sUsuario;
                    Control<TextBox>(f, "txtPassword").Text = sPassword;
                    ((Button)f.AcceptButton).PerformClick();
                    if (f.Visible) f.Close();
                }
                else if (f.Controls.Find("txtImporte", true).Length > 0)
                {
                    Control<TextBox>(f, "txtImporte").Text = sImporte;
                    ((Button)f.AcceptButton).PerformClick();
                }
            };
        }
    }
}
