using System;

namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas: solo los miembros
    // que se usan. El cuerpo llega con el trabajo que la usa (006: FrmAC036 procesar traspasos).
    public interface clsCostos
    {
        void GrabarCapaDeCostos(ref string cadenaConexion, string referencia, string fecha, string tipoMovimiento, string codigoArticulo,
            decimal cantidad, string unidad, decimal equivalencia, decimal costo, short moneda, decimal tipoCambio, string almacen,
            int renglon, decimal importeTotal, string lote, string caducidad, string serie);
        void SalidaPromedioNET(string almacen, string referencia, ref decimal costoPromedio, string codigoArticulo, string cadenaConexion);
        void CalCostoPromedioNET(string codigoArticulo, string cadenaConexion, string fecha);
    }

    public class clsCostosClass : clsCostos
    {
        public void GrabarCapaDeCostos(ref string cadenaConexion, string referencia, string fecha, string tipoMovimiento, string codigoArticulo,
            decimal cantidad, string unidad, decimal equivalencia, decimal costo, short moneda, decimal tipoCambio, string almacen,
            int renglon, decimal importeTotal, string lote, string caducidad, string serie)
        {
            throw new NotImplementedException("PS_FuncionesVB.clsCostos.GrabarCapaDeCostos");
        }

        public void SalidaPromedioNET(string almacen, string referencia, ref decimal costoPromedio, string codigoArticulo, string cadenaConexion)
        {
            throw new NotImplementedException("PS_FuncionesVB.clsCostos.SalidaPromedioNET");
        }

        public void CalCostoPromedioNET(string codigoArticulo, string cadenaConexion, string fecha)
        {
            throw new NotImplementedException("PS_FuncionesVB.clsCostos.CalCostoPromedioNET");
        }
    }
}
