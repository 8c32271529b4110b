/*
 * Finds a street address for a coordinate by widening the search in stages, each built on
 * SimpleLookup. It tries the point itself, then points around it, then the nearest road, then
 * points along the line from the original point through that road. The first address found ends
 * the search. If an exception escapes any stage, the method returns null.
 */
using System;

namespace MapPointInterface
{
    internal partial class ComplexLookup
    {
        private const double ROAD_SIZE_ERROR = 0.9;
        /// <summary>
        /// Step sizes in degrees of latitude and longitude; probe layer n moves n times these from
        /// its start point.
        /// </summary>
        private const double ROAD_HEIGHT_IN_LAT = 0.00018891;
        private const double ROAD_WIDTH_IN_LON = 0.00020889;

        public static MapPoint.StreetAddress ReverseLookupComplex(MapPoint.Map map, LatLng latlng)
        {
            try
            {
                MapPoint.StreetAddress addr = SimpleLookup.FindAddressSimple(map, latlng);
                if (addr != null)
                    return addr;

                // without resorting to Nearest road, search nearby 4 points
                addr = SearchNearby4Pts(map, latlng);
                if (addr != null)
                    return addr;

                // Search nearest road, and nearby 4 points around that nearest road
                LatLng nearestRoad = GetNearestRoadLocation(map, latlng);
                addr = SimpleLookup.FindAddressSimple(map, nearestRoad);
                if (addr != null)
                    return addr;

                // search more points on the good directions
                addr = SearchNearby2Pts(map, nearestRoad, latlng);
                if (addr != null)
                    return addr;
            }
            catch
            {

            }

            // Reached when every stage found nothing or a call threw.
            return null;
        }


        /// <summary>
        /// Probes four points offset in both latitude and longitude around start, at layers 1 and
        /// 2, for at most eight lookups. Note that lonM scales the latitude offset and latM the
        /// longitude offset. Example: layer 2 with latM 1 and lonM -1 probes start.Lat - 0.00037782
        /// and start.Lon + 0.00041778.
        /// </summary>
        public static MapPoint.StreetAddress SearchNearby4Pts(MapPoint.Map map, LatLng start)
        {
            int maxLayers = 2;

            for (int numLayers = 1; numLayers <= maxLayers; numLayers++)
            {
                // Go over (Eastbound), up (Northbound) ,left (Westbound) and below (Southbound) it
                double[] shifts = new double[] { -1, 1 };
                foreach (double latM in shifts)
                {
                    foreach (double lonM in shifts)
                    {
                        double lat = start.Lat + ROAD_HEIGHT_IN_LAT * numLayers * lonM;
                        double lon = start.Lon + ROAD_WIDTH_IN_LON * numLayers * latM;
                        MapPoint.StreetAddress addr = SimpleLookup.FindAddressSimple(map, new LatLng(lat, lon));
                        if (addr != null)
                        {
                            return addr;
                        }
                    }
                }                
            }
            return null;
        }

        /// <summary>
        /// Probes along the unit direction from refDirection to start, one step back and one step
        /// forward at layers 1 to 4, for at most eight lookups. If start equals refDirection, the
        /// distance is 0 and both direction components become NaN.
        /// </summary>
        private static MapPoint.StreetAddress SearchNearby2Pts(MapPoint.Map map, LatLng start, LatLng refDirection)
        {
            int maxLayers = 4;
            // Example: start (1.0003, 2.0004) and refDirection (1, 2) give a distance of 0.0005,
            // so horizDir is 0.6 and vertiDir is 0.8.
            double rootOfDistSquared = Math.Sqrt(Math.Pow(start.Lat - refDirection.Lat, 2) + Math.Pow(start.Lon - refDirection.Lon, 2));

            double horizDir = (start.Lat - refDirection.Lat) / rootOfDistSquared;
            double vertiDir = (start.Lon - refDirection.Lon) / rootOfDistSquared;


            for (int numLayers = 1; numLayers <= maxLayers; numLayers++)
            {
                // Go over (Eastbound), up (Northbound) ,left (Westbound) and below (Southbound) it
                double[] shifts = new double[] { -1, 1 };


                foreach (double shift in shifts)
                {
                    // A shift of -1 steps back toward refDirection and +1 steps away from it. With
                    // the example above, layer 1 and shift +1 add 0.6 × 0.00018891 to the
                    // latitude.
                    double lat = start.Lat + horizDir * ROAD_HEIGHT_IN_LAT * numLayers * shift;
                    double lon = start.Lon + vertiDir * ROAD_WIDTH_IN_LON * numLayers * shift;
                    MapPoint.StreetAddress addr = SimpleLookup.FindAddressSimple(map, new LatLng(lat, lon));
                    if (addr != null)
                    {
                        return addr;
                    }
                }           
            }
            return null;
        }
    }
}
