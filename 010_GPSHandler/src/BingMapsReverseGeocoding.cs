using System;
using TurboVUi;

namespace GPSHandler
{
	/// <summary>
	/// Every lookup gives a null address, so callers must handle a missing result.
	/// </summary>
	public class BingMapsReverseGeocoding : IReverseGeocoder
	{
		public string APIKey { get; set; }

		public BingMapsReverseGeocoding()
		{
			APIKey = "YOUR_BING_MAPS_API_KEY";
		}

		public Address LocationToAddress(GeocodeAccuracyHint hint, Location loc)
		{
			return null;
		}

		public Location AddressToLocation(Address address)
		{
			throw new NotSupportedException();
		}
	}
}
