// Arranque del sustituto del servicio de comprobantes electronicos (ver ServidorCFDi.cs):
// ./run.sh ServiciosElectronic [puerto] [buzon]  (cuentas, y direccion y buzon por omision, en ServiciosElectronic.exe.config);
// escribe "Escuchando en <direccion>" cuando ya escucha
namespace ServiciosElectronic
{
    using System;
    using System.Configuration;
    using System.Threading;

    static class Program
    {
        static void Main(string[] args)
        {
            string direccion = args.Length > 0 ? "http://127.0.0.1:" + args[0] + "/ServiciosElectronic.svc" : ConfigurationManager.AppSettings["Direccion"];
            ServidorCFDi servidor = new ServidorCFDi(direccion);
            servidor.Buzon = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Buzon"];
            foreach (string cuenta in ConfigurationManager.AppSettings["Cuentas"].Split(';'))
            {
                string[] partes = cuenta.Split(':');
                servidor.AgregarCuenta(partes[0], partes[1], partes[2]);
            }
            servidor.Iniciar();
            Console.WriteLine("Escuchando en " + direccion);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
