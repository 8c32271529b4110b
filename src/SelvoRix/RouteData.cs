using System;
using System.Collections.Generic;

namespace SelvoRix
{
    /// <summary>
    /// This is a data struct containing a list of PointData
    /// </summary>
    [Serializable]
    public class RouteData
    {
#pragma warning disable 618
        /// <summary>
        /// This is the data structure for saving
        /// </summary>
        public PointDoubleData[] points;

        /// <summary>
        /// This is the interfacin property and must be convertible for GMap to use.
        /// </summary>
        public List<PointDoubleData> Points
        {
            // Returns a new list, so adding to or removing from it does not change the stored
            // array.
            get
            {
                return new List<PointDoubleData>(this.points);
            }
            // A null value throws here, because the array is built from the list.
            set
            {
                this.points = value.ToArray();
            }
        }

        public RouteData() : this(new List<PointDoubleData>())
        {
        }

        public RouteData(List<PointDoubleData> points) : this(points, false)
        {
        }

        /// <summary>
        /// Maps Lat to x and Lng to y, so x is latitude for routes that come from GMap.
        /// </summary>
        public RouteData(List<GMap.NET.PointLatLng> points) : this(Convert(points), false)
        {
        }

        private RouteData(List<PointDoubleData> points, bool isEmpty)
        {
            this.points = points.ToArray();
            this.IsEmpty = isEmpty;
        }

        /// <summary>
        /// This conversion is used to come up with a solution for the program elements that don't support modifications to GMap.
        /// All data consumed by the program is of the PointDouble type, and any GMap receives data in conversion.
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private static List<PointDoubleData> Convert(List<GMap.NET.PointLatLng> points)
        {
            List<PointDoubleData> convertList = new List<PointDoubleData>();
            foreach (GMap.NET.PointLatLng p in points)
            {
                convertList.Add(new PointDoubleData(p.Lat, p.Lng));
            }

            return convertList;
        }
#pragma warning restore 618

        /// <summary>
        /// True only for the instance from Empty. A route built from an empty list has no points
        /// but is not marked empty.
        /// </summary>
        public bool IsEmpty { get; private set; }

        /// <summary>
        /// Gets an empty route data instance.
        /// </summary>
        public static RouteData Empty
        {
            get
            {
                return new RouteData(new List<PointDoubleData>(), true);
            }
        }

        /// <summary>
        /// Gets the first PointData in the list of points.
        /// </summary>
        public PointDoubleData FirstPoint
        {
            // A route with no points returns Zero, whose IsEmpty is true, instead of throwing.
            get
            {
                if (this.points.Length != 0)
                {
#pragma warning disable 618
                    return this.points[0];
#pragma warning restore 618
                }
                else return PointDoubleData.Zero;
            }
        }

        /// <summary>
        /// Gets the last PointData in the list of points.
        /// </summary>
        public PointDoubleData LastPoint
        {
            // Same fallback as FirstPoint. With one point, FirstPoint and LastPoint are the same
            // object.
            get
            {
                if (this.points.Length != 0)
                {
#pragma warning disable 618
                    return this.points[this.points.Length - 1];
#pragma warning restore 618
                }
                else return PointDoubleData.Zero;
            }
        }
    }
}
