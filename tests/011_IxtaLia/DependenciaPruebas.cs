/*
 * Checks that the status button on the main dependency screen reports how the central
 * administration database has the branch: Estatus 0 gives the enabled message, and 1 gives the
 * blocked one.
 */
using System.Windows.Forms;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Dialogos;
using static Pruebas.Comun.Reflexion;

namespace IxtaLia.Tests
{
    public class DependenciaPruebas
    {
        /// <summary>Estatus en la AC de la pantalla principal: la sucursal principal en tblac_dependencias, 0 habilitada.</summary>
        [Fact]
        public void EstatusEnLaAC()
        {
            Datos.Escenario(1, Datos.Url);
            FrmDC002PrincipalDependencia principal = new FrmDC002PrincipalDependencia();
            var mensajes = ConDialogos(() =>
            {
                principal.Show();
                Button estatus = (Button)Campo(principal, "btnEstatus");
                // Deleting any earlier row before the insert leaves exactly one row for the
                // branch, so the first click reads Estatus 0.
                Ejecuta("AC", "DELETE FROM tblac_dependencias WHERE Id_Sucursal = '" + Datos.Sucursal + "'", "INSERT INTO tblac_dependencias (Id_Sucursal, Conexion, Conexion_DP, Estatus) VALUES ('" + Datos.Sucursal + "', 'Empresa', 'DP', 0)");
                estatus.PerformClick();
                // Flipping the flag between the two clicks gives the messages in the order that
                // the assertion expects.
                Ejecuta("AC", "UPDATE tblac_dependencias SET Estatus = 1 WHERE Id_Sucursal = '" + Datos.Sucursal + "'");
                estatus.PerformClick();
            }, null);
            // Removes the test row after the dialogs are collected, so later tests start without
            // it.
            Ejecuta("AC", "DELETE FROM tblac_dependencias WHERE Id_Sucursal = '" + Datos.Sucursal + "'");
            principal.Close();
            Assert.Equal(new[] { "La dependencia " + Datos.Sucursal + " está habilitada en la administración central.", "La dependencia " + Datos.Sucursal + " está bloqueada en la administración central." }, mensajes);
        }
    }
}
