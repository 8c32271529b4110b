// Stand-in for the Microsoft MapPoint application, a Windows desktop program that the project's
// MapPoint wrapper (012, MapPointInterface) starts and drives over COM. Under Mono there is no COM:
// Microsoft.VisualBasic's CreateObject and GetObject look for a class whose ProgId is
// "MapPoint.Application" among the assemblies of the program's folder, so this library, copied
// beside the program, plugs in. It implements the project's own interop interfaces (namespace
// MapPoint of the SelvoRix library), which is why it references that library. Written from the
// calls in this tree only.
//
// Its map is plain: the street addresses of the data file mappoint-addresses.txt beside this
// library, each a point of a road. The view is 1024 x 768 pixels of one metre each around the
// map's Location; a hit test finds the addresses within 10 pixels of the point; a route starts and
// ends on the road point (address) nearest to each of its stops.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace MapPointStandIn
{
    [ProgId("MapPoint.Application")]
    public class MapPointApplication : MapPoint.Application
    {
        private readonly StandInMap map;

        public MapPointApplication()
        {
            // CodeBase is where this library was loaded from, also when the runner shadow-copies it.
            string folder = Path.GetDirectoryName(new Uri(typeof(MapPointApplication).Assembly.CodeBase).LocalPath);
            string file = Path.Combine(folder, "mappoint-addresses.txt");
            List<StandInLocation> addresses = new List<StandInLocation>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
                {
                    string[] f = line.Split(';');
                    MapPoint.GeoCountry country = (MapPoint.GeoCountry)Enum.Parse(typeof(MapPoint.GeoCountry), "geoCountry" + f[6].Trim());
                    addresses.Add(new StandInLocation(double.Parse(f[0], CultureInfo.InvariantCulture), double.Parse(f[1], CultureInfo.InvariantCulture),
                        new StandInAddress(f[2].Trim(), f[3].Trim(), f[4].Trim(), f[5].Trim(), country)));
                }
            }
            map = new StandInMap(addresses);
        }

        public MapPoint.Map ActiveMap
        {
            get { return map; }
        }

        public bool Visible { get; set; }

        public bool UserControl { get; set; }

        /// <summary>
        /// True once Quit was called.
        /// </summary>
        public bool HasQuit { get; private set; }

        public void Quit()
        {
            HasQuit = true;
        }
    }

    public class StandInMap : MapPoint.Map
    {
        private const int Width = 1024;
        private const int Height = 768;
        private const double MetresPerDegree = 111320;
        private const double HitRadius = 10;

        private readonly List<StandInLocation> addresses;
        private readonly StandInRoute route;
        private MapPoint.Location location = new StandInLocation(0, 0, null);

        public StandInMap(List<StandInLocation> addresses)
        {
            this.addresses = addresses;
            route = new StandInRoute(this);
        }

        public bool Saved { get; set; }

        /// <summary>
        /// The centre of the view.
        /// </summary>
        public MapPoint.Location Location
        {
            get { return location; }
            set { location = value; }
        }

        public MapPoint.Route ActiveRoute
        {
            get { return route; }
        }

        /// <summary>
        /// A point of the map; it has no street address of its own.
        /// </summary>
        public MapPoint.Location GetLocation(double Latitude, double Longitude, double Altitude = 0)
        {
            return new StandInLocation(Latitude, Longitude, null);
        }

        /// <summary>
        /// The addresses whose given parts all match (case aside); parts left empty match any.
        /// Country may be a GeoCountry, its number or its name with or without "geoCountry".
        /// </summary>
        public MapPoint.FindResults FindAddressResults(string Street = "", string City = "", string OtherCity = "", string Region = "", string PostalCode = "", object Country = null)
        {
            Func<string, string, bool> fits = (given, have) => String.IsNullOrEmpty(given) || String.Equals(given.Trim(), have, StringComparison.OrdinalIgnoreCase);
            bool asked = new[] { Street, City, OtherCity, Region, PostalCode }.Any(s => !String.IsNullOrEmpty(s));
            return new StandInResults(addresses.Where(a => asked
                && fits(Street, a.Address.Street) && fits(City, a.Address.City) && fits(OtherCity, a.Address.City)
                && fits(Region, a.Address.Region) && fits(PostalCode, a.Address.PostalCode) && CountryFits(Country, a.Address.Country)));
        }

        private static bool CountryFits(object given, MapPoint.GeoCountry have)
        {
            if (given is MapPoint.GeoCountry || given is int)
            {
                return (int)given == (int)have;
            }
            string name = given as string;
            return String.IsNullOrEmpty(name) || String.Equals(name, have.ToString(), StringComparison.OrdinalIgnoreCase)
                || String.Equals("geoCountry" + name, have.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public int LocationToX(MapPoint.Location Where)
        {
            return (int)Math.Round(Width / 2 + (Where.Longitude - location.Longitude) * LonMetres(location.Latitude));
        }

        public int LocationToY(MapPoint.Location Where)
        {
            return (int)Math.Round(Height / 2 - (Where.Latitude - location.Latitude) * MetresPerDegree);
        }

        /// <summary>
        /// The addresses within the hit radius of the pixel, nearest first; none off the view.
        /// </summary>
        public MapPoint.FindResults ObjectsFromPoint(int X, int Y)
        {
            if (X < 0 || Y < 0 || X >= Width || Y >= Height)
            {
                return new StandInResults(Enumerable.Empty<object>());
            }
            double lat = location.Latitude + (Height / 2 - Y) / MetresPerDegree;
            double lon = location.Longitude + (X - Width / 2) / LonMetres(location.Latitude);
            return new StandInResults(addresses.Where(a => Metres(a, lat, lon) <= HitRadius).OrderBy(a => Metres(a, lat, lon)));
        }

        /// <summary>
        /// The address nearest to the point: the road a route starts or ends on there.
        /// </summary>
        internal StandInLocation NearestRoad(MapPoint.Location where)
        {
            StandInLocation road = addresses.OrderBy(a => Metres(a, where.Latitude, where.Longitude)).FirstOrDefault();
            if (road == null)
            {
                throw new COMException("No road near the waypoint.");
            }
            return road;
        }

        private static double LonMetres(double lat)
        {
            return MetresPerDegree * Math.Cos(lat * Math.PI / 180);
        }

        private static double Metres(MapPoint.Location a, double lat, double lon)
        {
            double dx = (a.Longitude - lon) * LonMetres(lat);
            double dy = (a.Latitude - lat) * MetresPerDegree;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
