namespace BrameLor.Servicio {
    using System;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Servicio.IService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaFabricantes", ReplyAction="http://tempuri.org/IService/DespliegaFabricantesResponse")]
        string DespliegaFabricantes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaTiposCertificados", ReplyAction="http://tempuri.org/IService/DespliegaTiposCertificadosResponse")]
        string DespliegaTiposCertificados();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaProductos", ReplyAction="http://tempuri.org/IService/DespliegaProductosResponse")]
        string DespliegaProductos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaSolicitudes", ReplyAction="http://tempuri.org/IService/DespliegaSolicitudesResponse")]
        string DespliegaSolicitudes(string Certificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaCertificados", ReplyAction="http://tempuri.org/IService/DespliegaCertificadosResponse")]
        string DespliegaCertificados(string Opcion, string IDFabricante, string IDTipo, string IDProducto, string Fisico, string IDPerfil, string IDUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaCertificadosPorUsuario", ReplyAction="http://tempuri.org/IService/DespliegaCertificadosPorUsuarioResponse")]
        string DespliegaCertificadosPorUsuario(string IDMayorista);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaDatosSolicitud", ReplyAction="http://tempuri.org/IService/DespliegaDatosSolicitudResponse")]
        string DespliegaDatosSolicitud(string IDSolicitud);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/RecibirLoteCertificadosPorUsuario", ReplyAction="http://tempuri.org/IService/RecibirLoteCertificadosPorUsuarioResponse")]
        string RecibirLoteCertificadosPorUsuario(string UsuarioRec, string IDPerfil, string IDLote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ValidarCertificadoLote", ReplyAction="http://tempuri.org/IService/ValidarCertificadoLoteResponse")]
        bool ValidarCertificadoLote(string Usuario, string UsuarioRec, string IDPerfil, string IDLote, string Certificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ValidarSalidaCertificado", ReplyAction="http://tempuri.org/IService/ValidarSalidaCertificadoResponse")]
        string ValidarSalidaCertificado(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaDatosCertificadoSalida", ReplyAction="http://tempuri.org/IService/DespliegaDatosCertificadoSalidaResponse")]
        string DespliegaDatosCertificadoSalida(string Certificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GeneraCertificados", ReplyAction="http://tempuri.org/IService/GeneraCertificadosResponse")]
        string GeneraCertificados(int iNumCertificados, string IDFabricante, string IDUsuario, string IDTipo, string IDProducto, string Estatus, string Version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/AsignarCertificados", ReplyAction="http://tempuri.org/IService/AsignarCertificadosResponse")]
        string AsignarCertificados(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CancelarCertificado", ReplyAction="http://tempuri.org/IService/CancelarCertificadoResponse")]
        string CancelarCertificado(string Usuario, string UsuarioMayorista, string Certificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/Ventas", ReplyAction="http://tempuri.org/IService/VentasResponse")]
        string Ventas(string json, int Cantidad);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CantidadCertificados", ReplyAction="http://tempuri.org/IService/CantidadCertificadosResponse")]
        string CantidadCertificados(string Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/CancelarVenta", ReplyAction="http://tempuri.org/IService/CancelarVentaResponse")]
        string CancelarVenta(string Usuario, string Certificado, string Folio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaCertificadosTrazabilidadPorUsuario", ReplyAction="http://tempuri.org/IService/DespliegaCertificadosTrazabilidadPorUsuarioResponse")]
        string DespliegaCertificadosTrazabilidadPorUsuario(string Certificado, string IDMayorista);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/DespliegaLicenciasReactivaciones", ReplyAction="http://tempuri.org/IService/DespliegaLicenciasReactivacionesResponse")]
        string DespliegaLicenciasReactivaciones(string Certificado, string IDUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/FoliosCertificados", ReplyAction="http://tempuri.org/IService/FoliosCertificadosResponse")]
        string FoliosCertificados(string Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ValidarReferencia", ReplyAction="http://tempuri.org/IService/ValidarReferenciaResponse")]
        string ValidarReferencia(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ValidaLicencia", ReplyAction="http://tempuri.org/IService/ValidaLicenciaResponse")]
        string ValidaLicencia(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ActualizarIDEmpresa", ReplyAction="http://tempuri.org/IService/ActualizarIDEmpresaResponse")]
        string ActualizarIDEmpresa(string Usuario, string Certificado, string IDSolicitud, string IDEmpresa, string Version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/ReactivarCertificadoLicencia", ReplyAction="http://tempuri.org/IService/ReactivarCertificadoLicenciaResponse")]
        string ReactivarCertificadoLicencia(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/BuscarCertificados", ReplyAction="http://tempuri.org/IService/BuscarCertificadosResponse")]
        string BuscarCertificados(string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/SendAjax", ReplyAction="http://tempuri.org/IService/SendAjaxResponse")]
        string SendAjax(string json);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceClient : System.ServiceModel.ClientBase<IService>, IService {
        
        public ServiceClient() {
        }
        
        public ServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string DespliegaFabricantes() {
            return base.Channel.DespliegaFabricantes();
        }
        
        public string DespliegaTiposCertificados() {
            return base.Channel.DespliegaTiposCertificados();
        }
        
        public string DespliegaProductos() {
            return base.Channel.DespliegaProductos();
        }
        
        public string DespliegaSolicitudes(string Certificado) {
            return base.Channel.DespliegaSolicitudes(Certificado);
        }
        
        public string DespliegaCertificados(string Opcion, string IDFabricante, string IDTipo, string IDProducto, string Fisico, string IDPerfil, string IDUsuario) {
            return base.Channel.DespliegaCertificados(Opcion, IDFabricante, IDTipo, IDProducto, Fisico, IDPerfil, IDUsuario);
        }
        
        public string DespliegaCertificadosPorUsuario(string IDMayorista) {
            return base.Channel.DespliegaCertificadosPorUsuario(IDMayorista);
        }
        
        public string DespliegaDatosSolicitud(string IDSolicitud) {
            return base.Channel.DespliegaDatosSolicitud(IDSolicitud);
        }
        
        public string RecibirLoteCertificadosPorUsuario(string UsuarioRec, string IDPerfil, string IDLote) {
            return base.Channel.RecibirLoteCertificadosPorUsuario(UsuarioRec, IDPerfil, IDLote);
        }
        
        public bool ValidarCertificadoLote(string Usuario, string UsuarioRec, string IDPerfil, string IDLote, string Certificado) {
            return base.Channel.ValidarCertificadoLote(Usuario, UsuarioRec, IDPerfil, IDLote, Certificado);
        }
        
        public string ValidarSalidaCertificado(string json) {
            return base.Channel.ValidarSalidaCertificado(json);
        }
        
        public string DespliegaDatosCertificadoSalida(string Certificado) {
            return base.Channel.DespliegaDatosCertificadoSalida(Certificado);
        }
        
        public string GeneraCertificados(int iNumCertificados, string IDFabricante, string IDUsuario, string IDTipo, string IDProducto, string Estatus, string Version) {
            return base.Channel.GeneraCertificados(iNumCertificados, IDFabricante, IDUsuario, IDTipo, IDProducto, Estatus, Version);
        }
        
        public string AsignarCertificados(string json) {
            return base.Channel.AsignarCertificados(json);
        }
        
        public string CancelarCertificado(string Usuario, string UsuarioMayorista, string Certificado) {
            return base.Channel.CancelarCertificado(Usuario, UsuarioMayorista, Certificado);
        }
        
        public string Ventas(string json, int Cantidad) {
            return base.Channel.Ventas(json, Cantidad);
        }
        
        public string CantidadCertificados(string Usuario) {
            return base.Channel.CantidadCertificados(Usuario);
        }
        
        public string CancelarVenta(string Usuario, string Certificado, string Folio) {
            return base.Channel.CancelarVenta(Usuario, Certificado, Folio);
        }
        
        public string DespliegaCertificadosTrazabilidadPorUsuario(string Certificado, string IDMayorista) {
            return base.Channel.DespliegaCertificadosTrazabilidadPorUsuario(Certificado, IDMayorista);
        }
        
        public string DespliegaLicenciasReactivaciones(string Certificado, string IDUsuario) {
            return base.Channel.DespliegaLicenciasReactivaciones(Certificado, IDUsuario);
        }
        
        public string FoliosCertificados(string Usuario) {
            return base.Channel.FoliosCertificados(Usuario);
        }
        
        public string ValidarReferencia(string json) {
            return base.Channel.ValidarReferencia(json);
        }
        
        public string ValidaLicencia(string json) {
            return base.Channel.ValidaLicencia(json);
        }
        
        public string ActualizarIDEmpresa(string Usuario, string Certificado, string IDSolicitud, string IDEmpresa, string Version) {
            return base.Channel.ActualizarIDEmpresa(Usuario, Certificado, IDSolicitud, IDEmpresa, Version);
        }
        
        public string ReactivarCertificadoLicencia(string json) {
            return base.Channel.ReactivarCertificadoLicencia(json);
        }
        
        public string BuscarCertificados(string json) {
            return base.Channel.BuscarCertificados(json);
        }
        
        public string SendAjax(string json) {
            return base.Channel.SendAjax(json);
        }
    }
}
