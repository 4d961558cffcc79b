// Ajustes de JalbeVia: la dirección del servicio de pago de servicios (la referencia web WServicios1)
// y el nombre que se busca para saber si hay conexión (antes fijo en clsServicios.AccesoInternet). El
// anfitrión los cambia en su .config (<applicationSettings><JalbeVia.Properties.Settings>).
namespace JalbeVia.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.SpecialSettingAttribute(System.Configuration.SpecialSetting.WebServiceUrl)]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8733/JalbeViaPDS.svc")]
        public string JalbeVia_WServicios1_JalbeViaPDS
        {
            get { return ((string)(this["JalbeVia_WServicios1_JalbeViaPDS"])); }
        }

        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string HostInternet
        {
            get { return ((string)(this["HostInternet"])); }
        }
    }
}
