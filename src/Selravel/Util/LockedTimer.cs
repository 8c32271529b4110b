/*
 * Forwards each tick of a System.Timers.Timer to subscribers while holding one lock, so handler
 * runs for overlapping ticks, which may arrive on different pool threads, never execute at the
 * same time.
 */
using System.Timers;

namespace Selravel.Util {
    public class LockedTimer {
        private readonly object objLock = new object();
        private int count = 0;
        private Timer timer;

        public LockedTimer(double ms_interval) {
            timer = new Timer(ms_interval);
            timer.Elapsed += timer_Elapsed;
        }

        public bool Enabled {
            get { return timer.Enabled; }
            set { timer.Enabled = value; }
        }

        public event ElapsedEventHandler Elapsed;

        private void timer_Elapsed(object sender, ElapsedEventArgs e) {
            lock (objLock) {
                // Subscribers receive this wrapper as sender, not the inner timer.
                if (Elapsed != null) Elapsed(this, e);
                count++;
            }
        }
    }
}
