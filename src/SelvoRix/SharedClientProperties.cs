using System.Collections.Generic;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// The console's switches for one gateway client, shared by every screen: one instance per
    /// client.
    /// </summary>
    public class SharedClientProperties
    {
        private static readonly Dictionary<TurboVUi_Gateway_Client, SharedClientProperties> properties = new Dictionary<TurboVUi_Gateway_Client, SharedClientProperties>();

        public readonly TurboVUi_Gateway_Client client;
        public bool VolumeMuted;
        public bool AllowRecording = true;
        public bool AllowTexts = true;

        private SharedClientProperties(TurboVUi_Gateway_Client client)
        {
            this.client = client;
        }

        /// <summary>
        /// The client's properties, made on first use.
        /// </summary>
        public static SharedClientProperties GetProperties(TurboVUi_Gateway_Client client)
        {
            lock (properties)
            {
                SharedClientProperties props;
                if (!properties.TryGetValue(client, out props))
                {
                    props = new SharedClientProperties(client);
                    properties[client] = props;
                }
                return props;
            }
        }
    }
}
