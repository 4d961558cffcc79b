/*
 * Holds the setup for the scale-interface tests. A single Preparar call in the company database
 * removes the rows that the tests own and inserts them again, so each run starts from the same
 * rows whatever earlier runs left behind.
 */
using static Pruebas.Comun.BaseDatos;

namespace PSInterfacesBasculas.Tests
{
    /// <summary>Filas propias de las pruebas (claves T012, agrupación 912).</summary>
    static class Datos
    {
        /// <summary>
        /// Usuarios T012U (clave t012) y T012N (TIP_USU 2). Agrupación 912 con subgrupos 9121 (T012A pesado a 12.50, T012LARGO por pieza
        /// a 3, T012S servicio), 9122 (T12 sin precio) y 9129 (T012TA, el subgrupo que TA_AGR puede ocultar).
        /// </summary>
        public static void Preparar()
        {
            // All deletes are listed before the inserts, so the inserts find none of the test rows
            // still present. The article filters add COD1_ART = 'T12' because LIKE 'T012%' does
            // not match that shorter code. T012A gets list 1 at 12.5 and list 2 at 11, T012LARGO
            // gets list 1 at 3, and T12 gets no price row. T012A is tied to T12KG, which has
            // PESA_UND 1. T012LARGO is tied to T12PZ, which has PESA_UND 0.
            Ejecuta("Empresa",
                "DELETE FROM tblUsuarios WHERE COD_USU IN ('T012U', 'T012N')",
                "DELETE FROM tblAgrupacionArt WHERE COD_GPO = 912",
                "DELETE FROM tblCatAgrupacionArt WHERE COD_GPO = 912",
                "DELETE FROM tblGpoArticulos WHERE COD_GPO = 912",
                "DELETE FROM tblCatArticulos WHERE COD1_ART LIKE 'T012%' OR COD1_ART = 'T12'",
                "DELETE FROM tblPrecios WHERE COD1_ART LIKE 'T012%' OR COD1_ART = 'T12'",
                "DELETE FROM tblUndCosPreArt WHERE COD1_ART LIKE 'T012%' OR COD1_ART = 'T12'",
                "DELETE FROM tblCatUnidades WHERE COD_UND IN ('T12KG', 'T12PZ')",
                "INSERT INTO tblUsuarios (COD_USU, PASS1_USU, TIP_USU) VALUES ('T012U', 't012', 1), ('T012N', 't012', 2)",
                "INSERT INTO tblAgrupacionArt (COD_GPO, DES_GPO) VALUES (912, 'BASCULA T12')",
                "INSERT INTO tblCatAgrupacionArt (COD_GPO, COD_AGR, DES_AGR) VALUES (912, 9121, 'CARNES T12'), (912, 9122, 'QUESOS T12'), (912, 9129, 'TIEMPO AIRE T12')",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, ES_SERVICIO) VALUES ('T012A', 'JAMON T12', 0), ('T012LARGO', 'SALCHICHA T12', 0), ('T012S', 'REBANADO T12', 1), ('T12', 'QUESO T12', 0), ('T012TA', 'RECARGA T12', 0)",
                "INSERT INTO tblGpoArticulos (COD1_ART, COD_GPO, COD_AGR) VALUES ('T012A', 912, 9121), ('T012LARGO', 912, 9121), ('T012S', 912, 9121), ('T12', 912, 9122), ('T012TA', 912, 9129)",
                "INSERT INTO tblPrecios (COD1_ART, COD_LISTA, PRE_IVA) VALUES ('T012A', 1, 12.5), ('T012A', 2, 11), ('T012LARGO', 1, 3)",
                "INSERT INTO tblCatUnidades (COD_UND, PESA_UND) VALUES ('T12KG', 1), ('T12PZ', 0)",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND) VALUES ('T012A', 'T12KG', 1), ('T012LARGO', 'T12PZ', 1)");
        }
    }
}
