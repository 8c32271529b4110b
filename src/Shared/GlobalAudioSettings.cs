namespace Shared.GlobalAudioSettings
{
    /// <summary>
    /// The console's audio format for recording and transmitting.
    /// </summary>
    public static class AudioSettings
    {
        public const int BitsPerSample = 16;
    }
}
