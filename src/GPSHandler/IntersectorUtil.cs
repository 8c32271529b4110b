/*
 * Distance, circle and point-in-polygon tests on latitude/longitude or plain x/y coordinates.
 */
using System.Collections.Generic;
using SelvoRix;

namespace GPSHandler
{
    public static class IntersectorUtil
    {
        public static double KilometersBetweenLatLng(double lat1, double lon1, double lat2, double lon2)
        {
            // Uses the shared GMapsDistanceMeasurer instance rather than creating a new one.
            GMapsDistanceMeasurer measurer = GMapsDistanceMeasurer.Instance;
            double distanceInKm = measurer.DistanceInKm(
                lat1, lon1, lat2, lon2);

            return distanceInKm;
        }

        public static bool GPSCircleContains(double lat1, double lon1, double circleLat1, double circleLon1, double kmRadius)
        {
            double kmBetween = IntersectorUtil.KilometersBetweenLatLng(lat1, lon1, circleLat1, circleLon1);
            // Inclusive, so a point exactly on the radius counts as inside.
            bool isInCircle = kmBetween <= kmRadius;
            return isInCircle;
        }

        /// <summary>
        /// Even-odd ray casting: each edge that crosses the horizontal line at y to the left of x
        /// toggles the result. Example: the square (0,0),(2,0),(2,2),(0,2) with point (1,1) gets
        /// one crossing, at x=0, so it is inside.
        /// </summary>
        public static bool PolygonContains(List<PointDoubleData> pointAry, double x, double y)
        {
            int size = pointAry.Count;

            // Fewer than 3 vertices cannot enclose an area.
            if (size < 3) { return false; }

            // Starts from the last vertex, so the first edge closes the polygon.
            int oldPointIdx = size - 1;
            bool insidePoly = false;

            for (int newPointIdx = 0; newPointIdx < size; oldPointIdx = newPointIdx++)
            {
                PointDoubleData newPoint = pointAry[newPointIdx];
                PointDoubleData oldPoint = pointAry[oldPointIdx];

                // An edge counts only if its endpoints fall on opposite sides of y, so the two y
                // values differ and the division cannot be by zero.
                if ((newPoint.y < y) == (oldPoint.y >= y)
                    && (newPoint.x + (y - newPoint.y) / (oldPoint.y - newPoint.y) * (oldPoint.x - newPoint.x)
                        < x))
                {
                    insidePoly = !insidePoly;
                }
            }
            return insidePoly;
        }


        /// <summary>
        /// Same test as the list overload, for arrays.
        /// </summary>
        public static bool PolygonContains(PointDoubleData[] pointAry, double x, double y)
        {
            int size = pointAry.Length;

            if (size < 3) { return false; }

            int oldPointIdx = size - 1;
            bool insidePoly = false;

            for (int newPointIdx = 0; newPointIdx < size; oldPointIdx = newPointIdx++)
            {
                PointDoubleData newPoint = pointAry[newPointIdx];
                PointDoubleData oldPoint = pointAry[oldPointIdx];

                if ((newPoint.y < y) == (oldPoint.y >= y)
                    && (newPoint.x + (y - newPoint.y) / (oldPoint.y - newPoint.y) * (oldPoint.x - newPoint.x)
                        < x))
                {
                    insidePoly = !insidePoly;
                }
            }
            return insidePoly;
        }

    }
}
