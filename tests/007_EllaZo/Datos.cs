using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EllaZo;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace EllaZo.Tests
{
    /// <summary>Datos T07 (datos.sql del ejemplo), la forma como la abre el anfitrión y las respuestas a sus diálogos modales.</summary>
    static class Datos
    {
        public const string Empresa = "DSN=Empresa";
        /// <summary>La carpeta del programa, junto a las pruebas: en /tmp la comparten las corridas de otras copias del proyecto, que reescriben su Delfin.ini.</summary>
        public static readonly string Ruta = Path.Combine(Path.GetDirectoryName(typeof(Datos).Assembly.Location), "EllaZoPruebas");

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
            return ConDialogos(() => Tecla(Control<TextBox>(forma, "txtCodigo"), Keys.Return), null, DialogResult.Yes);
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
