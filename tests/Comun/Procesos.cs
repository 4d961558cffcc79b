using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Pruebas.Comun
{
    /// <summary>Ayuda de las pruebas para los procesos que corren junto a ellas (sustitutos de bin/, guiones de db/).</summary>
    public static class Procesos
    {
        /// <summary>La raíz del proyecto (las pruebas salen a tests/&lt;parte&gt;/bin/).</summary>
        public static readonly string Raiz = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Procesos).Assembly.Location), "..", "..", ".."));

        public static int PuertoLibre()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return puerto;
        }

        /// <summary>Arranca el sustituto bin/&lt;exe&gt; con sus argumentos y espera su "Escuchando"; lo demás que escriba queda en StandardOutput.</summary>
        public static Process Sustituto(string exe, params object[] argumentos)
        {
            string linea = "\"" + Path.Combine(Raiz, "bin", exe) + "\"";
            foreach (object a in argumentos) linea += " \"" + a + "\"";
            Process p = Process.Start(new ProcessStartInfo("mono", linea) { UseShellExecute = false, RedirectStandardOutput = true });
            string primera = p.StandardOutput.ReadLine();
            if (primera == null || !primera.StartsWith("Escuchando"))
            {
                if (!p.HasExited) p.Kill();
                throw new InvalidOperationException(exe + " no arrancó: " + primera);
            }
            // Si la prueba que lo arrancó falla antes de detenerlo, no queda vivo después de la corrida.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { if (!p.HasExited) p.Kill(); } catch (InvalidOperationException) { } };
            return p;
        }

        /// <summary>Deja a db/registro_odbc.sh escribir los DSN en el registro de Mono.</summary>
        public static void RegistroOdbc()
        {
            using (Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Raiz, "db", "registro_odbc.sh") + "\"") { UseShellExecute = false }))
                p.WaitForExit();
        }
    }
}
