-- Base de la administración central (DSN=AC, tblEmpresas.CONX_AC): solo las tablas y columnas que 006 lee o escribe.
CREATE TABLE tblac_config (
  Cnx_BDCentral VARCHAR(255),
  Ruta_Paquetes VARCHAR(255),
  Cen_Parametros INT NOT NULL DEFAULT 0,
  Cen_Usuarios INT NOT NULL DEFAULT 0,
  Cen_Folios INT NOT NULL DEFAULT 0,
  Cen_Monedas INT NOT NULL DEFAULT 0,
  Cen_Impuestos INT NOT NULL DEFAULT 0,
  Cen_FormasPago INT NOT NULL DEFAULT 0,
  Cen_Vendedores INT NOT NULL DEFAULT 0,
  Cen_Almacenes INT NOT NULL DEFAULT 0,
  Act_Formatos INT NOT NULL DEFAULT 0,
  Act_Parametros INT NOT NULL DEFAULT 0,
  Act_Precios INT NOT NULL DEFAULT 0,
  Act_Catalogos INT NOT NULL DEFAULT 0,
  Act_Perfiles INT NOT NULL DEFAULT 0,
  DisparadorManual INT NOT NULL DEFAULT 0,
  Cnx_WebService VARCHAR(255),
  Cnx_BDDependencia VARCHAR(255)
);
CREATE TABLE tblac_dependencias (
  Id_Sucursal VARCHAR(10) NOT NULL PRIMARY KEY,
  Conexion VARCHAR(100),
  Conexion_DP VARCHAR(100),
  Estatus INT NOT NULL DEFAULT 0
);
CREATE TABLE tblac_usuarios (
  Id_Usuario VARCHAR(20) NOT NULL PRIMARY KEY,
  Perfil_Usuario INT,
  Nombre_Usuario VARCHAR(100),
  Passw_Usuario VARCHAR(50),
  FechaAlta_Usuario DATETIME,
  Estatus_Usuario INT NOT NULL DEFAULT 1
);
CREATE TABLE tblac_perfiles (
  Id_Perfil INT NOT NULL PRIMARY KEY,
  Descripcion_Perfil VARCHAR(100)
);
-- Paquetes que suben las dependencias (011): Envio_Recep 2 recibido por el servicio.
CREATE TABLE tblac_paquetes (
  Nombre_Paquete VARCHAR(150) NOT NULL,
  Fecha DATE,
  Conexion VARCHAR(255),
  Envio_Recep INT NOT NULL DEFAULT 0,
  Sucursal VARCHAR(10),
  Fecha_Crea DATE,
  Carga INT NOT NULL DEFAULT 0,
  Tam_Bytes INT NOT NULL DEFAULT 0,
  Fecha_Procesa DATE
);
CREATE TABLE tblac_menus (
  Id_Usuario VARCHAR(20),
  Orden_Menu INT,
  Id_Opcion VARCHAR(50),
  Id_Perfil INT
);
CREATE TABLE tblAC_PlantillaMenus (
  Id_Perfil INT,
  Orden_Menu INT,
  Id_Opcion VARCHAR(50),
  Nombre_Opcion VARCHAR(100),
  EsRama_De INT
);
-- El perfil 0 (administrador, el que AC_Guardar copia a las dependencias) y un usuario administrador con todas las opciones de la pantalla principal (sin ellos no se entra).
INSERT INTO tblac_perfiles (Id_Perfil, Descripcion_Perfil) VALUES (0, 'ADMINISTRADOR');
INSERT INTO tblac_usuarios (Id_Usuario, Perfil_Usuario, Nombre_Usuario, Passw_Usuario, FechaAlta_Usuario, Estatus_Usuario) VALUES ('ADMIN', 0, 'ADMINISTRADOR', 'admin', '2026-01-01', 1);
INSERT INTO tblac_menus (Id_Usuario, Orden_Menu, Id_Opcion, Id_Perfil) VALUES ('ADMIN', 1, 'btnAccederADependencia', 0), ('ADMIN', 2, 'btnConsultarDependencia', 0),
  ('ADMIN', 3, 'btnMonitorDeCajas', 0), ('ADMIN', 4, 'btnActualizarDependencia', 0), ('ADMIN', 5, 'btnRecibirTransacciones', 0),
  ('ADMIN', 6, 'btnConfigurar', 0), ('ADMIN', 7, 'btnAyuda', 0), ('ADMIN', 8, 'btnSalir', 0);
-- La plantilla del perfil administrador (0): las mismas opciones, con las que FrmAC028 da sus menús a un administrador nuevo o editado.
INSERT INTO tblAC_PlantillaMenus (Id_Perfil, Orden_Menu, Id_Opcion, Nombre_Opcion, EsRama_De) VALUES (0, 1, 'btnAccederADependencia', 'Acceder a dependencia', 0),
  (0, 2, 'btnConsultarDependencia', 'Consultar dependencia', 0), (0, 3, 'btnMonitorDeCajas', 'Monitor de cajas', 0),
  (0, 4, 'btnActualizarDependencia', 'Actualizar dependencia', 0), (0, 5, 'btnRecibirTransacciones', 'Recibir transacciones', 0),
  (0, 6, 'btnConfigurar', 'Configurar', 0), (0, 7, 'btnAyuda', 'Ayuda', 0), (0, 8, 'btnSalir', 'Salir', 0);
