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
        /// <summary>La validación de PS_ValidarArticulo.clsArticulos (la del traspaso: es segmento).</summary>
        public bool ValidarArticulo(string sCadenaConexion, string sCodigoArticulo, PSValidacionDeArticulo eValidacion, bool bMostrarMensaje, bool bOpcional)
        {
            return new PS_ValidarArticulo.clsArticulos().ValidarArticulo(sCadenaConexion, sCodigoArticulo, eValidacion, bMostrarMensaje, bOpcional);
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
