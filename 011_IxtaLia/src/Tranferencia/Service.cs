namespace IxtaLia.Tranferencia {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    // Proxy del servicio web de transferencia de paquetes (referencia web),
    // según sus llamadas: la dirección la pone quien lo usa (tbldp_config.Cnx_WebService o la
    // que se teclea en la configuración).
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol {

        [SoapDocumentMethod("http://tempuri.org/DarClick", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DarClick() {
            object[] results = this.Invoke("DarClick", new object[0]);
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/UploadFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string UploadFile([System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")] byte[] f, string fileName) {
            object[] results = this.Invoke("UploadFile", new object[] { f, fileName });
            return ((string)(results[0]));
        }
    }
}
