namespace TurboVUi
{
    /// <summary>
    /// A gateway's network settings and its MAC address.
    /// </summary>
    public class NetworkInfo
    {
        public string MACAddress;
        public bool DHCP;
        public string IpAddress;
        public string Subnet;
        public string Gateway;
        public string DNSServer;

        public NetworkInfo()
        {
        }

        public NetworkInfo(bool dhcp, string ip, string subnet, string gateway, string dns)
        {
            DHCP = dhcp;
            IpAddress = ip;
            Subnet = subnet;
            Gateway = gateway;
            DNSServer = dns;
        }
    }

    /// <summary>
    /// Whether the gateway streams its radio audio as RTP, and where to.
    /// </summary>
    public class RTPSettings
    {
        public bool RTPEnabled;
        public RTPDestination[] Desintations = new RTPDestination[0];
    }

    public class RTPDestination
    {
        /// <summary>
        /// "address:port".
        /// </summary>
        public string DestinationIPAndPort;
        public RTPEncodingType EncodingType;

        public RTPDestination()
        {
        }

        public RTPDestination(string destinationIPAndPort, RTPEncodingType encodingType)
        {
            DestinationIPAndPort = destinationIPAndPort;
            EncodingType = encodingType;
        }
    }

    /// <summary>
    /// An RTP encoding with the text shown for it in a list.
    /// </summary>
    public class RTPFormat
    {
        public RTPEncodingType Format;
        public string Text;

        public RTPFormat(RTPEncodingType format, string text)
        {
            Format = format;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// A MOTOTRBO radio zone and its channels, as named and shown on the radio.
    /// </summary>
    public class Zone
    {
        public string Name;
        public bool Visible = true;
        public Channel[] channels = new Channel[0];
    }

    public class Channel
    {
        public string Name;
        public bool Visible = true;
    }

    /// <summary>
    /// A NEXEDGE radio zone and its channels.
    /// </summary>
    public class GenericZone
    {
        public string Name;
        public GenericChannel[] channels = new GenericChannel[0];
    }

    public class GenericChannel
    {
        public int Number;
        public string Name;
        public Status_ChannelType Type;
        public Status_SystemMode SystemMode;
        public bool Hidden;
        public TxAniType AnalogTransmitAniMode;

        public GenericChannel()
        {
        }

        public GenericChannel(int number, string name, Status_ChannelType type, Status_SystemMode systemMode, bool hidden, TxAniType analogTransmitAniMode)
        {
            Number = number;
            Name = name;
            Type = type;
            SystemMode = systemMode;
            Hidden = hidden;
            AnalogTransmitAniMode = analogTransmitAniMode;
        }
    }

    /// <summary>
    /// A gateway login with read-only access.
    /// </summary>
    public class ICUUserAccount
    {
        public string User;
        public string Pass;
    }

    /// <summary>
    /// The name dispatch shows for a radio id.
    /// </summary>
    public class RadioAlias
    {
        public int AppId;
        public string Alias;
    }

    /// <summary>
    /// A permanent patch: the gateway keeps two talk paths joined.
    /// </summary>
    public class PermPatchConnection
    {
        public string Name;
        public string ResourceA;
        public string ResourceB;
    }

    public class PermPatchStatus
    {
        public string Name;
        public bool Active;
    }
}
