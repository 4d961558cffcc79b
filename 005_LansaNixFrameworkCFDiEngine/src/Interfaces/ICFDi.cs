/*
 * Exposes the invoicing engine to COM clients as a dispatch interface whose calls each take a user
 * and an encoded password. Pre-invoices come in three request versions, older ones marked
 * obsolete; other calls generate, seal, cancel, render and resend invoices identified by issuer
 * RFC, comprobante id and folio, reporting outcome through a bool, out parameters or returned
 * bytes.
 */
namespace LansaNix.Framework.CFDi.Engine.Interfaces
{
    using System;
    using System.Runtime.InteropServices;

    using LansaNix.Framework.CFDi.Business.Entity.Contract;
    using LansaNix.Framework.CFDi.Engine;

    [ComVisible(true)]
    [Guid("7850a47b-90f2-4f7e-ab71-2262e54decff")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICFDi
    {
        /// <summary>
        /// Passing true makes any compiled call to this member an error, while V2's false only
        /// warns.
        /// </summary>
        [Obsolete("Favor de utilizar Version 3.0", true)]
        bool GenerarPrefactura(CFDiRequest request, string user, string passwordEncoded, out OperationResult response);

        [Obsolete("Favor de utilizar Version 3.0", false)]
        bool GenerarPrefacturaV2(CFDiRequestV2 request, string user, string passwordEncoded, out OperationResult response);

        bool GenerarPrefacturaV3(CFDiRequestV3 request, string user, string passwordEncoded, out OperationResult response);

        bool GenerarFactura(CFDiTimbradoRequest request, string user, string passwordEncoded, out OperationResult resultado);

        string GenerarSello(string cadenaOriginal, string certificateB64, string privateKeyB64, string passwordPrivateKeyB64);

        bool CancelarFactura(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, out string error);

        byte[] GenerarVersionImpresa(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, out string error);

        bool ReenviarFactura(string user, string passwordEncoded, string rfcEmisor, string comprobanteId, string folioFactura, string email);
    }
}
