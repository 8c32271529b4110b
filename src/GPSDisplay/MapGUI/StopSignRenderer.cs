using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// Draws a stop sign: a red octagon with a white rim and "STOP" across it, in any box.
    /// </summary>
    public class StopSignRenderer
    {
        private readonly Font font;

        /// <summary>
        /// The font's family and style are used; its size shrinks to fit the sign.
        /// </summary>
        public StopSignRenderer(Font font)
        {
            if (font == null) throw new ArgumentNullException("font");
            this.font = font;
        }

        /// <summary>
        /// The sign is the largest octagon centred in the box.
        /// </summary>
        public void Render(Graphics g, int x, int y, int width, int height)
        {
            float size = Math.Min(width, height);
            if (size < 2)
            {
                return;
            }
            float left = x + (width - size) / 2f;
            float top = y + (height - size) / 2f;
            using (GraphicsPath octagon = Octagon(left, top, size))
            using (Brush red = new SolidBrush(Color.FromArgb(196, 18, 28)))
            using (Pen rim = new Pen(Color.White, Math.Max(1f, size / 14f)))
            {
                g.FillPath(red, octagon);
                rim.Alignment = PenAlignment.Inset;
                g.DrawPath(rim, octagon);
            }

            const string text = "STOP";
            float fontSize = font.Size;
            RectangleF ink = GraphicsUtil.AccurateMeasureString(g, text, font);
            if (ink.Width > 0)
            {
                fontSize = Math.Max(1f, font.Size * Math.Min(1f, size * 0.7f / ink.Width));
            }
            using (Font fitted = new Font(font.FontFamily, fontSize, font.Style | FontStyle.Bold, font.Unit))
            {
                Point centre = new Point((int)Math.Round(left + size / 2f), (int)Math.Round(top + size / 2f));
                GraphicsUtil.DrawAccurateText(g, text, fitted, Brushes.White, centre, TextHorizontalAlign.Center, TextVerticalAlign.Center);
            }
        }

        /// <summary>
        /// A regular octagon with flat top and sides, touching the square's edges.
        /// </summary>
        private static GraphicsPath Octagon(float left, float top, float size)
        {
            float cut = size * (1f - 1f / (1f + (float)Math.Sqrt(2))) / 2f;
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new[]
            {
                new PointF(left + cut, top), new PointF(left + size - cut, top),
                new PointF(left + size, top + cut), new PointF(left + size, top + size - cut),
                new PointF(left + size - cut, top + size), new PointF(left + cut, top + size),
                new PointF(left, top + size - cut), new PointF(left, top + cut)
            });
            return path;
        }
    }
}
