/*
 * Extends a geofence into a route fence: an ordered array of route segments plus a size in
 * kilometres. The constructor flattens the points of every segment into copies and stores them as
 * the fence's Points. The static helpers decide whether a point lies within a radius of a segment:
 * they find the segment's nearest point in coordinate space and then measure geographic distance
 * with GMapsDistanceMeasurer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace SelvoRix{
    /// <summary>Serializable definition of a geo fence object</summary>
    [Serializable()]
    public class GeoFenceRouteData : GeoFenceData {
        /// <summary>Size of the fence in kilometers</summary>
        public double size;
        /// <summary>Array of route segments defining the route</summary>
        public RouteData[] routeWaypointIndices;

        /// <summary>
        /// Fills a new instance field by field, sharing the point, condition and segment arrays by
        /// reference rather than copying them.
        /// </summary>
        public override object Clone() {
            GeoFenceRouteData clone = new GeoFenceRouteData();
            clone.name = this.name;
            clone.isVisible = this.isVisible;
            clone.displayName = this.displayName;
            clone.color = this.color;
            clone.pointAry = this.pointAry;
            clone.fenceConditionData = this.fenceConditionData;
            clone.size = this.size;
            clone.routeWaypointIndices = this.routeWaypointIndices;
            return clone;
        }

        /// <summary>Default Constructor</summary>
        public GeoFenceRouteData()
            : this("", Color.White, new RouteData[0], 0.25) {
        }

        /// <summary>
        /// The base parameterless constructor runs first, so conditions start empty and the
        /// name-display and visibility flags start true before these assignments. Points become
        /// copies of each segment's points in segment order; segments with 3 and 2 points give 5
        /// points.
        /// </summary>
        public GeoFenceRouteData(string name, Color color, IEnumerable<RouteData> routeWaypointIndices, double radiusInKm) {
            Name = name;
            Color = color;
            // Known colors are stored as plain ARGB values.
            if (this.color.IsKnownColor) {
                Color = Color.FromArgb(color.A, color.R, color.G, color.B);
            }
            SizeInKilometers = radiusInKm;
            RouteSegmentsCopy = new List<RouteData>(routeWaypointIndices);
            List<PointDoubleData> tmpList = new List<PointDoubleData>();
            
            for (int i = 0; i < RouteSegmentsCopy.Count; i++) {
                RouteData route = RouteSegmentsCopy[i];
                foreach (PointDoubleData wp in route.Points) {
                    tmpList.Add(new PointDoubleData(wp));
                }
            }
            Points = tmpList;
        }

        /// <summary>
        /// Rebuilds the segment array without the entry at index; an out-of-range index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveRouteSegment(int index) {
            List<RouteData> array = this.RouteSegmentsCopy;
            array.RemoveAt(index);
            this.routeWaypointIndices = array.ToArray();
        }

        public List<RouteData> RouteSegmentsCopy {
            get {
                return new List<RouteData>(routeWaypointIndices);
            }
            set { routeWaypointIndices = value.ToArray(); }
        }

        /// <summary>
        /// With no segments, this and LastRouteSegment return RouteData.Empty instead of throwing.
        /// </summary>
        public RouteData FirstRouteSegment {
            get {
                if (routeWaypointIndices.Length > 0)
                    return routeWaypointIndices[0];
                else
                    return RouteData.Empty;
            }
        }

        public RouteData LastRouteSegment {
            get {
                if (routeWaypointIndices.Length > 0)
                    return routeWaypointIndices[routeWaypointIndices.Length - 1];
                else
                    return RouteData.Empty;
            }
        }

        public double SizeInKilometers {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// radius is compared directly with the result of distanceToSegment, so it must use the
        /// same unit.
        /// </summary>
        public static bool lineHitTest(float x1, float y1, float x2, float y2, float x3, float y3, double radius) {
            double dist = distanceToSegment(x1, y1, x2, y2, x3, y3);
            return dist <= radius;
        }

        public static double distanceToSegment(double x1, double y1, double x2, double y2, double x3, double y3) {
            double dx = x2 - x1;
            double dy = y2 - y1;
            double shortestX = x1;
            double shortestY = y1;
            // if dx and dy are zero, then the end points of segment are the same point,
            // no further calculation needed, return shortestX and shortestY
            if (!(dx == 0 && dy == 0)) {
                // t is where the point projects onto the segment, clamped to 0..1 so the nearest
                // point stays on the segment. Segment (0,0)-(2,0) and point (3,1) give t = 6/4 =
                // 1.5, which is clamped to 1, so the nearest point is (2,0).
                double t = ((x3 - x1) * dx + (y3 - y1) * dy) / (dx * dx + dy * dy);
                t = Math.Max(0, Math.Min(1, t));
                shortestX = x1 + t * dx;
                shortestY = y1 + t * dy;
            }
            return GMapsDistanceMeasurer.Instance.DistanceInKm(shortestX, shortestY, x3, y3);
        }
    }
}
