/*
 * Declares a read-only, COM-imported street address whose text parts come back as BSTRs marshalled
 * to strings and whose Country comes back as the GeoCountry enum.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MapPoint
{
	/// <summary>
	/// Value is the default member, matching DispId 0.
	/// </summary>
	[Guid("0D2E1D77-574E-4723-9AB8-E00917168187"), ComImport(), DefaultMember("Value")]
	public interface StreetAddress
	{
		/// <summary>
		/// Each property carries its DispId on both the property and its getter, and the two must
		/// agree with the type library.
		/// </summary>
		[DispId(100673025)]
		string Street { [return: MarshalAs(UnmanagedType.BStr)] [DispId(100673025)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(100673026)]
		string City { [return: MarshalAs(UnmanagedType.BStr)] [DispId(100673026)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(100673028)]
		string Region { [return: MarshalAs(UnmanagedType.BStr)] [DispId(100673028)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(100673029)]
		string PostalCode { [return: MarshalAs(UnmanagedType.BStr)] [DispId(100673029)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Returned as the GeoCountry enum rather than as text.
		/// </summary>
		[DispId(100664409)]
		GeoCountry Country { [DispId(100664409)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Sitting at DispId 0, Value is what late-bound callers get when they use the address
		/// without naming a member.
		/// </summary>
		[DispId(0)]
		string Value { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
