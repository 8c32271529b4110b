using System;
using System.Linq;
using GMap.NET;
using GMap.NET.WindowsForms;
using System.Drawing;
using GMap.NET.WindowsForms.Markers;

namespace GPSDisplay.MapGUI {
    /// <summary>
    /// Base for markers anchored at one lat/long point, drawn with a fixed pixel size and offset.
    /// </summary>
    public abstract class AbstractMarkerGUI : AbstractRenderable, IDisposable {
        PointLatLng position;
        private Point renderOffset = new Point(0, 0);

        /// <summary>
        /// Construct a AbstractMarkerGUI instance.
        /// </summary>
        /// <param name="map"></param>
        public AbstractMarkerGUI(GMap.NET.WindowsForms.GMapControl map) : base(map) { }

        /// <summary>
        /// Gets or sets the render offset. This is an absolute value in pixels to render the item at.
        /// I.E. it does not include the calculation for this. Defaults to (0, 0). 
        /// </summary>
        public Point RenderOffset {
            get { return renderOffset; }
            set { renderOffset = value; }
        }

        /// <summary>
        /// Gets and sets the poisition. If you change this value it does not force the item to rerender.
        /// Applies to localised lat-long position
        /// </summary>
        public PointLatLng Position {
            get { return position; }
            set {
                position = value;
            }
        }

        /// <summary>
        /// Gets the <code>GPoint</code> from <code>fromLatLngTo</code>.
        /// </summary>
        public GMap.NET.GPoint LocalPosition {
            // Recomputed on each access, so it follows panning and zooming without any caching.
            get { return Map.FromLatLngToLocal(position); }
        }

        /// <summary>
        /// The width.
        /// </summary>
        public int Width { get; protected set; }

        /// <summary>
        /// The height. 
        /// </summary>
        public int Height { get; protected set; }

        /// <summary>
        /// Invadate the bounds. I.E. bounds that need updating with this marker. 
        /// </summary>
        public override Rectangle InvadateBounds {
            get {
                return LocalBounds();
            }
        }

        /// <summary>
        /// Width and Height extend right and down from the anchor point, and RenderOffset shifts
        /// the whole rectangle, matching where the image is drawn.
        /// </summary>
        protected Rectangle LocalBounds() {
            GMap.NET.GPoint local = Map.FromLatLngToLocal(position);
            var botRight = new GMap.NET.GPoint(local.X + Width, local.Y + Height);
            Rectangle rec = Rectangle.FromLTRB((int)local.X, (int)local.Y, (int)botRight.X, (int)botRight.Y);
            rec.Offset(RenderOffset);
            return rec;
        }

    }
}
