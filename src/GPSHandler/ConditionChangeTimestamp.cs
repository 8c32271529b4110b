/*
 * Tracks one boolean condition and when it last flipped, so callers can ask how long it has held.
 * UpdateCondition stamps every call in LastUpdated but moves the change time only when the value
 * really differs, and TimeInCondition measures from that change time to the local clock.
 */
using System;

namespace GPSHandler
{
    public class ConditionChangeTimestamp
    {
        public DateTime? ConditionLastChangedTimestamp { get; private set; }
        public DateTime? LastUpdated { get; private set; }
        public bool CurrentCondition { get; private set; }

        public TimeSpan TimeInCondition
        {
            get
            {
                if (this.ConditionLastChangedTimestamp != null)
                {
                    DateTime now = DateTime.Now;
                    DateTime last = this.ConditionLastChangedTimestamp.Value;

                    // If the clock now reads earlier than the stored change time, the stamp is
                    // pulled forward to now and zero is returned, so later reads count from the
                    // corrected moment instead of going negative.
                    if (now >= last)
                    {
                        TimeSpan span = now - last;
                        return span;
                    }
                    else
                    {
                        // must've changed time to be in the past.
                        this.ConditionLastChangedTimestamp = now;
                    }
                }
                return TimeSpan.Zero;
            }
        }

        public void UpdateCondition(bool value, DateTime conditionTimestamp)
        {
            this.LastUpdated = DateTime.Now;
            if (value != this.CurrentCondition)
            {
                this.CurrentCondition = value;
                // The change time comes from the caller, not the clock, so the elapsed time can
                // start at when the reading was taken rather than when it arrived.
                this.ConditionLastChangedTimestamp = conditionTimestamp;
            }
        }

        public ConditionChangeTimestamp() : this(false) { }

        public ConditionChangeTimestamp(bool initialCondition)
        {
            this.CurrentCondition = initialCondition;
            // A new instance starts its clock at construction, so TimeInCondition counts from
            // creation until the first real change.
            this.ConditionLastChangedTimestamp = DateTime.Now;
        }
    }
}
