namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// Tipos de documento para la version impresa.
    /// </summary>
    [ComVisible(true)]
    public enum TipoDeDocumentos
    {
        Factura
    }

    /// <summary>
    /// Prefactura version 1.0.0.0 (CFDi 3.2): el comprobante en XML.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiRequest
    {
        [DataMember]
        public string Comprobante { get; set; }
    }

    /// <summary>
    /// Prefactura version 2.0.0.0 (CFDi 3.3).
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiRequestV2
    {
        [DataMember]
        public string Comprobante { get; set; }
    }

    /// <summary>
    /// Prefactura CFDi 3.3 y 4.0.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiRequestV3
    {
        [DataMember]
        public string Comprobante { get; set; }
    }

    /// <summary>
    /// Comprobante sellado que se manda a timbrar.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiTimbradoRequest
    {
        [DataMember]
        public string Comprobante { get; set; }
    }

    /// <summary>
    /// Operaciones sobre un comprobante timbrado (cancelar, version impresa, reenvio).
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiExtraRequest
    {
        [DataMember]
        public Guid ComprobanteID { get; set; }

        [DataMember]
        public string FolioComprobante { get; set; }

        [DataMember]
        public string RFCEmisor { get; set; }

        [DataMember]
        public string Data { get; set; }
    }

    /// <summary>
    /// Cancelacion con el PFX del emisor.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiCancelacionRequest
    {
        [DataMember]
        public string PasswordPFX { get; set; }

        [DataMember]
        public byte[] PFX { get; set; }

        [DataMember]
        public string RFC { get; set; }

        [DataMember]
        public List<Guid> UUIDs { get; set; }
    }

    /// <summary>
    /// Esquema de cancelacion con aceptacion del receptor.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public class CFDiCancelacionNuevoEsquemaRequest
    {
        [DataMember]
        public string RFC { get; set; }

        [DataMember]
        public List<Guid> UUIDs { get; set; }

        [DataMember]
        public List<string> UUIDRespuestas { get; set; }

        [DataMember]
        public byte[] CERT { get; set; }

        [DataMember]
        public byte[] PFX { get; set; }

        [DataMember]
        public string PasswordPFX { get; set; }
    }
}
