/*
 * Declares the COM waypoint collection of a route, which can be enumerated or extended with a
 * named waypoint.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace MapPoint
{
	[Guid("31851F93-AFE6-11D2-A3C9-00C04F72F340"), ComImport(), DefaultMember("Item")]
	public interface Waypoints : IEnumerable
	{
		/// <summary>
		/// Anchor is marshaled as IDispatch, so any dispatch object can be passed; Name defaults to
		/// an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100794404)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Waypoint Add([In, MarshalAs(UnmanagedType.IDispatch)] object Anchor, [In, MarshalAs(UnmanagedType.BStr)] string Name = "");
	}
}
