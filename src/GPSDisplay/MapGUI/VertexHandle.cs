/*
 * Draws a square vertex handle, white with a black outline, centred on a lat/long point.
 * RenderOffset shifts the bounds up and left by half the size, so the square's centre sits on the
 * projected point. Drawing always uses InvadateBounds and ignores the coordinates passed to
 * Render.
 */
using GMap.NET;
using System.Drawing;
using GMap.NET.WindowsForms;

namespace GPSDisplay.MapGUI {
    public class VertexHandle : MarkerGUI {
        private Size size;

        public VertexHandle(GMapControl map, PointLatLng p) : this(map, p.Lat, p.Lng) { }
        /// <summary>
        /// The base constructor is given a null image, which sets Width and Height to 0, so they
        /// are set to 10 afterwards.
        /// </summary>
        public VertexHandle(GMapControl map, double lat, double lng) : base(map, null, lat, lng) {
            size = new Size(10, 10);
            this.Width = 10;
            this.Height = 10;
            this.RenderOffset = new Point(-5, -5);
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public Size Size {
            get { return size; }
            set {
                size = value;
                // Changing the size recentres the square: a 12x8 size gives an offset of (-6,-4).
                RenderOffset = new Point(-size.Width / 2, -size.Height / 2);
            }
        }

        public override Rectangle InvadateBounds {
            get {
                GMap.NET.GPoint point = Map.FromLatLngToLocal(Position);
                // The bounds use Size rather than Width and Height.
                Rectangle bounds = new Rectangle((int)point.X, (int)point.Y, Size.Width, Size.Height);
                bounds.Offset(RenderOffset);
                return bounds;
            }
        }

        public override void Render(Graphics g) {
            Render(g, 0, 0, Width, Height);
        }

        /// <summary>
        /// The x, y, w and h arguments are not used; both fill and outline are drawn at
        /// InvadateBounds.
        /// </summary>
        public override void Render(Graphics g, long x, long y, long w, long h) {
            g.FillRectangle(Brushes.White, InvadateBounds);
            g.DrawRectangle(Pens.Black, InvadateBounds);
        }


    }
}
