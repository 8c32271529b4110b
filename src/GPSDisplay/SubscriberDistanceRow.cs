using System;
using XPTable.Models;
using SelvoRix;
using TurboVUi;
using XPTable.Editors;
using GPSHandler;

namespace GPSDisplay
{
	/// <summary>
	/// Table row pairing a subscriber with its distance from Location; rows sort by that distance.
	/// </summary>
	public class SubscriberDistanceRow : Row, IComparable
	{
		/// <summary>
		/// Location of the root origin of calculation. 
		/// </summary>
		public Location Location { get; private set;}

		private Cell cellSubscriberID;
		private Cell cellDistance;
		public IDistanceConvert IDistanceConvert { get; private set;}
		public User ToUser {get; private set;}

		private double toLat = 0;
		private double toLon = 0;

		/// <summary>
		/// All three references must be non-null; the distance cell is filled at once from lat and
		/// lon.
		/// </summary>
		public SubscriberDistanceRow(Location location, IDistanceConvert distanceConvert, User toUser, double lat, double lon)
		{
			if (location == null) throw new ArgumentNullException("location");
			if (distanceConvert == null) throw new ArgumentNullException("distanceConvert");
			if (toUser == null) throw new ArgumentNullException("toUser");

			this.Location = location;
			this.IDistanceConvert = distanceConvert;
			this.ToUser = toUser;

			cellSubscriberID = new Cell (this.ToUser.ToString());
			cellSubscriberID.Editable = false;
			this.Cells.Add (cellSubscriberID);

			cellDistance = new Cell("");
			cellDistance.Editable = false;
			this.Cells.Add(cellDistance);

			// Must run after both cells are added, since it writes into cellDistance.
			UpdateDistance (lat, lon);
		}

		public void UpdateDistance(double lat, double lon) {
			this.toLat = lat;
			this.toLon = lon;

			// One decimal place, e.g. 3.456 becomes "3.5" plus the unit abbreviation.
			string strAutoUpdate = string.Format ("{0:0.0}", Distance) + " " + IDistanceConvert.UnitsAbbreviation;
			cellDistance.Text = strAutoUpdate;
			// Data holds the raw double so DistanceCompare sorts numerically rather than by text.
			cellDistance.Data = Distance;
		}

		/// <summary>
		/// Gets the distance for the given subscriber.
		/// </summary>
		/// <returns>The distance regardless of the underlying settings.</returns>
		public double Distance {
			// Recomputed on every read, so the text and Data written in UpdateDistance can read it
			// twice.
			get {
				GMapsDistanceMeasurer measurer = GMapsDistanceMeasurer.Instance;
				// User locations is in map coordinates.
				double distKm = measurer.DistanceInKm (Location.Lat, Location.Lon, toLat, toLon);
				// The kilometre result is converted into the units the abbreviation names.
				double distMi = IDistanceConvert.Convert (distKm, DistanceUnit.Kilometer);
				return distMi;
			}
		}

		#region IComparable implementation

		public int CompareTo (object obj)
		{
			SubscriberDistanceRow casted = obj as SubscriberDistanceRow;
			if (casted != null) {
				return this.Distance.CompareTo (casted.Distance);
			}
			// Any object that is not a SubscriberDistanceRow, including null, counts as greater
			// than this row.
			return -1;
		}

		#endregion
	}

	/// <summary>
	/// This is a comparer for the distinct and relative measures.
	/// </summary>
	class DistanceCompare : XPTable.Sorting.ComparerBase
	{
		public DistanceCompare(XPTable.Models.TableModel tm, int col, System.Windows.Forms.SortOrder order) : base(tm, col, order) {}
		
		protected override int CompareCells(XPTable.Models.Cell cell1, XPTable.Models.Cell cell2)
		{
			// Both cells must hold a boxed double in Data, or the unboxing cast throws.
			double rowData1 = (double)cell1.Data;
			double rowData2 = (double)cell2.Data;
			return rowData1.CompareTo(rowData2);
		}
	}
}
