using System.Data.Common;
using EvsaNor;

namespace EllaZo
{
    /// <summary>
    /// Los movimientos de almacén son los de EvsaNor.clsAlmacen. ActualizarExistencia recibe además si
    /// la cantidad entra (true, suma) o sale (false, resta) del almacén. EvsaNor abre y cierra la
    /// conexión ella misma: se le entrega cerrada y se devuelve abierta, como la tiene frmApartados.
    /// </summary>
    static class Almacenes
    {
        public enum EstatusMovimientoAlmacen
        {
            APLICADO = clsAlmacen.EstatusMovimientoAlmacen.APLICADO
        }

        public static bool GrabarGeneralAlmacen(DbConnection cnxMovimiento, string sCadenaDeConexion, bool bSegundaVuelta, string sReferenciaMov,
            string dFechaMov, string dHoraMov, string sCodAlmMov, string sCodAlmRef, string sCodConceptoMov, string sConceptoGralMov, int iCodMonedaMov,
            decimal cTipCambioMov, long iNumRenMov, decimal cCantidadTotal, decimal cCostoTotal, EstatusMovimientoAlmacen EstatusMovAlm, string sFolioGeneralMov,
            string sConceptoMov, string dFechaRegistro, string sReferenciaAdicional, string sFolioTransferencia, string sCodigoUsuario, string sSucursalReferencia,
            ref string sFolTraspaso, ref string sFolioPrincipal)
        {
            cnxMovimiento.Close();
            try
            {
                return clsAlmacen.GrabarGeneralAlmacen(cnxMovimiento, sCadenaDeConexion, bSegundaVuelta, sReferenciaMov, dFechaMov, dHoraMov, sCodAlmMov, sCodAlmRef,
                sCodConceptoMov, sConceptoGralMov, iCodMonedaMov, cTipCambioMov, iNumRenMov, cCantidadTotal, cCostoTotal, (clsAlmacen.EstatusMovimientoAlmacen)EstatusMovAlm,
                sFolioGeneralMov, sConceptoMov, dFechaRegistro, sReferenciaAdicional, sFolioTransferencia, sCodigoUsuario, sSucursalReferencia, ref sFolTraspaso, ref sFolioPrincipal);
            }
            finally
            {
                cnxMovimiento.Open();
            }
        }

        public static void ActualizarExistencia(DbConnection cnxMovimiento, decimal cCantidadEnUnidadBase, string sCod1Art, string sCodAlm, bool bEntrada)
        {
            cnxMovimiento.Close();
            if (bEntrada)
                clsAlmacen.ActualizarExistencia(cnxMovimiento, cCantidadEnUnidadBase, sCod1Art, sCodAlm);
            else
                clsAlmacen.ActualizarExistencia1(cnxMovimiento, cCantidadEnUnidadBase, sCod1Art, sCodAlm);
            cnxMovimiento.Open();
        }
    }
}
