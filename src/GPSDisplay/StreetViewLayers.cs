/*
 * Holds short map layer codes; the Street View URL builder always puts StreetView into its "layer"
 * query parameter.
 */
namespace GPSDisplay
{
	public class StreetViewLayers
	{
		public const string Traffic = "t";
		public const string StreetView = "c";

		public StreetViewLayers ()
		{
		}

	}
}
