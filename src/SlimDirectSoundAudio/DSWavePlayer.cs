using System;
using SlimDX.DirectSound;
using SlimDX.Multimedia;

namespace SlimDirectSoundAudio
{
    /// <summary>
    /// Plays one wave on a DirectSound device. The whole wave is read into a sound buffer when the
    /// player is made (the stream is closed then); playback can start anywhere in it.
    /// </summary>
    public class DSWavePlayer : IDisposable
    {
        private readonly DirectSound device;
        private readonly SecondarySoundBuffer buffer;
        private readonly WaveFormat format;
        private readonly int length;
        private float volume = 1.0F;

        public DSWavePlayer(DeviceInformation deviceInfo, WaveStream stream)
        {
            format = stream.Format;
            byte[] data = new byte[stream.Length];
            int read;
            while (length < data.Length && (read = stream.Read(data, length, data.Length - length)) > 0)
            {
                length += read;
            }
            stream.Dispose();

            device = new DirectSound(deviceInfo.DriverGuid);
            SoundBufferDescription description = new SoundBufferDescription();
            description.Format = format;
            description.SizeInBytes = length;
            description.Flags = BufferFlags.ControlVolume | BufferFlags.GlobalFocus | BufferFlags.GetCurrentPosition2;
            buffer = new SecondarySoundBuffer(device, description);
            buffer.Write(data, 0, LockFlags.EntireBuffer);
            Volume = volume;
        }

        /// <summary>
        /// Loudness from 0 (silent) to 1 (full), set on the buffer in hundredths of a decibel:
        /// 0.5 gives -602, 0 gives the buffer's minimum of -10000.
        /// </summary>
        public float Volume
        {
            get
            {
                return volume;
            }
            set
            {
                volume = Math.Max(0.0F, Math.Min(1.0F, value));
                buffer.Volume = volume <= 0.0F ? -10000 : Math.Max(-10000, (int)(2000 * Math.Log10(volume)));
            }
        }

        /// <summary>
        /// Starts playing at a fraction (0 to 1) of the wave, on a whole sample block.
        /// </summary>
        public void Play(float position)
        {
            buffer.Stop();
            int block = Math.Max(1, (int)format.BlockAlignment);
            int offset = (int)(Math.Max(0.0F, Math.Min(1.0F, position)) * length);
            buffer.CurrentPlayPosition = offset - offset % block;
            buffer.Play(0, PlayFlags.None);
        }

        public void Stop()
        {
            buffer.Stop();
        }

        /// <summary>
        /// How far playback has come, from 0 to 1; an empty wave counts as played.
        /// </summary>
        public float CurrentPositionInPercent()
        {
            return length == 0 ? 1.0F : (float)buffer.CurrentPlayPosition / length;
        }

        public TimeSpan GetPositionTime()
        {
            return TimeSpan.FromSeconds((double)buffer.CurrentPlayPosition / Math.Max(1, format.AverageBytesPerSecond));
        }

        public void Dispose()
        {
            buffer.Dispose();
            device.Dispose();
        }
    }
}
