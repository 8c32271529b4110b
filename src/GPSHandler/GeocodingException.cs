/*
 * Raised by the reverse geocoders when a lookup fails, optionally wrapping the underlying
 * exception.
 */
using System;
namespace GPSHandler
{
	public class GeocodingException : Exception
	{
		public GeocodingException(String msg)
			: this(msg, null)
		{
		}

		public GeocodingException(String msg, Exception innerException)
			: base(msg, innerException)
		{
		}
	}
}
