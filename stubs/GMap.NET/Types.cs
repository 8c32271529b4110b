// Stand-in for GMap.NET's core value types (PointLatLng, GPoint, RectLatLng, MapRoute, enums, delegates):
// written from the calls in this tree.
using System;
using System.Collections.Generic;

namespace GMap.NET
{
    /// <summary>
    /// A geographic position in degrees.
    /// </summary>
    [Serializable]
    public struct PointLatLng
    {
        private double lat;
        private double lng;

        public PointLatLng(double lat, double lng)
        {
            this.lat = lat;
            this.lng = lng;
        }

        public double Lat
        {
            get { return lat; }
            set { lat = value; }
        }

        public double Lng
        {
            get { return lng; }
            set { lng = value; }
        }

        public bool IsZero
        {
            get { return lat == 0 && lng == 0; }
        }

        public static bool operator ==(PointLatLng a, PointLatLng b)
        {
            return a.lat == b.lat && a.lng == b.lng;
        }

        public static bool operator !=(PointLatLng a, PointLatLng b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is PointLatLng && this == (PointLatLng)obj;
        }

        public override int GetHashCode()
        {
            return lat.GetHashCode() ^ (lng.GetHashCode() * 397);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{Lat={0}, Lng={1}}}", lat, lng);
        }
    }

    /// <summary>
    /// A point in pixels (local or world) or in tile numbers.
    /// </summary>
    public struct GPoint
    {
        public GPoint(long x, long y)
        {
            X = x;
            Y = y;
        }

        public long X { get; set; }

        public long Y { get; set; }

        public void Offset(long dx, long dy)
        {
            X += dx;
            Y += dy;
        }
    }

    /// <summary>
    /// A lat/lng rectangle given by its top-left corner (Lat = top, Lng = left) and its size in degrees.
    /// </summary>
    [Serializable]
    public struct RectLatLng
    {
        public RectLatLng(double lat, double lng, double widthLng, double heightLat)
        {
            Lat = lat;
            Lng = lng;
            WidthLng = widthLng;
            HeightLat = heightLat;
        }

        public static RectLatLng FromLTRB(double leftLng, double topLat, double rightLng, double bottomLat)
        {
            return new RectLatLng(topLat, leftLng, rightLng - leftLng, topLat - bottomLat);
        }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public double WidthLng { get; set; }

        public double HeightLat { get; set; }

        public double Top
        {
            get { return Lat; }
        }

        public double Left
        {
            get { return Lng; }
        }

        public double Bottom
        {
            get { return Lat - HeightLat; }
        }

        public double Right
        {
            get { return Lng + WidthLng; }
        }

        public PointLatLng LocationMiddle
        {
            get { return new PointLatLng(Lat - HeightLat / 2, Lng + WidthLng / 2); }
        }

        /// <summary>
        /// True when the rectangle has no area.
        /// </summary>
        public bool IsEmpty
        {
            get { return WidthLng <= 0 || HeightLat <= 0; }
        }

        /// <summary>
        /// Grows the rectangle by the given degrees on every side.
        /// </summary>
        public void Inflate(double lat, double lng)
        {
            Lat += lat;
            Lng -= lng;
            HeightLat += 2 * lat;
            WidthLng += 2 * lng;
        }

        public bool Contains(double lat, double lng)
        {
            return lng >= Left && lng <= Right && lat <= Top && lat >= Bottom;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{Lat={0}, Lng={1}, WidthLng={2}, HeightLat={3}}}", Lat, Lng, WidthLng, HeightLat);
        }
    }

    /// <summary>
    /// Where map tiles come from.
    /// </summary>
    public enum AccessMode
    {
        ServerOnly,
        ServerAndCache,
        CacheOnly
    }

    /// <summary>
    /// What the mouse wheel zooms around.
    /// </summary>
    public enum MouseWheelZoomType
    {
        /// <summary>Centres the map on the point under the mouse, then zooms.</summary>
        MousePositionAndCenter,
        /// <summary>Zooms around the current centre.</summary>
        ViewCenter
    }

    public delegate void PositionChanged(PointLatLng point);

    public delegate void MapZoomChanged();

    public delegate void MapDrag();

    /// <summary>
    /// A named polyline of positions.
    /// </summary>
    public class MapRoute
    {
        public MapRoute(IEnumerable<PointLatLng> points, string name)
        {
            Points = new List<PointLatLng>(points);
            Name = name;
        }

        public List<PointLatLng> Points { get; private set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// One shared instance of T, made on first use.
    /// </summary>
    public class Singleton<T> where T : new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => new T());

        public static T Instance
        {
            get { return instance.Value; }
        }
    }
}
