/*
 * Each member's name is its lookup key: CommonImages passes the member's ToString() to the
 * resource manager. Renaming a member, including "warning" or "GPSVisibleIndeterminite" as spelt,
 * makes loading throw ArgumentException unless the resource gets the same new name.
 */
namespace SelvoRix
{
    /// <summary>
    /// The console's stock images, one resource each in CommonImages.resx under the member's name.
    /// </summary>
    public enum CommonImageEnum
    {
        Audio,
        CallAlert,
        CellPhoneOrPcUser,
        CellPhoneUser,
        Connect,
        DesktopAccessUserAvailable,
        DesktopAccessUserUnavailable,
        EMERG,
        EmergencyMessage,
        Exclamation,
        EyeHeader,
        GPSLocate,
        GPSNotVisible,
        GPSRecentMarker,
        GPSVisible,
        GPSVisibleIndeterminite,
        GeoFenceCondition,
        GroupUser,
        HeadsetMessage,
        HistoryEventNote,
        Icon,
        InputOutput,
        Landfill,
        LocateLtl,
        MessageView,
        MicMute,
        MicrophoneMain,
        MobileAppUserAvailable,
        MobileAppUserUnavailable,
        MobileUser,
        Oscilloscope,
        PAndG,
        QuestionMark,
        RadioCheck,
        ReceivingMessages,
        SendTextMessage,
        SpeakingMessages,
        SpeechBubble,
        TelemetryDevice,
        TransmitAudioCall,
        TransmitEmergency,
        UnknownUser,
        UserGroup,
        warning
    }
}
