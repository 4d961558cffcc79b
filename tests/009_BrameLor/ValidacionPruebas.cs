/*
 * Points Validacion at a local server process started with Sustituto, or at a free port with
 * nothing listening, and checks the returned flag, code and message as well as the request fields
 * the server received.
 */
using System.Diagnostics;
using BrameLor;
using Xunit;
using static Pruebas.Comun.Procesos;

public class ValidacionPruebas
{
    static bool Valida(int puerto, ref string mensaje, ref string codigo)
    {
        BrameLor.Properties.Settings.Default["UrlServicioLicencias"] = "http://127.0.0.1:" + puerto + "/CertService/CertService.svc";
        BrameLor.Properties.Settings.Default["UrlIpPublica"] = "http://127.0.0.1:" + puerto + "/checkip";
        string licencia = "LIC-0009", uso = "1", empresa = "Empresa Prueba", comercial = "Tienda Prueba", rfc = "XAXX010101000", correo = "prueba@example.com";
        return new Validacion().ValidaLicencia(ref licencia, ref uso, ref empresa, ref comercial, ref rfc, ref correo, ref mensaje, ref codigo);
    }

    [Fact]
    public void ValidaLicencia_ElServidorRechaza_DevuelveFalsoConCodigoYMensaje()
    {
        int puerto = PuertoLibre();
        using (Process servidor = Sustituto("ServidorLicencias.exe", puerto))
        {
            try
            {
                string mensaje = "", codigo = "";
                bool valida = Valida(puerto, ref mensaje, ref codigo);
                // The server is killed before reading its output, so ReadToEnd can reach the end
                // of the stream instead of waiting for more.
                servidor.Kill();
                string recibido = servidor.StandardOutput.ReadToEnd();

                Assert.False(valida);
                Assert.Equal("1", codigo);
                Assert.Contains("LIC-0009", mensaje);
                Assert.Contains("Licencia=LIC-0009", recibido);
                Assert.Contains("NombreEmpresa=Empresa Prueba", recibido);
                Assert.Contains("Correo=prueba@example.com", recibido);
                Assert.Contains("Ip=127.0.0.1", recibido);
            }
            finally
            {
                // Kills the server when an assertion or exception left it running.
                if (!servidor.HasExited) servidor.Kill();
            }
        }
    }

    [Fact]
    public void ValidaLicencia_SinServidor_DevuelveFalsoCon9999()
    {
        string mensaje = "", codigo = "";
        Assert.False(Valida(PuertoLibre(), ref mensaje, ref codigo));
        // With no listener on the port, the code is 9999 rather than one sent by a server.
        Assert.Equal("9999", codigo);
    }
}
