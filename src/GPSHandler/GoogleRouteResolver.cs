/*
 * Resolves a route between two points through the GMap.NET Google provider, passing this
 * instance's highway, walking and zoom settings on each call.
 */
using GMap.NET.MapProviders;
using GMap.NET;

namespace GPSHandler
{
    public class GoogleRouteResolver : IGPSRouteResolver
    {
        public GoogleRouteResolver()
        {
            this.AvoidHighways = false;
            this.WalkingMode = false;
            this.Zoom = 20;
        }

        public MapRoute ResolveRoute(PointLatLng start, PointLatLng end)
        {
            MapRoute route;

            // Turns off route caching on the shared GMaps singleton, a process-wide setting,
            // before each request.
            Singleton<GMaps>.Instance.UseRouteCache = false;

            route = GoogleMapProvider.Instance.GetRoute(start, end, AvoidHighways, WalkingMode, Zoom);

            return route;
        }

        public bool AvoidHighways
        {
            get;
            set;
        }

        public bool WalkingMode
        {
            get;
            set;
        }

        public int Zoom
        {
            get;
            set;
        }
    }
}
