using System.Drawing;
using GMap.NET.WindowsForms;
using GMap.NET;

namespace GPSDisplay
{
	/// <summary>
	/// Constants.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Stored as (latitude, longitude) in X and Y.
		/// </summary>
		public static readonly PointF CENTER_OF_USA = new PointF(39.50f, -98.35f);
		public const double CENTER_OF_USA_ZOOM = 4;
		/// <summary>
		/// Used to turn miles into kilometres; COMBINE_DISTANCE_THRESHOLD = 0.5 * 1.609344 =
		/// 0.804672 km.
		/// </summary>
		public const double kmInOneMile = 1.609344;
		/// <summary>
		/// The threshold for combine distance. Value is in KM with 1/2 mile per sigma.
		/// </summary>
		public const double COMBINE_DISTANCE_THRESHOLD = .5 * Constants.kmInOneMile;

		/// <summary>
		/// Converts a rectangle in control pixels to a lat/lng rectangle from its top-left and
		/// bottom-right corners.
		/// </summary>
		public static RectLatLng LocalToGlobal(GMapControl map, Rectangle localRect) {
			int left = localRect.X;
			int top = localRect.Y;
			int right = localRect.Right;
			int bottom = localRect.Bottom;

			PointLatLng topLeft = map.FromLocalToLatLng (left, top);
			PointLatLng bottomRight = map.FromLocalToLatLng (right, bottom);

			// Assumes it hasn't crossed longitde boundaries...
			return RectLatLng.FromLTRB(topLeft.Lng, topLeft.Lat, bottomRight.Lng, bottomRight.Lat);
		}
	}
}
