/*
 * Copies each event's audio file into a destination directory under its own file name. Any
 * existing copy is overwritten, and the source's creation time is carried over.
 */
using System.IO;
using TurboVUi;
using SelvoRix;

namespace DatabaseViewer
{
    public class OneToOneFileCopyAudioExporter : IAudioExporter
    {
        private readonly DBManagerLib.DBManager manager;
        private readonly string dstDirName;
        public OneToOneFileCopyAudioExporter(DBManagerLib.DBManager manager, string dstDirName)
        {
            this.manager = manager;
            this.dstDirName = dstDirName;
        }
        public void ExportAudio(AudioHistoryEventV2 evt2)
        {
            var path = DispatchController.GetDBPathFromAudioEvent(manager, evt2);
            // Only the file name is kept, so sources from different folders with the same name
            // overwrite each other in dstDirName.
            var newPath = Path.Combine(dstDirName, Path.GetFileName(path));
            // Events whose audio file is missing are skipped without an error.
            if (File.Exists(path))
            {
                File.Copy(path, newPath, true);
                // The copy is given the source's creation time instead of the time it was copied.
                File.SetCreationTime(newPath, File.GetCreationTime(path));
            }
        }

        public void Dispose()
        {
        }
    }
}
