using Shared;

namespace TurboVUi
{
    /// <summary>
    /// The radio system a gateway bridges onto the dispatch network.
    /// </summary>
    public enum RadioConnectionType
    {
        RadioConnectionNone,
        RadioConnection_MOTOTRBO,
        RadioConnection_NEXEDGE,
        RadioConnection_ICS,
        RadioConnection_HyteraRepeater,
        RadioConnection_HyteraMobile,
        CommunicationsSystemMobile
    }

    /// <summary>
    /// The gateway product: an ICU or an iC-S series gateway.
    /// </summary>
    public enum SystemType
    {
        ICU,
        ICS
    }

    /// <summary>
    /// The outcome a gateway reports for a settings request. NONE and NO_ERROR name the one success
    /// value.
    /// </summary>
    public enum ICU_ERROR
    {
        NO_ERROR = 0,
        NONE = NO_ERROR,
        SettingsReadOnly,
        DebugCaiError,
        BadLogin,
        BadBridgeIp,
        CaiResponseTimeError
    }

    /// <summary>
    /// The audio encoding of an RTP stream. MuLaw is the older name of RtpEncodingUlaw.
    /// </summary>
    public enum RTPEncodingType
    {
        RtpEncodingUlaw,
        RtpEncodingG722,
        RtpEncodingOpus1,
        RtpEncodingOpus2,
        RtpEncodingPcmu,
        RtpEncodingDynamic,
        MuLaw = RtpEncodingUlaw
    }

    /// <summary>
    /// The level on an analog 4-wire interface's input or output that means active.
    /// </summary>
    public enum IOActiveState
    {
        [EnumDescription("Active Low")]
        ActiveLow,
        [EnumDescription("Active High")]
        ActiveHigh,
        [EnumDescription("Push to Talk")]
        PushToTalk
    }

    /// <summary>
    /// When the mobile app reports its position: all the time (high accuracy) or on an alert.
    /// </summary>
    public enum MobileMappingMode
    {
        Always,
        OnAlert
    }

    /// <summary>
    /// How the gateway collects GPS positions from the radios.
    /// </summary>
    public enum GPS_MODE
    {
        Poll
    }

    public enum Status_ChannelType
    {
        ChannelType_Repeater,
        ChannelType_Direct
    }

    public enum Status_SystemMode
    {
        SystemMode_DigitalTdma,
        SystemMode_AnalogNpspac
    }

    /// <summary>
    /// What identity an analog channel sends when transmitting.
    /// </summary>
    public enum TxAniType
    {
        Disabled,
        ANI,
        ANI_PttId1,
        ANI_PttId2
    }
}
