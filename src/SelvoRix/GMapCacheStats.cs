/*
 * Records the map types, zoom range and lat/long viewport that describe a map cache, all set once
 * through the constructor.
 */
using System;

namespace SelvoRix{
    [Serializable()]
    public class GMapCacheStats {
        /// <summary>
        /// The backing fields are public for serialization, so they can still be written directly
        /// even though the property setters are private.
        /// </summary>
        public MapType[] mapTypes;
        public double minZoom;
        public double maxZoom;
        public TurboRectLatLng viewport;

        public MapType[] MapTypes {
            get { return mapTypes; }
            private set { mapTypes = value; }
        }

        public double MinZoom {
            get { return minZoom; }
            private set { minZoom = value; }
        }

        public double MaxZoom {
            get { return maxZoom; }
            private set { maxZoom = value; }
        }

        public TurboRectLatLng Viewport {
            get { return viewport; }
            private set { viewport = value; }
        }

        public GMapCacheStats(MapType[] types, double minZoom, double maxZoom, TurboRectLatLng viewport) {
            this.MapTypes = types;
            this.MinZoom = minZoom;
            this.MaxZoom = maxZoom;
            this.Viewport = viewport;
        }
    }
}
