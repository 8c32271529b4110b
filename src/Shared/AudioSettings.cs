namespace Shared.GlobalAudioSettings
{
    /// <summary>
    /// The format the console records and plays radio audio in: 11025 samples a second, 16 bits
    /// a sample, one channel.
    /// </summary>
    public static class AudioSettings
    {
        public static int SamplesPerSecond = 11025;

        public static int BitsPerSample = 16;
    }
}
