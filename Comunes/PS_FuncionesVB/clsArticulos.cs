using System;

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
        /// (COD1_ART) cuando llega uno de sus códigos de barras (tblUndCosPreArt.COD_BARRAS).
        /// </summary>
        public void ArticuloConCaducidadActiva(string cadenaConexion, ref string codigoArticulo)
        {
            using (System.Data.Common.DbConnection cn = PS_Folios.Conexion.Abre(cadenaConexion))
            {
                if (Convert.ToInt32(PS_Folios.Conexion.Valor(cn, "SELECT COUNT(*) FROM tblCatArticulos WHERE COD1_ART = ?", codigoArticulo)) > 0)
                    return;
                object principal = PS_Folios.Conexion.Valor(cn, "SELECT COD1_ART FROM tblUndCosPreArt WHERE COD_BARRAS = ?", codigoArticulo);
                if (principal != null && principal != DBNull.Value)
                    codigoArticulo = principal.ToString();
            }
        }
    }
}
