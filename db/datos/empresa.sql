-- La sucursal principal de la empresa (ES_PRINCIPAL) y su almacén: el origen de OC y traspasos en la AC (006).
INSERT INTO tblSucursales (COD_SUCU, DES_SUCU, ES_PRINCIPAL) VALUES ('01', 'MATRIZ', 1);
INSERT INTO tblCatAlmacenes (COD_ALM, COD_SUCU, DES_ALM, COD_TIP) VALUES ('01', '01', 'ALMACEN GENERAL', 1);
