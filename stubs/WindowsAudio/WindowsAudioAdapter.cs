// Stand-in for TurboVUiAudioLib.WindowsAudioAdapter, the Windows sound device (a device that cannot be
// had here). It has no device: it plays and records nothing.
namespace TurboVUiAudioLib
{
    public class WindowsAudioAdapter
    {
    }
}
