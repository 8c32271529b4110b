/*
 * Draws a vertical bar whose meaning depends on DrawStyle. It is either the hue range or the
 * current colour, fading from opaque at the top to clear at the bottom over a tiled background
 * image. The value runs from 0 at the bottom to 1 at the top and is kept in the inherited hsl.H or
 * alpha fields. Arrows on both sides mark the value, and PickAt turns a clicked point into it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// A slider of the colour picker: a bar of all hues (Hue) or of the colour from opaque to
    /// clear over the background image (Alpha), with arrows at the value. Clicking or dragging
    /// moves the value and raises Scroll.
    /// </summary>
    public class VerticalColorSlider : AdobeColorControl
    {
        public enum eDrawStyle
        {
            Hue,
            Alpha
        }

        private const int ArrowSize = 6;

        public VerticalColorSlider()
        {
            BackgroundImageLayout = ImageLayout.Tile;
        }

        public eDrawStyle DrawStyle { get; set; }

        private Rectangle Bar
        {
            // Leaves ArrowSize + 2 pixels on each side and ArrowSize above and below, so the
            // arrows stay inside at the ends; Math.Max keeps each side at least 1, which also
            // keeps PickAt from dividing by zero. With Width 40 and Height 200 the bar is at (8,
            // 6), 24 by 188.
            get { return new Rectangle(ArrowSize + 2, ArrowSize, Math.Max(1, Width - 2 * ArrowSize - 4), Math.Max(1, Height - 2 * ArrowSize)); }
        }

        /// <summary>
        /// The value from the bottom (0) to the top (1).
        /// </summary>
        private double Value
        {
            get { return DrawStyle == eDrawStyle.Hue ? hsl.H : alpha / 255.0; }
            set
            {
                if (DrawStyle == eDrawStyle.Hue) hsl.H = value;
                else alpha = (byte)Math.Round(value * 255);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Only the alpha style with an image draws its own background: the parent's colour
            // fills the control and the image tiles only the bar, so fading colour shows over the
            // tiles.
            if (DrawStyle == eDrawStyle.Hue || BackgroundImage == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (Brush back = new SolidBrush(Parent != null ? Parent.BackColor : SystemColors.Control))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            using (Brush tiles = new TextureBrush(BackgroundImage, WrapMode.Tile))
            {
                e.Graphics.FillRectangle(tiles, Bar);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bar = Bar;
            using (LinearGradientBrush fill = new LinearGradientBrush(bar, Color.Black, Color.Black, LinearGradientMode.Vertical))
            {
                if (DrawStyle == eDrawStyle.Hue)
                {
                    ColorBlend blend = new ColorBlend(7);
                    for (int i = 0; i < 7; i++)
                    {
                        // Seven stops a sixth apart run from H = 1 at the top to H = 0 at the
                        // bottom, matching the value's direction.
                        blend.Colors[i] = AdobeColors.ToRGB(new AdobeColors.HSL { H = 1 - i / 6.0, S = 1, L = 1 });
                        blend.Positions[i] = i / 6f;
                    }
                    fill.InterpolationColors = blend;
                }
                else
                {
                    Color color = AdobeColors.ToRGB(hsl);
                    // Top opaque, bottom fully clear, so alpha 255 sits at the top like the
                    // arrow's value 1.
                    fill.LinearColors = new[] { color, Color.FromArgb(0, color) };
                }
                e.Graphics.FillRectangle(fill, bar);
            }
            e.Graphics.DrawRectangle(Pens.Gray, bar);
            // With bar Top 6 and Height 188, a value of 0.25 gives y = 6 + round(0.75 × 188) =
            // 147.
            int y = bar.Top + (int)Math.Round((1 - Value) * bar.Height);
            e.Graphics.FillPolygon(Brushes.Black, new[] { new Point(0, y - ArrowSize), new Point(ArrowSize, y), new Point(0, y + ArrowSize) });
            e.Graphics.FillPolygon(Brushes.Black, new[] { new Point(Width - 1, y - ArrowSize), new Point(Width - 1 - ArrowSize, y), new Point(Width - 1, y + ArrowSize) });
        }

        protected override void PickAt(Point p)
        {
            Rectangle bar = Bar;
            // With Top 6 and Height 188, a click at y 53 gives 1 − 47/188 = 0.75; points above or
            // below the bar clamp to 1 or 0.
            Value = Math.Max(0, Math.Min(1, 1 - (double)(p.Y - bar.Top) / bar.Height));
        }
    }
}
