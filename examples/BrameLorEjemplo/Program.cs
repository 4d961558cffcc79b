// Ejemplo de 009 BrameLor: hace lo que haría el cliente COM, crea Validacion y llama ValidaLicencia
// con variables por referencia; imprime el resultado, codigo y mensaje.
//   ./run.sh BrameLorEjemplo [licencia uso empresa comercial rfc correo]
// (antes: ./run.sh ServidorLicencias & , el sustituto del servidor de licencias, en 127.0.0.1:8731)
using System;

namespace BrameLorEjemplo
{
    static class Program
    {
        static void Main(string[] args)
        {
            string[] d = args.Length >= 6 ? args : new string[] { "ABCD-1234", "1", "Empresa Demo", "Tienda Demo", "XAXX010101000", "demo@example.com" };
            string licencia = d[0], uso = d[1], nombreEmpresa = d[2], nombreComercial = d[3], rfc = d[4], correo = d[5];
            string mensaje = "", codigo = "";
            bool valida = new BrameLor.Validacion().ValidaLicencia(ref licencia, ref uso, ref nombreEmpresa, ref nombreComercial, ref rfc, ref correo, ref mensaje, ref codigo);
            Console.WriteLine("ValidaLicencia = " + valida);
            Console.WriteLine("codigo  = " + codigo);
            Console.WriteLine("mensaje = " + mensaje);
        }
    }
}
