// Stand-in for the objects of the Microsoft MapPoint application (see MapPointApplication.cs):
// locations, street addresses, find results and the active route.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace MapPointStandIn
{
    public class StandInLocation : MapPoint.Location
    {
        public StandInLocation(double latitude, double longitude, StandInAddress address)
        {
            Latitude = latitude;
            Longitude = longitude;
            Address = address;
        }

        public StandInAddress Address { get; private set; }

        public MapPoint.StreetAddress StreetAddress
        {
            get { return Address; }
        }

        public double Latitude { get; private set; }

        public double Longitude { get; private set; }
    }

    public class StandInAddress : MapPoint.StreetAddress
    {
        public StandInAddress(string street, string city, string region, string postalCode, MapPoint.GeoCountry country)
        {
            Street = street;
            City = city;
            Region = region;
            PostalCode = postalCode;
            Country = country;
        }

        public string Street { get; private set; }
        public string City { get; private set; }
        public string Region { get; private set; }
        public string PostalCode { get; private set; }
        public MapPoint.GeoCountry Country { get; private set; }

        public string Value
        {
            get { return Street + ", " + City + ", " + Region + " " + PostalCode; }
        }
    }

    public class StandInResults : MapPoint.FindResults
    {
        private readonly List<object> items;

        public StandInResults(IEnumerable<object> items)
        {
            this.items = items.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class StandInWaypoint : MapPoint.Waypoint
    {
        public MapPoint.Location Anchor;
        public string Name;
    }

    public class StandInWaypoints : MapPoint.Waypoints
    {
        internal readonly List<StandInWaypoint> Items = new List<StandInWaypoint>();

        public MapPoint.Waypoint Add(object Anchor, string Name = "")
        {
            StandInWaypoint waypoint = new StandInWaypoint { Anchor = (MapPoint.Location)Anchor, Name = Name };
            Items.Add(waypoint);
            return waypoint;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class StandInDirection : MapPoint.Direction
    {
        public string Instruction { get; set; }
        public MapPoint.Location Location { get; set; }
    }

    /// <summary>
    /// The directions of a calculated route, counted from 1.
    /// </summary>
    public class StandInDirections : MapPoint.Directions
    {
        internal readonly List<StandInDirection> Items = new List<StandInDirection>();

        public MapPoint.Direction this[object Index]
        {
            get { return Items[(int)Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    /// <summary>
    /// Calculate leads from stop to stop, each taken to its nearest road: one direction per stop.
    /// </summary>
    public class StandInRoute : MapPoint.Route
    {
        private readonly StandInMap map;
        private StandInWaypoints waypoints = new StandInWaypoints();
        private StandInDirections directions = new StandInDirections();

        public StandInRoute(StandInMap map)
        {
            this.map = map;
        }

        public MapPoint.Waypoints Waypoints
        {
            get { return waypoints; }
        }

        public MapPoint.Directions Directions
        {
            get { return directions; }
        }

        public void Calculate()
        {
            if (waypoints.Items.Count < 2)
            {
                throw new COMException("A route needs a start and an end.");
            }
            directions = new StandInDirections();
            for (int i = 0; i < waypoints.Items.Count; i++)
            {
                StandInLocation road = map.NearestRoad(waypoints.Items[i].Anchor);
                string verb = i == 0 ? "Depart" : i == waypoints.Items.Count - 1 ? "Arrive" : "Pass";
                directions.Items.Add(new StandInDirection { Instruction = verb + " " + road.Address.Street, Location = road });
            }
        }

        public void Clear()
        {
            waypoints = new StandInWaypoints();
            directions = new StandInDirections();
        }
    }
}
