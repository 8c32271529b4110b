/*
 * Declares the COM interface for a point on the map, exposing its latitude, longitude and the
 * street address found there.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MapPoint
{
	[Guid("7AFBA6C4-6B6E-4124-B350-85EED3450023"), ComImport()]
	public interface Location
	{
		/// <summary>
		/// SimpleLookup treats a null value here as a hit without an address and skips it.
		/// </summary>
		[DispId(100665602)]
		StreetAddress StreetAddress { [return: MarshalAs(UnmanagedType.Interface)] [DispId(100665602)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(100665603)]
		double Latitude { [DispId(100665603)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(100665604)]
		double Longitude { [DispId(100665604)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
