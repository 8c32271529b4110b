using System;
using System.Linq;

namespace SelvoRix
{
	/// <summary>
	/// This class holds a range of values in a min and max value. 
	/// Note this class can be created only by specifying both min and max values.
	/// </summary>
	public class Range : IComparable<Range>
	{
        /// <summary>
        /// This constructor sets the min and max values.
        /// </summary>
        /// <param name="min">min value</param>
        /// <param name="max">max value</param>
        public Range(ulong min, ulong max)
        {
            // Going through SetRange keeps the Min <= Max rule for every constructed range.
            SetRange(min, max);
        }

		/// <summary>
		/// This method sets the range of values using min and max values.
		/// </summary>
		/// <param name="min">min value to set</param>
		/// <param name="max">max value to set</param>
		public void SetRange(ulong min, ulong max)
        {
            // Min equal to Max is allowed and gives a single-value range. The check runs before
            // assignment, so a rejected call leaves the old bounds unchanged.
            if (min > max)
            {
				throw new ArgumentException("Min cannot exceed max");
            }
            Min = min;
            Max = max;
        }

		/// <summary>
		/// This method checks whether a specified value is within its range.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(ulong value)
        {
            // Both bounds are inclusive: [5, 9] contains 5 and 9.
            return (Min <= value) && (!(Max < value));
        }

		/// <summary>
		/// This method checks whether a range is within its range.
		/// </summary>
		/// <param name="range"></param>
		/// <returns></returns>
		public bool Contains(Range range)
        {
            if (range == null) throw new ArgumentNullException("Range cannot be null for contains test.");
            // True when the other range lies fully inside this one; equal ranges count as
            // contained.
            return (Min <= range.Min) && (!(Max < range.Max));
        }

		/// <summary>
		/// This method determines whether the specified range overlaps with this range.
		/// </summary>
		/// <param name="other">specified range</param>
		/// <returns>true if ranges overlap; otherwise false</returns>
        public bool Intersects(Range other)
        {
            if (other == null) throw new ArgumentNullException("Range cannot be null for intersects test");
            // Touching endpoints count as overlap: [1, 5] and [5, 8] intersect.
            return (!(Min > other.Max || Max < other.Min)) || ((Min <= other.Min) && (!(Max < other.Min)));
        }

		/// <summary>
		/// This method gets the min value.
		/// </summary>
        public ulong Min
        {
            get;
            private set;
        }

		/// <summary>
		/// This method gets the max value.
		/// </summary>
        public ulong Max
        {
            get;
            private set;
        }

		/// <summary>
		/// This method gets the size of this range (Max - Min).
		/// </summary>
        public ulong Size
        {
            // Inclusive count of values: [5, 9] gives 5.
            get { return (Max - Min) + 1; }
        }

		/// <summary>
		/// This method compares ranges based upon their min values. (used by default sort method)
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public int CompareTo(Range other)
        {
            // A null other ranks after this range. Ranges with the same Min compare equal whatever
            // their Max.
            if (other == null) return -1;
            // Comparison is by "less than" so compare the Start of each...
            return Min.CompareTo(other.Min);
        }
    }
}
