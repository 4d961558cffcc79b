-- La sucursal principal de la empresa (ES_PRINCIPAL) y su almacén: el origen de OC y traspasos en la AC (006).
INSERT INTO tblSucursales (COD_SUCU, DES_SUCU, ES_PRINCIPAL) VALUES ('01', 'MATRIZ', 1);
INSERT INTO tblCatAlmacenes (COD_ALM, COD_SUCU, DES_ALM, COD_TIP) VALUES ('01', '01', 'ALMACEN GENERAL', 1);
-- La empresa 1 (encabezado del reporte de 010; RFC del paquete de 011) y la versión del punto de venta que manda el paquete de 011.
INSERT INTO tblEmpresa (COD_EMPRESA, NOM_EMP, NOM_COM, DIR1_EMP, RFC1_EMP, RFC3_EMP, TEL1_EMP) VALUES (1, 'EMPRESA DEMO', 'EMPRESA DEMO', 'CENTRO', 'XAXX010101000', 'XAXX010101000', '33 0000 0000');
INSERT INTO tblversion VALUES (1);
-- La moneda 1 y los folios de la orden de compra (OCOM) y de los dos lados de un traspaso (TALM y SALM; RMER y EALM).
INSERT INTO tblMonedas (COD_MON, DES_MON, TIP_CAM, ABREVIA) VALUES (1, 'PESOS', 1, 'MXN');
INSERT INTO tblTipoConcepto (COD_TIP, DES_TIP, FOL_TIP, FOL_EXTRA) VALUES ('OCOM', 'ORDENES DE COMPRA', 'GO00001', 'GO00001'), ('SALM', 'SALIDAS DE ALMACEN', 'GS00001', 'GS00001'), ('EALM', 'ENTRADAS DE ALMACEN', 'GE00001', 'GE00001');
INSERT INTO tblConceptos (COD_CON, DES_CON, TIP_MOV, FOL_CON, FOL_EXTRA) VALUES ('OCOM', 'ORDEN DE COMPRA', 'OCOM', 'OC00001', 'OC00001'), ('TALM', 'TRASPASO DE ALMACEN', 'SALM', 'TA00001', 'TA00001'), ('RMER', 'RECEPCION DE MERCANCIA', 'EALM', 'RM00001', 'RM00001');
-- La sucursal de los parámetros generales es la principal: la toman la orden de compra de la AC (006) y el paquete de 011.
UPDATE tblParametrosGenerales SET COD_SUCU = '01';
