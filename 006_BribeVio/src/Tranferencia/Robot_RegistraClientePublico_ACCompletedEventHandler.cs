namespace BribeVio.Tranferencia {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void Robot_RegistraClientePublico_ACCompletedEventHandler(object sender, Robot_RegistraClientePublico_ACCompletedEventArgs e);
}
