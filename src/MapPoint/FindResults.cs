using System.Collections;

namespace MapPoint
{
	/// <summary>
	/// The results of a find or hit test, enumerated as their objects (Location among them). The
	/// type library's IID is not in this tree, so this is a plain interface, not a ComImport one.
	/// </summary>
	public interface FindResults : IEnumerable
	{
	}
}
