-- Delfin: la base local que lista las empresas (en lugar de Delfin.mdb).
CREATE TABLE tblEmpresas (
  NUM_EMP INT NOT NULL PRIMARY KEY,
  NOM_EMP VARCHAR(100),
  CONEXION VARCHAR(255),
  MOTORDEDATOS INT,
  CONX_AC VARCHAR(255),
  CONX_DP VARCHAR(255),
  CONX_CONSULTORIO VARCHAR(255)
);
INSERT INTO tblEmpresas (NUM_EMP, NOM_EMP, CONEXION, MOTORDEDATOS) VALUES (1, 'EMPRESA DEMO', 'DSN=Empresa', 4);
-- La AC (006) de la empresa 1 y la función LEN que su consulta de empresas usa (como en Access).
UPDATE tblEmpresas SET CONX_AC = 'DSN=AC' WHERE NUM_EMP = 1;
-- La dependencia (011) de la empresa 1.
UPDATE tblEmpresas SET CONX_DP = 'DSN=DP' WHERE NUM_EMP = 1;
CREATE FUNCTION LEN(s VARCHAR(255)) RETURNS INT DETERMINISTIC RETURN CHAR_LENGTH(s);
