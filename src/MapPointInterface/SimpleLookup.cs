/*
 * Looks up the address at one coordinate by moving the map there and asking what objects lie at
 * that point's pixel.
 */
using System.Linq;

namespace MapPointInterface
{
    internal class SimpleLookup
    {
        public static MapPoint.StreetAddress FindAddressSimple(MapPoint.Map map, LatLng latlng)
        {
            MapPoint.Location l = map.GetLocation(latlng.Lat, latlng.Lon, 1);
            // The map is moved before LocationToX and LocationToY, so the pixel values and the hit
            // test refer to the view that now shows this location.
            map.Location = l;

            int x = map.LocationToX(l);
            int y = map.LocationToY(l);

            MapPoint.FindResults res = map.ObjectsFromPoint(x, y);

            if (res == null) return null;

            // Only Location hits count; the first one with a non-null StreetAddress is returned,
            // otherwise null.
            var resultEnum = res.OfType<MapPoint.Location>();

            return resultEnum
                .Where(o => o.StreetAddress != null)
                .Select(o => o.StreetAddress)
                .FirstOrDefault();
        }
    }
}
