/*
 * Tracks one user's GPS state from a stream of events: the last event the point filter accepted,
 * idle time built up since then, a cached address and the latest speed. UpdateStatus asks the
 * filter whether a new event moved away from the last accepted one. A move resets idle time and
 * the address and replaces the last event. Otherwise idle time grows while position stays put.
 */
using System;
using TurboVUi;

namespace GPSHandler
{
    public class SubscriberGPSStatus
    {
        private TimeSpan idleTime;
        private GPSHistoryEventV2 lastGPSEvent;
        private Address address;

        private IGPSPointFilter gpsPointFilter;

        public SubscriberGPSStatus(GPSHistoryEventV2 evt,
            IGPSPointFilter pointFilter)
        {
            if (evt == null) throw new ArgumentNullException("GPSHistoryEvent cannot be null");
            if (pointFilter == null) throw new ArgumentNullException("Point filter cannot be null");

            this.gpsPointFilter = pointFilter;
            this.Address = new Address();
            this.idleTime = TimeSpan.Zero;
            this.lastGPSEvent = null;
            this.lastGPSEvent = evt;
        }

        public Address Address
        {
            get
            {
                return address;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("Address cannot be null");
                address = value;
            }
        }

        public User User
        {
            get
            {
                return lastGPSEvent.user;
            }
        }

        /// <summary>
        /// Time since the last accepted event, not idleTime; a future timestamp gives zero.
        /// </summary>
        public TimeSpan StoppedFor
        {
            get
            {
                TimeSpan span = DateTime.UtcNow - this.lastGPSEvent.timestamp;
                if (span > TimeSpan.Zero)
                {
                    return span;
                }
                return TimeSpan.Zero;
            }
        }

        public float Lat
        {
            get { return lastGPSEvent.lat; }
        }

        public float Lon
        {
            get { return lastGPSEvent.lon; }
        }

        public double SpeedKph
        {
            get;
            private set;
        }

        /// <summary>
        /// True when the filter keeps the point, that is, when it counts as movement from the last
        /// accepted event.
        /// </summary>
        private bool ConsiderEventMovement(GPSHistoryEventV2 evt)
        {
            bool discard = gpsPointFilter.DiscardPoint(evt.lat, evt.lon,
                this.lastGPSEvent.lat, this.lastGPSEvent.lon, evt.speed);

            return !discard;
        }

        /// <summary>
        /// Becomes true as soon as a rejected event adds positive time.
        /// </summary>
        public bool IsStopped
        {
            get
            {
                return this.idleTime > TimeSpan.Zero;
            }
        }

        /// <summary>
        /// The local idle is true when the filter kept the point, so the else branch below is the
        /// movement case.
        /// </summary>
        public void UpdateStatus(GPSHistoryEventV2 evt)
        {
            bool idle = ConsiderEventMovement(evt);
            if (!idle)
            {
                // Measured from the last accepted event, which this branch does not replace; a
                // timestamp at or before it adds nothing.
                TimeSpan span = evt.timestamp - lastGPSEvent.timestamp;
                if (span > TimeSpan.Zero)
                {
                    this.idleTime = this.idleTime.Add(span);
                }
            }
            else
            {
                // An empty address makes the manager geocode the new position on the next request.
                this.Address = new Address();
                this.idleTime = TimeSpan.Zero;
                this.lastGPSEvent = evt;
            }
            // Speed comes from every event, accepted or not.
            this.SpeedKph = evt.speed;
        }
    }
}
