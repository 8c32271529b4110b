using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// The colour the picker's box and sliders show, as HSL with an alpha. Clicking or dragging
    /// with the left button picks from the mouse position and raises Scroll.
    /// </summary>
    public abstract class AdobeColorControl : Control
    {
        protected AdobeColors.HSL hsl = new AdobeColors.HSL { H = 0, S = 1, L = 1 };
        protected byte alpha = 255;

        public event EventHandler Scroll;

        protected AdobeColorControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public AdobeColors.HSL HSL
        {
            get { return new AdobeColors.HSL { H = hsl.H, S = hsl.S, L = hsl.L }; }
            set
            {
                hsl = new AdobeColors.HSL { H = value.H, S = value.S, L = value.L };
                Invalidate();
            }
        }

        /// <summary>
        /// The colour with the alpha it was last given.
        /// </summary>
        public Color RGB
        {
            get { return Color.FromArgb(alpha, AdobeColors.ToRGB(hsl)); }
            set
            {
                alpha = value.A;
                hsl = AdobeColors.ToHSL(value, hsl.H);
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) Pick(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left) Pick(e.Location);
        }

        private void Pick(Point p)
        {
            PickAt(p);
            Invalidate();
            Scroll?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Takes the value under the mouse into hsl or alpha.
        /// </summary>
        protected abstract void PickAt(Point p);
    }
}
