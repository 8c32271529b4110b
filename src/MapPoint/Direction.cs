/*
 * Declares a COM interface for one route step: its instruction text and the location it refers to.
 */
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MapPoint
{
	/// <summary>
	/// DefaultMember names Instruction, which carries dispatch id 0, so the step's default value is
	/// its instruction text.
	/// </summary>
	[Guid("C49898CB-A475-4E87-9822-57FC1729C6D8"), ComImport(), DefaultMember("Instruction")]
	public interface Direction
	{
		[DispId(0)]
		string Instruction { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(100663318)]
		Location Location { [return: MarshalAs(UnmanagedType.Interface)] [DispId(100663318)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
