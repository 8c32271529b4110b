/*
 * Plain data holders: a polygon is a list of latitude/longitude points.
 */
using System.Collections.Generic;

namespace GPSHandler
{
    public class GeoPolygon
    {
        /// <summary>
        /// Starts as an empty list, so callers can add points without creating one.
        /// </summary>
        public List<GeoLocation> Points = new List<GeoLocation>();
    }

    public class GeoLocation
    {
        public double Lat = 0;
        public double Lon = 0;
    }
}
