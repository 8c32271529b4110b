/*
 * Exception type for errors in the MapPoint interface, carrying a message and, through the second
 * constructor, an optional inner exception.
 */
using System;

namespace MapPointInterface
{
	#region Helper Classes
	/// <summary>
	/// General MapPointGeocodeInterface Exception
	/// </summary>
	public class MapPointInterfaceException : Exception
	{
		public MapPointInterfaceException(string msg)
			: this(msg, null)
		{ }

		public MapPointInterfaceException(string msg, Exception e)
			: base(msg, e)
		{ }
	}

	#endregion
}
