namespace PS_ValidarArticulo
{
    // Biblioteca propia del fabricante (PS_ValidarArticulo), escrita desde sus llamadas (007, 014): la
    // validación que se pide para un artículo.
    public enum PSValidacionDeArticulo
    {
        PSEsDeVenta = 1,
        telEnTraspaso_AdicionDetalle = 2
    }
}
