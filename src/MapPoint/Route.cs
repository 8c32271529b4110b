/*
 * Declares a COM-imported route interface bound by DispId, through which callers reach the
 * Waypoints collection, run Calculate or Clear, and read Directions as an enumerable collection
 * indexed by a VARIANT.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MapPoint
{
	[Guid("103A1FE8-639E-4020-8150-1B9B91DC91A7"), ComImport()]
	public interface Route
	{
		/// <summary>
		/// Read-only collection of stops.
		/// </summary>
		[DispId(100665857)]
		Waypoints Waypoints { [return: MarshalAs(UnmanagedType.Interface)] [DispId(100665857)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Calculate and Clear have no return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100796935)]
		void Calculate();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100796936)]
		void Clear();
		/// <summary>
		/// Returns the Directions collection, whose items are Direction objects with an Instruction
		/// text and a Location.
		/// </summary>
		[DispId(100670210)]
		Directions Directions { [return: MarshalAs(UnmanagedType.Interface)] [DispId(100670210)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
