-- Lo mínimo de una dependencia para que la AC (006, Acceder a dependencia) abra y grabe sus catálogos: la empresa 1
-- (Parámetros), un renglón de cada catálogo de Clientes y la agrupación que toma el cliente nuevo, la moneda y el
-- impuesto de los que Monedas e Impuestos proponen el siguiente código, los tipos de impuesto, los tipos de concepto y
-- los conceptos de ingreso y retiro de caja (Folios), un perfil (Usuarios), una ruta y un tipo de vendedor (Vendedores),
-- un tipo de almacén (Almacenes) y el renglón de propinas (Parámetros, con EDICION=3). Lo toman sucursal1, sucursal2,
-- dependencia1 y dependencia2 (enlaces a este archivo).
INSERT INTO tblEmpresa (COD_EMPRESA, NOM_EMP, NOM_COM) VALUES (1, 'EMPRESA DEMO', 'EMPRESA DEMO');
INSERT INTO tblListasPrecios VALUES (1, 'PUBLICO');
INSERT INTO tblCiudad VALUES (1, 'CIUDAD DE MEXICO');
INSERT INTO tblEstado VALUES (1, 'CIUDAD DE MEXICO');
INSERT INTO tblPais VALUES (1, 'MEXICO');
INSERT INTO tblRutas VALUES ('1', 'GENERAL');
INSERT INTO tblEstatusCli VALUES (1, 'ACTIVO');
INSERT INTO tblAgrupacionCte VALUES (1, 'GENERAL');
INSERT INTO tblCatAgrupacionCte VALUES (1, 1, 'GENERAL');
INSERT INTO tblMonedas (COD_MON, DES_MON, TIP_CAM, ABREVIA) VALUES (1, 'PESOS', 1, 'MXN');
INSERT INTO tblTipoImpuesto VALUES (1, 'IVA', '002'), (2, 'IEPS', '003');
INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP, TIPO_IMP, CLAVE_CFDI) VALUES (1, 'IVA 16', 16, 1, '002');
INSERT INTO tblTipoConcepto (COD_TIP, DES_TIP, FOL_TIP, FOL_EXTRA) VALUES ('NVEN', 'NOTAS DE VENTA', 'NV00001', 'NV00001'), ('OCAJ', 'OTROS DE CAJA', 'OC00001', 'OC00001');
INSERT INTO tblConceptos (COD_CON, DES_CON, TIP_MOV, FOL_CON, FOL_EXTRA) VALUES ('IEFE', 'INGRESO EN EFECTIVO', 'OCAJ', 'IE00001', 'IE00001'), ('RCAJ', 'RETIRO DE CAJA', 'OCAJ', 'RC00001', 'RC00001');
INSERT INTO tblPerfiles VALUES (1, 'CAJERO');
INSERT INTO tblTipoVendedor VALUES (1, 'MOSTRADOR');
INSERT INTO tblTiposAlmacen VALUES (1, 'GENERAL');
INSERT INTO tblParamPropinas VALUES (0, 0, 0);
