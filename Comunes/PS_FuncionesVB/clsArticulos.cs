namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas: solo los miembros
    // que se usan (006: FrmAC036 procesar traspasos; 007: traspaso al almacén de apartados).
    public interface clsArticulos
    {
        void ArticuloConCaducidadActiva(string cadenaConexion, ref string codigoArticulo);
    }

    public partial class clsArticulosClass : clsArticulos
    {
        /// <summary>
        /// Deja en codigoArticulo el código con que se mueve el artículo en el almacén: el principal
        /// (COD1_ART) cuando llega uno de sus códigos de barras; el mismo si no hay ninguno.
        /// </summary>
        public void ArticuloConCaducidadActiva(string cadenaConexion, ref string codigoArticulo)
        {
            string principal = new PS_ValidarArticulo.clsArticulos().CodigoPrincipalDelArticulo(cadenaConexion, codigoArticulo, false, false);
            if (principal != "")
                codigoArticulo = principal;
        }
    }
}
