namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// Resultado de una operacion del servicio; el tipo real dice si fue error o exito.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    [KnownType(typeof(ErrorResponse))]
    [KnownType(typeof(CFDiResponse))]
    [KnownType(typeof(CFDiTimbradoResponse))]
    [KnownType(typeof(CFDiExtraResponse))]
    [KnownType(typeof(CFDiCancelacionResponse))]
    public abstract class OperationResult
    {
    }

    /// <summary>
    /// Error devuelto por el servicio (o CFDi-9999 cuando falla el cliente).
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class ErrorResponse : OperationResult
    {
        [DataMember]
        public string ErrorID { get; set; }

        [DataMember]
        public string Mensaje { get; set; }
    }

    /// <summary>
    /// Prefactura valida.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiResponse : OperationResult
    {
    }

    /// <summary>
    /// Comprobante timbrado: su UUID y el XML con el timbre.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiTimbradoResponse : OperationResult
    {
        [DataMember]
        public Guid ComprobanteID { get; set; }

        [DataMember]
        public string XMLTimbrado { get; set; }
    }

    /// <summary>
    /// Respuesta de cancelacion, version impresa y reenvio; Data trae el mensaje o el archivo en base64.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiExtraResponse : OperationResult
    {
        [DataMember]
        public string Data { get; set; }

        [DataMember]
        public bool EstatusOperacion { get; set; }
    }

    /// <summary>
    /// Estatus de cada UUID de una cancelacion, consulta o peticion pendiente.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiCancelacionResponse : OperationResult
    {
        [DataMember]
        public List<string> Estatus { get; set; }

        [DataMember]
        public List<Guid> UUIDs { get; set; }
    }
}
