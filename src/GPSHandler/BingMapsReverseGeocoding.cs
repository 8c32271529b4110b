/*
 * Implements IReverseGeocoder without contacting any service. LocationToAddress returns null, both
 * AddressToLocation overloads throw NotSupportedException, and the two rectangle queries return
 * empty arrays. APIKey can be set, but none of these methods reads it.
 */
using GMap.NET;
using System.Collections.Generic;
using System;
using TurboVUi;

namespace GPSHandler
{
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

		public Address AddressToLocation(Address address, ref bool changed)
		{
			throw new NotSupportedException();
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
