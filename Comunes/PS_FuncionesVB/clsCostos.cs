using System;
using System.Data.Common;
using PS_Folios;

namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas: solo los miembros
    // que se usan (006: FrmAC036 procesar traspasos; 007: traspaso al almacén de apartados).
    public interface clsCostos
    {
        void GrabarCapaDeCostos(ref string cadenaConexion, string referencia, string fecha, string tipoMovimiento, string codigoArticulo,
            decimal cantidad, string unidad, decimal equivalencia, decimal costo, short moneda, decimal tipoCambio, string almacen,
            int renglon, decimal importeTotal, string lote, string caducidad, string serie);
        void SalidaPromedioNET(string almacen, string referencia, ref decimal costoPromedio, string codigoArticulo, string cadenaConexion);
        void CalCostoPromedioNET(string codigoArticulo, string cadenaConexion, string fecha);
    }

    /// <summary>
    /// Capas de costo en tblCostos: un renglón por artículo y movimiento, con la cantidad en unidad base
    /// (positiva si entra, negativa si el movimiento general es de salida, S...) y su costo unitario en
    /// unidad base. El costo promedio es el de las capas de entrada y se guarda en COS_PRO.
    /// </summary>
    public class clsCostosClass : clsCostos
    {
        public void GrabarCapaDeCostos(ref string cadenaConexion, string referencia, string fecha, string tipoMovimiento, string codigoArticulo,
            decimal cantidad, string unidad, decimal equivalencia, decimal costo, short moneda, decimal tipoCambio, string almacen,
            int renglon, decimal importeTotal, string lote, string caducidad, string serie)
        {
            decimal cCantidadBase = tipoMovimiento.StartsWith("S") ? -importeTotal : importeTotal;
            using (DbConnection cn = Conexion.Abre(cadenaConexion))
                Conexion.Ejecuta(cn, "INSERT INTO tblCostos (COD1_ART, REF_MOV, FEC_MOV, CON_GRL, COD_ALM, COD_UND, EQV_UND, CAN_COS, COS_UNI, COD_MON, TIP_CAM) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    codigoArticulo, referencia, fecha.Trim('\'', '#'), tipoMovimiento, almacen, unidad, equivalencia, cCantidadBase, equivalencia == 0 ? costo : costo / equivalencia, moneda, tipoCambio);
        }

        /// <summary>La salida se valúa al costo promedio del artículo (COS_PRO de su unidad base), que queda en su capa.</summary>
        public void SalidaPromedioNET(string almacen, string referencia, ref decimal costoPromedio, string codigoArticulo, string cadenaConexion)
        {
            using (DbConnection cn = Conexion.Abre(cadenaConexion))
            {
                object o = Conexion.Valor(cn, "SELECT COS_PRO FROM tblUndCosPreArt WHERE COD1_ART = ? AND EQV_UND = 1", codigoArticulo);
                costoPromedio = o == null || o == DBNull.Value ? 0 : Convert.ToDecimal(o);
                Conexion.Ejecuta(cn, "UPDATE tblCostos SET COS_UNI = ? WHERE REF_MOV = ? AND COD1_ART = ? AND COD_ALM = ? AND CAN_COS < 0", costoPromedio, referencia, codigoArticulo, almacen);
            }
        }

        /// <summary>Costo promedio de las capas de entrada hasta la fecha, a COS_PRO de cada unidad (por su equivalencia).</summary>
        public void CalCostoPromedioNET(string codigoArticulo, string cadenaConexion, string fecha)
        {
            using (DbConnection cn = Conexion.Abre(cadenaConexion))
            {
                object o = Conexion.Valor(cn, "SELECT SUM(CAN_COS * COS_UNI) / SUM(CAN_COS) FROM tblCostos WHERE COD1_ART = ? AND CAN_COS > 0 AND FEC_MOV <= ?", codigoArticulo, fecha.Trim('\'', '#'));
                if (o != null && o != DBNull.Value)
                    Conexion.Ejecuta(cn, "UPDATE tblUndCosPreArt SET COS_PRO = ? * EQV_UND WHERE COD1_ART = ?", Math.Round(Convert.ToDecimal(o), 4), codigoArticulo);
            }
        }
    }
}
