-- Base del consultorio (DSN=Consultorio, tblEmpresas.CONX_CONSULTORIO): la que 015 también recodifica.
CREATE TABLE tblHistorialRecetas (
  Cod_Art VARCHAR(20)
);
