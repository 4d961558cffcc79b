using static Pruebas.Comun.BaseDatos;

namespace PSRecodificar.Tests
{
    /// <summary>Filas propias de las pruebas (claves T015, empresas 915 y 916).</summary>
    static class Datos
    {
        /// <summary>
        /// Usuarios T015U (clave t015, menú 143) y T015S (sin menú 143); artículos T015A (con precio, oferta, venta y
        /// receta del consultorio) y T015B; T015TA es tiempo aire; T015X es código extra. Empresa 915 con consultorio
        /// y 916 con cadena de SQL Server (contraseña encriptada).
        /// </summary>
        public static void Preparar()
        {
            Ejecuta("Empresa",
                "DELETE FROM tblUsuarios WHERE COD_USU IN ('T015U', 'T015S')",
                "DELETE FROM tblMenusPV WHERE COD_USUARIO IN ('T015U', 'T015S')",
                "DELETE FROM tblCatArticulos WHERE COD1_ART LIKE 'T015%'",
                "DELETE FROM tblPrecios WHERE COD1_ART LIKE 'T015%'",
                "DELETE FROM tblRenVentas WHERE COD1_ART LIKE 'T015%'",
                "DELETE FROM tblOfertas WHERE ART_INI LIKE 'T015%'",
                "DELETE FROM tblMontosTA WHERE CLAVE_TA LIKE 'T015%'",
                "DELETE FROM tblCodArticuloExtra WHERE COD_ART LIKE 'T015%'",
                "DELETE FROM tblCajas WHERE COD_CAJ = 915",
                "INSERT INTO tblUsuarios (COD_USU, PASS1_USU, TIP_USU) VALUES ('T015U', 't015', 1), ('T015S', 't015', 1)",
                "INSERT INTO tblMenusPV (COD_USUARIO, NOMBRE_OPCION, ORDEN_MENU) VALUES ('T015U', 'Recodificar artículos', 143), ('T015S', 'Otra opción', 144)",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART) VALUES ('T015A', 'ARTICULO T15 A'), ('T015B', 'ARTICULO T15 B'), ('T015TA', 'RECARGA T15')",
                "INSERT INTO tblPrecios (COD1_ART, COD_LISTA, PRE_IVA) VALUES ('T015A', 1, 10)",
                "INSERT INTO tblRenVentas (COD1_ART) VALUES ('T015A')",
                "INSERT INTO tblOfertas (ART_INI, ART_FIN) VALUES ('T015A', 'T015A')",
                "INSERT INTO tblMontosTA (CLAVE_TA) VALUES ('T015TA')",
                "INSERT INTO tblCodArticuloExtra (COD_ART, CODART_EXTRA) VALUES ('T015X', 'T015B')",
                "INSERT INTO tblCajas (COD_CAJ, USO_CAJ) VALUES (915, 0)");
            Ejecuta("Consultorio",
                "DELETE FROM tblHistorialRecetas WHERE Cod_Art LIKE 'T015%'",
                "INSERT INTO tblHistorialRecetas (Cod_Art) VALUES ('T015A')");
            string sPassword = new PSRegistros.clsRegistros().Encriptar("secreto");
            Ejecuta("Delfin",
                "DELETE FROM tblEmpresas WHERE NUM_EMP IN (915, 916)",
                "INSERT INTO tblEmpresas (NUM_EMP, NOM_EMP, CONEXION, MOTORDEDATOS, CONX_CONSULTORIO) VALUES (915, 'EMPRESA T15', 'DSN=Empresa', 4, 'DSN=Consultorio')",
                "INSERT INTO tblEmpresas (NUM_EMP, NOM_EMP, CONEXION, MOTORDEDATOS, CONX_CONSULTORIO) VALUES (916, 'EMPRESA T15 SQL', 'Provider=SQLOLEDB.1; Password=" + sPassword + "; Persist Security Info=True; User ID=sa; Initial Catalog=PV; Data Source=servidor', 3, '')");
        }

        /// <summary>Quita las empresas de prueba para que los inicios de sesión de otras partes no las vean.</summary>
        public static void Limpiar()
        {
            Ejecuta("Delfin", "DELETE FROM tblEmpresas WHERE NUM_EMP IN (915, 916)");
        }
    }
}
