using System.Linq;

namespace MapPointInterface
{
    internal partial class ComplexLookup
    {
        /// <summary>
        /// Routes from the point to itself on the map's active route: a route starts on a road, so
        /// the location of its first direction is the road point nearest to latlng. The route is
        /// cleared again afterwards.
        /// </summary>
        private static LatLng GetNearestRoadLocation(MapPoint.Map map, LatLng latlng)
        {
            MapPoint.Route route = map.ActiveRoute;
            route.Clear();
            try
            {
                MapPoint.Location l = map.GetLocation(latlng.Lat, latlng.Lon, 1);
                route.Waypoints.Add(l, "Start");
                route.Waypoints.Add(l, "End");
                route.Calculate();
                MapPoint.Location road = route.Directions.Cast<MapPoint.Direction>().First().Location;
                return new LatLng(road.Latitude, road.Longitude);
            }
            finally
            {
                route.Clear();
            }
        }
    }
}
