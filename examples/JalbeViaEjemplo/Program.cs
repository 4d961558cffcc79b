/*
 * Seeds the Empresa database from JalbeViaEjemplo.sql, makes sure something answers on local port
 * 8733, then runs one clsServicios call chosen by the first argument and prints its result. The
 * server process is started only when nothing already listens on that port. The finally block
 * kills only a process this program started, so a server that was already running stays up.
 */
using System;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using JalbeVia;

namespace JalbeViaEjemplo
{
    // Hace el papel del punto de venta que abre el pago de servicios de 016 (clsServicios), sobre los
    // datos de JalbeViaEjemplo.sql y el sustituto del servicio (ServidorPagoServicios, que arranca si no
    // está arriba y detiene al salir). Argumento: pagar (caja 901, usuario PSDEMO), comercio (caja 902,
    // PSCOMERCIO), empresas, global o registro.
    static class Program
    {
        const string Conexion = "DSN=Empresa";

        [STAThread]
        static void Main(string[] args)
        {
            using (OdbcConnection cn = new OdbcConnection(Conexion))
            {
                cn.Open();
                // Only whole lines that begin with -- are removed before the text is split on
                // semicolons; an indented or trailing comment stays in the statement text.
                string datos = string.Join("\n", File.ReadAllLines(Path.Combine(Application.StartupPath, "JalbeViaEjemplo.sql")).Where(l => !l.StartsWith("--")));
                // Empty pieces, such as the one after the last semicolon, are skipped.
                foreach (string sql in datos.Split(';'))
                    if (sql.Trim() != "")
                        new OdbcCommand(sql, cn).ExecuteNonQuery();
            }
            Process servidor = Servidor();
            clsServicios servicios = new clsServicios();
            // Any first argument other than empresas, global or registro goes to the default
            // branch, which pays as caja 901 unless the argument is exactly comercio.
            string trabajo = args.Length > 0 ? args[0] : "pagar";
            try
            {
                switch (trabajo)
                {
                    case "empresas":
                        Console.WriteLine("ActualizarEmpresasPSE: " + servicios.ActualizarEmpresasPSE(Conexion, "PSDEMO", "demo"));
                        break;
                    case "global":
                        Console.WriteLine("BDPagoServiciosCreada(DSN=Empresa): " + servicios.BDPagoServiciosCreada(Conexion));
                        Console.WriteLine("BDPagoServiciosCreada(DSN=Delfin): " + servicios.BDPagoServiciosCreada("DSN=Delfin"));
                        break;
                    case "registro":
                        Console.WriteLine("GuardaDatosRegistro: " + servicios.GuardaDatosRegistro());
                        servicios.LeerDatosRegistro();
                        Console.WriteLine("LeerDatosRegistro: " + servicios.host + " " + servicios.port + " " + servicios.timeout + " " + servicios.version + " " + servicios.debug);
                        break;
                    default:
                        bool comercio = trabajo == "comercio";
                        string folio = servicios.Servicios(Conexion, comercio ? 902 : 901, "CAJERO1", comercio ? "PSCOMERCIO" : "PSDEMO", "demo");
                        Console.WriteLine("Folio devuelto: " + folio);
                        MessageBox.Show("Folio devuelto: " + folio, "Punto de venta");
                        break;
                }
            }
            finally
            {
                if (servidor != null) servidor.Kill();
            }
        }

        static Process Servidor()
        {
            // Returns null when the port already answers, which tells Main there is nothing to
            // kill.
            if (Escucha()) return null;
            Process p = Process.Start(new ProcessStartInfo("mono", "ServidorPagoServicios.exe") { UseShellExecute = false, WorkingDirectory = Application.StartupPath });
            // Polls up to 50 times, 100 ms apart, for about five seconds in all; if the server
            // never answers, the process is still returned and the calls run against a closed
            // port.
            for (int i = 0; i < 50 && !Escucha(); i++) Thread.Sleep(100);
            return p;
        }

        static bool Escucha()
        {
            try { using (new TcpClient("127.0.0.1", 8733)) return true; }
            catch (SocketException) { return false; }
        }
    }
}
