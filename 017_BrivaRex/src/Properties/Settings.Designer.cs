// Ajustes de BrivaRex: las direcciones de los servicios web (las de las referencias web, que no están en
// el código). Apuntan a 127.0.0.1 (sustituto stubs/Multicom); el anfitrión puede cambiarlas en su .config
// (<applicationSettings><BrivaRex.Properties.Settings>). actualizarWSUrl cambia la de los dos de Multicom.
namespace BrivaRex.Properties
{
    public sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8732/Service.asmx")]
        public string BrivaRex_WebServMulticoMac_Service
        {
            get { return ((string)(this["BrivaRex_WebServMulticoMac_Service"])); }
        }

        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8732/wsTransactions.asmx")]
        public string BrivaRex_WebServMulticomMacc_wsTransactions
        {
            get { return ((string)(this["BrivaRex_WebServMulticomMacc_wsTransactions"])); }
        }

        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8732/ServicioTAE.svc")]
        public string BrivaRex_ServiciosTAE_ServicioTAE
        {
            get { return ((string)(this["BrivaRex_ServiciosTAE_ServicioTAE"])); }
        }

        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8732/TAE/ServicioTAE.svc")]
        public string BrivaRex_TAE_ServicioTAE
        {
            get { return ((string)(this["BrivaRex_TAE_ServicioTAE"])); }
        }
    }
}
