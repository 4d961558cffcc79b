using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Procesos;
using static Pruebas.Comun.Reflexion;

namespace BribeVio.Tests
{
    /// <summary>Filas propias de las pruebas (claves T006 / T6) en las bases ac, dp y empresa, y ayudas para manejar las formas.</summary>
    static class Datos
    {
        static readonly int Puerto = PuertoLibre();
        /// <summary>El servicio de transferencia (tblac_config.Cnx_WebService) en el puerto de Servidor.</summary>
        public static readonly string Url = "http://127.0.0.1:" + Puerto + "/RobotWS/AC_Service.asmx";

        /// <summary>La sesión como la deja el inicio: DELFIN.INI con la empresa 1 en una carpeta propia y ConectaBD.</summary>
        public static void Sesion()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "t006ini");
            Directory.CreateDirectory(carpeta);
            File.WriteAllText(Path.Combine(carpeta, "DELFIN.INI"), "[VARIOS]\r\nEMPRESA=1\r\n");
            ConstruirForms.path = carpeta;
            // Bajo el ejecutor de pruebas, después de leer los ajustes de BribeVio (AC_Service) Mono ya no da el
            // appSettings del .config de las pruebas: se vuelve a poner el mismo valor.
            if (System.Configuration.ConfigurationManager.AppSettings["Delfin"] == null)
                System.Configuration.ConfigurationManager.AppSettings.Set("Delfin", "DSN=Delfin");
            AC_General.idEmpresa = "1";
            AC_General.ConectaBD("1");
        }

        /// <summary>Usuario T006U (clave t6) con las opciones dadas, la sucursal T6 como dependencia (base Empresa, DP) y la configuración dada.</summary>
        public static void Escenario(string cen, int disparador, params string[] opciones)
        {
            Ejecuta("AC", "DELETE FROM tblac_usuarios WHERE Id_Usuario LIKE 'T006%'", "DELETE FROM tblac_menus WHERE Id_Usuario LIKE 'T006%'",
                "INSERT INTO tblac_usuarios (Id_Usuario, Perfil_Usuario, Nombre_Usuario, Passw_Usuario, FechaAlta_Usuario, Estatus_Usuario) VALUES " +
                "('T006U', 1, 'PRUEBA', 't6', '2026-01-01', 1), ('T006B', 1, 'BAJA', 't6', '2026-01-01', 0)",
                "DELETE FROM tblac_dependencias WHERE Id_Sucursal = 'T6'", "INSERT INTO tblac_dependencias VALUES ('T6', 'Empresa', 'DP', 0)",
                "DELETE FROM tblac_config",
                "INSERT INTO tblac_config (Cnx_BDCentral, Ruta_Paquetes, Cen_Parametros, Cen_Usuarios, Cen_Folios, Cen_Monedas, Cen_Impuestos, Cen_FormasPago, Cen_Vendedores, Cen_Almacenes, DisparadorManual, Cnx_WebService) VALUES " +
                "('DSN=Empresa;', '/tmp', " + cen + ", " + disparador + ", '" + Url + "')");
            foreach (string o in opciones)
                Ejecuta("AC", "INSERT INTO tblac_menus (Id_Usuario, Orden_Menu, Id_Opcion) VALUES ('T006U', 1, '" + o + "')");
            Ejecuta("Empresa", "DELETE FROM tblSucursales WHERE COD_SUCU = 'T6'", "INSERT INTO tblSucursales VALUES ('T6', 'SUCURSAL T6', 0)");
            Ejecuta("DP", "DELETE FROM tblDP_Config", "INSERT INTO tblDP_Config () VALUES ()");
        }

        /// <summary>La conexión a una base por su DSN, como la arma el programa.</summary>
        public static DbConnection Conexion(string dsn)
        {
            return AC_General.CreaConexion("DSN=" + dsn);
        }

        /// <summary>El sustituto del servicio de transferencia (bin/ServidorTransferencia.exe) en el puerto de Url, ya escuchando.</summary>
        public static Process Servidor(string carpeta)
        {
            return Sustituto("ServidorTransferencia.exe", Puerto, carpeta);
        }

        public static void Clic(object forma, string boton)
        {
            ((Button)Campo(forma, boton)).PerformClick();
        }
    }
}
