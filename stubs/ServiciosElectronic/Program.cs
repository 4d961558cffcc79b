// Arranque del sustituto del servicio de comprobantes electronicos (ver ServidorCFDi.cs):
// ./run.sh ServiciosElectronic  (direccion, cuentas y buzon en ServiciosElectronic.exe.config)
namespace ServiciosElectronic
{
    using System;
    using System.Configuration;
    using System.Threading;

    static class Program
    {
        static void Main()
        {
            ServidorCFDi servidor = new ServidorCFDi(ConfigurationManager.AppSettings["Direccion"]);
            servidor.Buzon = ConfigurationManager.AppSettings["Buzon"];
            foreach (string cuenta in ConfigurationManager.AppSettings["Cuentas"].Split(';'))
            {
                string[] partes = cuenta.Split(':');
                servidor.AgregarCuenta(partes[0], partes[1], partes[2]);
            }
            servidor.Iniciar();
            Console.WriteLine("Servicio de comprobantes electronicos en " + ConfigurationManager.AppSettings["Direccion"]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
