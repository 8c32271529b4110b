/*
 * Renames the COM map regions and keeps their numeric values, so a cast converts either way.
 */
namespace MapPointInterface
{
    public enum MapRegion
    {
        NorthAmerica = (int)MapPoint.GeoMapRegion.geoMapNorthAmerica,
        Europe = (int)MapPoint.GeoMapRegion.geoMapEurope,
    }
}
