/*
 * Declares the COM collection of route steps, which can be enumerated or indexed by a variant
 * passed as object.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MapPoint
{
	[Guid("9EE7CB66-2A15-4CFF-9DEC-A9D162DCD38D"), ComImport()]
	public interface Directions : IEnumerable
	{
		/// <summary>
		/// The index travels as a variant, so the COM side decides which key types it accepts.
		/// </summary>
		[DispId(0)]
		Direction this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
