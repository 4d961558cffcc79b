/*
 * Defines the wire contract of the electronic-voucher service: a single InvokeProcess call takes
 * an OperationRequest and returns an OperationResponse. The request pairs a header (action,
 * credentials, timestamp, version) with an untyped payload, and the response wraps one
 * OperationResult subclass, so the payload's concrete type carries the meaning.
 */
namespace LansaNix.Framework.CFDi.Business.Entity.Contract.Services
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    using LansaNix.Framework.CFDi.Business.Entity.Contract;

    /// <summary>
    /// Operaciones que atiende el servicio.
    /// </summary>
    [DataContract]
    public enum Operacion
    {
        /// <summary>
        /// Each EnumMember has no Value, so it goes on the wire under its own name, and renaming a
        /// member changes what is sent.
        /// </summary>
        [EnumMember] ValidarCFDi,
        [EnumMember] Timbrar,
        [EnumMember] Cancelar,
        [EnumMember] ObtenerVersionImpresa,
        [EnumMember] ReenviarComprobanteElectronicos,
        [EnumMember] ConsultarEstatusComprobantePendientePorCancelar,
        [EnumMember] PeticionCancelacionCFDiPendiente,
        [EnumMember] ResponderPeticionPendienteCancelacionCFDi
    }

    /// <summary>
    /// Encabezado de cada operacion: accion, usuario y version del request.
    /// </summary>
    [DataContract]
    public class OperationHeader
    {
        [DataMember]
        public Operacion Action { get; set; }

        [DataMember]
        public DateTime DateOperation { get; set; }

        [DataMember]
        public string PasswordEncoded { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public int Version { get; set; }
    }

    /// <summary>
    /// These KnownType entries let the serializer rebuild RequestData as one of these classes, so
    /// any new request class must be listed here too.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CFDiRequest))]
    [KnownType(typeof(CFDiRequestV2))]
    [KnownType(typeof(CFDiRequestV3))]
    [KnownType(typeof(CFDiTimbradoRequest))]
    [KnownType(typeof(CFDiExtraRequest))]
    [KnownType(typeof(CFDiCancelacionRequest))]
    [KnownType(typeof(CFDiCancelacionNuevoEsquemaRequest))]
    public class OperationRequest
    {
        [DataMember]
        public OperationHeader DataOperation { get; set; }

        [DataMember]
        public object RequestData { get; set; }
    }

    [DataContract]
    public class OperationResponse
    {
        /// <summary>
        /// Holds one OperationResult subclass, resolved through the KnownType list on
        /// OperationResult.
        /// </summary>
        [DataMember]
        public OperationResult Result { get; set; }
    }

    /// <summary>
    /// Contrato del servicio de comprobantes electronicos.
    /// </summary>
    [ServiceContract]
    public interface IServiciosElectronic
    {
        [OperationContract]
        OperationResponse InvokeProcess(OperationRequest request);
    }
}
