using System;
using System.Data;
using System.Data.Common;
using PS_Folios;

namespace PS_PoliticasPrecios
{
    /// <summary>
    /// Política de precios (antes el COM PS_PoliticasPrecios), escrita desde sus llamadas (007, 008).
    /// Deja el resultado en PrecioSinImpuesto, PrecioConImpuesto, ImpuestoEnImporte y CostoArticulo.
    /// Los impuestos se quitan y ponen como en EvsaNor.clsDevuelvePrecios: el importe fijo (exento) va
    /// dentro del precio sin impuesto; con el impuesto 1 gravable (GRAVA_IMP) el 2 se aplica encima del 1.
    /// </summary>
    public class clsPrecios
    {
        public decimal PrecioSinImpuesto { get; private set; }
        public decimal PrecioConImpuesto { get; private set; }
        public decimal ImpuestoEnImporte { get; private set; }
        public decimal CostoArticulo { get; private set; }

        /// <summary>
        /// Aplica la política a un precio ya calculado: lo deja con los 4 decimales que guarda la base.
        /// Los dos últimos parámetros llegan en -1 (008) o se omiten (007); el código no dice más de
        /// ellos, así que con -1 no cambian nada.
        /// </summary>
        public void RecalcularPrecioPorParametros(string sCadenaConexion, string sCodigoArticulo, decimal cPrecioSinImpuesto,
            decimal cPrecioConImpuesto, decimal cImpuestoEnImporte, int iParametro1 = -1, int iParametro2 = -1)
        {
            PrecioSinImpuesto = Math.Round(cPrecioSinImpuesto, 4);
            PrecioConImpuesto = Math.Round(cPrecioConImpuesto, 4);
            ImpuestoEnImporte = Math.Round(cImpuestoEnImporte, 4);
        }

        /// <summary>
        /// El usuario cambia el precio de una partida: cNuevoPrecio es el nuevo precio con impuesto;
        /// deja los precios sin y con impuesto del artículo y su costo (COS_PRO de la unidad).
        /// Devuelve false si el artículo o la unidad no existen.
        /// </summary>
        public bool PrecioModificadoConImpuesto(ref string sCadenaConexion, ref string sUsuario, ref string sCodigo, ref string sUnidad,
            ref decimal cPrecio, ref decimal cExento, ref decimal cNuevoPrecio, ref bool bStockConstanteAut, ref bool bValidarCosto)
        {
            return PrecioDesdeConImpuesto(sCadenaConexion, sCodigo, sUnidad, cExento, cNuevoPrecio);
        }

        /// <summary>
        /// Descuento de cPorcentaje % sobre cPrecio (sin impuesto): deja los precios sin y con impuesto
        /// ya descontados y el costo, como PrecioModificadoConImpuesto (007 pasa el porcentaje).
        /// </summary>
        public bool PrecioDescuentoConImpuesto(ref string sCadenaConexion, ref string sCodigo, ref string sUnidad,
            ref decimal cPrecio, ref decimal cExento, ref decimal cPorcentaje, ref bool bValidarCosto)
        {
            if (!PrecioDesdeConImpuesto(sCadenaConexion, sCodigo, sUnidad, cExento, 0))
                return false;
            decimal cSinImpuesto = cPrecio * (1 - cPorcentaje / 100);
            return PrecioDesdeConImpuesto(sCadenaConexion, sCodigo, sUnidad, cExento, (cSinImpuesto - cExento) * factor + cExento);
        }

        // Factor de impuestos del último artículo leído (precio con impuesto = sin impuesto × factor).
        decimal factor = 1;

        bool PrecioDesdeConImpuesto(string sCadenaConexion, string sCodigo, string sUnidad, decimal cExento, decimal cConImpuesto)
        {
            using (DbConnection cn = Conexion.Abre(sCadenaConexion))
            {
                DataTable art = Conexion.Tabla(cn, "SELECT COD_IMP, IMP2_ART FROM tblCatArticulos WHERE COD1_ART = ?", sCodigo);
                DataTable und = Conexion.Tabla(cn, "SELECT COS_PRO FROM tblUndCosPreArt WHERE COD1_ART = ? AND COD_UND = ?", sCodigo, sUnidad);
                if (art.Rows.Count == 0 || und.Rows.Count == 0) return false;
                decimal i1 = 0, i2 = 0;
                bool gravable = false;
                DataTable imp = Conexion.Tabla(cn, "SELECT POR_IMP, GRAVA_IMP FROM tblImpuestos WHERE COD_IMP = ?", Convert.ToInt32(art.Rows[0]["COD_IMP"]));
                if (imp.Rows.Count > 0) { i1 = Convert.ToDecimal(imp.Rows[0]["POR_IMP"]); gravable = Convert.ToInt32(imp.Rows[0]["GRAVA_IMP"]) != 0; }
                imp = Conexion.Tabla(cn, "SELECT POR_IMP FROM tblImpuestos WHERE COD_IMP = ?", Convert.ToInt32(art.Rows[0]["IMP2_ART"]));
                if (imp.Rows.Count > 0) i2 = Convert.ToDecimal(imp.Rows[0]["POR_IMP"]);
                factor = (!gravable || i2 == 0) ? 1 + (i1 + i2) / 100 : (1 + i1 / 100) * (1 + i2 / 100);
                PrecioConImpuesto = Math.Round(cConImpuesto, 4);
                PrecioSinImpuesto = Math.Round((cConImpuesto - cExento) / factor + cExento, 4);
                ImpuestoEnImporte = cExento;
                CostoArticulo = und.Rows[0]["COS_PRO"] == DBNull.Value ? 0 : Convert.ToDecimal(und.Rows[0]["COS_PRO"]);
                return true;
            }
        }
    }

    public class clsPreciosClass : clsPrecios
    {
    }
}
