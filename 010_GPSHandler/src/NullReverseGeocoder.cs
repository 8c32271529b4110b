using TurboVUi;

namespace GPSHandler
{
	public class NullReverseGeocoder : IReverseGeocoder
	{
		public NullReverseGeocoder()
		{
		}

		public Address LocationToAddress(GeocodeAccuracyHint hint, Location loc)
		{
			return null;
		}

		public Location AddressToLocation(Address address)
		{
			return new Location();
		}
	}
}
