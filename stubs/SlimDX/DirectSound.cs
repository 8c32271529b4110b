// Stand-in for SlimDX.DirectSound (the sound device and a sound buffer): written from the calls in this tree.
// There is no sound device here: a buffer plays silently, and its play position moves on as time passes at the
// byte rate of its format, until the end of the buffer or Stop.
using System;
using System.Diagnostics;
using SlimDX.Multimedia;

namespace SlimDX.DirectSound
{
    [Flags]
    public enum BufferFlags
    {
        None = 0,
        ControlVolume = 0x80,
        GetCurrentPosition2 = 0x10000,
        GlobalFocus = 0x8000
    }

    [Flags]
    public enum LockFlags
    {
        None = 0,
        EntireBuffer = 2
    }

    [Flags]
    public enum PlayFlags
    {
        None = 0
    }

    /// <summary>
    /// A sound device as listed by DirectSound; an empty one means the default device.
    /// </summary>
    public class DeviceInformation
    {
        public string Description { get; set; }
        public Guid DriverGuid { get; set; }
        public string ModuleName { get; set; }
    }

    /// <summary>
    /// The sound device.
    /// </summary>
    public class DirectSound : IDisposable
    {
        public DirectSound(Guid device)
        {
        }

        public void Dispose()
        {
        }
    }

    public struct SoundBufferDescription
    {
        public WaveFormat Format;
        public int SizeInBytes;
        public BufferFlags Flags;
    }

    /// <summary>
    /// A buffer of sound data on a device. Volume is in hundredths of a decibel (0 is full volume).
    /// </summary>
    public class SecondarySoundBuffer : IDisposable
    {
        private readonly Stopwatch clock = new Stopwatch();
        private readonly byte[] data;
        private readonly int bytesPerSecond;
        private int startPosition;

        public SecondarySoundBuffer(DirectSound device, SoundBufferDescription description)
        {
            data = new byte[description.SizeInBytes];
            bytesPerSecond = Math.Max(1, description.Format.AverageBytesPerSecond);
        }

        public int Volume { get; set; }

        /// <summary>
        /// The byte offset being played; setting it moves playback there.
        /// </summary>
        public int CurrentPlayPosition
        {
            get
            {
                long played = clock.ElapsedTicks * bytesPerSecond / Stopwatch.Frequency;
                return (int)Math.Min(data.Length, startPosition + played);
            }
            set
            {
                startPosition = Math.Max(0, Math.Min(data.Length, value));
                if (clock.IsRunning)
                {
                    clock.Restart();
                }
                else
                {
                    clock.Reset();
                }
            }
        }

        public void Write(byte[] source, int offset, LockFlags flags)
        {
            Array.Copy(source, 0, data, offset, Math.Min(source.Length, data.Length - offset));
        }

        public void Play(int priority, PlayFlags flags)
        {
            clock.Start();
        }

        public void Stop()
        {
            startPosition = CurrentPlayPosition;
            clock.Reset();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
