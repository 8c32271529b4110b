using System.Drawing;
using System.Drawing.Drawing2D;
using GMap.NET;
using GMap.NET.WindowsForms;
using GPSHandler;
using SelvoRix;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// Marks the address found by the address lookup: a bubble with the street as its label and,
    /// when a subscriber is chosen in the lookup, an arrow from the address to that subscriber
    /// labelled with the distance.
    /// </summary>
    public class AddressLookupMarker : LabeledMarkerGUI
    {
        public AddressLookupMarker(GMapControl map) : base(map, new ImageWrapper(CommonImages.GetMapBubble(MapBubble.BLUE)))
        {
            // The bubble's bottom centre sits on the address.
            RenderOffset = new Point(-Image.Width / 2, -Image.Height);
        }

        /// <summary>
        /// The subscriber's position the arrow points to; null for no arrow.
        /// </summary>
        public SubscriberGPSStatusEventArgs ArrowToPosition { get; set; }

        /// <summary>
        /// Shown at the middle of the arrow.
        /// </summary>
        public string ArrowText { get; set; }

        public override void Render(Graphics g)
        {
            SubscriberGPSStatusEventArgs target = ArrowToPosition;
            if (IsVisible && target != null)
            {
                GPoint from = LocalPosition;
                GPoint to = Map.FromLatLngToLocal(new PointLatLng(target.Lat, target.Lon));
                using (Pen pen = new Pen(Color.FromArgb(200, Color.RoyalBlue), 3f))
                {
                    pen.CustomEndCap = new AdjustableArrowCap(4, 4);
                    g.DrawLine(pen, from.X, from.Y, to.X, to.Y);
                }
                if (!string.IsNullOrEmpty(ArrowText))
                {
                    Point middle = new Point((int)((from.X + to.X) / 2), (int)((from.Y + to.Y) / 2));
                    RectangleF text = GraphicsUtil.GetAccurateTextBounds(g, ArrowText, TextStyle.Font, middle, TextHorizontalAlign.Center, TextVerticalAlign.Center);
                    Rectangle panel = Rectangle.Round(text);
                    panel.Inflate(4, 2);
                    using (GraphicsPath path = GraphicsUtil.ConstructRoundRectangle(panel, 1000f))
                    using (Brush textBrush = new SolidBrush(TextStyle.ForeColor))
                    {
                        g.FillPath(TextStyle.BackBrush, path);
                        g.DrawPath(TextStyle.Stroke, path);
                        GraphicsUtil.DrawAccurateText(g, ArrowText, TextStyle.Font, textBrush, middle, TextHorizontalAlign.Center, TextVerticalAlign.Center);
                    }
                }
            }
            base.Render(g);
        }
    }
}
