/*
 * Keeps a time-ordered chain of GPS route segments, guarded by a lock on the segment list, and
 * reports additions, removals and edits through its events. Add inserts a route by its end time.
 * If that time falls inside an existing segment, the segment is split into the new route plus a
 * bridge to the old end. Add then trims segments by count and age before raising
 * OnRouteUpdatesComplete. Lookups walk the segments in order to find the points around a
 * timestamp. Read-only properties return snapshots built under the lock, and events are raised
 * after the lock is released.
 */
using System;
using System.Collections.Generic;
using GMap.NET;
using TurboVUi;

namespace GPSHandler
{
    public class RoutePath
    {
        public event GPSRouteAdded OnGPSRouteAdded;
        public event GPSRouteRemoved OnGPSRouteRemoved;
        public event GPSRouteModified OnGPSRouteModified;
        public event HistoryEventAdded OnHistoryEventAdded;
        public event HistoryEventRemoved OnHistoryEventRemoved;
        public event RouteUpdatesComplete OnRouteUpdatesComplete;

        /// <summary>
        /// Segments in time order; the list is also the lock object for every access in this class.
        /// </summary>
        private readonly List<GPSRoute> routeSegments;

        private double minutesToTrackRoutes;
        private int maxRoutes;
        /// <summary>
        /// How far a segment's begin time may lie in the future before time trimming drops it.
        /// </summary>
        private readonly TimeSpan timeRemovalThreshold = TimeSpan.FromMinutes(5);

        /// <summary>
        /// MaxRoutes is set first, and the trim its setter runs finds nothing on the still-empty
        /// list.
        /// </summary>
        public RoutePath(double minutesToTrackRoutes)
        {
            routeSegments = new List<GPSRoute>();
            MaxRoutes = int.MaxValue;
            MinutesToTrackRoutes = minutesToTrackRoutes;
            TrimRoutesByTime = true;
        }

        public double MinutesToTrackRoutes
        {
            get
            {
                return minutesToTrackRoutes;
            }
            // Rejects NaN, infinity and negatives. Zero is allowed, and with it the next time trim
            // drops each segment that has already begun, keeping at least one. A new value takes
            // effect at the next trim, not when set.
            set
            {
                if (double.IsNaN(value))
                {
                    throw new ArgumentException("Minutes to track routes must be defined.");
                }

                if (double.IsInfinity(value))
                {
                    throw new ArgumentException("Minutes to track routes must be finite.");
                }

                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Time cannot be negative.");
                }

                minutesToTrackRoutes = value;
            }
        }

        public int MaxRoutes
        {
            get
            {
                return maxRoutes;
            }
            // Trims at once, so lowering the limit drops the oldest segments and raises
            // OnGPSRouteRemoved for each.
            private set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Max routes must be postive.");
                }

                maxRoutes = value;
                trimRoutes();
            }
        }

        /// <summary>
        /// Drops segments from the front of the list, the oldest, until Count equals MaxRoutes, and
        /// returns them in list order. For example, 7 segments with MaxRoutes 5 removes indices 0
        /// and 1. Raises no events itself.
        /// </summary>
        private IEnumerable<GPSRoute> clampToMaximumRoutes()
        {
            List<GPSRoute> removed = new List<GPSRoute>();

            lock (routeSegments)
            {
                int difference = routeSegments.Count - MaxRoutes;
                if (difference > 0)
                {
                    for (int i = 0; i < difference; i++)
                    {
                        removed.Add(routeSegments[i]);
                    }
                    routeSegments.RemoveRange(0, difference);
                }
            }

            return removed;
        }

        public bool TrimRoutesByTime
        {
            get;
            set;
        }

        /// <summary>
        /// Walks the segments oldest first and removes any without a begin time. When
        /// TrimRoutesByTime is on, it also removes those aged at least MinutesToTrackRoutes, or
        /// beginning more than five minutes ahead. With 30 minutes, a segment begun 45 minutes ago
        /// goes, one 10 minutes ahead goes, and one 3 minutes ahead stays.
        /// </summary>
        private IEnumerable<GPSRoute> trimRoutesByTime()
        {
            List<GPSRoute> removed = new List<GPSRoute>();

            lock (routeSegments)
            {
                for (int i = 0; i < routeSegments.Count; i++)
                {
                    // Never removes the last remaining segment, so a non-empty path keeps at least
                    // one.
                    if (routeSegments.Count == 1)
                    {
                        break;
                    }

                    GPSRoute r = routeSegments[i];
                    DateTime? routeStart = r.RouteBeganDateTime;
                    if (TrimRoutesByTime && routeStart.HasValue)
                    {
                        DateTime now = DateTime.UtcNow;
                        // Begin times are compared with UtcNow, so they must be UTC for these ages
                        // to be right.
                        TimeSpan span = now - routeStart.Value;

                        if (span.TotalMinutes >= MinutesToTrackRoutes ||
                            span.TotalMinutes < -timeRemovalThreshold.TotalMinutes)
                        {
                            removed.Add(r);
                            routeSegments.Remove(r);
                            // Steps back after a removal so the segment that shifted into slot i
                            // is not skipped.
                            i--;
                        }
                    }
                    else if (!routeStart.HasValue)
                    {
                        // A segment with no begin time is dropped even when TrimRoutesByTime is
                        // off.
                        removed.Add(r);
                        routeSegments.Remove(r);
                        i--;
                    }
                }
            }

            return removed;
        }

        /// <summary>
        /// The count clamp runs before the time trim. OnGPSRouteRemoved is then raised for each
        /// removed segment in that order, after both locks are released.
        /// </summary>
        private void trimRoutes()
        {
            List<GPSRoute> removed = new List<GPSRoute>();

            List<GPSRoute> countClamped = new List<GPSRoute>(clampToMaximumRoutes());
            List<GPSRoute> timeClamped = new List<GPSRoute>(trimRoutesByTime());

            removed.AddRange(countClamped);
            removed.AddRange(timeClamped);

            if (removed != null)
            {
                foreach (GPSRoute route in removed)
                {
                    if (OnGPSRouteRemoved != null)
                    {
                        OnGPSRouteRemoved(this, route);
                    }
                }
            }
        }

        /// <summary>
        /// End time of the newest segment, or null when the path is empty or that segment has no
        /// end time.
        /// </summary>
        private DateTime? MostRecentRouteTimestamp
        {
            get
            {
                lock (routeSegments)
                {
                    if (routeSegments.Count > 0)
                    {
                        return routeSegments[routeSegments.Count - 1].RouteEndDateTime;
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// This function retruns true if the last point of the last route is before timestamp
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public bool IsAfterLastUpdate(DateTime timestamp)
        {
            DateTime? lastRouteTime = MostRecentRouteTimestamp;
            // An equal timestamp counts as not after, so it yields false.
            return (lastRouteTime == null || (lastRouteTime != null && timestamp > lastRouteTime.Value));
        }

        /// <summary>
        /// Assumes time-ordered segments and returns null before the path or in a gap. Inside a
        /// segment it gives that segment's start point. At or after the last end it gives the last
        /// end point. With segments 10:00–10:05 and 10:05–10:10, 10:07 gives the 10:05 start, 10:12
        /// the 10:10 end, and 9:50 null.
        /// </summary>
        public TimestampGPSPoint GetPreviousPointFromTimestamp(DateTime time)
        {
            lock (routeSegments)
            {
                for (int i = 0; i < routeSegments.Count; i++)
                {
                    GPSRoute route = routeSegments[i];

                    DateTime? begin = route.RouteBeganDateTime;
                    DateTime? end = route.RouteEndDateTime;

                    if (i == 0 && begin != null && begin > time)
                    {
                        return null;
                    }
                    // Checked before the cover test, so a time equal to the last segment's end
                    // returns its end point rather than its start.
                    if (i == routeSegments.Count - 1 && end != null && end <= time)
                    {
                        return route.EndPoint;
                    }
                    if (begin != null && begin <= time && end != null && end >= time)
                    {
                        return route.StartPoint;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Before the path this gives the first start point, inside a segment that segment's end
        /// point, after the path the last end point, and in a gap null. With the same two segments,
        /// 9:50 gives the 10:00 start and 10:07 the 10:10 end.
        /// </summary>
        public TimestampGPSPoint GetNextPointFromTimestamp(DateTime time)
        {
            lock (routeSegments)
            {
                for (int i = 0; i < routeSegments.Count; i++)
                {
                    GPSRoute route = routeSegments[i];

                    DateTime? begin = route.RouteBeganDateTime;
                    DateTime? end = route.RouteEndDateTime;

                    if (i == 0 && begin != null && begin > time)
                    {
                        return route.StartPoint;
                    }
                    if (i == routeSegments.Count - 1 && end != null &&
                        end < time)
                    {
                        return route.EndPoint;
                    }
                    if (begin != null && begin <= time && end != null
                        && end >= time)
                    {
                        return route.EndPoint;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// This value returns the index of the previous route before timestamp
        /// if this index is equal to the count of routes (meaning out of range)
        /// then the time will be the most recent on the path
        /// the caller must test length - 1 for this case
        /// 0 is returned when the time is before the path
        /// and -1 when no route covers the time
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private int GetPreviousRouteIndex(DateTime time)
        {
            // insertRoute calls this while already holding the lock, which works because Monitor
            // locks are reentrant. Null begin or end times make the lifted comparisons false, so
            // such a segment never matches. With 10:00–10:05 and 10:05–10:10, a time of 10:05
            // returns 0 (first match) and 10:12 returns 2. A time inside the first segment returns
            // 0, like one before the path.
            lock (routeSegments)
            {
                for (int i = 0; i < routeSegments.Count; i++)
                {
                    GPSRoute route = routeSegments[i];

                    DateTime? begin = route.RouteBeganDateTime;
                    DateTime? end = route.RouteEndDateTime;

                    if (i == 0 && begin > time)
                    {
                        return 0;
                    }
                    if (i == routeSegments.Count - 1 && end <= time)
                    {
                        return routeSegments.Count;
                    }
                    if (begin <= time && end >= time)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Returns the bridge segment made when the route lands inside an existing one, otherwise
        /// null. Added events fire outside the lock, the route before the bridge.
        /// </summary>
        private GPSRoute insertRoute(GPSRoute value)
        {
            List<GPSRoute> added = new List<GPSRoute>();

            GPSRoute copy = null;
            lock (routeSegments)
            {
                if (routeSegments.Count == 0)
                {
                    routeSegments.Add(value);
                    added.Add(value);
                }
                else
                {
                    // Needs a non-null RouteEndDateTime here; .Value throws
                    // InvalidOperationException otherwise.
                    int index = GetPreviousRouteIndex(value.RouteEndDateTime.Value);
                    if (index < 0)
                    {
                        // No segment covers the time: insert before the first segment that
                        // begins after the route's end, without a bridge.
                        index = 0;
                        while (index < routeSegments.Count &&
                            !(routeSegments[index].RouteBeganDateTime > value.RouteEndDateTime))
                        {
                            index++;
                        }
                        routeSegments.Insert(index, value);
                        added.Add(value);
                    }
                    else if (index >= routeSegments.Count)
                    {
                        // The route ends at or after the newest segment's end, so it is appended.
                        routeSegments.Add(value);
                        added.Add(value);
                    }
                    else
                    {
                        // The route ends inside segment index, which is replaced by the route
                        // followed by a bridge from the route's end point to the old end point.
                        // For example, with A at 10:00–10:10 and a route ending 10:04, the list
                        // becomes the route, then a bridge from the 10:04 point to A's 10:10
                        // point.
                        GPSRoute prevRoute = routeSegments[index];

                        routeSegments.RemoveAt(index);

                        copy = new GPSRoute(new List<TimestampGPSPoint>(
                            new TimestampGPSPoint[] { value.EndPoint, prevRoute.EndPoint }));

                        // Inserting the bridge first and the route second at the same index leaves
                        // the route at index and the bridge at index + 1.
                        routeSegments.Insert(index, copy);
                        routeSegments.Insert(index, value);

                        added.Add(value);
                        added.Add(copy);
                    }
                }
            }

            foreach (GPSRoute route in added)
            {
                if (OnGPSRouteAdded != null)
                {
                    OnGPSRouteAdded(this, route);
                }
            }

            return copy;
        }

        /// <summary>
        /// Trimming runs after insertion, so a route with no begin time, or too old while
        /// TrimRoutesByTime is on, can be added and removed in one call with both events raised,
        /// unless it is the only segment. OnRouteUpdatesComplete fires last, once per call.
        /// </summary>
        public GPSRoute Add(GPSRoute route)
        {
            GPSRoute remapped = null;

            if (route == null)
            {
                throw new ArgumentNullException("RoutePath does not accept null routes.");
            }

            remapped = insertRoute(route);
            trimRoutes();

            if (OnRouteUpdatesComplete != null)
            {
                OnRouteUpdatesComplete(this);
            }

            return remapped;
        }

        /// <summary>
        /// Scans a snapshot taken under the lock, comparing with GPSRoute.Equals.
        /// </summary>
        public bool ContainsRoute(GPSRoute route)
        {
            GPSRoute[] locked = null;
            lock (routeSegments)
            {
                locked = routeSegments.ToArray();
            }
            foreach (GPSRoute r in locked)
            {
                if (r.Equals(route))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives newRoute's Points to the first stored segment equal to oldRoute; that stored
        /// object stays in the list and newRoute is not inserted. Events fire only on a match.
        /// </summary>
        public bool UpdateRoute(GPSRoute newRoute, GPSRoute oldRoute)
        {
            bool updated = false;
            lock (routeSegments)
            {
                for (int i = 0; i < routeSegments.Count; i++)
                {
                    GPSRoute r = routeSegments[i];
                    updated = r.Equals(oldRoute);
                    if (updated)
                    {
                        routeSegments[i].Points = newRoute.Points;
                        break;
                    }
                }
            }

            if (updated)
            {
                if (OnGPSRouteModified != null)
                {
                    OnGPSRouteModified(this, oldRoute, newRoute);
                }

                if (OnRouteUpdatesComplete != null)
                {
                    OnRouteUpdatesComplete(this);
                }
            }

            return updated;
        }

        public TimestampGPSPoint FirstPoint
        {
            get
            {
                lock (routeSegments)
                {
                    if (routeSegments.Count > 0)
                    {
                        GPSRoute r = routeSegments[0];
                        return r.StartPoint;
                    }
                }
                return null;
            }
        }

        public TimestampGPSPoint LastPoint
        {
            get
            {
                lock (routeSegments)
                {
                    if (routeSegments.Count > 0)
                    {
                        GPSRoute r = routeSegments[routeSegments.Count - 1];
                        return r.EndPoint;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A new list each call, holding the stored GPSRoute objects themselves.
        /// </summary>
        public List<GPSRoute> RouteSegments
        {
            get
            {
                lock (routeSegments)
                {
                    return new List<GPSRoute>(routeSegments.ToArray());
                }
            }
        }

        /// <summary>
        /// Start point of each segment plus the last segment's end point, so 3 segments give 4
        /// points and an empty path gives an empty list.
        /// </summary>
        public List<TimestampGPSPoint> RouteJoints
        {
            get
            {
                lock (routeSegments)
                {
                    List<TimestampGPSPoint> points = new List<TimestampGPSPoint>(routeSegments.Count);
                    for (int i = 0; i < routeSegments.Count; i++)
                    {
                        TimestampGPSPoint routeStart = routeSegments[i].StartPoint;
                        TimestampGPSPoint routeEnd = routeSegments[i].EndPoint;
                        if (i == routeSegments.Count - 1)
                        {
                            points.Add(routeStart);
                            points.Add(routeEnd);
                        }
                        else
                        {
                            points.Add(routeStart);
                        }
                    }
                    return points;
                }
            }
        }

        /// <summary>
        /// Concatenates each segment's Points, dropping the last appended point when a segment's
        /// end equals the next start, so a, b plus b, c gives a, b, c. The segments are read from a
        /// snapshot, outside the lock.
        /// </summary>
        public List<TimestampGPSPoint> Points
        {
            get
            {
                List<TimestampGPSPoint> list = new List<TimestampGPSPoint>();
                GPSRoute[] locked = null;
                lock (routeSegments)
                {
                    locked = routeSegments.ToArray();
                }
                for (int i = 0; i < locked.Length; i++)
                {
                    list.AddRange(locked[i].Points);
                    if (i  <  locked.Length - 1)
                    {
                        if (locked[i].EndPoint != null && locked[i + 1].StartPoint != null &&
                            locked[i].EndPoint.Equals(locked[i + 1].StartPoint))
                        {
                            list.RemoveAt(list.Count - 1);
                        }
                    }
                }
                return list;
            }
        }
    }
}
