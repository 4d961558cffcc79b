using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace IxtaLia.Tests
{
    public class ConfiguracionPruebas
    {
        static FrmDP003ConfiguracionDependencia Abre()
        {
            FrmDP003ConfiguracionDependencia f = new FrmDP003ConfiguracionDependencia();
            f.Show();
            Application.DoEvents();
            return f;
        }

        static T C<T>(Form f, string nombre) { return (T)Campo(f, nombre); }

        static void Evento(Form f, string metodo)
        {
            f.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Carga la configuración y la guarda con el disparador semanal: miércoles a las 18:05, sin pedidos; al volver a abrir se ve igual.</summary>
        [Fact]
        public void CargaYGuarda_PorSemana()
        {
            Datos.Escenario(1, Datos.Url);
            var mensajes = Mensajes();
            FrmDP003ConfiguracionDependencia f = Abre();
            Assert.Equal("AC", C<ComboBox>(f, "cmbBDAdministrador").Text);
            Assert.Equal("Empresa", C<ComboBox>(f, "cmbBDLocal").Text);
            Assert.True(C<CheckBox>(f, "chkPedidos").Checked);
            Assert.Equal(Datos.Url, C<TextBox>(f, "txtWebServer").Text);
            C<CheckBox>(f, "chkPedidos").Checked = false;
            C<RadioButton>(f, "radPorSemana").Checked = true;
            C<ComboBox>(f, "cmbPorSemana").Text = "Miércoles";
            C<DateTimePicker>(f, "dtpPorSemana").Value = new DateTime(2026, 12, 14, 18, 5, 0);
            C<Button>(f, "btnGuardar").PerformClick();
            Assert.Equal(new[] { "Datos guardados." }, mensajes.ToArray());
            Assert.Equal("0|3|18:05:00", Valor("DP", "SELECT CONCAT(EventoPV, '|', PorSemana, '|', PorDia) FROM tbldp_disparador"));
            Assert.Equal("0|1|" + Datos.Carpeta.Replace('\\', '/'), Valor("DP", "SELECT CONCAT(Enviar_PED, '|', Enviar_NVE, '|', Ruta_Paquetes) FROM tbldp_config"));
            f = Abre();
            Assert.True(C<RadioButton>(f, "radPorSemana").Checked);
            Assert.Equal("Miércoles", C<ComboBox>(f, "cmbPorSemana").Text);
            Assert.Equal("18:05", C<DateTimePicker>(f, "dtpPorSemana").Value.ToString("HH:mm"));
            f.Close();
        }

        /// <summary>El DSN local debe ser la base del punto de venta (tblempresa); el de la AC, la de la administración (tblac_perfiles).</summary>
        [Fact]
        public void CompruebaLosDsn()
        {
            Datos.Escenario(1, Datos.Url);
            var mensajes = Mensajes();
            FrmDP003ConfiguracionDependencia f = Abre();
            Evento(f, "cmbBDLocal_Leave");
            Evento(f, "cmbBDAdministrador_Leave");
            Assert.Empty(mensajes);
            C<ComboBox>(f, "cmbBDLocal").Text = "AC";
            Evento(f, "cmbBDLocal_Leave");
            C<ComboBox>(f, "cmbBDAdministrador").Text = "Empresa";
            Evento(f, "cmbBDAdministrador_Leave");
            Assert.Equal(new[] { "El DSN no corresponte a la base de datos de PV Global.", "El DSN no corresponde a la base de datos de ADMINISTRADOR." }, mensajes.ToArray());
            f.Close();
        }

        /// <summary>Comprobar servicio contesta lo que dice el servicio (DarClick) o que está inactivo; el tiempo mínimo es de 30 minutos.</summary>
        [Fact]
        public void ComprobarServicioYTiempoMinimo()
        {
            Datos.Escenario(1, Datos.Url);
            var mensajes = Mensajes();
            FrmDP003ConfiguracionDependencia f = Abre();
            Process servidor = Datos.Servidor();
            try
            {
                C<Button>(f, "btnComprobar").PerformClick();
            }
            finally
            {
                Datos.Detiene(servidor);
            }
            C<Button>(f, "btnComprobar").PerformClick();
            C<TextBox>(f, "txtPortiempo").Text = "15";
            Evento(f, "txtPortiempo_Leave");
            Assert.Equal("30", C<TextBox>(f, "txtPortiempo").Text);
            Assert.Equal(3, mensajes.Count);
            Assert.StartsWith("Servicio de transferencia corriendo", mensajes[0]);
            Assert.Equal("El servicio se encuenta inactivo.", mensajes[1]);
            Assert.Equal("El tiempo minimo es de 30 minutos.", mensajes[2]);
            f.Close();
        }
    }
}
