/*
 * Declares the COM interface for the application object. Callers use it to reach the active map,
 * show or hide the window, set the user-control flag and quit. Each member is dispatched by the
 * fixed id in its DispId attribute.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace MapPoint
{
	[Guid("D6D389CE-1781-47A0-8984-4349687F65D6"), ComImport()]
	public interface Application
	{
		[DispId(100663553)]
		Map ActiveMap { [return: MarshalAs(UnmanagedType.Interface)] [DispId(100663553)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(100663574)]
		bool Visible { [DispId(100663574)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(100663574)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// Quit is an ordinary dispatched call with no arguments and no return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100794629)]
		void Quit();
		[DispId(100663562)]
		bool UserControl { [DispId(100663562)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(100663562)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
	}
}
