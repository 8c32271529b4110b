/*
 * Holds a latitude/longitude pair that only the constructor sets, passed between the lookup
 * routines.
 */
namespace MapPointInterface
{
    public class LatLng
    {
        public double Lat { get; private set; }
        public double Lon { get; private set; }

        public LatLng(double lat, double lon)
        {
            Lat = lat;
            Lon = lon;
        }
    }
}
