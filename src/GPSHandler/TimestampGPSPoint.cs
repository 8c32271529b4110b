/*
 * Pairs a latitude/longitude position with a timestamp and an arbitrary caller-owned state object.
 * Equality looks only at the position, so two fixes at the same place but at different times or
 * with different state compare equal.
 */
using System;
using GMap.NET;

namespace GPSHandler
{
    public class TimestampGPSPoint
    {
        public TimestampGPSPoint(PointLatLng point, DateTime timestamp, object state)
            : this(point.Lat, point.Lng, timestamp, state)
        {
        }

        public TimestampGPSPoint(double lat, double lng, DateTime timestamp, object state)
        {
            this.Point = new PointLatLng(lat, lng);
            this.TimeStamp = timestamp;
            this.State = state;
        }

        /// <summary>
        /// Builds a new point from another's position, time and State, passing State along as it
        /// is.
        /// </summary>
        public TimestampGPSPoint(TimestampGPSPoint point)
            : this(point.Point, point.TimeStamp, point.State)
        {
        }

        public object State { get; set; }
        public PointLatLng Point { get; private set; }
        public DateTime TimeStamp { get; private set; }

        /// <summary>
        /// TimeStamp and State are ignored; only the positions are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TimestampGPSPoint)
            {
                TimestampGPSPoint other = (TimestampGPSPoint)obj;
                if (other.Point.Equals(this.Point))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
