/*
 * Builds the fixtures for the modifier tests. Semilla resets and seeds the T13- articles, recipes,
 * packages, modifiers, swap and list 913 in the company database. Carpeta creates a new temporary
 * folder on each call. Tests call Semilla first and then pass the folder to the form or to clsBLL,
 * so each test writes its own modificadores.xml and none reads another's file.
 */
using System;
using static Pruebas.Comun.BaseDatos;

namespace TordaVo.Tests
{
    /// <summary>
    /// Datos propios de las pruebas (claves T13-..., lista 913) en la base de la empresa.
    /// </summary>
    public static class Datos
    {
        /// <summary>
        /// Hamburguesa T13-HAMB (receta modificable) con pan, carne (intercambiable por pollo), queso (opcional, $5),
        /// cebolla (opcional, $0) y aderezo (seleccionable de la lista 913, máx. 2, $3 por extra); combo T13-COMBO
        /// (hamburguesa y refresco) y paquete T13-PAQ (dos combos).
        /// </summary>
        public static void Semilla()
        {
            // Deletes come before inserts, so rerunning leaves one copy of each row. The list
            // cleanup covers 913 to 919 although only 913 is inserted. In this seed, TIPO_MOD 1
            // marks the optional cheese (COSTO_ADI 5) and onion (0), 2 the interchangeable meat,
            // and 3 the dressing drawn from list 913 with CANT_MAX 2 and COSTO_ADI 3. The swap to
            // T13-POLLO costs 10 in KG. REC_MODIF 1 is set on HAMB and COMBO, and REC_BASE 1 on
            // BASE.
            Ejecuta("Empresa", "DELETE FROM tblCatArticulos WHERE COD1_ART LIKE 'T13-%'", "DELETE FROM tblEncPaquetes WHERE COD1_PAQ LIKE 'T13-%'",
                "DELETE FROM tblRenPaquetes WHERE COD1_PAQ LIKE 'T13-%'", "DELETE FROM tblUndCosPreArt WHERE COD1_ART LIKE 'T13-%'",
                "DELETE FROM tblModificadores WHERE COD_PAQ LIKE 'T13-%'", "DELETE FROM tblIntercambiables WHERE COD_PAQ LIKE 'T13-%'",
                "DELETE FROM tblListasSeleccionables WHERE COD_LISTA BETWEEN 913 AND 919", "DELETE FROM tblListasSeleccNombre WHERE COD_LISTA BETWEEN 913 AND 919",
                "DELETE FROM tblModifComanda WHERE FOLIO LIKE 'T13-%'",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, ART_PAQ) VALUES ('T13-HAMB','HAMBURGUESA',1), ('T13-COMBO','COMBO',1), ('T13-PAQ','PAQUETE',1), " +
                "('T13-BASE','CARNE PREPARADA',1), ('T13-REF','REFRESCO',1), ('T13-PAN','PAN',0), ('T13-CARNE','CARNE',0), ('T13-POLLO','POLLO',0), " +
                "('T13-QUESO','QUESO',0), ('T13-CEBOLLA','CEBOLLA',0), ('T13-ADEREZO','ADEREZOS',0), ('T13-CATSUP','CATSUP',0), ('T13-MOSTAZA','MOSTAZA',0)",
                "INSERT INTO tblEncPaquetes (COD1_PAQ, DES1_PAQ, REC_BASE, REC_MODIF) VALUES ('T13-HAMB','HAMBURGUESA',0,1), ('T13-COMBO','COMBO',0,1), " +
                "('T13-PAQ','PAQUETE',0,0), ('T13-BASE','CARNE PREPARADA',1,0)",
                "INSERT INTO tblRenPaquetes (COD1_PAQ, COD1_ART, CAN_ART, COD_UND) VALUES ('T13-HAMB','T13-PAN',1,'PZA'), ('T13-HAMB','T13-CARNE',0.15,'KG'), " +
                "('T13-HAMB','T13-QUESO',1,'REB'), ('T13-HAMB','T13-CEBOLLA',0.02,'KG'), ('T13-HAMB','T13-ADEREZO',1,'POR'), " +
                "('T13-COMBO','T13-HAMB',1,'PZA'), ('T13-COMBO','T13-REF',1,'PZA'), ('T13-PAQ','T13-COMBO',2,'PZA'), ('T13-BASE','T13-CARNE',1,'KG')",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND) VALUES ('T13-POLLO','KG',1), ('T13-CATSUP','POR',1), ('T13-MOSTAZA','POR',1)",
                "INSERT INTO tblListasSeleccNombre (COD_LISTA, NOM_LISTA) VALUES (913, 'ADEREZOS')",
                "INSERT INTO tblListasSeleccionables (COD_LISTA, COD_ART) VALUES (913,'T13-CATSUP'), (913,'T13-MOSTAZA')",
                "INSERT INTO tblModificadores (COD_PAQ, COD_ART, TIPO_MOD, COSTO_ADI, LISTA, CANT_MAX, ORDEN_MOD) VALUES " +
                "('T13-HAMB','T13-CARNE',2,0,NULL,NULL,1), ('T13-HAMB','T13-QUESO',1,5,NULL,NULL,2), ('T13-HAMB','T13-CEBOLLA',1,0,NULL,NULL,3), " +
                "('T13-HAMB','T13-ADEREZO',3,3,913,2,4), ('T13-PAQ','T13-COMBO',1,0,NULL,NULL,0)",
                "INSERT INTO tblIntercambiables (COD_PAQ, COD_ART, COD_INT, COSTO_ADI, COD_UND) VALUES ('T13-HAMB','T13-CARNE','T13-POLLO',10,'KG')");
        }

        /// <summary>
        /// Carpeta propia para modificadores.xml (con separador al final, como la pasa el anfitrión).
        /// </summary>
        public static string Carpeta()
        {
            // A new GUID name per call keeps tests apart. The trailing separator is needed because
            // callers append the file name directly, as in carpeta + "modificadores.xml".
            string carpeta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t13_" + Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar;
            // CreateDirectory does nothing if the folder already exists, and it creates any
            // missing parents.
            System.IO.Directory.CreateDirectory(carpeta);
            return carpeta;
        }
    }
}
