using System;
using TurboVUi;

namespace DatabaseViewer
{
    /// <summary>
    /// Puts the recordings of exported audio events somewhere; Dispose finishes the output.
    /// </summary>
    public interface IAudioExporter : IDisposable
    {
        void ExportAudio(AudioHistoryEventV2 evt2);
    }
}
