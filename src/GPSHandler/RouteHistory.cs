/*
 * Builds a time-ordered history of route segments from GPS points and attaches other history
 * events to the segment whose time range contains them. Every time a segment is added, segments
 * that started too long ago, or that start in the future, are pruned. Events that match no segment
 * wait in a capped buffer and are retried when a route result comes back. Three lists are shared
 * across threads: segments, pending route requests and buffered events. Each is guarded by locking
 * the list itself, and readers copy it under the lock and work on the copy.
 * CreateFromHistoryEvents builds a history from an ordered event stream, turning each consecutive
 * pair of GPS points into one segment.
 */
using GMap.NET;
using GMap.NET.MapProviders;
using System;
using System.Collections.Generic;
using System.Drawing;
using TurboVUi;

namespace GPSHandler
{
    public class RouteHistory : IDisposable
    {
        /// <summary>
        /// Passed unchanged to every RouteSegment that CreateFromHistoryEvents builds. The
        /// constructor rejects negative values.
        /// </summary>
        private double combinePointsDistance;

        List<RouteSegment> routeSegments;

        /// <summary>
        /// Pending route requests. routeCallback removes each request here before it looks at the
        /// result.
        /// </summary>
        List<RouteRequest> requests;

        /// <summary>
        /// Fallback that StartPoint, EndPoint and RouteWaypoints use when no segments exist.
        /// </summary>
        TimestampGPSPoint lastPoint;
        bool shouldRequestRoutes;

        /// <summary>
        /// Cap on unmatched events kept for retry. Once it is exceeded, the oldest events are
        /// dropped first.
        /// </summary>
        const int MAX_BUFFERED_HISTORY_EVENTS = 100;
        List<GPSPositionedHistoryEvent> bufferedHistoryEvents;

        const double kmInOneMile = 1.609344;
        public const double DEFAULT_COMBINE_POINTS_DISTANCE = 0.00804672;

        public event GPSRouteAdded OnGPSRouteAdded;
        public event GPSRouteRemoved OnGPSRouteRemoved;
        public event GPSRouteModified OnGPSRouteModified;
        public event HistoryEventAdded OnHistoryEventAdded;
        public event HistoryEventRemoved OnHistoryEventRemoved;

        public static RouteRequestManager RouteRequestManager
        {
            get {
                return null;
            }
        }

        public bool ShouldRequestRoutes
        {
            get { return shouldRequestRoutes; }
            set { 
                shouldRequestRoutes = value;
            }
        }

        double minutesToTrackPoints;

        public RouteHistory(double minutesToTrackPoints, double combinePointsDistance, bool shouldRequestRoutes) {
            if (combinePointsDistance < 0) {
                throw new ArgumentOutOfRangeException("Combined distance cannot be negative.");
            }

            MinutesToTrackPoints = minutesToTrackPoints;
            this.shouldRequestRoutes = shouldRequestRoutes;
            this.combinePointsDistance = combinePointsDistance;
            this.bufferedHistoryEvents = new List<GPSPositionedHistoryEvent>();
            this.requests = new List<RouteRequest>();
            this.routeSegments = new List<RouteSegment>();
            lastPoint = null;
        }

        ~RouteHistory() {
            this.Dispose();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public double MinutesToTrackPoints {
            get {
                return minutesToTrackPoints;
            }
            set {
                if (minutesToTrackPoints < 0) {
                    throw new ArgumentException("Minutes to track points must be positive or zero.");
                }
                minutesToTrackPoints = value;
            }
        }

        /// <summary>
        /// Unions each segment's bounding rectangle in the pixel space that the converter defines.
        /// With no segments the result is Rectangle.Empty.
        /// </summary>
        public Rectangle BoundingRectangle(Converter<PointLatLng, GPoint> converter) {
            RouteSegment[] routeSegments = null;
            lock (this.routeSegments) {
                routeSegments = this.routeSegments.ToArray();
            }

            Rectangle box = Rectangle.Empty;
            foreach(var seg in routeSegments) {
                Rectangle b = seg.LocalBoundingRectangle(converter);
                // Equality with Empty marks the first segment, whose box seeds the union.
                if (box == Rectangle.Empty) {
                    box = b;
                }
                else {
                    box = Rectangle.Union(box, b);
                }
            }
            return box;
        }

        /// <summary>
        /// Returns the first segment start or end point, in segment order, that lies within
        /// distance of (lat, lng). Distance is measured with GMap's projection GetDistance. Only
        /// segment endpoints are tested, and the first hit is returned rather than the closest one.
        /// </summary>
        public TimestampGPSPoint FindPointWithinDistance(double distance, double lat, double lng)
        {
            var gmapsFormPoint = new PointLatLng(lat, lng);
            RouteSegment[] routeSegments = null;
            lock (this.routeSegments) {
                routeSegments = this.routeSegments.ToArray();
            }
            foreach(var route in routeSegments) {
                double startToGpsPointDist = GMapProviders.EmptyProvider.Projection.GetDistance(route.StartPoint.Point, gmapsFormPoint);
                if (startToGpsPointDist <= distance) {
                    return route.StartPoint;
                }
                double endToGpsPointDist = GMapProviders.EmptyProvider.Projection.GetDistance(route.EndPoint.Point, gmapsFormPoint);
                if (endToGpsPointDist <= distance) {
                    return route.EndPoint;
                }
            }
            return null;
        }

        /// <summary>
        /// Retries every buffered event against the current segments. Inserts run on a snapshot
        /// outside the lock, then matched events are removed by equality, so events buffered in the
        /// meantime stay for a later pass.
        /// </summary>
        void ExamineBufferedHistoryEvents()
        {
            GPSPositionedHistoryEvent[] bufferedEvents = null;
            lock (bufferedHistoryEvents) {
                bufferedEvents = bufferedHistoryEvents.ToArray();
            }

            List<GPSPositionedHistoryEvent> successfulInserts = new List<GPSPositionedHistoryEvent>();
            foreach (var historyEvent in bufferedEvents) {
                bool success = this.TryInsertHistoryEvent(historyEvent);
                if (success) {
                    successfulInserts.Add(historyEvent);
                }
            }

            lock (bufferedHistoryEvents) {
                foreach (var remove in successfulInserts) {
                    bufferedHistoryEvents.Remove(remove);
                }
            }

            foreach (var added in successfulInserts) {
                if (OnHistoryEventAdded != null) {
                }
            }
        }

        /// <summary>
        /// Inclusive test at whole-second resolution. The casts truncate toward zero, so a check
        /// 0.5 s before start gives (int)(-0.5) = 0 and counts as inside. A null bound always gives
        /// false.
        /// </summary>
        bool WithinInterval(DateTime? start, DateTime? end, DateTime check) {
            if (start != null && end != null) {
                int IsGreaterOrEqualToStart = (int)(check - start.Value).TotalSeconds;
                int IsLessOrEqualToEnd = (int)(end.Value - check).TotalSeconds;
                return (IsGreaterOrEqualToStart >= 0 && IsLessOrEqualToEnd >= 0);
            }
            return false;
        }

        /// <summary>
        /// Tries to match the history events time to a GPS location based on time.
        /// Checks to see if the given <i>event</i> is within the bounds of any of the RouteSegments in the current history.
        /// </summary>
        bool TryInsertHistoryEvent(GPSPositionedHistoryEvent state)
        {
            // Segments are scanned in list order and the first one whose range contains the
            // timestamp takes the event. When one segment's end point is the next one's start, as
            // CreateFromHistoryEvents builds them, an event at that exact instant goes to the
            // earlier segment.
            DateTime historyTimestamp = state.Timestamp;
            RouteSegment[] routeSegmentsSafe = null;
            lock (routeSegments)
            {
                routeSegmentsSafe = routeSegments.ToArray();
            }

            foreach (var route in routeSegmentsSafe)
            {
                if (WithinInterval(route.StartPoint.TimeStamp, route.EndPoint.TimeStamp, historyTimestamp)) {
                    route.AddHistoryEvent(state);
                    var routeList = route.Points;
                    return true;
                }
            }
            return false;
        }

        private double isCorrectRoute(RouteRequest req) {
            var start = req.Route.StartPoint.Point;
            var end = req.Route.EndPoint.Point;
            double geoDistance = GMapProviders.EmptyProvider.Projection.GetDistance(start, end);
            double requestDistance = req.Route.DistanceInKm; 
            return geoDistance/requestDistance;
        }

        /// <summary>
        /// Handles a returned route. The request is removed from the pending list before anything
        /// else, so canceled or null requests and failed results also leave it.
        /// </summary>
        void routeCallback(MapRoute mapRoute, RouteRequest request) {
            lock (requests) {
                this.requests.Remove(request);
            }

            bool validResult = request != null && !request.IsCanceled;
            if (validResult)
            {
                // At least two points are needed, because the timestamp spacing below divides by
                // Count - 1.
                if (mapRoute != null && mapRoute.Points.Count > 1)  {
                    List<TimestampGPSPoint> timestampPoints = new List<TimestampGPSPoint>();

                    DateTime startTime = request.Start.TimeStamp;
                    DateTime endTime = request.End.TimeStamp;
                    double numberOfSeconds = (endTime - startTime).TotalSeconds;
                    for (int i = 0; i < mapRoute.Points.Count; i++) {
                        var point = mapRoute.Points[i];

                        // Timestamps are spread linearly between the request's start and end. For
                        // example, 5 points over 60 s get offsets 0, 15, 30, 45 and 60 s.
                        DateTime timestamp = startTime.AddSeconds(numberOfSeconds * i / (mapRoute.Points.Count - 1));
                        object state = null;
                        // Only the first and last points carry the request's endpoint states.
                        // Interior points get null state.
                        if (i == 0) {
                            state = request.Start.State;
                        }
                        else if (i == mapRoute.Points.Count - 1) {
                            state = request.End.State;
                        }

                        timestampPoints.Add(new TimestampGPSPoint(point, timestamp,state));
                    }
                    
                    // A new route may now cover the times of buffered events, so they are retried
                    // here.
                    ExamineBufferedHistoryEvents();
                    
                    if (OnGPSRouteAdded != null)
                    {
                    }
                }
            }
        }
        
        /// <summary>
        /// Appends the segment, then prunes every segment whose start is in the future or at least
        /// MinutesToTrackPoints old, measured against DateTime.UtcNow. Timestamps are therefore
        /// compared as UTC. With 30 minutes, a segment that started 45 minutes ago is removed. With
        /// 0, every segment is removed, including the one just added.
        /// </summary>
        private void AddRoute(RouteSegment route) {
            if (route == null) {
                throw new ArgumentNullException("Route cannot be null.");
            }

            List<RouteSegment> routesRemoved = new List<RouteSegment>();
            lock (routeSegments)
            {
                this.routeSegments.Add(route);

                for (int i = 0; i < routeSegments.Count; i++)
                {
                    RouteSegment thisRoute = routeSegments[i];
                    DateTime stamp = thisRoute.StartPoint.TimeStamp;
                    DateTime now = DateTime.UtcNow;
                    double totalMinutesDiff = (now - stamp).TotalMinutes;
                    if (totalMinutesDiff < 0 || totalMinutesDiff >= MinutesToTrackPoints)
                    {
                        this.routeSegments.RemoveAt(i);
                        routesRemoved.Add(thisRoute);
                        // Steps back after RemoveAt so that the element shifted into slot i is
                        // still examined.
                        i--;
                    }
                }
            }

            RouteRequest[] requestsCopy = null;
            lock (requests) {
                requestsCopy = requests.ToArray();
            }

            if (OnGPSRouteAdded != null)
            {
            }

            foreach(var toRemove in routesRemoved) {
                if (OnGPSRouteRemoved != null) {
                }
                foreach (var ev in toRemove.HistoryEvents) {
                }
            }
        }
        

        /// <summary>
        /// Expects events in time order. Each GPS event becomes a point that carries the event as
        /// its state. From the second GPS point on, each point forms a segment with the previous
        /// one, so N GPS events give N - 1 segments, all passing through AddRoute's age pruning.
        /// Non-GPS events are gathered between GPS points and the list is cleared when a segment is
        /// built. With fewer than two GPS events the history has no segments.
        /// </summary>
        public static RouteHistory CreateFromHistoryEvents(double minutesToTrackPoints, double combinePointsDistance, bool shouldRequestRoutes, IEnumerable<HistoryEventV2> orderedHistoryEvents) {
            RouteHistory history = new RouteHistory(minutesToTrackPoints, combinePointsDistance, shouldRequestRoutes);

            RouteSegment currentSegment = null;
            TimestampGPSPoint prevGpsPoint = null;
            TimestampGPSPoint secondGpsPoint = null;
            List<HistoryEventV2> eventsToAdd = new List<HistoryEventV2>();
            foreach (var historyEvent in orderedHistoryEvents) {
                if (historyEvent is GPSHistoryEventV2) {
                    var gpsEvent = historyEvent as GPSHistoryEventV2;
                    var gmapsPnt = new PointLatLng(gpsEvent.lat, gpsEvent.lon);
                    var timeStampedPoint = new TimestampGPSPoint(gmapsPnt, historyEvent.timestamp, historyEvent);
                    if (prevGpsPoint == null) {
                        prevGpsPoint = timeStampedPoint;
                    }
                    else if (secondGpsPoint == null) {
                        secondGpsPoint = timeStampedPoint;

                        var segment = new RouteSegment(prevGpsPoint, secondGpsPoint, combinePointsDistance);
                        // Moving the end point into prevGpsPoint makes consecutive segments share
                        // one point. Route depends on this sharing when it skips duplicates.
                        prevGpsPoint = secondGpsPoint;
                        secondGpsPoint = null;

                        foreach (var eventToAdd in eventsToAdd) {
                        }
                        history.AddRoute(segment);
                        eventsToAdd.Clear();
                        currentSegment = segment;
                    }

                }
                else {
                    eventsToAdd.Add(historyEvent);
                }
            }

            return history;
        }

        /// <summary>
        /// Attaches the event at once if a segment covers its time. Otherwise it is buffered for
        /// ExamineBufferedHistoryEvents. When the buffer exceeds MAX_BUFFERED_HISTORY_EVENTS, the
        /// oldest entries are dropped until 100 remain, so the 101st unmatched event evicts the
        /// first.
        /// </summary>
        public void QueueHistoryEventForGPSPositioning(GPSPositionedHistoryEvent state)
        {
            bool success = this.TryInsertHistoryEvent(state);
            if (!success)
            {
                List<GPSPositionedHistoryEvent> cleanBufferedHistoryEventsEvents = new List<GPSPositionedHistoryEvent>();
                lock (bufferedHistoryEvents)
                {
                    bufferedHistoryEvents.Add(state);

                    while (bufferedHistoryEvents.Count > MAX_BUFFERED_HISTORY_EVENTS)
                    {
                        GPSPositionedHistoryEvent first = bufferedHistoryEvents[0];
                        cleanBufferedHistoryEventsEvents.Add(first);
                        bufferedHistoryEvents.RemoveAt(0);
                    }
                }

                foreach(var remove in cleanBufferedHistoryEventsEvents)
                {
                    if (OnHistoryEventRemoved != null)
                    {
                    }
                }
            }
            else if (OnHistoryEventAdded != null)
            {
            }
        }

        /// <summary>
        /// Joins all segments' points into one list. Each later segment's first point is skipped
        /// because it repeats the previous segment's end, so [A,B] and [B,C] give [A,B,C].
        /// </summary>
        public List<TimestampGPSPoint> Route
        {
            get {
                List<TimestampGPSPoint> points = new List<TimestampGPSPoint>();
                RouteSegment[] safeCopy = null;
                lock (routeSegments) {
                    safeCopy = routeSegments.ToArray();
                }

                if (safeCopy != null && safeCopy.Length > 0)
                {
                    List<TimestampGPSPoint> segPoints = safeCopy[0].Points;
                    points.AddRange(segPoints);
                    for (int i = 1; i < safeCopy.Length; ++i)
                    {
                        segPoints = safeCopy[i].Points;

                        // If the earlier segments contributed no points, the whole segment is
                        // taken so that its first point is not lost.
                        if (points.Count == 0)
                        {
                            points.AddRange(segPoints);
                        }
                        else 
                        {
                            for (int j = 1; j < segPoints.Count; ++j)
                            {
                                points.Add(segPoints[j]);
                            }
                        }
                    }
                }

                return points;
            }
        }

        /// <summary>
        /// Collects every point across all segments whose State is non-null, in segment order, with
        /// no removal of duplicates between segments.
        /// </summary>
        public List<TimestampGPSPoint> RouteEvents
        {
            get
            {
                List<TimestampGPSPoint> points = new List<TimestampGPSPoint>();
                RouteSegment[] safeCopy = null;
                lock (routeSegments)
                {
                    safeCopy = routeSegments.ToArray();
                }

                for (int j = 0; j < safeCopy.Length; ++j)
                {
                    List<TimestampGPSPoint> segPoints = safeCopy[j].Points;
                    for (int i = 0; i < segPoints.Count; ++i)
                    {
                        TimestampGPSPoint tspnt = segPoints[i];
                        object state = segPoints[i].State;
                        if (state != null)
                        {
                        }
                        if (state != null)
                        {

                            points.Add(segPoints[i]);
                        }
                    }
                }

                return points;
            }
        }

        /// <summary>
        /// Takes the first segment's first and last points, then only the last point of each later
        /// segment, so [A,B], [B,C] and [C,D] give A, B, C, D. If the first segment is empty, the
        /// next non-empty segment adds both of its ends. With no segments, lastPoint is returned
        /// when it is set.
        /// </summary>
        public List<TimestampGPSPoint> RouteWaypoints
        {
            get {
                List<TimestampGPSPoint> points = new List<TimestampGPSPoint>();
                RouteSegment[] safeCopy = null;
                lock (this.routeSegments) {
                    safeCopy = routeSegments.ToArray();
                }
                
                if (safeCopy.Length > 0)
                {
                    var list = safeCopy[0].Points;
                    if (list.Count > 0)
                    {
                        points.Add(list[0]);
                        points.Add(list[list.Count - 1]); // This may be redundant...
                    }
                    for (int i = 1; i < safeCopy.Length; ++i)
                    {
                        list = safeCopy[i].Points;
                        
                        if (list.Count > 0)
                        {
                            if (points.Count > 0)
                            {
                                points.Add(list[list.Count - 1]);
                            }
                            else
                            {
                                points.Add(list[0]);
                                points.Add(list[list.Count - 1]);
                            }
                        }
                    }
                }
                else if(lastPoint != null) {
                    points.Add(lastPoint);
                }

                return points;
            }
        }

        /// <summary>
        /// Read under the lock so that the count check and the indexing see the same list.
        /// </summary>
        public TimestampGPSPoint EndPoint
        {
            get
            {
                lock (routeSegments)
                {
                    if (routeSegments.Count > 0)
                    {
                        return routeSegments[routeSegments.Count - 1].EndPoint;
                    }
                    else
                    {
                        return lastPoint;
                    }
                }
            }
        }

        public TimestampGPSPoint StartPoint
        {
            get
            {
                lock (routeSegments)
                {
                    if (routeSegments.Count > 0)
                    {
                        return routeSegments[0].StartPoint;
                    }
                    else
                    {
                        return lastPoint;
                    }
                }
            }
        }

    }
}
