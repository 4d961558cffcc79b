using System;
using System.Data.Common;
using PS_Folios;

namespace PS_ValidarArticulo
{
    /// <summary>
    /// Biblioteca propia del fabricante (PS_ValidarArticulo), escrita desde sus llamadas (007
    /// DevuelvePrecios; 006, 007 y 014 por PS_FuncionesVB): el código principal de un artículo y la
    /// validación pedida.
    /// </summary>
    public class clsArticulos
    {
        /// <summary>
        /// El código principal (COD1_ART): el mismo si está en tblCatArticulos, si no el artículo cuyo
        /// código de barras (tblUndCosPreArt.COD_BARRAS) es ése; "" si no hay ninguno.
        /// </summary>
        public string CodigoPrincipalDelArticulo(string sCadenaConexion, string sCodigo, bool bMostrarMensaje, bool bOpcional)
        {
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                object o = Conexion.Valor(cn, "SELECT COD1_ART FROM tblCatArticulos WHERE COD1_ART = ?", sCodigo);
                if (o == null || o == DBNull.Value)
                    o = Conexion.Valor(cn, "SELECT COD1_ART FROM tblUndCosPreArt WHERE COD_BARRAS = ?", sCodigo);
                return o == null || o == DBNull.Value ? "" : o.ToString();
            }
        }

        /// <summary>
        /// Verdadero cuando el artículo cae en la validación pedida. PSEsDeVenta: el artículo es un
        /// servicio (ES_SERVICIO), al que no se aplican listas ni ofertas (ver DevuelvePrecios).
        /// telEnTraspaso_AdicionDetalle: es segmento de un artículo segmentable (tblSegmentables) y
        /// debe moverse con el código de éste (014, por PS_FuncionesVB).
        /// </summary>
        public bool ValidarArticulo(string sCadenaConexion, string sCodigo, PSValidacionDeArticulo eValidacion, bool bMostrarMensaje, bool bOpcional)
        {
            string sSentencia = eValidacion == PSValidacionDeArticulo.PSEsDeVenta
                ? "SELECT COUNT(*) FROM tblCatArticulos WHERE COD1_ART = ? AND ES_SERVICIO <> 0"
                : "SELECT COUNT(*) FROM tblSegmentables WHERE COD_SEG = ?";
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
                return Convert.ToInt32(Conexion.Valor(cn, sSentencia, sCodigo)) > 0;
        }
    }
}
