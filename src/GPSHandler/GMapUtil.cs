/*
 * Computes the point reached by travelling a great-circle distance from a start point along an
 * initial bearing on a sphere. The sphere's radius is the Google map projection's axis, and the
 * PointLatLng overload forwards to the latitude/longitude one.
 */
using System;
using GMap.NET;
using GMap.NET.MapProviders;

namespace GPSHandler
{
	public static class GMapUtil
	{
		public static PointLatLng GetPointFromBearing(PointLatLng point, double kmDistance, double bearingRadsFromNorth)
		{
			return GetPointFromBearing(point.Lat, point.Lng, kmDistance, bearingRadsFromNorth);
		}

		public static PointLatLng GetPointFromBearing(double lat, double lon, double kmDistance, double bearingRadsFromNorth)
		{
			const double DegRad = 360.0 / (2.0 * Math.PI);

			double lat1 = lat * (2 * Math.PI) / 360;
			double lng1 = lon * (2 * Math.PI) / 360;

			// Axis is in metres, so dividing it by 1000 gives kilometres, and d_div_r is the
			// angular distance in radians. The bearing is measured clockwise from north: 0 heads
			// north and π/2 heads east.
			double d_div_r = kmDistance / (((GoogleMapProvider)GMapProviders.GoogleMap).Projection.Axis / 1000);

			double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(d_div_r) + Math.Cos(lat1) * Math.Sin(d_div_r) * Math.Cos(bearingRadsFromNorth));
			double lng2 = lng1 + Math.Atan2(Math.Sin(bearingRadsFromNorth) * Math.Sin(d_div_r) * Math.Cos(lat1), Math.Cos(d_div_r) - Math.Sin(lat1) * Math.Sin(lat2));
			// Wraps the longitude into [-π, π). For example, 3.5 rad becomes (3.5 + 3π) mod 2π − π
			// ≈ −2.783 rad, which is the same meridian.
			lng2 = (lng2 + 3 * Math.PI) % (2 * Math.PI) - Math.PI;

			double resultLat = lat2 * DegRad;
			double resultLong = lng2 * DegRad;

			return new PointLatLng(resultLat, resultLong);
		}
	}
}
