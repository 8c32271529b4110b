using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Selravel.Util;
using Padding = System.Windows.Forms.Padding;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// Text measured and placed by its ink rather than by GDI+'s padded layout box, so labels sit
    /// tightly in their panels; plus the rectangle helpers the labels use.
    /// </summary>
    public static class GraphicsUtil
    {
        /// <summary>
        /// The box the text's glyphs cover when drawn with DrawAccurateText's format at (0, 0): Left
        /// and Top are the small offsets of the ink from that origin. Empty text gives an empty
        /// box.
        /// </summary>
        public static RectangleF AccurateMeasureString(Graphics g, string text, Font font)
        {
            if (string.IsNullOrEmpty(text))
            {
                return RectangleF.Empty;
            }
            using (StringFormat format = CreateFormat())
            {
                format.SetMeasurableCharacterRanges(new[] { new CharacterRange(0, text.Length) });
                Region[] regions = g.MeasureCharacterRanges(text, font, new RectangleF(0, 0, 100000, 100000), format);
                RectangleF bounds = regions[0].GetBounds(g);
                foreach (Region region in regions)
                {
                    region.Dispose();
                }
                if (bounds.Width <= 0 || bounds.Height <= 0)
                {
                    bounds = new RectangleF(PointF.Empty, g.MeasureString(text, font, PointF.Empty, format));
                }
                return bounds;
            }
        }

        /// <summary>
        /// Where the text's box lies when it is placed against anchor: Left puts the box's left edge
        /// on the anchor, Center its middle, Right its right edge; Above puts its bottom edge on the
        /// anchor, Center its middle, Below its top edge.
        /// </summary>
        public static RectangleF GetAccurateTextBounds(Graphics g, string text, Font font, Point anchor,
            TextHorizontalAlign horizontal, TextVerticalAlign vertical)
            {
            SizeF size = AccurateMeasureString(g, text, font).Size;
            float x = anchor.X;
            float y = anchor.Y;
            if (horizontal == TextHorizontalAlign.Center) x -= size.Width / 2f;
            else if (horizontal == TextHorizontalAlign.Right) x -= size.Width;
            if (vertical == TextVerticalAlign.Above) y -= size.Height;
            else if (vertical == TextVerticalAlign.Center) y -= size.Height / 2f;
            return new RectangleF(x, y, size.Width, size.Height);
        }

        /// <summary>
        /// Draws the text so that its glyphs fill GetAccurateTextBounds for the same arguments.
        /// </summary>
        public static void DrawAccurateText(Graphics g, string text, Font font, Brush brush, Point anchor,
            TextHorizontalAlign horizontal, TextVerticalAlign vertical)
            {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            RectangleF ink = AccurateMeasureString(g, text, font);
            RectangleF bounds = GetAccurateTextBounds(g, text, font, anchor, horizontal, vertical);
            using (StringFormat format = CreateFormat())
            {
                g.DrawString(text, font, brush, bounds.X - ink.X, bounds.Y - ink.Y, format);
            }
        }

        /// <summary>
        /// The rectangle grown outwards by the padding on each side.
        /// </summary>
        public static Rectangle ExpandRectangleByPadding(Rectangle rect, Padding padding)
        {
            return Rectangle.FromLTRB(rect.Left - padding.Left, rect.Top - padding.Top,
                rect.Right + padding.Right, rect.Bottom + padding.Bottom);
        }

        /// <summary>
        /// A rectangle with rounded corners. The radius is capped at half the shorter side, so a
        /// large radius gives a pill with fully round ends.
        /// </summary>
        public static GraphicsPath ConstructRoundRectangle(Rectangle rect, float radius)
        {
            return RoundedRectangle.Create(rect, radius);
        }

        private static StringFormat CreateFormat()
        {
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return format;
        }
    }
}
