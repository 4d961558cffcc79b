-- Base de la dependencia (DP) de cada sucursal (DSN=DP, tblac_dependencias.Conexion_DP): solo las tablas y columnas que se leen o escriben.
CREATE TABLE tblDP_Config (
  Cen_Parametros INT NOT NULL DEFAULT 0,
  Cen_Usuarios INT NOT NULL DEFAULT 0,
  Cen_Folios INT NOT NULL DEFAULT 0,
  Cen_Monedas INT NOT NULL DEFAULT 0,
  Cen_Impuestos INT NOT NULL DEFAULT 0,
  Cen_FormasPago INT NOT NULL DEFAULT 0,
  Cen_Vendedores INT NOT NULL DEFAULT 0,
  Cen_Almacenes INT NOT NULL DEFAULT 0
);
