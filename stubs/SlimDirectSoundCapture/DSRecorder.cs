// Stand-in for the microphone capture of SlimDirectSoundAudio (DSRecorder on a DirectSound capture device, with
// its input device and notification manager): written from the calls in this tree. The microphone is a device
// that cannot be had here: the stand-in records silence, one buffer of bufferLength at a time, at the pace of a
// real capture.
using System;
using System.Threading;
using SlimDX.Multimedia;

namespace SlimDirectSoundAudio
{
    public delegate void OnRecordDataDel(byte[] data);

    /// <summary>
    /// A DirectSound capture device, known by its DirectSound id.
    /// </summary>
    public class DirectSoundDevice
    {
        public DirectSoundDevice(Guid directSoundId)
        {
            DirectSoundId = directSoundId;
        }

        public Guid DirectSoundId { get; private set; }
    }

    /// <summary>
    /// A microphone input of the console.
    /// </summary>
    public class DirectSoundInputDevice
    {
        public DirectSoundInputDevice(Guid directSoundId)
        {
            Device = new DirectSoundDevice(directSoundId);
        }

        public DirectSoundDevice Device { get; private set; }
    }

    /// <summary>
    /// Runs the capture buffers' notifications on the thread pool.
    /// </summary>
    public class ThreadPoolNotificationManager
    {
        public static readonly ThreadPoolNotificationManager Instance = new ThreadPoolNotificationManager();

        internal IDisposable Every(TimeSpan period, Action notify)
        {
            return new Timer(state => notify(), null, period, period);
        }
    }

    public class DSRecorder : IDisposable
    {
        private readonly WaveFormat format;
        private readonly TimeSpan bufferLength;
        private readonly ThreadPoolNotificationManager notifications;
        private IDisposable capture;

        public event OnRecordDataDel OnRecordData;

        public DSRecorder(Guid deviceId, WaveFormat format, int bufferCount, TimeSpan bufferLength, ThreadPoolNotificationManager notifications)
        {
            this.format = format;
            this.bufferLength = bufferLength;
            this.notifications = notifications;
        }

        public void Start()
        {
            int bytes = (int)(format.AverageBytesPerSecond * bufferLength.TotalSeconds);
            bytes -= bytes % Math.Max((int)format.BlockAlignment, 1);
            capture = notifications.Every(bufferLength, () => OnRecordData?.Invoke(new byte[bytes]));
        }

        public void Dispose()
        {
            if (capture != null)
            {
                capture.Dispose();
                capture = null;
            }
        }
    }
}
