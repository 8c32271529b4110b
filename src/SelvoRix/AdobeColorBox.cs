using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// The square of the colour picker: for the hue of HSL, saturation runs from left to right
    /// and brightness from bottom to top. Clicking or dragging picks the colour under the mouse
    /// and raises Scroll.
    /// </summary>
    public class AdobeColorBox : AdobeColorControl
    {
        public enum eDrawStyle
        {
            Hue
        }

        public eDrawStyle DrawStyle { get; set; }

        private Rectangle Box
        {
            get { return new Rectangle(0, 0, Width - 1, Height - 1); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle box = Box;
            if (box.Width <= 0 || box.Height <= 0)
            {
                return;
            }
            Color pure = AdobeColors.ToRGB(new AdobeColors.HSL { H = hsl.H, S = 1, L = 1 });
            using (Brush saturation = new LinearGradientBrush(box, Color.White, pure, LinearGradientMode.Horizontal))
            using (Brush brightness = new LinearGradientBrush(box, Color.Transparent, Color.Black, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(saturation, box);
                e.Graphics.FillRectangle(brightness, box);
            }
            e.Graphics.DrawRectangle(Pens.Gray, box);
            int x = (int)Math.Round(hsl.S * box.Width), y = (int)Math.Round((1 - hsl.L) * box.Height);
            e.Graphics.DrawEllipse(hsl.L > 0.5 ? Pens.Black : Pens.White, x - 5, y - 5, 10, 10);
        }

        protected override void PickAt(Point p)
        {
            Rectangle box = Box;
            hsl.S = Math.Max(0, Math.Min(1, (double)p.X / box.Width));
            hsl.L = Math.Max(0, Math.Min(1, 1 - (double)p.Y / box.Height));
        }
    }
}
