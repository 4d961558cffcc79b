// Sustituto de WcfContrib.Client (biblioteca de terceros, no está en NuGet): solo lo que se llama,
// el canal de cliente tipado ClientChannel<T> sobre ChannelFactory<T> de System.ServiceModel.
namespace WcfContrib.Client
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    public class ClientChannel<TChannel> where TChannel : class
    {
        private readonly ChannelFactory<TChannel> fabrica;
        private TChannel canal;

        public ClientChannel(Binding binding, EndpointAddress remoteAddress)
        {
            fabrica = new ChannelFactory<TChannel>(binding, remoteAddress);
        }

        /// <summary>El canal del contrato; se abre la primera vez que se pide.</summary>
        public TChannel Channel
        {
            get
            {
                if (canal == null)
                    canal = fabrica.CreateChannel();
                return canal;
            }
        }
    }
}
