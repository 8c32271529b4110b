/*
 * Lists the two map regions the COM library distinguishes, with their numeric values.
 */
using System.Runtime.InteropServices;

namespace MapPoint
{
	[TypeIdentifier("51c0a9ca-f7b7-4f5a-96f4-43927c6fa50f", "MapPoint.GeoMapRegion")]
	public enum GeoMapRegion
	{
		geoMapNorthAmerica = 1,
		geoMapEurope = 2
	}
}
