-- Base de datos de la empresa (DSN=Empresa): solo las tablas y columnas que el código lee o escribe.
CREATE TABLE tblUsuarios (
  COD_USU VARCHAR(20) NOT NULL PRIMARY KEY,
  PASS1_USU VARCHAR(50),
  PASS2_USU VARCHAR(50),
  TIP_USU INT
);
CREATE TABLE tblMenusPV (
  COD_USUARIO VARCHAR(20),
  NOMBRE_OPCION VARCHAR(100),
  ORDEN_MENU INT
);
