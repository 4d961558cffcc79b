// Ajustes de BrameLor: la dirección del servicio de licencias y la de la consulta de IP pública
// (antes fijas en Validacion.cs). El anfitrión puede cambiarlas en su .config
// (<applicationSettings><BrameLor.Properties.Settings>).
namespace BrameLor.Properties
{
    public sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/CertService/CertService.svc")]
        public string UrlServicioLicencias
        {
            get { return ((string)(this["UrlServicioLicencias"])); }
        }

        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/checkip")]
        public string UrlIpPublica
        {
            get { return ((string)(this["UrlIpPublica"])); }
        }
    }
}
