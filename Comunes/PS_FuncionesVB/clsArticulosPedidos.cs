using System;
using System.Data;
using System.Data.Common;
using PS_Folios;
using PS_ValidarArticulo;

namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas: lo que usa 014
    // (ManagerPedidos) de clsArticulos.
    public interface _clsArticulos
    {
        bool ValidarArticulo(string sCadenaConexion, string sCodigoArticulo, PSValidacionDeArticulo eValidacion, bool bMostrarMensaje, bool bOpcional);
        string SegmentableDelArticulo(string sCadenaConexion, string sCodigoArticulo, bool bMostrarMensaje);
    }

    public partial class clsArticulosClass : _clsArticulos
    {
        /// <summary>
        /// Verdadero cuando el artículo cae en la validación pedida: en un traspaso
        /// (telEnTraspaso_AdicionDetalle), cuando es segmento de un artículo segmentable y debe
        /// moverse con el código de éste.
        /// </summary>
        public bool ValidarArticulo(string sCadenaConexion, string sCodigoArticulo, PSValidacionDeArticulo eValidacion, bool bMostrarMensaje, bool bOpcional)
        {
            if (eValidacion != PSValidacionDeArticulo.telEnTraspaso_AdicionDetalle)
                return false;
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
                return Convert.ToInt32(Conexion.Valor(cn, "SELECT COUNT(*) FROM tblSegmentables WHERE COD_SEG = ?", sCodigoArticulo)) > 0;
        }

        /// <summary>
        /// El artículo segmentable del que el código es un segmento (tblSegmentables); si no es
        /// segmento, el mismo código.
        /// </summary>
        public string SegmentableDelArticulo(string sCadenaConexion, string sCodigoArticulo, bool bMostrarMensaje)
        {
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                object oSegmentable = Conexion.Valor(cn, "SELECT COD_ART FROM tblSegmentables WHERE COD_SEG = ?", sCodigoArticulo);
                return oSegmentable == null || oSegmentable == DBNull.Value ? sCodigoArticulo : oSegmentable.ToString();
            }
        }
    }
}
