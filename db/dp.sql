-- Base de la dependencia (DP) de cada sucursal (DSN=DP, tblac_dependencias.Conexion_DP): solo las tablas y columnas que se leen o escriben.
CREATE TABLE tblDP_Config (
  Cen_Parametros INT NOT NULL DEFAULT 0,
  Cen_Usuarios INT NOT NULL DEFAULT 0,
  Cen_Folios INT NOT NULL DEFAULT 0,
  Cen_Monedas INT NOT NULL DEFAULT 0,
  Cen_Impuestos INT NOT NULL DEFAULT 0,
  Cen_FormasPago INT NOT NULL DEFAULT 0,
  Cen_Vendedores INT NOT NULL DEFAULT 0,
  Cen_Almacenes INT NOT NULL DEFAULT 0,
  Enviar_NVE INT NOT NULL DEFAULT 0,
  Enviar_FAC INT NOT NULL DEFAULT 0,
  Enviar_PED INT NOT NULL DEFAULT 0,
  Enviar_CAJ INT NOT NULL DEFAULT 0,
  Enviar_CXC INT NOT NULL DEFAULT 0,
  Enviar_ALM INT NOT NULL DEFAULT 0,
  Enviar_DEV INT NOT NULL DEFAULT 0,
  Cnx_Administrador VARCHAR(100),
  Cnx_BDLocal VARCHAR(100),
  Ruta_Paquetes VARCHAR(255),
  Cnx_WebService VARCHAR(255),
  Almacen_AC VARCHAR(10)
);
-- Cuándo arma y sube la dependencia (011) su paquete; Envio_Archivo lo escribe la AC (006).
CREATE TABLE tbldp_disparador (
  EventoPV INT NOT NULL DEFAULT 0,
  PorTiempo INT NOT NULL DEFAULT 0,
  PorDia TIME NOT NULL DEFAULT '00:00:00',
  PorSemana INT NOT NULL DEFAULT 0,
  EnLinea INT NOT NULL DEFAULT 0,
  Envio_Archivo VARCHAR(255)
);
-- Paquetes de transacciones armados por la dependencia (Envio_Recep 0 armado, 1 subido, 4 reenvío, -1 error).
CREATE TABLE tbldp_paquetes (
  Nombre_Paquete VARCHAR(150) NOT NULL,
  Fecha DATE,
  Conexion VARCHAR(255),
  Envio_Recep INT NOT NULL DEFAULT 0,
  Sucursal VARCHAR(10)
);
-- Usuarios administradores que la AC (006) copia a cada dependencia.
CREATE TABLE tblDP_Usuarios (
  Id_Usuario VARCHAR(20) NOT NULL PRIMARY KEY,
  Nombre_Usuario VARCHAR(100),
  Passw_Usuario VARCHAR(50),
  Fecha_AltaUsuario DATETIME,
  Estatus_Usuario INT NOT NULL DEFAULT 1,
  Perfil_Usuario INT
);
