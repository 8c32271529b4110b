using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// Which of a gateway's two addresses its client is on.
    /// </summary>
    public enum PrimarySecondary
    {
        Primary,
        Secondary
    }

    /// <summary>
    /// One configured gateway: its client and its saved connection settings.
    /// </summary>
    public class ClientHolder
    {
        public ClientHolder(TurboVUi_Gateway_Client client, GatewayConnectionSettings settings)
        {
            Client = client;
            Settings = settings;
        }

        public TurboVUi_Gateway_Client Client { get; private set; }
        public GatewayConnectionSettings Settings { get; private set; }

        public PrimarySecondary PrimarySecondary
        {
            get { return Client.Host == Client.SecondaryHost ? PrimarySecondary.Secondary : PrimarySecondary.Primary; }
        }
    }
}
