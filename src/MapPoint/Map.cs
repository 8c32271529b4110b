/*
 * Declares the COM map interface that the lookup code drives. GetLocation builds a location from
 * coordinates, and assigning Location moves the map to it. LocationToX and LocationToY turn a
 * location into pixel coordinates, and ObjectsFromPoint reports what lies at a pixel. SimpleLookup
 * calls them in that order, so the map is moved before any pixel conversion.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MapPoint
{
	[Guid("90B167C0-923D-4B65-AEE2-66938491C916"), ComImport()]
	public interface Map
	{
		/// <summary>
		/// Saved reads and writes the map's saved flag through the same dispatch id.
		/// </summary>
		[DispId(100663809)]
		bool Saved { [DispId(100663809)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(100663809)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(100663318)]
		Location Location { [return: MarshalAs(UnmanagedType.Interface)] [DispId(100663318)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(100663318)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
		[DispId(100663828)]
		Route ActiveRoute { [return: MarshalAs(UnmanagedType.Interface)] [DispId(100663828)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Altitude defaults to 0 when omitted; SimpleLookup passes 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100794914)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Location GetLocation([In] double Latitude, [In] double Longitude, [In] double Altitude = 0);

		/// <summary>
		/// Every text part is optional with an empty-string default and Country is an optional
		/// variant, so callers may supply any subset of the address.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100794893)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FindResults FindAddressResults([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string Street, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string City, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string OtherCity, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string Region, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string PostalCode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Country);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100794895)]
		int LocationToX([In, MarshalAs(UnmanagedType.Interface)] Location Where);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100794906)]
		int LocationToY([In, MarshalAs(UnmanagedType.Interface)] Location Where);

		/// <summary>
		/// X and Y are pixel values such as those from LocationToX and LocationToY; SimpleLookup
		/// treats a null result as no match.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100794918)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FindResults ObjectsFromPoint([In] int X, [In] int Y);
	}
}
