/*
 * Exercises the dependency configuration form against the DP, AC and company databases set up by
 * Datos.Escenario: loading and saving the weekly trigger, checking that each DSN points at the
 * right kind of database, and probing the transfer service. Each test opens the form through Abre
 * and reaches private controls and handlers by name.
 */
using System;
using System.Diagnostics;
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
            // DoEvents lets queued window messages run before the test reads the controls.
            Application.DoEvents();
            return f;
        }

        /// <summary>Carga la configuración y la guarda con el disparador semanal: miércoles a las 18:05, sin pedidos; al volver a abrir se ve igual.</summary>
        [Fact]
        public void CargaYGuarda_PorSemana()
        {
            Datos.Escenario(1, Datos.Url);
            FrmDP003ConfiguracionDependencia f = Abre();
            // These values come from the row Escenario writes: admin DSN AC, local DSN Empresa,
            // every send flag 1 and the service URL.
            Assert.Equal("AC", Campo<ComboBox>(f, "cmbBDAdministrador").Text);
            Assert.Equal("Empresa", Campo<ComboBox>(f, "cmbBDLocal").Text);
            Assert.True(Campo<CheckBox>(f, "chkPedidos").Checked);
            Assert.Equal(Datos.Url, Campo<TextBox>(f, "txtWebServer").Text);
            Campo<CheckBox>(f, "chkPedidos").Checked = false;
            Campo<RadioButton>(f, "radPorSemana").Checked = true;
            Campo<ComboBox>(f, "cmbPorSemana").Text = "Miércoles";
            Campo<DateTimePicker>(f, "dtpPorSemana").Value = new DateTime(2026, 12, 14, 18, 5, 0);
            Assert.Equal(new[] { "Datos guardados." }, ConDialogos(() => Campo<Button>(f, "btnGuardar").PerformClick(), null));
            // Expected: EventoPV 0, PorSemana 3 for the chosen weekday, and PorDia holding only
            // the picked time, without the picker's date.
            Assert.Equal("0|3|18:05:00", Valor("DP", "SELECT CONCAT(EventoPV, '|', PorSemana, '|', PorDia) FROM tbldp_disparador"));
            // Unchecking pedidos turns Enviar_PED to 0 while Enviar_NVE keeps the 1 from
            // Escenario; the folder comes back with forward slashes, hence the Replace.
            Assert.Equal("0|1|" + Datos.Carpeta.Replace('\\', '/'), Valor("DP", "SELECT CONCAT(Enviar_PED, '|', Enviar_NVE, '|', Ruta_Paquetes) FROM tbldp_config"));
            // Reopening reads the saved rows back, showing that the weekly choice survives a
            // reload.
            f = Abre();
            Assert.True(Campo<RadioButton>(f, "radPorSemana").Checked);
            Assert.Equal("Miércoles", Campo<ComboBox>(f, "cmbPorSemana").Text);
            Assert.Equal("18:05", Campo<DateTimePicker>(f, "dtpPorSemana").Value.ToString("HH:mm"));
            f.Close();
        }

        /// <summary>El DSN local debe ser la base del punto de venta (tblempresa); el de la AC, la de la administración (tblac_perfiles).</summary>
        [Fact]
        public void CompruebaLosDsn()
        {
            Datos.Escenario(1, Datos.Url);
            FrmDP003ConfiguracionDependencia f = Abre();
            // The Leave handlers are called directly because no real focus change happens in the
            // test.
            Action dejaLosDsn = () =>
            {
                Invoca(f, "cmbBDLocal_Leave", null, EventArgs.Empty);
                Invoca(f, "cmbBDAdministrador_Leave", null, EventArgs.Empty);
            };
            Assert.Empty(ConDialogos(dejaLosDsn, null));
            Campo<ComboBox>(f, "cmbBDLocal").Text = "AC";
            Campo<ComboBox>(f, "cmbBDAdministrador").Text = "Empresa";
            // Swapping the two DSNs gives one message from each handler, local first, in the order
            // they are invoked.
            Assert.Equal(new[] { "El DSN no corresponte a la base de datos de PV Global.", "El DSN no corresponde a la base de datos de ADMINISTRADOR." }, ConDialogos(dejaLosDsn, null));
            f.Close();
        }

        /// <summary>Comprobar servicio contesta lo que dice el servicio (DarClick) o que está inactivo; el tiempo mínimo es de 30 minutos.</summary>
        [Fact]
        public void ComprobarServicioYTiempoMinimo()
        {
            Datos.Escenario(1, Datos.Url);
            FrmDP003ConfiguracionDependencia f = Abre();
            var mensajes = ConDialogos(() =>
            {
                // The first check runs with the transfer server up; the finally stops it even if
                // the click throws, so the second check finds the service down.
                Process servidor = Datos.Servidor();
                try
                {
                    Campo<Button>(f, "btnComprobar").PerformClick();
                }
                finally
                {
                    Datos.Detiene(servidor);
                }
                Campo<Button>(f, "btnComprobar").PerformClick();
                Campo<TextBox>(f, "txtPortiempo").Text = "15";
                // 15 is below the minimum, so leaving the box shows a message and resets it to 30.
                Invoca(f, "txtPortiempo_Leave", null, EventArgs.Empty);
            }, null);
            Assert.Equal("30", Campo<TextBox>(f, "txtPortiempo").Text);
            Assert.Equal(3, mensajes.Count);
            Assert.StartsWith("Servicio de transferencia corriendo", mensajes[0]);
            Assert.Equal("El servicio se encuenta inactivo.", mensajes[1]);
            Assert.Equal("El tiempo minimo es de 30 minutos.", mensajes[2]);
            f.Close();
        }
    }
}
