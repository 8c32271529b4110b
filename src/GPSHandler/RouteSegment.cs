/*
 * Holds a segment's raw GPS points plus a sorted set of history events positioned along it.
 * Reading Points copies the raw points, then places one new point per event along the path. Each
 * point's fraction of the distance matches the event's fraction of the segment's time span, and
 * the event is moved to that spot. Distance sums the raw points, the bounding rectangle uses the
 * interpolated list, and StartPoint and EndPoint read the raw list only.
 */
using System;
using System.Collections.Generic;
using GMap.NET;
using System.Drawing;
using GMap.NET.MapProviders;

namespace GPSHandler
{
    public class RouteSegment
    {
        private List<TimestampGPSPoint> points;
        /// <summary>
        /// Keyed by the event itself, so order and duplicate detection come from the event type's
        /// comparison; the list also serves as the lock for event access.
        /// </summary>
        private SortedList<GPSPositionedHistoryEvent, GPSPositionedHistoryEvent> historyEvents;

        public RouteSegment(TimestampGPSPoint p1, TimestampGPSPoint p2, double combinePointsDistance) :
            this(new List<TimestampGPSPoint>(new TimestampGPSPoint[] { p1, p2 }))
        {
        }

        /// <summary>
        /// Copies the given list, so later changes to the caller's list do not reach the segment;
        /// the Points setter instead keeps the list it is given.
        /// </summary>
        public RouteSegment(List<TimestampGPSPoint> points)
        {
            this.points = new List<TimestampGPSPoint>();
            this.points.AddRange(points);

            historyEvents = new SortedList<GPSPositionedHistoryEvent, GPSPositionedHistoryEvent>();
        }

        /// <summary>
        /// An array snapshot taken under the lock, in sorted order.
        /// </summary>
        public IEnumerable<GPSPositionedHistoryEvent> HistoryEvents
        {
            get
            {
                lock (historyEvents)
                {
                    GPSPositionedHistoryEvent[] array = new GPSPositionedHistoryEvent[historyEvents.Values.Count];
                    historyEvents.Values.CopyTo(array, 0);
                    return array;
                }
            }
        }

        /// <summary>
        /// Converts each point of Points, interpolated ones included, and pads the min/max box by
        /// 50 on every side; no points gives Rectangle.Empty. Points at (100, 200) and (140, 260)
        /// give left 50, top 150, right 190, bottom 310.
        /// </summary>
        public Rectangle LocalBoundingRectangle(Converter<PointLatLng, GPoint> converter)
        {
            List<TimestampGPSPoint> listOfPoints = Points;

            Rectangle result = Rectangle.Empty;
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            // double.MinValue is the most negative double, so the first point replaces it.
            double maxX = double.MinValue;
            double maxY = double.MinValue;


            foreach (TimestampGPSPoint p in listOfPoints)
            {
                GPoint point = converter(p.Point);
                
                if (point.X < minX)
                {
                    //if we are converting points, we need to compensate for the icons being drawn above the cross hair
                    minX = point.X;
                }

                if (point.Y < minY)
                {
                    minY = point.Y;
                }

                if (point.X > maxX)
                {
                    maxX = point.X;
                }

                if (point.Y > maxY)
                {
                    maxY = point.Y;
                }
            }

            if (minX != double.MaxValue && maxX != double.MinValue && minY != double.MaxValue && maxY != double.MinValue)
            {
                result = Rectangle.FromLTRB((int)minX - 50, (int)minY - 50, (int)maxX + 50, (int)maxY + 50);
            }

            return result;
        }

        /// <summary>
        /// Sums projection distances between consecutive raw points, not interpolated ones; fewer
        /// than two points give 0.
        /// </summary>
        public double Distance
        {
            get
            {
                double distance = 0;
                for (int i = 1; i < points.Count; i++)
                {
                    double currDistance = GetDistance(points[i - 1].Point, points[i].Point);
                    distance += currDistance;
                }
                return distance;
            }
        }

        public void AddHistoryEvent(GPSPositionedHistoryEvent state)
        {
            lock (historyEvents)
            {
                // SortedList.Add throws ArgumentException when an equal event is already present.
                historyEvents.Add(state, state);
            }
        }

        /// <summary>
        /// Pairs an interpolated position with the list index where it should be inserted.
        /// </summary>
        private class InsertPointWrapper
        {
            public int index;
            public PointLatLng point;

            public InsertPointWrapper(int index, PointLatLng p)
            {
                this.point = p;
                this.index = index;
            }
        }

        /// <summary>
        /// Adds up stretch lengths until the running total reaches routeDistance times
        /// normalizedDistance, then interpolates within that stretch. It returns the stretch's far
        /// index, so the insert lands between its ends. For stretches of 2 and 3 at 0.5, the target
        /// 2.5 falls in the second stretch, giving factor (2.5 − 2) / 3 ≈ 0.17 and index 2. Returns
        /// null for fewer than two points or a target past the end.
        /// </summary>
        private InsertPointWrapper InterpolateOverRoute(List<TimestampGPSPoint> list, double routeDistance, double normalizedDistance)
        {
            double length = routeDistance * normalizedDistance;
            double interpolateDistance = 0;
            if (list.Count > 0)
            {
                PointLatLng last = list[0].Point;
                for (int i = 1; i < list.Count; i++)
                {
                    PointLatLng currentPoint = list[i].Point;
                    double dist = GetDistance(last, currentPoint);
                    interpolateDistance += dist;

                    if (interpolateDistance >= length)
                    {
                        double factor = 0;
                        // Guards a zero stretch distance, as with repeated points; factor
                        // stays 0, so the point is placed at last.
                        if (dist != 0)
                        {
                            factor = (length - (interpolateDistance - dist)) / dist;
                        }

                        double lat = LinearInterpolate(last.Lat, currentPoint.Lat, factor);
                        double lng = LinearInterpolate(last.Lng, currentPoint.Lng, factor);

                        return new InsertPointWrapper(i, new PointLatLng(lat, lng));
                    }

                    last = currentPoint;
                }

                return null;
            }
            else return null;
        }

        private double GetDistance(PointLatLng p1, PointLatLng p2)
        {
            return GMapProviders.EmptyProvider.Projection.GetDistance(p1, p2);
        }

        /// <summary>
        /// Blends a toward b by x: 0 gives a, 1 gives b, 0.25 gives three quarters a plus one
        /// quarter b.
        /// </summary>
        private double LinearInterpolate(double a, double b, double x)
        {
            return (a * (1.0 - x)) + (b * x);
        }

        /// <summary>
        /// Takes events in sorted order and normalizes each timestamp over the segment's
        /// start-to-end span, interpolating over the growing list. The division is in double, so
        /// equal start and end times give NaN or infinity, not an exception. Needs a raw point
        /// whenever events exist, since StartPoint and EndPoint are read.
        /// </summary>
        private void InsertPoints(List<TimestampGPSPoint> list)
        {
            lock (historyEvents)
            {
                foreach (GPSPositionedHistoryEvent evt in historyEvents.Values)
                {
                    DateTime start = StartPoint.TimeStamp;
                    DateTime final = EndPoint.TimeStamp;

                    double totalTime = (final - start).TotalSeconds;
                    double currentTime = (evt.Timestamp - start).TotalSeconds;
                    double normalized = currentTime / totalTime;

                    InsertPointWrapper wrapper = InterpolateOverRoute(list, Distance, normalized);
                    if (wrapper != null)
                    {
                        // The new point carries the event's own timestamp and state.
                        TimestampGPSPoint p = new TimestampGPSPoint(wrapper.point, evt.Timestamp, evt.State);

                        //set the state to the value on the segment that is closest
                        evt.PositionState(wrapper.point.Lat, wrapper.point.Lng);
                        // The stored event itself is moved, so each read of Points repositions the
                        // events as a side effect.
                        evt.Lat = wrapper.point.Lat;
                        evt.Lng = wrapper.point.Lng;

                        list.Insert(wrapper.index, p);
                    }
                }
            }
        }

        /// <summary>
        /// Raw points are copied through the TimestampGPSPoint copy constructor before events are
        /// inserted, so the stored list is not changed.
        /// </summary>
        public List<TimestampGPSPoint> Points
        {
            get
            {
                List<TimestampGPSPoint> list = new List<TimestampGPSPoint>();

                foreach (TimestampGPSPoint p in points)
                {
                    list.Add(new TimestampGPSPoint(p));
                }

                InsertPoints(list);
                return list;
            }
            set
            {
                points = value;
            }
        }

        /// <summary>
        /// First raw point, or null when empty; interpolated event points never appear here.
        /// </summary>
        public TimestampGPSPoint StartPoint
        {
            get
            {
                if (points.Count > 0)
                {
                    return points[0];
                }
                return null;
            }
        }

        public TimestampGPSPoint EndPoint
        {
            get
            {
                if (points.Count > 0)
                {
                    return points[points.Count - 1];
                }
                return null;
            }
        }
    }
}
