using System.Diagnostics;
using System.IO;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Procesos;

namespace IxtaLia.Tests
{
    /// <summary>Filas propias de las pruebas (claves DP11-*, caja 911) y el sustituto de transferencia en un puerto libre.</summary>
    static class Datos
    {
        static readonly int Puerto = PuertoLibre();
        public static readonly string Url = "http://127.0.0.1:" + Puerto + "/RobotWS/Service.asmx";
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
            // Los DSN en el registro de Mono, de donde la configuración los lista.
            if (!registro)
                RegistroOdbc();
            registro = true;
        }

        /// <summary>Arranca el sustituto de transferencia (bin/ServidorTransferencia.exe) en el puerto de Url con su carpeta; se detiene con Detiene.</summary>
        public static Process Servidor()
        {
            if (Directory.Exists(Recibidos)) Directory.Delete(Recibidos, true);
            return Sustituto("ServidorTransferencia.exe", Puerto, Recibidos);
        }

        public static void Detiene(Process p)
        {
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
        }
    }
}
