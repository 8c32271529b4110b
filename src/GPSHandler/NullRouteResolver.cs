/*
 * Returns a route made only of the start and end points, with an empty name, without calling any
 * map provider.
 */
using GMap.NET.MapProviders;
using GMap.NET;

namespace GPSHandler
{
    public class NullRouteResolver : IGPSRouteResolver
    {
        public MapRoute ResolveRoute(PointLatLng start, PointLatLng end)
        {
            MapRoute route;

            route = new MapRoute(new PointLatLng[] { start, end }, "");

            return route;
        }
    }
}
