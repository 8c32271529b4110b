/*
 * Filters GPS points by speed alone: a point is discarded when its speed is under 1 mph.
 */
using SelvoRix;

namespace GPSHandler
{
	public class DistanceGPSPointFilter : IGPSPointFilter
	{
		private readonly double kmRadius;

		public DistanceGPSPointFilter(double kmRadius)
		{
			this.kmRadius = kmRadius;
		}

		public static double FeetToKilometers(double feet)
		{
			// There are 3280.84 feet in a kilometer, so 3280.84 ft gives 1 km.
			double result = 3280.84;
			return feet / result;
		}

		#region IGPSPointFilter Members

		public bool DiscardPoint(double lastLat, double lastLng, double lat, double lng, double speedMPH)
		{
			return speedMPH < 1;
		}

		#endregion
	}
}
