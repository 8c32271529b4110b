using System;
using System.Collections.Generic;
using System.Drawing;


namespace SelvoRix{
    /// <summary>Serializable definition of a geo fence object</summary>
    [Serializable()]
    public class GeoFenceData : ICloneable {
        /// <summary>well-known fence name</summary>
        public string name;
        /// <summary>show the well-known fence name</summary>
        public bool displayName;
        /// <summary>Is this geofence visible</summary>
        public bool isVisible;
        /// <summary>Is the current name the area name</summary>
        public bool isAreaName;
        /// <summary>color of fence lines</summary>
        public Color color;
        /// <summary>Array of points of zone polygon</summary>
        public PointDoubleData[] pointAry;
        /// <summary>Array of fence conditions for field mode</summary>
        public FenceConditionFileSettings[] fenceConditionData;
        private static readonly object fenceConditionLock = new object();

        /// <summary>
        /// Clone goes through the copy constructor, so the point and condition arrays are rebuilt
        /// but the point and condition objects themselves are shared with the source.
        /// </summary>
        public virtual object Clone() {
            GeoFenceData clone = new GeoFenceData(this);
            return clone;
        }

        /// <summary>Default Constructor</summary>
        public GeoFenceData()
            : this("", Color.White) {
        }

        /// <summary>Shallow copy constructor</summary>
        public GeoFenceData(GeoFenceData fence) {
            if (fence == null)
                throw new ArgumentNullException("Cannot copy null fence.");
            // Only name, display flag, color, points, conditions, visibility and area-name flag
            // are copied; a subclass passed in loses its extra fields.
            Name = fence.Name;
            ShouldRenderName = fence.ShouldRenderName;
            Color = fence.Color;
            // The Points getter and setter each build a new array, so the copy never shares the
            // array itself, only the PointDoubleData objects.
            Points = fence.Points; // shallow copy list
            FenceConditionData = fence.FenceConditionData; // shallow copy list
            this.isVisible = fence.isVisible;
            this.isAreaName = fence.isAreaName;
        }

        public GeoFenceData(string name, Color color) : this(name, color, new PointDoubleData[0]) {
        }

        public GeoFenceData(string name, Color color, IEnumerable<PointDoubleData> points) {
            if (points == null)
                throw new ArgumentNullException("Points cannot be null.");
            Name = name;
            Color = color;
            // A named color is re-created from its ARGB values so it keeps only the channel values
            // and not the color name.
            if (Color.IsNamedColor) {
                Color = Color.FromArgb(color.A, color.R, color.G, color.B);
            }
            // A null points sequence throws above; an empty one gives a fence with no points.
            Points = new List<PointDoubleData>(points);
            fenceConditionData = new FenceConditionFileSettings[0];
            displayName = true;
            isVisible = true;
            isAreaName = false;
        }

        /// <summary>Should we render the name of the fence on the map?</summary>
        public bool ShouldRenderName {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>Is geofence visible on the map?</summary>
        public bool IsVisible {
            get { return isVisible; }
            set { isVisible = value; }
        }

        /// <summary>Is the fence name an area name?</summary>
        public bool IsAreaName {
            get { return isAreaName; }
            set { isAreaName = value; }
        }

        /// <summary>Name of the fence</summary>
        public string Name {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Color of the fence</summary>
        public Color Color {
            get { return color; }
            set { color = value; }
        }

        /// <summary>Points of the polygon - do not throw internal state away!</summary>
        public virtual List<PointDoubleData> Points {
            // Callers get a fresh list each time, so adding to or removing from it does not change
            // the fence; assign Points to store changes.
            get {
                return new List<PointDoubleData>(pointAry);
            }
            set {
                if (value == null)
                    throw new ArgumentNullException("Points cannot be null.");
                // The list is copied into a new array, so later edits to the passed list do not
                // reach the fence.
                pointAry = value.ToArray();
            }
        }

        /// <summary>Deep copy of the Points of the polygon</summary>
        public List<PointDoubleData> PointsDeepCopy {
            // Unlike Points, each point is also copied, so changing a returned point never changes
            // the fence.
            get {
                List<PointDoubleData> tempList = new List<PointDoubleData>();
                for (int i = 0; i < pointAry.Length; i++) {
                    tempList.Add(new PointDoubleData(pointAry[i]));
                }
                return tempList;
            }
        }

        /// <summary>Get a copy of the fence condition array</summary>
        public List<FenceConditionFileSettings> FenceConditionData {
            get {
                return new List<FenceConditionFileSettings>(fenceConditionData);
            }
            // A null value throws a NullReferenceException from ToArray rather than the
            // ArgumentNullException used elsewhere.
            set { fenceConditionData = value.ToArray(); }
        }


        /// <summary>Add a fence condition to the fence condition data array</summary>
        public void AddFenceCondition(FenceConditionFileSettings condition) {
            if (condition == null)
                throw new ArgumentNullException("Fence condition cannot be null.");
            lock (fenceConditionLock) {
                List<FenceConditionFileSettings> list = new List<FenceConditionFileSettings>(fenceConditionData);
                list.Add(condition);
                // The array is replaced with a new one and never grown in place, so lists already
                // handed out stay unchanged.
                fenceConditionData = list.ToArray();
            }
        }
            
        /// <summary>Removes given condition from the array of available conditions</summary>
        /// <returns>true if the condition was removed</returns>
        public bool RemoveFenceCondition(FenceConditionFileSettings condition) {
            if (condition == null)
                return false;
            lock (fenceConditionLock) {
                List<FenceConditionFileSettings> list = new List<FenceConditionFileSettings>(fenceConditionData);
                // Remove uses Equals of the condition; only the first matching entry goes.
                bool removed = list.Remove(condition);
                fenceConditionData = list.ToArray();
                return (removed);
            }
        }

        public override string ToString() {
            return name;
        }
    }
}
