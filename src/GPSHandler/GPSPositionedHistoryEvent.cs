/*
 * Represents one timestamped history event placed at a map coordinate, and announces every change
 * of that coordinate through OnPositionChanged with the old and new point. The timestamp is kept
 * in UTC, which its setter enforces, and instances sort chronologically through CompareTo.
 */
using System;
using TurboVUi;
using GMap.NET;

namespace GPSHandler
{
    public class GPSPositionedHistoryEvent : IComparable<GPSPositionedHistoryEvent>
    {
        private DateTime timestamp;
        private PointLatLng point;

        public event PositionChanged OnPositionChanged;

        public DateTime Timestamp
        {
            get
            {
                return this.timestamp;
            }
            set
            {
                // Rejects Local and Unspecified kinds so that all stored timestamps compare on the
                // same clock; the constructor also goes through this check.
                if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("DateTime Kind was not UTC.");
                }
                this.timestamp = value;
            }
        }

        public HistoryEventV2 State
        {
            get;
            set;
        }

        public double Lat
        {
            get
            {
                return this.point.Lat;
            }
            set
            {
                // The previous point is read before the change so handlers get both positions; the
                // event fires on every set, even when the value is unchanged.
                PointLatLng oldLat = this.point;
                this.point.Lat = value;
                if (OnPositionChanged != null)
                {
                    OnPositionChanged(oldLat, this.Point);
                }
            }
        }

        public double Lng
        {
            get
            {
                return this.point.Lng;
            }
            set
            {
                PointLatLng oldLat = this.point;
                this.point.Lng = value;
                if (OnPositionChanged != null)
                {
                    OnPositionChanged(oldLat, this.Point);
                }
            }
        }

        public PointLatLng Point
        {
            get
            {
                return this.point;
            }
            set
            {
                PointLatLng oldPoint = this.point;
                this.point = value;
                if (OnPositionChanged != null)
                {
                    OnPositionChanged(oldPoint, this.Point);
                }
            }
        }


        public GPSPositionedHistoryEvent(DateTime time, HistoryEventV2 state, PointLatLng point)
        {
            this.Timestamp = time;
            this.State = state;
            // Assigned to the field rather than the Point property, so construction raises no
            // OnPositionChanged.
            this.point = point;
        }

        public virtual void PositionState(double x, double y)
        {
        }

        #region IComparable<GPSPositionedHistoryEvent> Members

        public int CompareTo(GPSPositionedHistoryEvent other)
        {
            // Orders by Timestamp alone: 10:00 against 10:05 gives -1, and events with equal
            // timestamps tie at 0 whatever their point or state.
            if (this.Timestamp < other.Timestamp)
                return -1;
            else if (this.Timestamp > other.Timestamp)
                return 1;
            else
                return 0;
        }

        #endregion
    }
}
