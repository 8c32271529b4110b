/*
 * A serializable pair of double coordinates plus an IsEmpty flag. Only Zero creates an empty
 * point, and the copy constructor carries that flag over; Equals compares the coordinates alone.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public class PointDoubleData
    {
        public double x;
        public double y;

        /// <summary>
        /// Runs through the (x, y) constructor, so the result is (0, 0) but not empty, unlike Zero.
        /// </summary>
        public PointDoubleData () : this(0,0)
        {
        }

        public PointDoubleData(PointDoubleData data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("Data cannot be null.");
            }

            this.x = data.x;
            this.y = data.y;
            // Copies the flag too, so a copy of Zero is still empty.
            this.IsEmpty = data.IsEmpty;
        }

        public PointDoubleData(double x, double y) : this(x, y, false)
        {
        }

        private PointDoubleData(double x, double y, bool empty)
        {
            this.x = x;
            this.y = y;
            this.IsEmpty = empty;
        }

        public static PointDoubleData Zero
        {
            get
            {
                // Builds a new instance on every call, so Translate on one result never moves
                // another caller's Zero.
                PointDoubleData p = new PointDoubleData(0, 0, true);
                return p;
            }
        }

        public bool IsEmpty { get; private set; }

        /// <summary>
        /// Convenience method so this can get used easily like Point.Translate in the drawing class
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void Translate(double dx, double dy)
        {
            this.x += dx;
            this.y += dy;
        }

        public override bool Equals(object obj)
        {
            if (obj is PointDoubleData)
            {
                PointDoubleData pobj = (PointDoubleData)obj;
                // Uses exact double comparison and ignores IsEmpty, so Zero equals new
                // PointDoubleData(0, 0).
                return (pobj.x == this.x && pobj.y == this.y);
            }
            else return false;
        }
    }
}
