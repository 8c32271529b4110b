using TurboVUi;

namespace TurboVUiAudioLib
{
    /// <summary>
    /// What a console microphone is doing.
    /// </summary>
    public enum RECORDERSTATE
    {
        idle,
        pressToTalk
    }

    public delegate void OnRecorderStateChangeDel(RECORDERSTATE state, AudioID audioId);

    /// <summary>
    /// A console microphone: it records from its input device while push-to-talk is pressed,
    /// for the transmission of audioId.
    /// </summary>
    public class TurboVUiRecorder
    {
        public event OnRecorderStateChangeDel OnRecorderStateChange;

        /// <param name="deviceId">The input device, e.g. a DirectSoundInputDevice.</param>
        public TurboVUiRecorder(object deviceId)
        {
            DeviceId = deviceId;
        }

        public object DeviceId { get; private set; }

        public RECORDERSTATE state { get; private set; }

        /// <summary>
        /// Push-to-talk pressed (for the transmission audioId) or released.
        /// </summary>
        public void SetState(RECORDERSTATE newState, AudioID audioId)
        {
            state = newState;
            OnRecorderStateChange?.Invoke(newState, audioId);
        }
    }
}
