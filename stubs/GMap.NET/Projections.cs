// Stand-in for GMap.NET's projections (PureProjection, MercatorProjection): written from the calls in this tree.
using System;

namespace GMap.NET
{
    /// <summary>
    /// Maps lat/lng to world pixels of a square map made of 256-pixel tiles, and measures the earth.
    /// </summary>
    public abstract class PureProjection
    {
        /// <summary>
        /// Tile edge in pixels.
        /// </summary>
        public const int TileSize = 256;

        /// <summary>
        /// Mean earth radius in km, used for great-circle distances.
        /// </summary>
        private const double MeanRadiusKm = 6371.0;

        /// <summary>
        /// Equatorial radius (semi-major axis) in metres.
        /// </summary>
        public virtual double Axis
        {
            get { return 6378137; }
        }

        /// <summary>
        /// World pixel of a position on a map mapSize pixels wide (any, also fractional, zoom).
        /// </summary>
        internal abstract void ToPixel(PointLatLng p, double mapSize, out double x, out double y);

        /// <summary>
        /// Position of a world pixel on a map mapSize pixels wide.
        /// </summary>
        internal abstract PointLatLng FromPixel(double x, double y, double mapSize);

        internal static double MapSize(double zoom)
        {
            return TileSize * Math.Pow(2, zoom);
        }

        public GPoint FromLatLngToPixel(PointLatLng p, int zoom)
        {
            double x, y;
            ToPixel(p, MapSize(zoom), out x, out y);
            return new GPoint((long)Math.Round(x), (long)Math.Round(y));
        }

        public PointLatLng FromPixelToLatLng(GPoint p, int zoom)
        {
            return FromPixel(p.X, p.Y, MapSize(zoom));
        }

        /// <summary>
        /// Top-left world pixel of a tile.
        /// </summary>
        public GPoint FromTileXYToPixel(GPoint tile)
        {
            return new GPoint(tile.X * TileSize, tile.Y * TileSize);
        }

        /// <summary>
        /// Metres per pixel at a latitude and zoom.
        /// </summary>
        public double GetGroundResolution(int zoom, double latitude)
        {
            return Math.Cos(latitude * Math.PI / 180) * 2 * Math.PI * Axis / MapSize(zoom);
        }

        /// <summary>
        /// Great-circle distance in km (haversine).
        /// </summary>
        public double GetDistance(PointLatLng p1, PointLatLng p2)
        {
            double lat1 = p1.Lat * Math.PI / 180, lat2 = p2.Lat * Math.PI / 180;
            double dLat = lat2 - lat1, dLng = (p2.Lng - p1.Lng) * Math.PI / 180;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * MeanRadiusKm * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }
    }
}

namespace GMap.NET.Projections
{
    /// <summary>
    /// Spherical (Web) Mercator, as used by the tile servers.
    /// </summary>
    public class MercatorProjection : PureProjection
    {
        public const double MaxLatitude = 85.05112878;

        internal override void ToPixel(PointLatLng p, double mapSize, out double x, out double y)
        {
            double lat = Math.Max(-MaxLatitude, Math.Min(MaxLatitude, p.Lat));
            double sinLat = Math.Sin(lat * Math.PI / 180);
            x = (p.Lng + 180) / 360 * mapSize;
            y = (0.5 - Math.Log((1 + sinLat) / (1 - sinLat)) / (4 * Math.PI)) * mapSize;
        }

        internal override PointLatLng FromPixel(double x, double y, double mapSize)
        {
            double lng = x / mapSize * 360 - 180;
            double lat = 90 - 360 * Math.Atan(Math.Exp((y / mapSize - 0.5) * 2 * Math.PI)) / Math.PI;
            return new PointLatLng(lat, lng);
        }
    }
}
