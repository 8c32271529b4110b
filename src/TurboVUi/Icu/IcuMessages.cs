namespace TurboVUi
{
    /// <summary>
    /// The ports of the gateway settings protocol: the gateway listens on ICUPortTx (TCP and UDP),
    /// the settings tool on ICUPortRx (UDP answers); the gateway serves its log files over HTTP on
    /// ICUFileWebServerPort once asked to.
    /// </summary>
    public static class ICU_Global
    {
        public const ushort ICUPortTx = 28470;
        public const ushort ICUPortRx = 28471;
        public const ushort ICUFileWebServerPort = 28472;
    }

    /// <summary>
    /// What every request to a gateway carries: the protocol, the MAC address of the gateway meant
    /// (empty for any) and the login password. The fields are set by name (ICU_Protocol.SetField).
    /// </summary>
    public class ICUMessage
    {
        public int CTIProtocolId;
        public int CTIProtocolVersion;
        public string DestMAC;
        public string Password;
    }

    /// <summary>
    /// Asks every gateway on the network to say who it is.
    /// </summary>
    public class ICUProbe : ICUMessage
    {
    }

    public class ICUProbeResponse
    {
        public NetworkInfo NetworkInfo;
    }

    /// <summary>
    /// Asks for the settings; answered with ICUGetSettingsResponse. RefreshLicenseStatus makes the
    /// gateway check its operating system licence again first.
    /// </summary>
    public class ICUGetSettings : ICUMessage
    {
        public bool RefreshLicenseStatus;
    }

    /// <summary>
    /// The requests below are answered with ICUSetSettingsResponse.
    /// </summary>
    public class ICURestartGatewayRequest : ICUMessage
    {
    }

    public class ICUStartSambaRequest : ICUMessage
    {
    }

    public class ICUStartFileWebServerRequest : ICUMessage
    {
    }

    public class ICUSetSettingsResponse
    {
        public ICU_ERROR error;
    }
}
