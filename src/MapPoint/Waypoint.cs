namespace MapPoint
{
	/// <summary>
	/// A stop of a route, as Waypoints.Add returns it; no member of it is used. The type library's
	/// IID is not in this tree, so this is a plain interface, not a ComImport one.
	/// </summary>
	public interface Waypoint
	{
	}
}
