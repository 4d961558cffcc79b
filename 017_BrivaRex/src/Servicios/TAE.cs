namespace BrivaRex.TAE
{
    /// <summary>Proxy de la versión nueva del servicio propio de tiempo aire (catálogo para VER &gt; 862).</summary>
    public class ServicioTAE : ClienteSoap
    {
        public ServicioTAE() : base(Properties.Settings.Default.BrivaRex_TAE_ServicioTAE, "http://tempuri.org/IServicioTAE/") { }

        public string Empresas861(string idEmpresa)
        {
            return Resultado(Invoca("Empresas861", "idEmpresa", idEmpresa), "Empresas861");
        }
    }
}
