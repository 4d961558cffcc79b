namespace BrivaRex.WebServMulticoMac
{
    /// <summary>Proxy del servicio web de transacciones de Multicom (Service.asmx).</summary>
    public class Service : ClienteSoap
    {
        public Service() : base(Properties.Settings.Default.BrivaRex_WebServMulticoMac_Service, "http://tempuri.org/") { }

        public string wsTransaction(string xml)
        {
            return Resultado(Invoca("wsTransaction", "xml", xml), "wsTransaction");
        }
    }
}
