/*
 * Puts the cargo tests' own rows into the Empresa database: four customers, a group with two
 * subgroups, two concepts, two taxes and the place rows. All the statements go in one Ejecuta
 * call. Every key is deleted before it is inserted again, so each run starts from the same state,
 * including after a run that saved charges.
 */
using static Pruebas.Comun.BaseDatos;

namespace PSCargoClientes.Tests
{
    /// <summary>Filas propias de las pruebas del cargo masivo (claves T02 y 92xx).</summary>
    static class DatosCargo
    {
        /// <summary>
        /// The same DSN string is given to the form's global connection string in the tests, so the
        /// form and these helpers use the same database.
        /// </summary>
        public const string Empresa = "DSN=Empresa";

        /// <summary>
        /// Clientes T02C1 (ciudad 9201, NORTE T02, plazo 15), T02C2 (ciudad 9202, NORTE T02), T02C3
        /// (ciudad 9201, SUR T02, saldo 100) y T02C4 (ciudad 9201, sin grupo); conceptos T02A (con folio extra)
        /// y T02B (sin él); impuestos 9201 (16 %) y 9202 (8 %). El tipo CCLI solo se crea si falta.
        /// </summary>
        public static void Preparar()
        {
            // The first delete removes the charge headers a previous save wrote for T02C1..T02C4.
            // The final UPDATE is needed because INSERT IGNORE leaves an existing CCLI row
            // untouched; the UPDATE sets FOL_EXTRA to 'X' when that row has it empty or null.
            Ejecuta("Empresa",
                "DELETE FROM tblEncCargosAbonos WHERE COD_CLI LIKE 'T02C%'",
                "DELETE FROM tblCatClientes WHERE COD_CLI LIKE 'T02C%'",
                "DELETE FROM tblGpoClientes WHERE COD_CLI LIKE 'T02C%'",
                "DELETE FROM tblConceptos WHERE COD_CON IN ('T02A', 'T02B')",
                "DELETE FROM tblImpuestos WHERE COD_IMP IN (9201, 9202)",
                "DELETE FROM tblCiudad WHERE COD_CID IN (9201, 9202)",
                "DELETE FROM tblEstado WHERE COD_EST = 9201",
                "DELETE FROM tblPais WHERE COD_PAIS = 9201",
                "DELETE FROM tblAgrupacionCte WHERE COD_GPO = 9201",
                "DELETE FROM tblCatAgrupacionCte WHERE COD_GPO = 9201",
                "INSERT INTO tblCatClientes (COD_CLI, NOM_CLI, COD_CID, COD_EST, COD_PAIS, PLA_CRE, SAL_CLI) VALUES ('T02C1', 'CLIENTE T02 UNO', 9201, 9201, 9201, 15, 0), ('T02C2', 'CLIENTE T02 DOS', 9202, 9201, 9201, 0, 0), ('T02C3', 'CLIENTE T02 TRES', 9201, 9201, 9201, 0, 100), ('T02C4', 'CLIENTE T02 CUATRO', 9201, 9201, 9201, 0, 0)",
                "INSERT INTO tblAgrupacionCte (COD_GPO, DES_GPO) VALUES (9201, 'ZONA T02')",
                "INSERT INTO tblCatAgrupacionCte (COD_GPO, COD_AGR, DES_AGR) VALUES (9201, 1, 'NORTE T02'), (9201, 2, 'SUR T02')",
                "INSERT INTO tblGpoClientes (COD_CLI, COD_GPO, COD_AGR) VALUES ('T02C1', 9201, 1), ('T02C2', 9201, 1), ('T02C3', 9201, 2)",
                "INSERT INTO tblConceptos (COD_CON, DES_CON, TIP_MOV, CFD, FOL_EXTRA, FOL_CON) VALUES ('T02A', 'CARGO T02', 'CCLI', 0, 'X', 'T02A0001'), ('T02B', 'CARGO T02 SIN EXTRA', 'CCLI', 0, '', 'T02B0001')",
                "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP) VALUES (9201, 'IVA T02', 16), (9202, 'IEPS T02', 8)",
                "INSERT INTO tblCiudad (COD_CID, DES_CID) VALUES (9201, 'CIUDAD T02'), (9202, 'OTRA CIUDAD T02')",
                "INSERT INTO tblEstado (COD_EST, DES_EST) VALUES (9201, 'ESTADO T02')",
                "INSERT INTO tblPais (COD_PAIS, DES_PAIS) VALUES (9201, 'PAIS T02')",
                "INSERT IGNORE INTO tblTipoConcepto (COD_TIP, FOL_TIP, FOL_EXTRA) VALUES ('CCLI', 'G000001', 'X')",
                "UPDATE tblTipoConcepto SET FOL_EXTRA = 'X' WHERE COD_TIP = 'CCLI' AND (FOL_EXTRA IS NULL OR FOL_EXTRA = '')");
        }
    }
}
