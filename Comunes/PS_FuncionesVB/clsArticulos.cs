using System;

namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas: solo los miembros
    // que se usan. El cuerpo llega con el trabajo que la usa (006: FrmAC036 procesar traspasos).
    public interface clsArticulos
    {
        void ArticuloConCaducidadActiva(string cadenaConexion, ref string codigoArticulo);
    }

    public partial class clsArticulosClass : clsArticulos
    {
        public void ArticuloConCaducidadActiva(string cadenaConexion, ref string codigoArticulo)
        {
            throw new NotImplementedException("PS_FuncionesVB.clsArticulos.ArticuloConCaducidadActiva");
        }
    }
}
