/*
 * Seeds the database named Empresa through the shared Guion helper with the catalogue, package and
 * order rows the monitor tests check against.
 */
using static Pruebas.Comun.BaseDatos;

namespace MonComandas.Tests
{
    /// <summary>
    /// Las filas de prueba (claves T01...) en la base de la empresa: se borran y se vuelven a poner.
    /// </summary>
    static class Datos
    {
        /// <summary>
        /// Print areas 91 and 92 have TIPO 1 and 93 has TIPO 0. T01COMBO has REC_MODIF 1, with
        /// papas marked MODIF_OPC and refresco MODIF_INT. T01-4, with only a refresco in area 92
        /// and ORIGEN 2, is the folio used by the area-filter test and the origin test.
        /// </summary>
        public static void Siembra()
        {
            Guion("Empresa", @"DELETE FROM tblUsuarios WHERE COD_USU='T01USR';
INSERT INTO tblUsuarios (COD_USU, PASS1_USU, TIP_USU) VALUES ('T01USR','123',1);
DELETE FROM tblAreasImpresion WHERE COD_AIM IN (91,92,93);
INSERT INTO tblAreasImpresion (COD_AIM,TIPO) VALUES (91,1),(92,1),(93,0);
DELETE FROM tblCatArticulos WHERE COD1_ART LIKE 'T01%';
INSERT INTO tblCatArticulos (COD1_ART,DES1_ART,COD_AIM) VALUES ('T01HAMB','HAMBURGUESA',91),('T01REF','REFRESCO',92),('T01PAPAS','PAPAS',91),('T01PAQ','PAQUETE HAMBURGUESA',0),('T01COMBO','COMBO',91);
DELETE FROM tblEncPaquetes WHERE COD1_PAQ LIKE 'T01%';
INSERT INTO tblEncPaquetes (COD1_PAQ,DES1_PAQ,REC_BASE,REC_MODIF) VALUES ('T01PAQ','PAQUETE HAMBURGUESA',0,0),('T01COMBO','COMBO',0,1);
DELETE FROM tblRenPaquetes WHERE COD1_PAQ LIKE 'T01%';
INSERT INTO tblRenPaquetes (COD1_PAQ,COD1_ART,CAN_ART,COD_UND,MODIF_OPC,MODIF_INT,MODIF_LISTA) VALUES ('T01PAQ','T01HAMB',1,'PZA',0,0,0),('T01PAQ','T01PAPAS',1,'PZA',0,0,0),('T01PAQ','T01REF',1,'PZA',0,0,0),
 ('T01COMBO','T01HAMB',1,'PZA',0,0,0),('T01COMBO','T01PAPAS',1,'PZA',1,0,0),('T01COMBO','T01REF',1,'PZA',0,1,0);
DELETE FROM tblComandas WHERE FOLIO LIKE 'T01-%';
DELETE FROM tblModifComanda WHERE FOLIO LIKE 'T01-%';
INSERT INTO tblComandas (FOLIO,COD_MESA,NUM_COM,NUM_CTA,NUM_REN,COD1_ART,CAN_ART,ORIGEN,PREP_ART,NOTA_COM) VALUES
('T01-1','5',1,1,1,'T01HAMB',2,0,0,'sin cebolla'),
('T01-1','5',1,1,2,'T01REF',1,0,0,''),
('T01-2','7',2,1,1,'T01PAQ',1,0,0,''),
('T01-3','9',3,1,1,'T01COMBO',1,0,0,''),
('T01-4','2',4,1,1,'T01REF',1,2,0,'');
INSERT INTO tblModifComanda (FOLIO,COD_MESA,NUM_COM,NUM_CTA,NUM_REN,COD1_ART,INGREDIENTE,MODIFICABLE,CANT_ING) VALUES
('T01-3','9',3,1,1,'T01COMBO','T01COMBO',1,1),('T01-3','9',3,1,1,'T01COMBO','T01HAMB',0,1),('T01-3','9',3,1,1,'T01COMBO','T01PAPAS',0,2),('T01-3','9',3,1,1,'T01COMBO','T01REF',0,1)");
        }
    }
}
