/*
 * Immutable latitude/longitude pair; the parameterless constructor gives (0,0).
 */
namespace GPSHandler
{
    public class Location
    {
        public double Lat { get; private set; }
        public double Lon { get; private set; }

        public Location() : this(0,0)
        {

        }
        public Location(double lat, double lon)
        {
            this.Lat = lat;
            this.Lon = lon;
        }

    }
}
