/*
 * Exposes one shared instance that measures the geographic distance between two lat/long points
 * with GMap.NET.
 */
using GMap.NET;
using GMap.NET.MapProviders;

namespace SelvoRix{
	/// <summary>Distance measuring in geographical coordinates</summary>
	public class GMapsDistanceMeasurer : IDistanceMeasure{

		/// <summary>Singleton instance of our distance measurer</summary>
		private static readonly GMapsDistanceMeasurer singleton;
		static GMapsDistanceMeasurer(){
			singleton = new GMapsDistanceMeasurer();
		}

		public static GMapsDistanceMeasurer Instance{
			get { return singleton; }
		}

		public double DistanceInKm(double x1, double y1, double x2, double y2){
			PointLatLng p1 = new PointLatLng(x1, y1);
			PointLatLng p2 = new PointLatLng(x2, y2);
			// x values are passed as latitude and y values as longitude, and only the distance
			// formula of the empty provider's projection is used.
			return ((GMapProvider)GMapProviders.EmptyProvider).Projection.GetDistance(p1, p2);
		}
	}
}
