// Sustituto de la terminal de tarjetas en línea (un dispositivo que aquí no hay) en el auxiliar de caja:
// HayPagosEnLinea contesta siempre que no hay pagos en línea (la captura de pagos nunca da una referencia
// de la terminal), y GrabarReferenciasFoliosTC y GrabarMovimientoTarjetaEnLinea lanzan NotSupportedException.
using System;
using System.Data.Common;
using PS_Folios;

namespace PS_FuncionesVB
{
    // Biblioteca propia del fabricante (PS_FuncionesVB), escrita desde sus llamadas (007 clsOperaciones):
    // el auxiliar de caja, un renglón de tblAuxCaja por cada pago que entra a la caja. Abre su propia
    // conexión con la cadena de la conexión ADODB que recibe.
    public interface _clsAuxiliarDeCaja
    {
        bool HayPagosEnLinea(ref ADODB.Connection cnAdo, short iCaja, string sReferenciaTC);
        bool GrabarAuxiliarDeCaja(ref ADODB.Connection cnAdo, string sFolio, string sFecha, string sCliente, string sReferenciaNueva, string sReferencia, string sFolioReferencia,
            short iFormaPago, short iMoneda, decimal cTipoCambio, decimal cCambio, decimal cImporteExtranjero, decimal cImporteMonedaBase, string sConcepto, string sConceptoCEP,
            short iCaja, string sUsuario, string sAutoriza, string sHora, string sConceptoGeneral, string sFolioGeneral, decimal cImporteCargo, decimal cPorcentajeCargo,
            decimal cDiferenciaTC, short iOpMoneda, decimal cImporteME, short iTurno, string sOpcional1, ref string sReferenciaTarjeta, bool bOpcional1, bool bOpcional2,
            ref short iArticulosSinSistema, ref short iMontoSinSistema, string sNumeroTarjeta, string sAutorizacionTarjeta, string sNumeroLote, string sOpcionPago,
            string sImporteDeposito, string sOpcional2, string sNumP2, string sOpcional3, string sOpcional4);
        void GrabarReferenciasFoliosTC(ref ADODB.Connection cnAdo, short iCaja, string sReferenciaTC, string sFolio, short iRenglon, decimal cImporte, decimal cCargo, ref string sReferenciaDePago, ref short iMontoSinSistema);
        void GrabarMovimientoTarjetaEnLinea(ref ADODB.Connection cnAdo, string sRutaApp, short iCaja, string sReferenciaTC, byte bytManejador);
    }

    public class clsAuxiliarDeCajaClass : _clsAuxiliarDeCaja
    {
        /// <summary>Sin terminal en línea no hay pagos en línea pendientes de la caja.</summary>
        public bool HayPagosEnLinea(ref ADODB.Connection cnAdo, short iCaja, string sReferenciaTC)
        {
            return false;
        }

        /// <summary>
        /// Un renglón de tblAuxCaja: documento (REF_DOC), folio general OCAJ, forma de pago, moneda,
        /// importes (IMP_MBA en moneda base, IMP_EXT en extranjera), cambio, cargo, caja y turno.
        /// sFecha y sHora llegan como literales SQL (entre comillas o #) y se guardan sin ellas.
        /// </summary>
        public bool GrabarAuxiliarDeCaja(ref ADODB.Connection cnAdo, string sFolio, string sFecha, string sCliente, string sReferenciaNueva, string sReferencia, string sFolioReferencia,
            short iFormaPago, short iMoneda, decimal cTipoCambio, decimal cCambio, decimal cImporteExtranjero, decimal cImporteMonedaBase, string sConcepto, string sConceptoCEP,
            short iCaja, string sUsuario, string sAutoriza, string sHora, string sConceptoGeneral, string sFolioGeneral, decimal cImporteCargo, decimal cPorcentajeCargo,
            decimal cDiferenciaTC, short iOpMoneda, decimal cImporteME, short iTurno, string sOpcional1, ref string sReferenciaTarjeta, bool bOpcional1, bool bOpcional2,
            ref short iArticulosSinSistema, ref short iMontoSinSistema, string sNumeroTarjeta, string sAutorizacionTarjeta, string sNumeroLote, string sOpcionPago,
            string sImporteDeposito, string sOpcional2, string sNumP2, string sOpcional3, string sOpcional4)
        {
            using (DbConnection cn = Conexion.Abre(cnAdo.ConnectionString))
            {
                return Conexion.Ejecuta(cn, "INSERT INTO tblAuxCaja (REF_DOC, FEC_DOC, HORA_DOC, COD_CLI, FOL_GRL, CON_GRL, REF_PAG, FOL_REF, COD_FRP, MON_PAG, TIP_CAM, IMP_CAM, IMP_EXT, IMP_MBA, COD_CON, CON_CEP, COD_CAJ, TUR_CAJ, COD_USU, USU_AUT, IMP_CAR, POR_CAR, DIF_TC, OP_MONEDA, IMP_ME, ENVIADO) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 0)",
                    sFolio, sFecha.Trim('\'', '#'), sHora.Trim('\'', '#'), sCliente, sFolioGeneral, sConceptoGeneral, sReferencia, sFolioReferencia, iFormaPago, iMoneda, cTipoCambio, cCambio,
                    cImporteExtranjero, cImporteMonedaBase, sConcepto, sConceptoCEP, iCaja, iTurno, sUsuario, sAutoriza, cImporteCargo, cPorcentajeCargo, cDiferenciaTC, iOpMoneda, cImporteME) == 1;
            }
        }

        /// <summary>Solo se llama cuando HayPagosEnLinea es verdadero, lo que aquí no pasa.</summary>
        public void GrabarReferenciasFoliosTC(ref ADODB.Connection cnAdo, short iCaja, string sReferenciaTC, string sFolio, short iRenglon, decimal cImporte, decimal cCargo, ref string sReferenciaDePago, ref short iMontoSinSistema)
        {
            throw new NotSupportedException("No hay terminal de tarjetas en línea");
        }

        /// <summary>Solo se llama cuando HayPagosEnLinea es verdadero, lo que aquí no pasa.</summary>
        public void GrabarMovimientoTarjetaEnLinea(ref ADODB.Connection cnAdo, string sRutaApp, short iCaja, string sReferenciaTC, byte bytManejador)
        {
            throw new NotSupportedException("No hay terminal de tarjetas en línea");
        }
    }

    /// <summary>El código solo la crea (frmApartados.traspaso); no usa ningún miembro.</summary>
    public class clsAlmacenClass
    {
    }
}
