/*
 * Draws a filled circle with a darker outline that fits inside the marker's local bounds. Setting
 * Color rebuilds the fill brush and the outline pen, and Render uses both whenever the marker is
 * visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.WindowsForms;

namespace GPSDisplay.MapGUI {
    /// <summary>
    /// Marker that is a circle. Colour gets updated through <code>Colour</code> property. 
    /// </summary>
    public class GDICircleMarker : AbstractMarkerGUI, IDisposable {
        private Color color;

        public GDICircleMarker(GMapControl map) : base(map) {
            // Assigning through the property rather than the field creates Brush and Pen, so
            // Render has both before its first call.
            Color = Color.LightGreen;
        }

        /// <summary>
        /// Gets or sets the colour of the fill.
        /// </summary>
        public Color Color {
            get {
                return color;
            }
            set {
                color = value;
                Brush = new SolidBrush(value);
                Pen = new Pen(ControlPaint.Dark(value), 2);
            }
        }

        public Pen Pen { get; set; }

        public Brush Brush { get; set; }

        public override void Render(Graphics g) {
            Rectangle localRect = InvadateBounds;
            var x = localRect.X;
            var y = localRect.Y;
            var width = localRect.Width;
            var height = localRect.Height;
            if (IsVisible) {
                // Insetting by half the pen width keeps the stroke inside the bounds: with 20x20
                // bounds at (100,50) and a width-2 pen, the offset is 1 and the ellipse is drawn
                // at (101,51) with size 18x18.
                float offset = (Pen.Width / 2);
                float borderThickness = Pen.Width;
                g.FillEllipse(Brush, x + offset, y + offset, width - borderThickness, height - borderThickness);
                g.DrawEllipse(Pen, x + offset, y + offset, width - borderThickness, height - borderThickness);
            }
        }

        public override void Dispose() {
        }
    }


}
