/*
 * Appends the audio data of each exported event's WAV file to one mono WAV file, which the
 * constructor opens. ExportAudio gets the event's file path from DispatchController using the
 * DBManager, and CopyToNewFile then streams that file into the shared writer. Data is copied
 * byte-for-byte, and the header written by the writer uses the AudioSettings rate and bit depth
 * with one channel. Export every event before calling Dispose, because Dispose closes the writer.
 */
using System;
using System.IO;
using SelvoRix;
using DBManagerLib;
using NAudio.Wave;
using Shared.GlobalAudioSettings;
using TurboVUi;

namespace DatabaseViewer
{
    public class CombineInSingleFileAudioExporter : IAudioExporter
    {
        private readonly DBManager dbManager;
        private readonly Stream newAudioFileStream;                  

        public CombineInSingleFileAudioExporter(DBManager dbManager ,string dstFileName)
        {
            if (dbManager == null) throw new ArgumentNullException("dbManager");
            if (dstFileName == null) throw new ArgumentNullException("dstFileName");
            this.dbManager = dbManager;
            // Any existing destination file is removed before the writer creates it again.
            if(File.Exists(dstFileName))
                File.Delete(dstFileName);
            var waveFormat = new WaveFormat(AudioSettings.SamplesPerSecond, 
                                            AudioSettings.BitsPerSample, 
                                            1);
            // The writer tracks the WAV header sizes as data is written, and they are finalized
            // when it is closed.
            this.newAudioFileStream = new WaveFileWriter(dstFileName, waveFormat);
        }

        public void ExportAudio(AudioHistoryEventV2 evt2)
        {
            var path = DispatchController.GetDBPathFromAudioEvent(dbManager, evt2);
            CopyToNewFile(path);
        }

        private void CopyToNewFile(string path)
        {           
            // Events whose audio file is missing add nothing to the output.
            bool fileExists = File.Exists(path);
            if (fileExists)
            {
                // Any exception while reading is swallowed, and data already appended from that
                // file stays in the output.
                try
                {
                    using (var reader = new WaveFileReader(path))
                    {
                        byte[] buffer = new byte[1024];
                        int read = -1;
                        // Read returns bytes from the data chunk only, so source headers are not
                        // copied, and the loop ends when Read returns 0.
                        while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            newAudioFileStream.Write(buffer, 0, read);
                        }
                    }
                }
                catch (System.Exception)
                {
                    /*ignore*/
                }
            }
        }

        public void Dispose()
        {
            this.newAudioFileStream.Close();
            this.newAudioFileStream.Dispose();
        }
    }
}
