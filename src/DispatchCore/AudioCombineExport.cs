using System.IO;
using System.Linq;
using SlimDX.Multimedia;
using System;
using System.Collections.Generic;
using DSPUtility;

namespace DispatchCore
{
    public class AudioCombineExport
    {
        private List<InputAudioFile> files = new List<InputAudioFile>();

        public AudioCombineExport()
        {
            SkipEmptyAudioSpace = true;
            AllowAudioOverlap = true;
            AudioPadding = TimeSpan.FromSeconds(0.2);
        }

        /// <summary>
        /// If true, removes empty space of audio with no content
        /// </summary>
        public bool SkipEmptyAudioSpace { get; private set; }

        /// <summary>
        /// If true, plays everything concurrently, otherwise it'll queue audio files so that they don't overlap.
        /// </summary>
        public bool AllowAudioOverlap { get; private set; }

        /// <summary>
        /// The length of pause time 
        /// </summary>
        public TimeSpan AudioPadding { get; private set; }
        

        public void AddFile(string audioFilePath, DateTime startTime)
        {
            using (var ws = new WaveStream(audioFilePath))
            {
                var format = ws.Format;
                // Only 16-bit mono PCM at 11025 Hz is accepted, because the size estimate and the
                // sample conversion rely on that format.
                if (format.FormatTag != WaveFormatTag.Pcm) throw new Exception("Wave format must be PCM");
                if (format.BitsPerSample != 16) throw new Exception("Bits must be 16");
                if (format.SamplesPerSecond != 11025) throw new Exception("Samples/Second must be 11025");
                if (format.Channels != 1) throw new Exception("Channels must be 1");
                // Length comes from the stream byte count over the byte rate; at 22050 bytes per
                // second, 44100 bytes is 2 s.
                double totalSeconds = (double)ws.Length / format.AverageBytesPerSecond;
                var audioLen = TimeSpan.FromSeconds(totalSeconds);

                files.Add(new InputAudioFile(audioFilePath, startTime, audioLen));
            }
        }



        public int EstimatedSizeInBytes()
        {
            var start = TimeSpan.Zero;
            var end = GetExportList().Max(s => s.StartTime + s.Length);
            double diffSeconds = (end - start).TotalSeconds;
            // Assumes the format AddFile enforces, 11025 samples per second at 2 bytes per sample,
            // so 10 s of timeline comes to 220500 bytes.
            return (int)(diffSeconds * 11025 * 2);
        }


        public void Export()
        {
            var ac = new AudioCombiner();

            foreach (var exportFile in GetExportList())
            {
                AddAudioToStream(ac, exportFile);
            }

            float[] data = ac.GetBytes();
            byte[] bytes = AudioUtil.NormToRaw(data, 16);
        }

        private void AddAudioToStream(AudioCombiner ac, ExportAudioFile exportFile)
        {
            using (var ws = new WaveStream(exportFile.Path))
            {
                byte[] bytes = new byte[ws.Length];
                ws.Read(bytes, 0, bytes.Length);
                var wave = AudioUtil.RawToNorm(bytes, 16);

                // Converts the timeline offset to a sample index; at 11025 samples per second, 2.5
                // s becomes index 27562 after truncation.
                int startIndex = (int)(exportFile.StartTime.TotalSeconds * ws.Format.SamplesPerSecond);
                ac.Add(wave, startIndex);
            }
        }

        private IEnumerable<ExportAudioFile> GetExportList()
        {
            // GetExportList runs lazily, so this throws on the first enumeration, and it also
            // reorders the stored list by start time.
            if (files.Count <= 0) throw new Exception("No items to export");

            //Order collection by start time
            files = files.OrderBy(f => f.StartTime).ToList();

            TimeSpan lastAudioPlayTime = TimeSpan.Zero;
            // Offsets are measured from DateTime.MinValue so DateTime values become TimeSpans;
            // starting with the first clip's offset makes the earliest clip begin at zero.
            TimeSpan timeSkipped = files[0].StartTime - DateTime.MinValue;

            foreach (var audioFile in files)
            {
                //Calc when this audio should be played in relation to the other audio
                TimeSpan startTime = audioFile.StartTime - DateTime.MinValue - timeSkipped;

                //Check if this audio overalps another audio
                if (startTime >= lastAudioPlayTime)
                {
                    //No overlapping, check if we should skip empty time
                    if (SkipEmptyAudioSpace)
                    {
                        //Remove empty spaces of audio
                        timeSkipped = timeSkipped + (startTime - lastAudioPlayTime) - AudioPadding;
                        // The gap is cut down to AudioPadding, so clips recorded 10 s apart with
                        // 0.2 s padding end up 0.2 s apart, and the skip total grows by the 9.8 s
                        // removed.
                        startTime = lastAudioPlayTime + AudioPadding;
                    }
                }
                else
                {
                    //Audios overlap, check if we are  allowing them to overlap
                    if (!AllowAudioOverlap)
                    {
                        //Overlapping audio is not allowed, so force a sequencual start time
                        startTime = lastAudioPlayTime + AudioPadding;
                    }
                }

                //Update when last audio file is stop playing
                if ((startTime + audioFile.Length) > lastAudioPlayTime)
                {
                    // Keeps the latest end time so far, so a short clip that lies fully inside a
                    // longer one does not pull the end back.
                    lastAudioPlayTime = startTime + audioFile.Length;
                }

                ExportAudioFile exportFile = new ExportAudioFile(audioFile.Path, startTime, audioFile.Length);
                yield return exportFile;
            }
        }
    }

    class InputAudioFile
    {
        public string Path { get; private set; }
        public DateTime StartTime { get; private set; }
        public TimeSpan Length { get; private set; }

        public InputAudioFile(string path, DateTime startTime, TimeSpan len)
        {
            this.Path = path;
            this.StartTime = startTime;
            this.Length = len;
        }
    }

    class ExportAudioFile
    {
        public string Path { get; private set; }
        public TimeSpan StartTime { get; private set; }
        public TimeSpan Length { get; private set; }

        public ExportAudioFile(string path, TimeSpan startTime, TimeSpan len)
        {
            this.Path = path;
            this.StartTime = startTime;
            this.Length = len;
        }
    }
}
