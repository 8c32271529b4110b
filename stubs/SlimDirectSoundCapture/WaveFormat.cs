// Stand-in for SlimDX.Multimedia.WaveFormat and WaveFormatTag (SlimDX is Windows-only): written from the calls
// in this tree. A plain description of a PCM format.
namespace SlimDX.Multimedia
{
    public enum WaveFormatTag : short
    {
        Pcm = 1
    }

    public class WaveFormat
    {
        public WaveFormatTag FormatTag { get; set; }
        public int SamplesPerSecond { get; set; }
        public short BitsPerSample { get; set; }
        public short Channels { get; set; }
        public short BlockAlignment { get; set; }
        public int AverageBytesPerSecond { get; set; }
    }
}
