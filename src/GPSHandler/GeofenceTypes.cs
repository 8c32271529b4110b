using System;
using System.Collections.Generic;
using SelvoRix;

namespace GPSHandler
{


	/// <summary>
	/// Covers everywhere. A WhenMissed check on this fence can never be met.
	/// </summary>
	public class GlobalGeoFence : IGeoFence
	{
		public GlobalGeoFence( string name )
		{
			if (name == null) {
				throw new ArgumentNullException ("Name cannot be null");				
			}

			Name = name;
		}

		#region IGeoFence implementation

		public bool HitTest( double x, double y )
		{
			return true;
		}

		public string Name { get; private set; }

		#endregion
	}

	public class CircleGeoFence : IGeoFence
	{
		private string		name;
		private double		x;
		private double		y;
		private double		radius;
		private IDistanceMeasure	measure;

		public CircleGeoFence( string name, double x, double y, double radius, IDistanceMeasure measure )
		{
			this.name	= name;
			this.x		= x;
			this.y		= y;
			this.radius	= radius;
			this.measure	= measure;
		}

		#region IGeoFence implementation
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// The edge counts as a hit. The radius is in kilometres and is compared with the measure's
		/// km distance.
		/// </summary>
		public bool HitTest( double x, double y )
		{
			double dist = measure.DistanceInKm( this.x, this.y, x, y );
			if( dist <= radius )
				return true;
			return false;
		}
		#endregion

		public double RadiusKm
		{
			set
			{
				radius = value;
			}
			get
			{
				return radius;
			}
		}
	}

	public class RouteGeoFence : IGeoFence
	{
		/// <summary>
		/// Constructs a RouteFence object.
		/// </summary>
		/// <param name="points">Points.</param>
		public RouteGeoFence(string name, List<RouteData> points, double sizeInKilometers)
		{
			
			if (name == null) {
				throw new ArgumentNullException ("Route geofence name name cannot be null");				
			}
			if (points == null) {
				throw new ArgumentNullException ("Route geofence data cannot be null");				
			}

			if (sizeInKilometers < 0) {
				throw new ArgumentException ("Size cannot be negative.");
			}

			Name = name;
			Points = points;
			SizeInKilometers = sizeInKilometers;
		}

		/// <summary>
		/// Gets the size in kilometers of the route geofence test area. I.e. the total world-space width of the
		/// whole route polygon is meters. This is applied in hit-testing. If the given point is less than
		/// Size / 2 away from the route, the test returns true.
		/// </summary>
		/// <value>The size in kilometers.</value>
		public double SizeInKilometers { get; private set; }

		/// <summary>
		/// Gets the points that make up the route. List has more than one entry if the author
		/// has omitted points and the fence has to be computed.
		/// </summary>
		/// <value>The points.</value>
		public List<RouteData> Points { get; private set; }

		/// <summary>
		/// Hits the test given the provided coordinates.
		/// </summary>
		/// <returns>True if x and y is within the fence size.</returns>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public bool HitTest(double x, double y)
		{
			// Segments join consecutive points inside each RouteData, never across lists. A list
			// with fewer than two points adds no segment.
			for (int pointIndex = 0; pointIndex < Points.Count; pointIndex++)
			{
				RouteData data = Points[pointIndex];

				List<PointDoubleData> doubleList = data.Points;

				if (doubleList.Count > 1)
				{
					int index = 0;
					for (int i = 1; i < doubleList.Count; i++)
					{
						PointDoubleData ddataRight = doubleList[i];
						PointDoubleData ddataLeft = doubleList[index];

						// The corridor is half the width on each side. With SizeInKilometers 0.2,
						// a point hits when it is within 0.1 km of any segment.
						bool hit = lineHitTest((float)ddataRight.x, (float)ddataRight.y, (float)ddataLeft.x, (float)ddataLeft.y, (float)x, (float)y, SizeInKilometers/2);

						if (hit)
						{
							return true;
						}

						index = i;
						
					}
				}
			}

			return false;
		}

		/**
	     * Hit-tests a single line segment with an x,y point. The point is
	     * allowed some hit-test slack via the radius variable.
	     *
	     * @param x1 first point on line X.
	     * @param y1 first point on line Y.
	     * @param x2 second point on line X.
	     * @param y2 second point on line Y.
	     * @param x3 test point on line X.
	     * @param y3 test point on line Y.
	     * @param radius radius of test area around line.
	     * @return true if point is within radius from the line, false otherwise.
	     */
		public static bool lineHitTest(float x1, float y1, float x2, float y2, float x3, float y3, double radius)
		{
			double distance = distanceToSegment(x1, y1, x2, y2, x3, y3);

			return distance <= radius;
		}

		/// <summary>
		/// Finds the nearest point in raw coordinate space, then measures only that distance in km.
		/// Example: segment (0,0)-(2,0) and point (3,1) give t = 6/4 = 1.5, which is clamped to 1,
		/// so the nearest point is (2,0).
		/// </summary>
		public static double distanceToSegment(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			double dx = x2 - x1;
			double dy = y2 - y1;
			double px = x1;
			double py = y1;

			// A zero-length segment would divide by zero, so its single point is used as the
			// nearest point.
			if (dx != 0 || dy != 0)
			{
				double t = ((x3 - x1) * dx + (y3 - y1) * dy) / (dx * dx + dy * dy);
				t = Math.Max(0, Math.Min(1, t));
				px = x1 + t * dx;
				py = y1 + t * dy;
			}

			return GMapsDistanceMeasurer.Instance.DistanceInKm(px, py, x3, y3);
		}

		#region IGeoFence implementation

		public string Name { get; private set; }

		#endregion
	}

	public class PolygonGeoFence : IGeoFence
	{
		private string		name;
		private PointDoubleData[]	pointAry;	

		public PolygonGeoFence( string name, PointDoubleData[] data )
		{
			if (name == null) {
				throw new ArgumentNullException ("Name cannot be null.");
			}

			if (data == null) {
				throw new ArgumentNullException ("Polygon fence data cannot be null.");
			}

			int length			= data.Length;
			this.pointAry		= new PointDoubleData[length];

			//	make deep copy
			for( int index = 0; index < data.Length; ++index )
			{
				this.pointAry[index] = new PointDoubleData( data[index] );
			}

			this.name	= name;
		}

		#region IGeoFence implementation
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// The hit test is called with x as latitude and y as longitude, from
		/// AbstractFenceConditionLogic.HitTest.
		/// </summary>
		public bool HitTest( double x, double y )
		{
			return IntersectorUtil.PolygonContains( pointAry, x, y);
		}
		#endregion
	}
}
