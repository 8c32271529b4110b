using System;

namespace SelvoRix
{
    /// <summary>
    /// Used to determine what kind of audio to play before a voice call.
    /// </summary>
    [Serializable]
    public enum AudioBeforeVoiceEnum
    {
        /// <summary>
        /// Chooses the source of any audio played before a call.
        /// </summary>
        None, FromFile, FromToneParams
    }
}
