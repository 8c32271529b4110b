// Stand-in for GMap.NET.WindowsForms.GMapControl: written from the calls in this tree. A Web-Mercator map view with
// 256-pixel tiles, pan by drag, mouse-wheel zoom and the map events. No tiles can be fetched here, so it paints a plain
// background (EmptyTileColor, EmptyTileText and a light tile grid); the owner paints its layers in the Paint event.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsForms
{
    public class GMapControl : UserControl
    {
        private GMapProvider mapProvider = GMapProviders.EmptyProvider;
        private PointLatLng position;
        private double zoom = 2;
        private bool dragging;
        private Point dragStart;
        private double dragCentreX, dragCentreY;

        public GMapControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            MinZoom = 2;
            MaxZoom = 17;
            CanDragMap = true;
            DragButton = MouseButtons.Right;
            FillEmptyTiles = true;
            EmptyTileColor = Color.Navy;
            EmptyTileText = "No map imagery here";
            CenterPen = new Pen(Color.Red, 1);
        }

        public event PositionChanged OnPositionChanged;

        public event MapZoomChanged OnMapZoomChanged;

        public event MapDrag OnMapDrag;

        /// <summary>
        /// The shared cache manager.
        /// </summary>
        [Browsable(false)]
        public GMaps Manager
        {
            get { return GMaps.Instance; }
        }

        [Browsable(false)]
        public GMapProvider MapProvider
        {
            get { return mapProvider; }
            set
            {
                mapProvider = value ?? GMapProviders.EmptyProvider;
                Redraw();
            }
        }

        public int MinZoom { get; set; }

        public int MaxZoom { get; set; }

        /// <summary>
        /// Zoom level (fractional allowed), kept within MinZoom..MaxZoom. The centre stays where it is.
        /// </summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                double z = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                if (z != zoom)
                {
                    zoom = z;
                    Redraw();
                    OnMapZoomChanged?.Invoke();
                }
            }
        }

        /// <summary>
        /// The position at the centre of the control.
        /// </summary>
        public PointLatLng Position
        {
            get { return position; }
            set
            {
                if (value != position)
                {
                    position = value;
                    Redraw();
                    OnPositionChanged?.Invoke(position);
                }
            }
        }

        /// <summary>
        /// The lat/lng rectangle the control shows.
        /// </summary>
        [Browsable(false)]
        public RectLatLng ViewArea
        {
            get
            {
                PointLatLng topLeft = FromLocalToLatLng(0, 0);
                PointLatLng bottomRight = FromLocalToLatLng(Width, Height);
                return RectLatLng.FromLTRB(topLeft.Lng, topLeft.Lat, bottomRight.Lng, bottomRight.Lat);
            }
        }

        public MouseButtons DragButton { get; set; }

        public bool CanDragMap { get; set; }

        /// <summary>
        /// While true, the map's own changes do not repaint it.
        /// </summary>
        public bool HoldInvalidation { get; set; }

        public bool ShowCenter { get; set; }

        public Pen CenterPen { get; set; }

        public bool DisableFocusOnMouseEnter { get; set; }

        public string EmptyTileText { get; set; }

        public Color EmptyTileColor { get; set; }

        /// <summary>
        /// Whether tiles without imagery are filled with EmptyTileColor and EmptyTileText (else BackColor).
        /// </summary>
        public bool FillEmptyTiles { get; set; }

        /// <summary>
        /// Draws each tile's number over the map.
        /// </summary>
        public bool ShowTileGridLines { get; set; }

        public MouseWheelZoomType MouseWheelZoomType { get; set; }

        // Tile-image options: there are no tiles here, so they have no effect.
        public float Bearing { get; set; }

        public bool GrayScaleMode { get; set; }

        public bool NegativeMode { get; set; }

        public int LevelsKeepInMemmory { get; set; }

        public int RetryLoadTile { get; set; }

        public bool MarkersEnabled { get; set; }

        public bool PolygonsEnabled { get; set; }

        public bool RoutesEnabled { get; set; }

        public Color SelectedAreaFillColor { get; set; }

        private double MapSize
        {
            get { return PureProjection.MapSize(zoom); }
        }

        private void CentrePixel(out double x, out double y)
        {
            mapProvider.Projection.ToPixel(position, MapSize, out x, out y);
        }

        /// <summary>
        /// The control pixel of a position.
        /// </summary>
        public GPoint FromLatLngToLocal(PointLatLng point)
        {
            double cx, cy, x, y;
            CentrePixel(out cx, out cy);
            mapProvider.Projection.ToPixel(point, MapSize, out x, out y);
            return new GPoint((long)Math.Round(x - cx + Width / 2.0), (long)Math.Round(y - cy + Height / 2.0));
        }

        /// <summary>
        /// The position at a control pixel.
        /// </summary>
        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            double cx, cy;
            CentrePixel(out cx, out cy);
            return mapProvider.Projection.FromPixel(cx + x - Width / 2.0, cy + y - Height / 2.0, MapSize);
        }

        /// <summary>
        /// Centres the map on the rectangle at the largest whole zoom (within MinZoom..MaxZoom) that shows it all.
        /// </summary>
        public bool SetZoomToFitRect(RectLatLng rect)
        {
            if (Width <= 0 || Height <= 0)
            {
                return false;
            }
            int z = MaxZoom;
            for (; z > MinZoom; z--)
            {
                double size = PureProjection.MapSize(z), l, t, r, b;
                mapProvider.Projection.ToPixel(new PointLatLng(rect.Top, rect.Left), size, out l, out t);
                mapProvider.Projection.ToPixel(new PointLatLng(rect.Bottom, rect.Right), size, out r, out b);
                if (r - l <= Width && b - t <= Height)
                {
                    break;
                }
            }
            Position = rect.LocationMiddle;
            Zoom = z;
            return true;
        }

        private void Redraw()
        {
            if (!HoldInvalidation)
            {
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            double cx, cy;
            CentrePixel(out cx, out cy);
            double left = Width / 2.0 - cx, top = Height / 2.0 - cy;
            int tileZoom = (int)Math.Floor(zoom);
            double tile = PureProjection.TileSize * Math.Pow(2, zoom - tileZoom);
            long count = 1L << tileZoom;
            long firstX = Math.Max(0, (long)Math.Floor(-left / tile)), lastX = Math.Min(count - 1, (long)Math.Floor((Width - left) / tile));
            long firstY = Math.Max(0, (long)Math.Floor(-top / tile)), lastY = Math.Min(count - 1, (long)Math.Floor((Height - top) / tile));
            using (Brush fill = new SolidBrush(EmptyTileColor))
            using (Pen grid = new Pen(Color.FromArgb(60, Color.White)))
            using (StringFormat centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (long tx = firstX; tx <= lastX; tx++)
                {
                    for (long ty = firstY; ty <= lastY; ty++)
                    {
                        RectangleF r = new RectangleF((float)(left + tx * tile), (float)(top + ty * tile), (float)tile, (float)tile);
                        if (FillEmptyTiles)
                        {
                            g.FillRectangle(fill, r);
                            g.DrawString(EmptyTileText, Font, Brushes.White, r, centred);
                        }
                        g.DrawRectangle(grid, r.X, r.Y, r.Width, r.Height);
                        if (ShowTileGridLines)
                        {
                            g.DrawString(string.Format("{0}, {1}, {2}", tx, ty, tileZoom), Font, Brushes.Red, r.X + 4, r.Y + 4);
                        }
                    }
                }
            }
            base.OnPaint(e);
            if (ShowCenter && CenterPen != null)
            {
                int x = Width / 2, y = Height / 2;
                g.DrawLine(CenterPen, x - 10, y, x + 10, y);
                g.DrawLine(CenterPen, x, y - 10, x, y + 10);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (!DisableFocusOnMouseEnter)
            {
                Focus();
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanDragMap && e.Button == DragButton)
            {
                dragging = true;
                dragStart = e.Location;
                CentrePixel(out dragCentreX, out dragCentreY);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // An owner that takes the mouse for itself (an edit handle) turns CanDragMap off
            // while the button is down; the map then stays put.
            if (dragging && CanDragMap)
            {
                double y = Math.Max(0, Math.Min(MapSize, dragCentreY - (e.Y - dragStart.Y)));
                Position = mapProvider.Projection.FromPixel(dragCentreX - (e.X - dragStart.X), y, MapSize);
                OnMapDrag?.Invoke();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == DragButton)
            {
                dragging = false;
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (MouseWheelZoomType == MouseWheelZoomType.MousePositionAndCenter)
            {
                Position = FromLocalToLatLng(e.X, e.Y);
            }
            Zoom = Math.Round(zoom) + Math.Sign(e.Delta);
            base.OnMouseWheel(e);
        }
    }
}
