/*
 * Shared fixture for the JalbeVia tests: the constructor deletes the stub's data file, starts
 * ServidorPagoServicios.exe on a free loopback port, points two JalbeVia settings at it and
 * rewrites the test rows in the Empresa DSN; Dispose kills the stub if it is still running. Each
 * row set is deleted before it is inserted, so a rerun after an interrupted run starts from the
 * same rows.
 */
using System;
using System.Diagnostics;
using System.IO;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Procesos;

namespace JalbeVia.Tests
{
    // Arranca el servidor sustituto de pago de servicios (en un puerto libre, datos nuevos copiados de los
    // iniciales) y deja en DSN=Empresa las filas propias de las pruebas (cajas 911 y 912); al final lo
    // detiene.
    public class Entorno : IDisposable
    {
        public const string Conexion = "DSN=Empresa";
        public static readonly string Carpeta = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Data file handed to the stub; the constructor deletes it first, and File.Delete does not
        /// fail when it is absent.
        /// </summary>
        public readonly string Datos = Path.Combine(Carpeta, "pagoservicios-prueba.xml");
        readonly Process servidor;

        public Entorno()
        {
            File.Delete(Datos);
            int puerto = PuertoLibre();
            servidor = Sustituto("ServidorPagoServicios.exe", puerto, Datos);
            // Drains the rest of the stub's output in the background so a full stdout pipe cannot
            // block the stub.
            servidor.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            // Only the in-memory settings change; the web-service client then reaches the stub on
            // this port.
            JalbeVia.Properties.Settings.Default["JalbeVia_WServicios1_JalbeViaPDS"] = "http://127.0.0.1:" + puerto + "/JalbeViaPDS.svc";
            JalbeVia.Properties.Settings.Default["HostInternet"] = "localhost";
            // Service 104 is the only one inserted inactive; payments with PSER9 folios are
            // deleted and the PSER concept is recreated with a fixed folio, so every run starts
            // from the same folio state.
            Ejecuta("Empresa",
                "DELETE FROM tblCajas WHERE COD_CAJ IN (911, 912)",
                // Cuentas de las cajas cifradas como las lee clsFunciones.Base64Decode: clave901 y SUC01.
                "INSERT INTO tblCajas (COD_CAJ, USO_CAJ, USUARIO_SER, PASWD_SER, PRINT_SER) VALUES (911, 0, 'CAJA901', 'BXODPd1XM6ns3kKn5oyLmg==', 'Tickets'), (912, 0, '', '', 'Tickets')",
                "DELETE FROM tblCajasPSE WHERE COD_CAJA = 912",
                "INSERT INTO tblCajasPSE (COD_CAJA, COMERCIO, SUCURSAL) VALUES (912, 'COMERCIO77', 'JvYISnTf5yM=')",
                "DELETE FROM tblservicios WHERE ID_CARRIER BETWEEN 101 AND 105",
                "INSERT INTO tblservicios (ID_CARRIER, ACTIVO_ELEC) VALUES (101, 1), (102, 1), (103, 1), (104, 0), (105, 1)",
                "DELETE FROM tblUsuarios WHERE COD_USU = 'CAJPRUEBA'",
                "INSERT INTO tblUsuarios (COD_USU, TIP_USU, NOM_USU) VALUES ('CAJPRUEBA', 3, 'Cajero de Prueba')",
                "DELETE FROM tblCiudad WHERE COD_CID = 901",
                "INSERT INTO tblCiudad (COD_CID, DES_CID) VALUES (901, 'Guadalajara')",
                "DELETE FROM tblEstado WHERE COD_EST = 901",
                "INSERT INTO tblEstado (COD_EST, DES_EST) VALUES (901, 'Jalisco')",
                "DELETE FROM tblPais WHERE COD_PAIS = 901",
                "INSERT INTO tblPais (COD_PAIS, DES_PAIS) VALUES (901, 'Mexico')",
                "DELETE FROM tblEmpresa WHERE COD_EMPRESA = 1",
                "INSERT INTO tblEmpresa (COD_EMPRESA, NOM_EMP, DIR1_EMP, EXT_EMP, INT_EMP, COL_EMP, CP_EMP, COD_CD, COD_EDO, COD_PAIS, RFC1_EMP) VALUES (1, 'COMERCIAL EJEMPLO', 'Av. Juarez', '100', '', 'Centro', '44100', '901', '901', '901', 'CEJ010101AB1')",
                "DELETE FROM tblPagoServicios WHERE FOL_SERV LIKE 'PSER9%'",
                "DELETE FROM tblConceptos WHERE COD_CON = 'PSER'",
                "INSERT INTO tblConceptos (COD_CON, FOL_CON) VALUES ('PSER', 'PSER900001')");
        }

        public void Dispose()
        {
            if (!servidor.HasExited) servidor.Kill();
        }
    }
}
