/*
 * Reverse geocoder that first checks a list of named geofences and otherwise defers to a wrapped
 * geocoder. LocationToAddress tries the fences in list order. On a hit it returns an Address whose
 * City is the fence name and whose other fields stay empty. If no fence hits, it calls the wrapped
 * geocoder and turns a GeocodingException into null. Forward lookups and the rect queries pass
 * straight through.
 */
using GMap.NET;
using System;
using System.Collections.Generic;

namespace GPSHandler
{
	public class AreaNameReverseGeocoder : IReverseGeocoder
	{
		private readonly IReverseGeocoder geocoder;
		private readonly List<IGeoFence> areaNames;

		public AreaNameReverseGeocoder(IEnumerable<IGeoFence> values, IReverseGeocoder geocoder )
		{
			if (geocoder == null)
				throw new ArgumentNullException("Geocoder cannot be null");

			if (values == null)
				throw new ArgumentNullException("fences cannot be null");

			foreach( IGeoFence v in values )
			{
				if( values == null )
					throw new ArgumentNullException("No fence can be null");
			}
			this.geocoder = geocoder;
			// The list is a copy of the sequence, so later changes to the caller's collection do
			// not alter the fences used here.
			this.areaNames = new List<IGeoFence >(values);
		}

		public Address LocationToAddressFromAreaNames(Location location)
		{
			//	The first fence that contains the location wins.
			foreach (var name in areaNames)
			{
				if (name.HitTest(location.Lat, location.Lon))
				{
					return createAddressForFence(name);
				}
			}
			// Null here means that no fence contains the point.
			return null;
		}

		private Address createAddressForFence(IGeoFence fence)
		{
			Address addr = new Address();

			addr.City = fence.Name;
			return addr;
		}

		public Address LocationToAddress(GeocodeAccuracyHint accuracyHint, Location loc)
		{
			Address result = LocationToAddressFromAreaNames(loc);

			if (result != null)
			{
				return result;
			}

			try
			 {
				return geocoder.LocationToAddress(accuracyHint, loc);
			}
			catch (GeocodingException)
			 {
				// Only GeocodingException is absorbed; other exceptions still propagate.
				return null;
			}
		}

		public Location AddressToLocation(Address address)
		{
			return geocoder.AddressToLocation(address);
		}

		public Address AddressToLocation(Address address, ref bool changed)
		{
			return geocoder.AddressToLocation(address, ref changed);
		}

		public IEnumerable<GeoPolygon> GetParcelsInRect(RectLatLng rect, int max)
		{
			return geocoder.GetParcelsInRect(rect, max);
		}

		public IEnumerable<GeoLocation> GetAddressesInRect(RectLatLng rect, int max)
		{
			return geocoder.GetAddressesInRect(rect, max);
		}
	}
}
