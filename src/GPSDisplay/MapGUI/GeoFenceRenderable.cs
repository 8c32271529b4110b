using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GMap.NET;
using GMap.NET.WindowsForms;
using SelvoRix;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// A geofence area from the settings: its polygon outlined in the fence's colour over a light
    /// fill of the same colour, with the name in the middle when the fence shows it. A fence set
    /// invisible is not drawn.
    /// </summary>
    public class GeoFenceRenderable : AbstractRenderable
    {
        private const int FILL_ALPHA = 40;

        public GeoFenceRenderable(GMapControl map, GeoFenceData data) : base(map)
        {
            Data = data;
        }

        protected GeoFenceData Data { get; private set; }

        /// <summary>
        /// A fence point on screen; its x is the latitude and y the longitude.
        /// </summary>
        protected Point ToLocal(PointDoubleData point)
        {
            GPoint local = Map.FromLatLngToLocal(new PointLatLng(point.x, point.y));
            return new Point((int)local.X, (int)local.Y);
        }

        protected Point[] LocalPoints()
        {
            return Data.Points.Select(ToLocal).ToArray();
        }

        protected static Rectangle BoundsOf(IEnumerable<Point> points)
        {
            Point[] all = points.ToArray();
            if (all.Length == 0)
            {
                return Rectangle.Empty;
            }
            return Rectangle.FromLTRB(all.Min(p => p.X), all.Min(p => p.Y), all.Max(p => p.X) + 1, all.Max(p => p.Y) + 1);
        }

        public override Rectangle InvadateBounds
        {
            get { return BoundsOf(LocalPoints()); }
        }

        public override void Render(Graphics g)
        {
            Point[] points = LocalPoints();
            if (!IsVisible || !Data.IsVisible || points.Length < 3)
            {
                return;
            }
            using (Brush fill = new SolidBrush(Color.FromArgb(FILL_ALPHA, Data.Color)))
            using (Pen outline = new Pen(Color.FromArgb(255, Data.Color), 2f))
            {
                g.FillPolygon(fill, points);
                g.DrawPolygon(outline, points);
            }
            DrawName(g, BoundsOf(points));
        }

        /// <summary>
        /// The name centred on the given box, in black.
        /// </summary>
        protected void DrawName(Graphics g, Rectangle around)
        {
            if (!Data.ShouldRenderName || string.IsNullOrEmpty(Data.Name))
            {
                return;
            }
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold))
            {
                Point centre = new Point(around.Left + around.Width / 2, around.Top + around.Height / 2);
                GraphicsUtil.DrawAccurateText(g, Data.Name, font, Brushes.Black, centre, TextHorizontalAlign.Center, TextVerticalAlign.Center);
            }
        }
    }

    /// <summary>
    /// A route geofence: a band of the fence's width along its route segments, drawn see-through
    /// in the fence's colour with the route line inside.
    /// </summary>
    public class GeoFenceRoute : GeoFenceRenderable
    {
        public GeoFenceRoute(GMapControl map, GeoFenceRouteData data) : base(map, data)
        {
        }

        private GeoFenceRouteData RouteFence
        {
            get { return (GeoFenceRouteData)Data; }
        }

        /// <summary>
        /// The band's width in pixels at the current zoom, measured at the route's first point.
        /// </summary>
        private float BandWidth()
        {
            List<PointDoubleData> points = Data.Points;
            double lat = points.Count > 0 ? points[0].x : 0;
            double metersPerPixel = Map.MapProvider.Projection.GetGroundResolution((int)Map.Zoom, lat);
            return (float)System.Math.Max(2, RouteFence.SizeInKilometers * 1000 / metersPerPixel);
        }

        public override Rectangle InvadateBounds
        {
            get
            {
                Rectangle bounds = base.InvadateBounds;
                if (!bounds.IsEmpty)
                {
                    int half = (int)System.Math.Ceiling(BandWidth() / 2);
                    bounds.Inflate(half, half);
                }
                return bounds;
            }
        }

        public override void Render(Graphics g)
        {
            if (!IsVisible || !Data.IsVisible)
            {
                return;
            }
            float band = BandWidth();
            using (Pen bandPen = new Pen(Color.FromArgb(80, Data.Color), band))
            using (Pen linePen = new Pen(Color.FromArgb(255, Data.Color), 2f))
            {
                bandPen.StartCap = bandPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                bandPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                foreach (RouteData segment in RouteFence.RouteSegmentsCopy)
                {
                    Point[] points = segment.Points.Select(ToLocal).ToArray();
                    if (points.Length >= 2)
                    {
                        g.DrawLines(bandPen, points);
                        g.DrawLines(linePen, points);
                    }
                }
            }
            DrawName(g, base.InvadateBounds);
        }
    }
}
