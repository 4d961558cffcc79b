/*
 * Rebuilds the fixed T008 test data in the company database and hands out connections to it; tests
 * call Articulo before using Conexion.
 */
using System.Data.Odbc;
using static Pruebas.Comun.BaseDatos;

namespace EvsaNor.Tests
{
    /// <summary>Filas propias de las pruebas (claves T008 / T8 / 80-81) en la base de la empresa.</summary>
    static class Datos
    {
        public const string Empresa = "DSN=Empresa";

        public static OdbcConnection Conexion()
        {
            // Each call makes a new, unopened connection, so a test that closes or breaks one does
            // not affect the others.
            return new OdbcConnection(Empresa);
        }

        /// <summary>Un artículo con unidad T8PZ, IVA 16 % (impuesto 81), moneda 80 y precio 100 / 116.</summary>
        public static void Articulo()
        {
            // All deletes run before the inserts, so reruns start from the same rows, and tables
            // the inserts never fill are cleared of these keys too. Prices follow the tax: 100 ×
            // 1.16 = 116 and 50 × 1.16 = 58. T008A has EXI_ACT 10 but only 4 in warehouse T8.
            Ejecuta("Empresa",
                "DELETE FROM tblCatArticulos WHERE COD1_ART LIKE 'T008%'",
                "DELETE FROM tblUndCosPreArt WHERE COD1_ART LIKE 'T008%'",
                "DELETE FROM tblPrecios WHERE COD1_ART LIKE 'T008%'",
                "DELETE FROM tblPrecVolum WHERE COD1_ART LIKE 'T008%'",
                "DELETE FROM tblListaDeOfertas WHERE COD1_ART LIKE 'T008%'",
                "DELETE FROM tblOfertas WHERE CVE_OFR LIKE 'T8%'",
                "DELETE FROM tblOfertasUni WHERE CVE_OFR LIKE 'T8%'",
                "DELETE FROM tblImpuestos WHERE COD_IMP IN (80, 81)",
                "DELETE FROM tblMonedas WHERE COD_MON = 80",
                "DELETE FROM tblCatClientes WHERE COD_CLI LIKE 'T008%'",
                "DELETE FROM tblExiPorAlmacen WHERE COD1_ART LIKE 'T008%'",
                "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP, GRAVA_IMP) VALUES (80, 'EXENTO T8', 0, 0), (81, 'IVA T8', 16, 0)",
                "INSERT INTO tblMonedas (COD_MON, TIP_CAM) VALUES (80, 1)",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, IMP2_ART, COD_MON, EXI_ACT) VALUES " +
                    "('T008A', 'ARTICULO PRUEBA OCHO', 81, 80, 80, 10), ('T008B', 'OTRO ARTICULO PRUEBA', 81, 80, 80, 0)",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, PRE_UND, PRE_IVA, COS_PRO, COS_UCO, COS_REP, IMPTO_IMP) VALUES " +
                    "('T008A', 'T8PZ', 1, 100, 116, 60, 62, 65, 0), ('T008B', 'T8PZ', 1, 50, 58, 30, 30, 30, 0)",
                "INSERT INTO tblExiPorAlmacen (COD1_ART, COD_ALM, EXI_ALM) VALUES ('T008A', 'T8', 4)");
        }
    }
}
