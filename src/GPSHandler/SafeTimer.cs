/*
 * Wraps a System.Timers.Timer and re-raises its Elapsed event only when a lock on the wrapper can
 * be taken within 10 ms, so a tick that arrives while an earlier handler still runs is dropped
 * instead of overlapping it. Interval, Enabled, Start and Stop pass straight through to the inner
 * timer.
 */
using System;
using System.Timers;

namespace GPSHandler
{
    public class SafeTimer : IDisposable
    {
        System.Timers.Timer timer;

        public event ElapsedEventHandler Elapsed;
        
        public SafeTimer(double msInterval)
        {
            timer = new System.Timers.Timer(msInterval);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

        ~SafeTimer()
        {
            Dispose();
        }

        public TimeSpan Interval
        {
            get
            {
                return TimeSpan.FromMilliseconds(timer.Interval);
            }
            set
            {
                timer.Interval = value.TotalMilliseconds;
            }
        }


        public bool Enabled
        {
            get
            {
                return timer.Enabled;
            }
            set
            {
                timer.Enabled = value;
            }
        }

        public void Start()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool lockTaken;

            // Waits at most 10 ms for the monitor on this instance; if another tick still holds
            // it, this tick is skipped silently.
            lockTaken = System.Threading.Monitor.TryEnter(this, 10);

            if (lockTaken)
            {
                try
                {
                    if (Elapsed != null)
                    {
                        // Handlers receive the inner timer as sender, not this wrapper.
                        Elapsed(sender, e);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public System.Timers.Timer Timer
        {
            get
            {
                return timer;
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            timer.Dispose();
            // Prevents the finalizer from calling Dispose again after an explicit call.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
