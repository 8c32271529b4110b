using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using GPSDisplay.MapGUI;

namespace GPSDisplay
{
    /// <summary>
    /// Runs user animations on a UI-thread timer: every tick advances each animation by the time
    /// since the last tick and drops the ones that are complete. Create it on the UI thread;
    /// animations may be added from any thread, and their updates run on the UI thread.
    /// </summary>
    public class UserAnimationGroup : IDisposable
    {
        private const int TICK_MS = 100;
        private readonly List<UserAnimation> animations = new List<UserAnimation>();
        private readonly Timer timer;
        private readonly Stopwatch clock = new Stopwatch();

        public UserAnimationGroup()
        {
            timer = new Timer();
            timer.Interval = TICK_MS;
            timer.Tick += timer_Tick;
            clock.Start();
            timer.Start();
        }

        /// <summary>
        /// A copy, so the caller may add or remove while going through it.
        /// </summary>
        public IEnumerable<UserAnimation> AnimationCopy
        {
            get
            {
                lock (animations)
                {
                    return animations.ToArray();
                }
            }
        }

        public void Add(UserAnimation animation)
        {
            lock (animations)
            {
                animations.Add(animation);
            }
        }

        /// <summary>
        /// Finishes the animation at once, which leaves its marker shown, and drops it.
        /// </summary>
        public void Remove(UserAnimation animation)
        {
            bool removed;
            lock (animations)
            {
                removed = animations.Remove(animation);
            }
            if (removed)
            {
                animation.AnimationForceComplete();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            TimeSpan elapsed = clock.Elapsed;
            clock.Restart();
            foreach (UserAnimation animation in AnimationCopy)
            {
                animation.Update(elapsed);
                if (animation.AnimationComplete)
                {
                    lock (animations)
                    {
                        animations.Remove(animation);
                    }
                }
            }
        }

        /// <summary>
        /// Stops the timer and finishes every animation.
        /// </summary>
        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            foreach (UserAnimation animation in AnimationCopy)
            {
                Remove(animation);
            }
        }
    }

    /// <summary>
    /// Blinks a user marker: hidden and shown in turn every half second, for a set time or until
    /// stopped. It always ends with the marker shown.
    /// </summary>
    public class BlinkIconAnimation : UserAnimation
    {
        private static readonly TimeSpan HALF_PERIOD = TimeSpan.FromMilliseconds(500);
        private readonly TimeSpan? duration;
        private TimeSpan elapsed = TimeSpan.Zero;

        public BlinkIconAnimation(UserMarker marker, TimeSpan duration) : this(marker, (TimeSpan?)duration)
        {
        }

        /// <param name="duration">Null blinks until the animation is stopped.</param>
        private BlinkIconAnimation(UserMarker marker, TimeSpan? duration)
        {
            UserMarker = marker;
            this.duration = duration;
        }

        /// <summary>
        /// Blinks until removed from its group, as an emergency does.
        /// </summary>
        public static BlinkIconAnimation CreateInfiniteBlink(UserMarker marker)
        {
            return new BlinkIconAnimation(marker, null);
        }

        public UserMarker UserMarker { get; private set; }

        public bool AnimationComplete { get; private set; }

        public void AnimationForceComplete()
        {
            AnimationComplete = true;
            Show(true);
        }

        /// <summary>
        /// The marker is hidden in the first half of each second and shown in the second half.
        /// </summary>
        public void Update(TimeSpan elapsedTime)
        {
            if (AnimationComplete)
            {
                return;
            }
            elapsed += elapsedTime;
            if (duration.HasValue && elapsed >= duration.Value)
            {
                AnimationForceComplete();
                return;
            }
            Show((elapsed.Ticks / HALF_PERIOD.Ticks) % 2 == 1);
        }

        private void Show(bool visible)
        {
            if (UserMarker.IsVisible != visible)
            {
                UserMarker.IsVisible = visible;
                UserMarker.UpdateImage();
            }
        }
    }
}
