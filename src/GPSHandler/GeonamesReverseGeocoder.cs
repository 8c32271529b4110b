/*
 * Reverse geocodes a location through the Geonames extendedFindNearby service. It builds a query
 * URL from the coordinates and UserName, downloads the XML reply with WebClient, and copies the
 * first address element into an Address. Forward geocoding throws NotSupportedException, and the
 * rectangle queries return empty arrays.
 */
using GMap.NET;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Net;
using System.Xml;
using TurboVUi;

namespace GPSHandler
{
	public class GeonamesReverseGeocoder : IReverseGeocoder
	{
		
		private const String DEFAULT_SERVER = "http://api.geonames.org/";
		private const String serviceName = "extendedFindNearby";
		
		public GeonamesReverseGeocoder()
		{
			Server = DEFAULT_SERVER;
			UserName = "YOUR_GEONAMES_USERNAME";
		}

		public String Server { get; set; }

		public String UserName { get; set; }

		/// <summary>
		/// Four decimals is about 11 m of latitude, for example 51.50735 becomes "51.5074". The
		/// invariant culture is used, so the decimal separator is always a dot.
		/// </summary>
		private String BuildURL(double lat, double lng)
		{
			// With lat 51.50735 and lng -0.1278, the result is Server +
			// "extendedFindNearby?lat=51.5074&lng=-0.1278&username=" + UserName.
			String url = Server + serviceName + "?";
			url = url + "lat=" + String.Format(CultureInfo.InvariantCulture, "{0:0.0000}", lat) + "&";
			url = url + "lng=" + String.Format(CultureInfo.InvariantCulture, "{0:0.0000}", lng) + "&";
			url = url + "username=" + UserName;
			return url; 
		}

		public String Request(double lat, double lng)
		{
			String url = BuildURL(lat, lng);
			return Request(url);
		}

		private String Request(String url)
		{
			// Uses a new WebClient for each call. Errors propagate to LocationToAddress, which
			// replaces them with a GeocodingException.
			WebClient client = new WebClient();
			String res = client.DownloadString(url);
			return res;
		}

		private String valueOfNode(XmlNode parent, String nodeTag)
		{
			// Returns the text of the named child element, or null when the element or its text is
			// missing.
			XmlNode node = parent.SelectSingleNode(nodeTag);
			if (node != null && node.FirstChild != null)
			{
				return node.FirstChild.Value;
			}
			return null;
		}
		private double doubleValueOfNode(XmlNode parent, String nodeTag, double defaultValue)
		{
			// Returns the default when the element is missing, empty, or not a number in invariant
			// format.
			XmlNode node = parent.SelectSingleNode(nodeTag);
			if (node != null && node.FirstChild != null)
			{
				try
				{
					return Double.Parse(node.FirstChild.Value, CultureInfo.InvariantCulture);
				}
				catch {}
			}
			return defaultValue;
		}

		private Address parseAddressNode(XmlDocument document)
		{
			Address newAddress = new Address();

			// Only the first geonames/address element is used. When there is none, the new Address
			// is returned with its default values rather than null.
			XmlNodeList addressNodes = document.SelectNodes("geonames/address");
			if (addressNodes != null && addressNodes.Count > 0)
			{
				XmlNode addressNode = addressNodes[0];
				// Null parts concatenate as empty text, so a reply without streetNumber gives a
				// leading space, such as " Main St". Missing numbers become 0.
				newAddress.Street = valueOfNode(addressNode, "streetNumber") + " " + valueOfNode(addressNode, "street");
				newAddress.Latitude = doubleValueOfNode(addressNode, "lat", 0);
				newAddress.Longitude = doubleValueOfNode(addressNode, "lng", 0);
				newAddress.DistanceFromLatLng = doubleValueOfNode(addressNode, "distance", 0);
				newAddress.PostalCode = valueOfNode(addressNode, "postalcode");
				newAddress.City = valueOfNode(addressNode, "placename");
				newAddress.StateAbbreviated = valueOfNode(addressNode, "adminCode1");
				newAddress.State = valueOfNode(addressNode, "adminName1");
				newAddress.Country = valueOfNode(addressNode, "countryCode");
				newAddress.County = valueOfNode(addressNode, "adminName2");
			}
			return newAddress;
		}
		
		public Address LocationToAddress(GeocodeAccuracyHint hint, Location loc)
		{
			Address newAddress = new Address();

			String url = BuildURL(loc.Lat, loc.Lon);
			String result = null;
			
			try
			{
				result = Request(url);
			}
			catch
			{
				// No inner exception is attached, so only this message reaches the caller.
				throw new GeocodingException("Failed to reach reverse geocoding server.");
			}
			
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			// Malformed XML or a parse error is swallowed here. newAddress then stays the empty
			// Address created at the start, so the caller gets an address with no fields set
			// instead of an exception.
			try
			{
				document.LoadXml(result);
				newAddress = this.parseAddressNode(document);	
			}
			catch
			{
				
			}

			if (newAddress == null)
			{
				throw new GeocodingException("Reverse geocoding service busy or unavilable.");
			}

			return newAddress;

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
