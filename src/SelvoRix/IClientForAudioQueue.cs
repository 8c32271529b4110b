using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// The gateway client as an audio queue sees it: its state and its transmissions.
    /// </summary>
    public interface IClientForAudioQueue
    {
        bool IsConnected();
        bool IsRadioConnected { get; }
        SENDAUDIOSTATE sendAudioState { get; }
        CALL_DIRECTION CallDirection { get; }
        TransmitResponse TransmitRequest(AUDIO_DIRECTION dir, User user, AudioID aid, OnTransmitStatusChangeDel onTransmitStatusChange);
        void TransmitData(byte[] data);
        void EndTransmit();
    }
}
