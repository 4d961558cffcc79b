using System.Collections.Generic;
using static Pruebas.Comun.BaseDatos;

namespace PSDefinicionImpuestos.Tests
{
    /// <summary>Filas propias de las pruebas (claves T010 e impuestos 100-101).</summary>
    static class Datos
    {
        public const string Empresa = "DSN=Empresa";

        /// <summary>
        /// Usuarios T010U (acceso, menú 143, clave t010) y T010N (TIP_USU 2); impuestos 100 (IVA T10, 16 %)
        /// y 101 (IEPS T10, 8 %); artículos T010001..T010070: los pares con impuesto 100, los nones con 101,
        /// y segundo impuesto 101 en los múltiplos de 5. La empresa 1 es la de db/datos/empresa.sql.
        /// </summary>
        public static void Preparar()
        {
            List<string> sql = new List<string>
            {
                "DELETE FROM tblUsuarios WHERE COD_USU IN ('T010U', 'T010N')",
                "DELETE FROM tblMenusPV WHERE COD_USUARIO IN ('T010U', 'T010N')",
                "DELETE FROM tblImpuestos WHERE COD_IMP IN (100, 101)",
                "DELETE FROM tblCatArticulos WHERE COD1_ART LIKE 'T010%'",
                "INSERT INTO tblUsuarios (COD_USU, PASS1_USU, TIP_USU) VALUES ('T010U', 't010', 1), ('T010N', 't010', 2)",
                "INSERT INTO tblMenusPV (COD_USUARIO, NOMBRE_OPCION, ORDEN_MENU) VALUES ('T010U', 'Definición de impuestos', 143), ('T010N', 'Definición de impuestos', 143)",
                "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP) VALUES (100, 'IVA T10', 16), (101, 'IEPS T10', 8)"
            };
            for (int i = 1; i <= 70; i++)
                sql.Add("INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, IMP2_ART) VALUES ('T010" + i.ToString("000") + "', 'ARTICULO T10 " + i + "', " + (i % 2 == 0 ? 100 : 101) + ", " + (i % 5 == 0 ? 101 : 0) + ")");
            Ejecuta("Empresa", sql.ToArray());
        }
    }
}
