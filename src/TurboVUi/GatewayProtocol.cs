using System;

namespace TurboVUi
{
    /// <summary>
    /// The gateway's answer to a console's login.
    /// </summary>
    public enum LOGIN_REPLY
    {
        LOGIN_NOT_CONNECTED,
        LOGIN_NO_RESPONSE,
        LOGIN_SUCCESS,
        LOGIN_INCOR_PASS,
        LOGIN_INVALID_VER,
        LOGIN_DUPLICATE,
        LOGIN_TRIAL_EXPIRED
    }

    /// <summary>
    /// Who holds the radio channel of a gateway.
    /// </summary>
    public enum CALL_DIRECTION
    {
        NONE,
        CLIENT_TO_RADIO,
        RADIO_TO_CLIENT
    }

    /// <summary>
    /// Where the console's audio for a gateway is: idle, asking for the channel, or sending.
    /// </summary>
    public enum SENDAUDIOSTATE
    {
        IDLE,
        REQUESTING,
        SENDING
    }

    /// <summary>
    /// What kind of call the console transmits.
    /// </summary>
    public enum AUDIO_DIRECTION
    {
        TX_PRIVATE,
        TX_GROUP,
        INTERCOM
    }

    /// <summary>
    /// The kind of licence a console logs in with.
    /// </summary>
    public enum LICENSE_TYPE
    {
        Public,
        Dispatch
    }

    /// <summary>
    /// The radio's programmable buttons.
    /// </summary>
    public enum PUI_ID
    {
        PID_M,
        PID_P1,
        PID_P2,
        PID_P3,
        PID_P4
    }

    public enum PUI_STATE
    {
        PUI_PRESS,
        PUI_RELEASE,
        PUI_HOLD
    }

    /// <summary>
    /// The state of a transmission the console started.
    /// </summary>
    public enum TRANSMIT_STATUS
    {
        GRANTED,
        DENIED,
        ENDED
    }

    public delegate void OnTransmitStatusChangeDel(TRANSMIT_STATUS status, AudioID audioId);

    public class LoginRequest
    {
        public LICENSE_TYPE LicenseType;
        public string Username;
        public string Password;
        public string LicenseId;
        public int ClientBuildVersion;
        public bool IgnoreVersion;
    }

    /// <summary>
    /// The login result, the gateway's name and versions, and the user id it gives the console.
    /// </summary>
    public class LoginReply
    {
        public LOGIN_REPLY response = LOGIN_REPLY.LOGIN_NOT_CONNECTED;
        public string GatewayName;
        public int MajorVersion;
        public int MinorVersion;
        public int BuildVersion;
        public string RadioFirmwareVersion;
        public bool IsRadioConnected;
        public DateTime GatewayTime;
        public User ClientUser;
    }

    /// <summary>
    /// A text between a console and a radio; TmsId ties the gateway's acknowledgement to it.
    /// </summary>
    public class TextMessageData
    {
        public User From;
        public User To;
        public ushort TmsId;
        public string Text;
        public DateTime Timestamp;
    }

    public class TextMessageAck
    {
        public ushort TmsId;
        public bool Success;
    }

    public class TransmitRequestMessage
    {
        public AUDIO_DIRECTION Direction;
        public User To;
        public AudioID AudioId;
    }

    public class TransmitResponse
    {
        public bool Granted;
        public string Reason;
    }

    public class TransmitData
    {
        public byte[] Data;
    }

    public class TransmitEnd
    {
    }

    /// <summary>
    /// A change of the transmission's state that the gateway reports later, such as its end.
    /// </summary>
    public class TransmitStatusMessage
    {
        public TRANSMIT_STATUS Status;
        public AudioID AudioId;
    }

    /// <summary>
    /// Asks for a radio's position now; the gateway answers with a GPSHistoryEventV2.
    /// </summary>
    public class GPSLocateRequest
    {
        public User User;
    }

    public class EmergencyStateRequest
    {
        public bool Emergency;
    }

    public class ResetRadioRequest
    {
    }

    public class ButtonPressRequest
    {
        public PUI_ID Button;
        public PUI_STATE State;
    }

    /// <summary>
    /// A firmware file for the gateway to install; the gateway's password authorises it.
    /// </summary>
    public class FirmwareUpgradeRequest
    {
        public string FileName;
        public byte[] Data;
        public string Password;
    }

    /// <summary>
    /// The gateway's answer to a request that returns nothing else.
    /// </summary>
    public class GatewayRequestReply
    {
        public bool Success;
        public string Message;
    }
}
