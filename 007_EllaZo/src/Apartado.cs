namespace EllaZo
{
    /// <summary>
    /// Datos que el punto de venta (el programa anfitrión) llena antes de abrir frmApartados: la conexión
    /// a la empresa, la caja, el cliente, el vendedor, el usuario, la carpeta del programa y el almacén.
    /// Son campos porque el código los pasa por ref.
    /// </summary>
    public static class Apartado
    {
        public static string sCadenaConexion = "";
        public static byte bytManejadorBD;
        public static int iNumCaja;
        public static string sCodCliente = "";
        public static string sCodUsuario = "";
        public static string sCodVendedor = "";
        public static string sFolioDocNota = "";
        public static string sRutaApp = "";
        public static int iCajaTurno;
        public static string sAlmacenMercancia = "";
        public static bool bFacEmp;
        public static bool bEsDependencia;
        public static bool bTarjetaEnLineaActiva;
        public static int iNumeroEmpresaActiva;
    }
}
