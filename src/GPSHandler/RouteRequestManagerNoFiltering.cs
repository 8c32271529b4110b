/*
 * Overrides both RouteRequestManager filter hooks to return true, so each start and end pair is
 * resolved and each resolved route is used.
 */
using GMap.NET;

namespace GPSHandler
{
    public class RouteRequestManagerNoFiltering : RouteRequestManager
    {
        protected override bool ShouldResolveSpecificRoute(TimestampGPSPoint start, TimestampGPSPoint end)
        {
            return true;
        }

        protected override bool ShouldUseResolvedRoute(TimestampGPSPoint start, TimestampGPSPoint end, MapRoute route)
        {
            return true;
        }
    }
}
