using GMap.NET;
using System.Collections.Generic;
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

		public Address AddressToLocation(Address address, ref bool changed)
		{
			return new Address(address);
		}

		/// <summary>
		/// This service has no parcel data.
		/// </summary>
		public IEnumerable<GeoPolygon> GetParcelsInRect(RectLatLng rect, int max)
		{
			return new GeoPolygon[0];
		}

		/// <summary>
		/// This service has no address points.
		/// </summary>
		public IEnumerable<GeoLocation> GetAddressesInRect(RectLatLng rect, int max)
		{
			return new GeoLocation[0];
		}
	}
}
