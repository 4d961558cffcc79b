//------------------------------------------------------------------------------
// Proxy de la referencia web WServicios1: el servicio de pago de servicios JalbeViaPDS (SOAP,
// document/literal, espacio de nombres http://tempuri.org/). Escrito al estilo del que genera
// "Agregar referencia web"; la dirección sale del ajuste JalbeVia_WServicios1_JalbeViaPDS.
//------------------------------------------------------------------------------

namespace JalbeVia.WServicios1 {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IJalbeViaPDS", Namespace="http://tempuri.org/")]
    public partial class JalbeViaPDS : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public JalbeViaPDS() {
            this.Url = global::JalbeVia.Properties.Settings.Default.JalbeVia_WServicios1_JalbeViaPDS;
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IJalbeViaPDS/Empresas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Empresas([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usuario, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string clave) {
            object[] results = this.Invoke("Empresas", new object[] {
                        usuario,
                        clave});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IJalbeViaPDS/usuarioP", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void usuarioP([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usuario, out int usuarioPResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool usuarioPResultSpecified) {
            object[] results = this.Invoke("usuarioP", new object[] {
                        usuario});
            usuarioPResult = ((int)(results[0]));
            usuarioPResultSpecified = ((bool)(results[1]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IJalbeViaPDS/ComisionPS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ComisionPS([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usuario, int idCarrier, [System.Xml.Serialization.XmlIgnoreAttribute()] bool idCarrierSpecified) {
            object[] results = this.Invoke("ComisionPS", new object[] {
                        usuario,
                        idCarrier,
                        idCarrierSpecified});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IJalbeViaPDS/PSEReferencias", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataTable PSEReferencias(int idCarrier, [System.Xml.Serialization.XmlIgnoreAttribute()] bool idCarrierSpecified) {
            object[] results = this.Invoke("PSEReferencias", new object[] {
                        idCarrier,
                        idCarrierSpecified});
            return ((System.Data.DataTable)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IJalbeViaPDS/ProductoPS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductoPS([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usuario, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string clave, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idCarrier) {
            object[] results = this.Invoke("ProductoPS", new object[] {
                        usuario,
                        clave,
                        idCarrier});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IJalbeViaPDS/SolicitarPagoServicio", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SolicitarPagoServicio([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usuarioPS, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string clavePS, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usuario, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sku, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string importe, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fecha, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string referencia, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string folio, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fechaInicio) {
            object[] results = this.Invoke("SolicitarPagoServicio", new object[] {
                        usuarioPS,
                        clavePS,
                        usuario,
                        password,
                        sku,
                        importe,
                        fecha,
                        referencia,
                        folio,
                        fechaInicio});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IJalbeViaPDS/GuardaMovimiento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuardaMovimiento([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idCarrier, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string usuario, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string tipo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string folio, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string confirmacion, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string descripcion, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string dato1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string dato2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string dato3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string dato4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fecha, decimal total, [System.Xml.Serialization.XmlIgnoreAttribute()] bool totalSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string referencia1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string referencia2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string referencia3, decimal comision, [System.Xml.Serialization.XmlIgnoreAttribute()] bool comisionSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string folioLocal) {
            object[] results = this.Invoke("GuardaMovimiento", new object[] {
                        idCarrier,
                        usuario,
                        tipo,
                        folio,
                        confirmacion,
                        descripcion,
                        dato1,
                        dato2,
                        dato3,
                        dato4,
                        fecha,
                        total,
                        totalSpecified,
                        referencia1,
                        referencia2,
                        referencia3,
                        comision,
                        comisionSpecified,
                        folioLocal});
            return ((string)(results[0]));
        }
    }
}
