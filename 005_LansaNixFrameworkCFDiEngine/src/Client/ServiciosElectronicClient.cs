namespace LansaNix.Framework.CFDi.Engine.Client
{
    using System.Configuration;
    using System.ServiceModel;

    using WcfContrib.Client;
    using LansaNix.Framework.CFDi.Business.Entity.Contract.Services;

    /// <summary>
    /// Cliente del servicio de comprobantes electronicos (SOAP, BasicHttpBinding).
    /// La direccion sale de la configuracion de esta biblioteca
    /// (LansaNix.Framework.CFDi.Engine.dll.config, appSettings "ServiciosElectronic").
    /// </summary>
    public class ServiciosElectronicClient : ClientChannel<IServiciosElectronic>
    {
        public ServiciosElectronicClient()
            : base(new BasicHttpBinding { MaxReceivedMessageSize = 16777216 }, new EndpointAddress(Direccion()))
        {
        }

        private static string Direccion()
        {
            Configuration configuracion = ConfigurationManager.OpenExeConfiguration(typeof(ServiciosElectronicClient).Assembly.Location);
            return configuracion.AppSettings.Settings["ServiciosElectronic"].Value;
        }
    }
}
