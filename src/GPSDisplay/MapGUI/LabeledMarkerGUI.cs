/*
 * Extends the image marker with two extra layers. When Tag is a PlacemarkerDataWrapper that has
 * fence logic, it draws a circle for the fence radius beneath the image. When Text is set, it
 * draws a label in a rounded panel above the marker, styled by TextStyle. The layers go in this
 * order: circle, image, label. NameBounds exposes the label panel computed during the most recent
 * render that had text.
 */
using GPSHandler;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GMap.NET;
using Padding = System.Windows.Forms.Padding;

namespace GPSDisplay.MapGUI {
    public class LabeledMarkerGUI : MarkerGUI {

        /// <summary>
        /// Left and right padding is 4 pixels and top and bottom padding is zero, so the label
        /// panel hugs the text vertically.
        /// </summary>
        private static Padding PADDING = new Padding(4, 0, 4, 0);
        /// <summary>
        /// This is updated only when a render draws text, so it keeps the previous rectangle after
        /// Text becomes empty.
        /// </summary>
        private Rectangle cachedNameBounds = new Rectangle();

        public LabeledMarkerGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper wrapper) : base(map, wrapper) {
            this.TextPadding = new Padding();
            this.Text = "";
            this.TextStyle = new TextStyle();
        }


        public object Tag { get; set; }

        public string Text { get; set; }

        public TextStyle TextStyle { get; set; }

        public Padding TextPadding { get; set; }

        public Rectangle NameBounds {
            get { return cachedNameBounds; }
        }

        private Rectangle CalculateNameBounds(Graphics g, string text) {
            RectangleF textBounds = GraphicsUtil.GetAccurateTextBounds(g, text, TextStyle.Font, GetLocationOfBottomCenterOfText(), TextHorizontalAlign.Center, TextVerticalAlign.Above);

            // bounds arround text
            Rectangle fontRect = new Rectangle((int)textBounds.Left, (int)textBounds.Top, (int)textBounds.Width, (int)textBounds.Height);
            cachedNameBounds = GraphicsUtil.ExpandRectangleByPadding(fontRect, PADDING);

            return cachedNameBounds;
        }

        private Point GetLocationOfBottomCenterOfText() {
            GMap.NET.GPoint localPos = LocalPosition;
           // The anchor uses the marker's projected position plus only the vertical RenderOffset,
           // and sits 3 pixels above it because the bottom padding is zero.
           return new Point((int)localPos.X, (int)(localPos.Y + RenderOffset.Y - PADDING.Bottom - 3));
        }

        /// <summary>
        /// Reads and writes RadiusKm on the fence held in Tag, so Tag must be a
        /// PlacemarkerDataWrapper whose fence is a CircleGeoFence.
        /// </summary>
        public double Radius {
            get {
                PlacemarkerDataWrapper wrap = Tag as PlacemarkerDataWrapper;
                CircleGeoFence circleFence = wrap.fenceLogic.Fence as CircleGeoFence;
                return circleFence.RadiusKm;
            }
            set {
                PlacemarkerDataWrapper wrap = Tag as PlacemarkerDataWrapper;
                CircleGeoFence circleFence = wrap.fenceLogic.Fence as CircleGeoFence;
                circleFence.RadiusKm = value;
            }
        }


        /// <summary>
        /// The radius circle is drawn before base.Render so that the marker image appears on top of
        /// it, and the label is drawn last, above both.
        /// </summary>
        public override void Render(Graphics g, long x, long y, long width, long height) {
            if (Tag is PlacemarkerDataWrapper) {
                PlacemarkerDataWrapper wrap = Tag as PlacemarkerDataWrapper;
                if (wrap.fenceLogic != null) {
                    if (wrap.fenceLogic.Fence is CircleGeoFence) {
                        CircleGeoFence circleFence = wrap.fenceLogic.Fence as CircleGeoFence;
                        DrawMarkerRadiusCircle(g, Position, circleFence.RadiusKm);
                    } else {
                        // Fence logic holding any fence type other than CircleGeoFence makes
                        // rendering throw.
                        throw new Exception("Geofence is not a CircleGeoFence");
                    }
                }
            }
          
            // Here x, y, width and height position and size the image only; the label anchor comes
            // from LocalPosition.
            base.Render(g, x, y, width, height);
            if (!String.IsNullOrEmpty(Text)) {

                Rectangle nameBounds = CalculateNameBounds(g, Text);

                // background panel
                GraphicsPath namePath = GraphicsUtil.ConstructRoundRectangle(nameBounds, 1000f);
                g.FillPath(TextStyle.BackBrush, namePath);
                g.DrawPath(TextStyle.Stroke, namePath);

                RectangleF textSize = GraphicsUtil.AccurateMeasureString(g, Text, TextStyle.Font);

                //Draw TEXT
                GraphicsUtil.DrawAccurateText(g, Text, TextStyle.Font, new SolidBrush(TextStyle.ForeColor), GetLocationOfBottomCenterOfText(), TextHorizontalAlign.Center, TextVerticalAlign.Above);
            }
        }

        /// <summary>
        /// Converts the radius to pixels using the projection's ground resolution at the current
        /// zoom and at the centre's latitude: 0.5 km at 10 m per pixel gives a 50-pixel radius.
        /// </summary>
        private void DrawMarkerRadiusCircle(Graphics g, PointLatLng center, double radiusKm) {
            // Get ground resolution (meters per pixel) at the current zoom and latitude
            double metersPerPixel = Map.MapProvider.Projection.GetGroundResolution((int)Map.Zoom, center.Lat);

            // Convert radius in km to meters
            double radiusMeters = radiusKm * 1000;

            // Calculate radius in pixels
            float pixelRadius = (float)(radiusMeters / metersPerPixel);

            // Convert geo center to local pixel coordinates
            GMap.NET.GPoint p = Map.FromLatLngToLocal(center);


            // Exclude the circle area so the shadow only shows outside it
            GraphicsPath circlePath = new GraphicsPath();
            circlePath.AddEllipse(
                p.X - pixelRadius,
                p.Y - pixelRadius,
                pixelRadius * 2,
                pixelRadius * 2
            );

            // Excluding the circle from the clip confines the shadow to the crescent that sticks
            // out beyond the circle.
            g.ExcludeClip(new Region(circlePath));

            // The shadow is black at alpha 30 and shifted 4 pixels right and down.
            Brush shadowBrush = new SolidBrush(Color.FromArgb(30, 0, 0, 0)); // translucent black
            int shadowOffset = 4;
            g.FillEllipse(
                shadowBrush,
                p.X - pixelRadius + shadowOffset,
                p.Y - pixelRadius + shadowOffset,
                pixelRadius * 2,
                pixelRadius * 2
            );


            // ResetClip removes all clipping on g, including any clip the caller set before
            // Render.
            g.ResetClip();


            // Styling
            Pen borderPen = new Pen(Color.Gray, 2f);
            // White at alpha 100 lightens the map inside the fence while keeping it visible.
            Brush fillBrush = new SolidBrush(Color.FromArgb(100, Color.White));

            // Fill and draw ellipse
            g.FillEllipse(fillBrush, p.X - pixelRadius, p.Y - pixelRadius, pixelRadius * 2, pixelRadius * 2);
            g.DrawEllipse(borderPen, p.X - pixelRadius, p.Y - pixelRadius, pixelRadius * 2, pixelRadius * 2);
        }



    }
}
