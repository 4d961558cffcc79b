namespace BrivaRex.WebServMulticomMacc
{
    /// <summary>Proxy del servicio web de transacciones de Multicom, variante h2h (wsTransactions).</summary>
    public class wsTransactions : ClienteSoap
    {
        public wsTransactions() : base(Properties.Settings.Default.BrivaRex_WebServMulticomMacc_wsTransactions, "http://tempuri.org/") { }

        public string wsTransaction(string xml)
        {
            return Resultado(Invoca("wsTransaction", "xml", xml), "wsTransaction");
        }
    }
}
