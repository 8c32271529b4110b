using System;

#pragma warning disable 1591

namespace Selravel.Util {
    public static class MathUtil {
        /// <summary>
        /// The argument order is value, max, min, unlike the other overloads' min, max, value. If
        /// min exceeds max, min wins because it is checked last.
        /// </summary>
        public static T Clamp<T>(T value, T max, T min)
            where T : System.IComparable<T> {
            T result = value;
            if (value.CompareTo(max) > 0)
                result = max;
            if (value.CompareTo(min) < 0)
                result = min;
            return result;
        }

        /// <summary>
        /// If min exceeds max, max wins here.
        /// </summary>
        public static int Clamp(int min, int max, int value) {
            return Math.Min(max, Math.Max(min, value));
        }

        public static byte Clamp(byte min, byte max, int value) {
            // The cast cannot overflow, since the result lies between two byte values.
            return (byte) Math.Min(max, Math.Max(min, value));
        }

        public static long Clamp(long min, long max, long value) {
            return Math.Min(max, Math.Max(min, value));
        }

        /// <summary>
        /// trans is not bounded: 0 gives val1, 1 gives val2, and values outside 0..1 extrapolate.
        /// Going from 0 to 255 at 0.5 gives 127.5.
        /// </summary>
        public static double LinearInterpolation(double val1, double val2, double trans) {
            return val1 * (1 - trans) + val2 * trans;
        }

        /// <summary>
        /// Determines whether a point is within a given radius of another point
        /// </summary>
        /// <param name="originX">the radius's "origin" x point</param>
        /// <param name="originY">the radius's "origin" y point</param>
        /// <param name="testX">the test point</param>
        /// <param name="testY">the test point</param>
        /// <param name="radius">The radius around the given origin to check whether the test point is within</param>
        /// <returns>whether the test point is within the given radius of the origin</returns>
        public static bool WithinRadius(double originX, double originY, double testX, double testY, double radius) {
            // Comparing squared distances avoids a square root, and the boundary counts as inside.
            // A negative radius acts like its absolute value.
            double rad = radius * radius;
            double dx = originX - testX;
            double dy = originY - testY;

            return dx * dx + dy * dy <= rad;
        }

        /// <summary>
        /// Determines whether a point is within a given radius of another point
        /// </summary>
        /// <param name="x1">the radius's "origin" x point</param>
        /// <param name="y1">the radius's "origin" y point</param>
        /// <param name="x2">the test point</param>
        /// <param name="y2">the test point</param>
        /// <param name="radius">The radius around the given origin to check whether the test point is within</param>
        /// <returns>Whether the two points are within the given radius of each other.</returns>
        public static bool withinRadius(double x1, double y1, double x2, double y2, double radius) {
            // Same test as WithinRadius.
            double rad = radius * radius;
            double elev = x1 - x2;
            double hyp = y1 - y2;
            hyp *= hyp;
            elev *= elev;

            return elev + hyp <= rad;
        }

        /// <summary>
        /// Determines the straight-line distance (Pythagorean) between two points.
        /// </summary>
        /// <param name="x1">The first point's X</param>
        /// <param name="y1">The first point's Y</param>
        /// <param name="x2">The second point's X</param>
        /// <param name="y2">The second point's Y</param>
        /// <returns>the hypotenuse given the two points</returns>
        public static double straightlineDistance(double x1, double y1, double x2, double y2) {
            double elev = x1 - x2;
            double hyp = y1 - y2;

            return Math.Sqrt((elev*elev) + (hyp*hyp)); //straight-line distance
        }

        /// <summary>
        /// These are the steps taken here. First let p0 be the closest point on l (segment endpoints) to p,
        /// from there look at |p - p0|. If that's less than from p to the line segment
        /// (using the standard distance between two points calculation) then return true.
        /// </summary>
        /// <param name="x1">The first point that defines the line segment</param>
        /// <param name="y1">The first point that defines the line segment</param>
        /// <param name="x2">The second point that defines the line segment</param>
        /// <param name="y2">The second point that defines the line segment</param>
        /// <param name="x3">the test point</param>
        /// <param name="y3">the test point</param>
        /// <param name="radius">the maximum distance from the line segment that will return true</param>
        /// <returns>whether the given point lies within a radius of the given line segment</returns>
        public static bool WithinRadiusOfLine(double x1, double y1, double x2, double y2, double x3, double y3,
                                              double radius) {
            // Always Euclidean; a point exactly radius away counts as within.
            double dist = DistanceToSegment(x1, y1, x2, y2, x3, y3, StraightLineDistanceMeasurer.Instance);
            return dist <= radius;
        }

        /// <summary>
        /// Determines the distance between a linesegment and a point given 6 values
        /// </summary>
        /// <param name="x1">The first segment's point X</param>
        /// <param name="y1">The first segment's point Y</param>
        /// <param name="x2">The second segment's point X</param>
        /// <param name="y2">The second segment's point Y</param>
        /// <param name="x3">The third point's X</param>
        /// <param name="y3">The third point's Y</param>
        /// <param name="distanceMeasurer">Determines how a distance between two points is calculated</param>
        /// <returns>the distance from one given point to a line segment defined by two more points</returns>
        public static double DistanceToSegment(double x1, double y1, double x2, double y2, double x3, double y3,
                                               IDistanceMeasure distanceMeasurer) {
            // u is the point's projection onto the line, measured in segment lengths; clamping it
            // to 0..1 keeps the closest point on the segment. For segment (0,0)-(10,0) and point
            // (15,3): u = 1.5, clamped to 1, so the closest point is (10,0) and the straight
            // distance is √34 ≈ 5.83.
            double dx = x2 - x1;
            double dy = y2 - y1;
            double closeX = x1;
            double closeY = y1;
            // A zero-length segment would divide by zero, so its distance is measured to x1, y1.
            if (!(dx == 0 && dy == 0)) {
                double u = ((x3 - x1)*dx + (y3 - y1)*dy)/(dx*dx + dy*dy);
                u = Math.Max(0, Math.Min(1, u));
                closeX = x1 + u*dx;
                closeY = y1 + u*dy;
            }
            // The closest point is always found by perpendicular projection; only the final
            // distance uses the given measurer.
            return distanceMeasurer.Distance(closeX, closeY, x3, y3);
        }
    }

    public class StraightLineDistanceMeasurer : IDistanceMeasure {
        /// <summary>
        /// Stateless, so one shared instance serves all callers.
        /// </summary>
        private static readonly StraightLineDistanceMeasurer singleton;

        static StraightLineDistanceMeasurer() {
            singleton = new StraightLineDistanceMeasurer();
        }

        public static StraightLineDistanceMeasurer Instance {
            get { return singleton; }
        }

        public double Distance(double x1, double y1, double x2, double y2) {
            double elev = x1 - x2;
            double hyp = y1 - y2;
            elev *= elev;
            hyp *= hyp;
            return Math.Sqrt(elev + hyp);
        }
    }

    public class ManhattenDistanceMeasurer : IDistanceMeasure {
        private static readonly ManhattenDistanceMeasurer singleton;

        static ManhattenDistanceMeasurer() {
            singleton = new ManhattenDistanceMeasurer();
        }

        public static ManhattenDistanceMeasurer Instance {
            get { return singleton; }
        }

        public double Distance(double x1, double y1, double x2, double y2) {
            // (0,0) to (3,4) gives 7, against 5 in a straight line.
            return Math.Abs(x1 - x2) + Math.Abs(y1 - y2);
        }
    }

    public interface IDistanceMeasure {
        // Calculate the distance between the points
        double Distance(double x1, double y1, double x2, double y2);
    }
}
