// Stand-in for GMap.NET's map providers (GMapProvider, GMapProviders and the provider singletons): written from the
// calls in this tree. No provider downloads anything; each one names a map type and its cache id (DbId).
using GMap.NET.Projections;

namespace GMap.NET.MapProviders
{
    /// <summary>
    /// A source of map tiles. All providers here use the Web-Mercator projection.
    /// </summary>
    public abstract class GMapProvider
    {
        private static readonly PureProjection mercator = new MercatorProjection();

        protected GMapProvider(string name, int dbId)
        {
            Name = name;
            DbId = dbId;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Id of this map type in the tile cache's Type column.
        /// </summary>
        public int DbId { get; private set; }

        public virtual PureProjection Projection
        {
            get { return mercator; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The providers by name.
    /// </summary>
    public static class GMapProviders
    {
        public static readonly EmptyProvider EmptyProvider = EmptyProvider.Instance;
        public static readonly GoogleMapProvider GoogleMap = GoogleMapProvider.Instance;
    }

    /// <summary>
    /// No map at all: only the background.
    /// </summary>
    public class EmptyProvider : GMapProvider
    {
        public static readonly EmptyProvider Instance = new EmptyProvider();

        private EmptyProvider() : base("None", 1000) { }
    }

    public class GoogleMapProvider : GMapProvider
    {
        public static readonly GoogleMapProvider Instance = new GoogleMapProvider();

        private GoogleMapProvider() : base("GoogleMap", 1001) { }

        /// <summary>
        /// Google's route service cannot be reached here, so the route is the straight line from start to end.
        /// </summary>
        public MapRoute GetRoute(PointLatLng start, PointLatLng end, bool avoidHighways, bool walkingMode, int zoom)
        {
            return new MapRoute(new[] { start, end }, "Route");
        }
    }

    public class GoogleSatelliteMapProvider : GMapProvider
    {
        public static readonly GoogleSatelliteMapProvider Instance = new GoogleSatelliteMapProvider();

        private GoogleSatelliteMapProvider() : base("GoogleSatelliteMap", 1002) { }
    }

    public class GoogleHybridMapProvider : GMapProvider
    {
        public static readonly GoogleHybridMapProvider Instance = new GoogleHybridMapProvider();

        private GoogleHybridMapProvider() : base("GoogleHybridMap", 1003) { }
    }

    public class GoogleTerrainMapProvider : GMapProvider
    {
        public static readonly GoogleTerrainMapProvider Instance = new GoogleTerrainMapProvider();

        private GoogleTerrainMapProvider() : base("GoogleTerrainMap", 1004) { }
    }

    public class BingMapProvider : GMapProvider
    {
        public static readonly BingMapProvider Instance = new BingMapProvider();

        private BingMapProvider() : base("BingMap", 1011) { }
    }

    public class BingSatelliteMapProvider : GMapProvider
    {
        public static readonly BingSatelliteMapProvider Instance = new BingSatelliteMapProvider();

        private BingSatelliteMapProvider() : base("BingSatelliteMap", 1012) { }
    }

    public class BingHybridMapProvider : GMapProvider
    {
        public static readonly BingHybridMapProvider Instance = new BingHybridMapProvider();

        private BingHybridMapProvider() : base("BingHybridMap", 1013) { }
    }

    public class OpenStreetMapProvider : GMapProvider
    {
        public static readonly OpenStreetMapProvider Instance = new OpenStreetMapProvider();

        private OpenStreetMapProvider() : base("OpenStreetMap", 1021) { }
    }

    public class YahooMapProvider : GMapProvider
    {
        public static readonly YahooMapProvider Instance = new YahooMapProvider();

        private YahooMapProvider() : base("YahooMap", 1031) { }
    }

    public class YahooSatelliteMapProvider : GMapProvider
    {
        public static readonly YahooSatelliteMapProvider Instance = new YahooSatelliteMapProvider();

        private YahooSatelliteMapProvider() : base("YahooSatelliteMap", 1032) { }
    }

    public class YahooHybridMapProvider : GMapProvider
    {
        public static readonly YahooHybridMapProvider Instance = new YahooHybridMapProvider();

        private YahooHybridMapProvider() : base("YahooHybridMap", 1033) { }
    }
}
