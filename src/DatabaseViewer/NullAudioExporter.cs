/*
 * Implements IAudioExporter with both methods doing nothing, so callers can run exports without
 * writing any files.
 */
using TurboVUi;
using SelvoRix;

namespace DatabaseViewer
{
    public class NullAudioExporter : IAudioExporter
    {
        public void ExportAudio(AudioHistoryEventV2 evt2)
        {
            // Do Nothing
        }

        public void Dispose()
        {
            // Do Nothing
        }
    }
}
