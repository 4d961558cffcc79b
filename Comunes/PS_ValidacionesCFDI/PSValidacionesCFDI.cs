namespace PS_ValidacionesCFDI
{
    // Biblioteca propia del fabricante (PS_ValidacionesCFDI), escrita desde sus llamadas (006): los
    // catálogos del SAT como arreglo de 2 renglones, 0 = claves y 1 = descripciones. Solo el catálogo
    // de tipo de factor (c_TipoFactor), que es el que se pide; la clave es la que se guarda en
    // tblImpuestos.EN_IMPORTE (1 = el impuesto es un importe, es decir Cuota).
    public class PSValidacionesCFDI
    {
        public enum Listas
        {
            cFactor,
            FACTOR_IMPUESTO = cFactor
        }

        public void RegresaTablasCFDI(ref string[,] datos, Listas lista)
        {
            switch (lista)
            {
                case Listas.cFactor:
                    datos = new string[,] { { "0", "1", "2" }, { "Tasa", "Cuota", "Exento" } };
                    break;
            }
        }
    }
}
