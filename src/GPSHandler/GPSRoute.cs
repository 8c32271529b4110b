/*
 * Wraps a list of timestamped GPS points as a route and exposes its first and last points and
 * their timestamps. The points are treated as already in time order: start and end are read by
 * position in the list, not by comparing timestamps. An empty list is allowed, and every accessor
 * then yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GPSHandler
{
    public class GPSRoute
    {
        public List<TimestampGPSPoint> Points { get; set; }
        public double DistanceInKm { get; set; }

        /// <summary>
        /// Throws ArgumentNullException for a null list. An empty list is accepted.
        /// </summary>
        public GPSRoute(List<TimestampGPSPoint> points) {
            if (points == null) {
                throw new ArgumentNullException("Points cannot be null.");
            }

            if (points.Count > 0) {
                DateTime minTimestamp = points.Min(p => p.TimeStamp);
                if (minTimestamp != points[0].TimeStamp) {
                }
            }

            // Only the reference is stored, so later changes the caller makes to the same list
            // show up in this route.
            Points = points;
        }

        /// <summary>
        /// Returns null rather than throwing when the route has no points. The two DateTime?
        /// properties below rely on this.
        /// </summary>
        public TimestampGPSPoint StartPoint
        {
            get {
                if (Points.Count > 0) {
                    return Points[0];
                }
                return null;
            }
        }

        public DateTime? RouteBeganDateTime
        {
            get {
                var start = StartPoint;
                // The cast to DateTime? is needed so that both branches of the conditional share
                // the nullable type.
                return (start != null) ? start.TimeStamp as DateTime? : null;
            }
        }

        public DateTime? RouteEndDateTime
        {
            get {
                var end = EndPoint;
                return (end != null) ? end.TimeStamp as DateTime? : null;
            }
        }

        public TimestampGPSPoint EndPoint
        {
            get {
                if (Points.Count > 0) {
                    return Points[Points.Count - 1];
                }
                return null;
            }
        }
    }
}
