/*
 * Reverse geocodes through the CloudMade geocoding service. BuildURL encodes the coordinates and a
 * fixed set of options into a search URL, Request downloads the reply as text with WebClient, and
 * ParseAddressFrom turns an XML reply into Address objects, throwing GeocodingException when the
 * reply's status reports failure. LocationToAddress chains these steps and returns the first
 * place. Forward geocoding throws NotSupportedException, and the rectangle queries return empty
 * arrays.
 */
using GMap.NET;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml;
using TurboVUi;

namespace GPSHandler
{
	public class CloudMadeReverseGeocoder : IReverseGeocoder
	{
		private const String DEFAULT_SERVER = "http://beta.geocoding.cloudmade.com/v3/";
		
		public CloudMadeReverseGeocoder()
		{
			PayloadFormat = PayloadFormat.XML;
			APIKey = "YOUR_CLOUDMADE_API_KEY";
		}

		public String APIKey { get; set; }

		/// <summary>
		/// The API key sits in the path, not the query string. The coordinates are appended using
		/// the invariant culture.
		/// </summary>
		private string BuildURL(double lat, double lon)
		{
			String format = GetStringForPayloadFormat(PayloadFormat);
			// For lat 51.5 and lon -0.12 with the default XML format, the query part becomes
			// format=xml&source=OSM&enc=UTF-8&limit=10&q=[latitude=51.5][longitude=-0.12].
			StringBuilder url = new StringBuilder(DEFAULT_SERVER + APIKey + "/api/geo.location.search.2?");
			url.Append("format=" + format);
			url.Append("&source=" + DataSource);
			url.Append("&enc=" +EncodingFormat);
			url.Append("&limit=" + MaxResultsToReturn);
			url.Append("&q=[latitude=" + lat.ToString(CultureInfo.InvariantCulture) + "]");
			url.Append("[longitude=" + lon.ToString(CultureInfo.InvariantCulture) + "]");
			return url.ToString();
		}


		private string DataSource
		{
			get { return "OSM"; }
		}

		private int MaxResultsToReturn
		{
			// Sent as the limit parameter. LocationToAddress still keeps only the first place
			// returned.
			get { return 10; }
		}

		private String EncodingFormat
		{
			get { return "UTF-8"; }
		}

		public PayloadFormat PayloadFormat { get; set; }

		/// <summary>
		/// Maps the enum to the service's format token. Any value outside the four cases, such as
		/// an integer cast to PayloadFormat, throws NotImplementedException as soon as a URL is
		/// built.
		/// </summary>
		private String GetStringForPayloadFormat(PayloadFormat format)
		{
			switch (format)
			{
				case PayloadFormat.XML:
					return "xml";
				case PayloadFormat.JSON:
					return "json";
				case PayloadFormat.HTML:
					return "html";
				case PayloadFormat.SDF:
					return "sdf";
				default:
					throw new NotImplementedException("Unrecognized format type: " + format);
			}
		}

		public String Request(double lat, double lng)
		{
			String url = BuildURL(lat, lng);
			return Request(url);
		}

		private String Request(String url)
		{
			// Uses a new WebClient for each call. Download and network errors leave this method
			// unwrapped; LocationToAddress is where they get wrapped.
			WebClient client = new WebClient();
			String res = client.DownloadString(url);
			return res;
		}



		public List<Address> ParseAddressFrom(String cloudmadeXML)
		{
			XmlDocument document = new XmlDocument();
			// A null resolver stops LoadXml from fetching any external DTD or entity that the
			// reply refers to.
			document.XmlResolver = null;
			document.LoadXml(cloudmadeXML);
				
			if (WasRequestSuccessful(document))
			{
				// Each Array child of Response/places becomes one Address, in document order. A
				// successful reply with no places yields an empty list.
				XmlNodeList addressNodes = document.SelectNodes("Response/places/Array");
				List<Address> addresses = new List<Address>();
				foreach (XmlNode node in addressNodes)
				{
					Address newAddress = new Address();
					newAddress.Country = valueOfNode(node, "country");
					newAddress.State = valueOfNode(node, "state");
					newAddress.City = valueOfNode(node, "city");
					// Null parts concatenate as empty text. A place with no streetNumber gives "
					// High Street", and one with neither part gives a single space.
					newAddress.Street = valueOfNode(node, "streetNumber") + " " + valueOfNode(node, "street");
					// A coordinate that is missing or cannot be parsed becomes -1.
					newAddress.Latitude = doubleValueOfNode(node, "position/lat", -1);
					newAddress.Longitude = doubleValueOfNode(node, "position/lon", -1);
					addresses.Add(newAddress);
				}
				return addresses;
			}
			else
			{
				// Success is read from Response/status/success. When that check fails, the status
				// message becomes the exception text, or a fixed text if the message is missing or
				// empty.
				String errorMessage = GetMessage(document);
				if (String.IsNullOrEmpty(errorMessage)) errorMessage = "Search failed, no reason given.";
				throw new GeocodingException(errorMessage);
			}
		}

		/// <summary>
		/// Parses using the invariant culture; any parse failure returns the default instead of
		/// throwing.
		/// </summary>
		private double doubleValueOfNode(XmlNode parent, String nodeTag, double defaultValue)
		{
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

		private String valueOfNode(XmlNode parent, String nodeTag)
		{
			XmlNode node = parent.SelectSingleNode(nodeTag);
			if (node != null && node.FirstChild != null)
			{
				return node.FirstChild.Value;
			}
			return null;

		}



		private String GetMessage(XmlDocument doc)
		{
			XmlNode statusNode = doc.SelectSingleNode("Response/status");
			return valueOfNode(statusNode, "message");
		}

		private bool WasRequestSuccessful(XmlDocument doc)
		{
			XmlNode statusNode = doc.SelectSingleNode("Response/status");
			// Boolean.Parse accepts "true" or "false" in any letter case. Any other text, or a
			// missing success element, falls back to false, so the reply is treated as failed.
			return BoolValueOfNode(statusNode, "success", false); 

		}


		private bool BoolValueOfNode(XmlNode node, String childNodeName, bool defaultValue)
		{
			XmlNode childNode = node.SelectSingleNode(childNodeName);
			if (childNode != null && childNode.FirstChild != null)
			{
				try
				{
					return Boolean.Parse(childNode.FirstChild.Value);
				}
				catch {}
			}
			return defaultValue;

		}

		/// <summary>
		/// Takes the first place in the reply. An empty list throws GeocodingException.
		/// </summary>
		public Address LocationToAddress(GeocodeAccuracyHint hint, Location loc)
		{
			String requestURL = BuildURL(loc.Lat, loc.Lon);
			String responseData = "";
			try
			{
				// Only network and download errors are wrapped here, with the cause attached. XML
				// errors from LoadXml and the GeocodingException thrown by ParseAddressFrom pass
				// through unchanged.
				responseData = Request(requestURL);
			}
			catch (Exception e)
			{
				throw new GeocodingException("Failed to contact server.", e);
			}
			List<Address> address =ParseAddressFrom(responseData);
			if (address.Count == 0) throw new GeocodingException("No places found for the location.");
			return address[0];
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
