using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using static Pruebas.Comun.BaseDatos;

namespace IxtaLia.Tests
{
    /// <summary>Filas propias de las pruebas (claves DP11-*, caja 911) y el sustituto de transferencia en el puerto 8741.</summary>
    static class Datos
    {
        public const string Url = "http://127.0.0.1:8741/RobotWS/Service.asmx";
        public static readonly string Carpeta = Path.Combine(Path.GetTempPath(), "t011paquetes");
        public static readonly string Recibidos = Path.Combine(Path.GetTempPath(), "t011recibidos");

        static bool registro;
        /// <summary>La sucursal principal (tblSucursales.ES_PRINCIPAL), que da nombre a los paquetes.</summary>
        public static string Sucursal;

        /// <summary>Como la deja el inicio (empresa 1) con la configuración de la dependencia dada y las transacciones de datos.sql sin enviar.</summary>
        public static void Escenario(int enviar, string webService)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["Delfin"] == null)
                System.Configuration.ConfigurationManager.AppSettings.Set("Delfin", "DSN=Delfin");
            if (Directory.Exists(Carpeta)) Directory.Delete(Carpeta, true);
            Directory.CreateDirectory(Carpeta);
            Ejecuta("DP", "DELETE FROM tbldp_config", "INSERT INTO tbldp_config (Enviar_NVE, Enviar_FAC, Enviar_PED, Enviar_CAJ, Enviar_CXC, Enviar_ALM, Enviar_DEV, Cnx_Administrador, Cnx_BDLocal, Ruta_Paquetes, Cnx_WebService, Almacen_AC) VALUES (" +
                string.Join(", ", new[] { enviar, enviar, enviar, enviar, enviar, enviar, enviar }) + ", 'AC', 'Empresa', '" + Carpeta + "', '" + webService + "', '')",
                "DELETE FROM tbldp_disparador", "INSERT INTO tbldp_disparador (EventoPV) VALUES (0)");
            Guion("Empresa", File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Datos).Assembly.Location), "datos.sql")));
            Sucursal = Valor("Empresa", "SELECT COD_SUCU FROM tblSucursales WHERE ES_PRINCIPAL <> 0");
            Ejecuta("DP", "DELETE FROM tbldp_paquetes WHERE Sucursal = '" + Sucursal + "'");
            Ejecuta("AC", "DELETE FROM tblac_paquetes WHERE Sucursal = '" + Sucursal + "'");
            DP_General.ConectaBD("1");
            if (!registro)
            {
                // Los DSN en el registro de Mono, de donde la configuración los lista.
                string raiz = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Datos).Assembly.Location), "..", "..", ".."));
                Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(raiz, "db", "registro_odbc.sh") + "\"") { UseShellExecute = false }).WaitForExit();
                registro = true;
            }
        }

        /// <summary>Arranca el sustituto de transferencia (bin/ServidorTransferencia.exe) en 8741 con su carpeta; se detiene con Detiene.</summary>
        public static Process Servidor()
        {
            if (Directory.Exists(Recibidos)) Directory.Delete(Recibidos, true);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(Datos).Assembly.Location), "ServidorTransferencia.exe");
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 8741 \"" + Recibidos + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadLine();
            return p;
        }

        public static void Detiene(Process p)
        {
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
        }
    }
}
