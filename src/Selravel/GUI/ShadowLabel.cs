/*
 * Draws a label's text, and its image if one is set, with a soft drop shadow. It stamps many faint
 * copies at points on rings around the content's corner, shifted by a shadow offset, and then
 * draws the real content on top. ShadowProperties holds the blur settings and a back-reference to
 * its label, so changing a setting either repaints the label or first rebuilds the image's shadow
 * mask. The mask is a translucent copy of Image whose alpha is divided by the number of ring
 * points, so the stacked copies build up towards the source's opacity.
 */
namespace Selravel.GUI
{
	using System;
	using System.Drawing;
    using System.Windows.Forms;

    using Util;
    using System.Drawing.Design;
    using System.ComponentModel;
	/// <summary>
	/// Summary description for ShadowLabel.
	/// </summary>
    [DesignerAttribute(typeof(System.Windows.Forms.Design.ParentControlDesigner), typeof(System.ComponentModel.Design.IDesigner))]
    public class ShadowLabel : Label
    {
        /// <summary>
        /// Each ContentAlignment member is a distinct bit, so OR-ing the three members of one
        /// column or row gives a mask. A single AND against that mask tells whether an alignment
        /// lies in that column or row.
        /// </summary>
        private static readonly ContentAlignment anyRight = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        private static readonly ContentAlignment anyBottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;
        private static readonly ContentAlignment anyCenter = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
        private static readonly ContentAlignment anyMiddle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
        
        /// <summary>
        /// Holds the shadow settings, which point back to this label. imgShadowMask is the
        /// translucent copy of Image that OnPaint stamps once per ring point, and it is null
        /// whenever Image is null.
        /// </summary>
        private ShadowProperties shadowProp;
        private Bitmap imgShadowMask;

        /// <summary>
        /// Settings object shown as an expandable node in the property grid. Until SetLabel
        /// supplies the back-reference, its setters only store values. Settings the mask depends on
        /// (color, blur size, RGB scaling) call RefreshShadowMask. Offset and Resolution only
        /// repaint, because they change where copies are drawn, not the mask pixels.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class ShadowProperties
        {
            private Point offset;
            private Color shadowColor;
            private ShadowLabel label;
            private int size;
            private int skipPixels;

            private bool translucentPass;

            /// <summary>
            /// Defaults: three rings, shadow one pixel right and down, opaque black, one pixel
            /// between rings, RGB scaling on.
            /// </summary>
            public ShadowProperties()
            {
                size = 3;
                offset = new Point(1, 1);
                shadowColor = Color.FromArgb(255, 0, 0, 0);
                label = null;
                skipPixels = 1;
                translucentPass = true;
            }

            /// <summary>
            /// Spacing in pixels between rings. It scales each ring's radius but not its point
            /// count, because numSteps divides the radius by this same value again.
            /// </summary>
            public int Resolution
            {
                get
                {
                    return skipPixels;
                }
                set
                {
                    skipPixels = value;
                    RefreshLabel();
                }
            }

            /// <summary>
            /// When true, each mask pixel's RGB is the shadow color multiplied channel by channel
            /// with the image's own RGB; when false, it is the flat shadow color. The mask is
            /// rebuilt only when the value actually changes.
            /// </summary>
            public bool ScaleTranslucentRGB
            {
                get
                {
                    return translucentPass;
                }
                set
                {
                    if (translucentPass != value)
                    {
                        translucentPass = value;
                        if (label != null)
                        {
                            label.RefreshShadowMask();
                        }
                    }
                }
            }

            public void SetLabel(ShadowLabel label)
            {
                this.label = label;
            }

            [
           Editor(typeof(Selravel.GUI.Designers.AdobeColorTypeEditor), typeof(UITypeEditor)),
           TypeConverter(typeof(Selravel.GUI.Designers.AdobeColorConverter))
            ]
            public Color ShadowColor
            {
                get
                {
                    return shadowColor;
                }
                set
                {
                    shadowColor = value;
                    if (label != null)
                    {
                        label.RefreshShadowMask();
                    }
                }
            }

            public Point Offset
            {
                get
                {
                    return offset;
                }
                set
                {
                    offset = value;
                    RefreshLabel();
                }
            }

            private void RefreshLabel()
            {
                if (label != null) label.Refresh();
            }

            /// <summary>
            /// Number of rings, counting the radius-zero ring at the centre. It changes the total
            /// point count and so each copy's alpha, which is why the mask is rebuilt.
            /// </summary>
            public int BlurSize
            {
                get
                {
                    return size;
                }
                set
                {
                    size = value;
                    if (label != null)
                    {
                        label.RefreshShadowMask();
                    }
                }
            }
        }

        /// <summary>
        /// UserPaint hands all drawing to OnPaint. DoubleBuffer with AllPaintingInWmPaint keeps the
        /// many stacked layers from flickering. ResizeRedraw repaints on every size change, since
        /// placement depends on the client area.
        /// </summary>
        public ShadowLabel()
        {
            shadowProp = new ShadowProperties();
            shadowProp.SetLabel(this);
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.Black;
            this.SetStyle(ControlStyles.UserPaint |
                  ControlStyles.ResizeRedraw |
                  ControlStyles.SupportsTransparentBackColor |
                  ControlStyles.AllPaintingInWmPaint |
                  ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Rebuilds the mask from the current Image and shadow color, then repaints. With no image,
        /// only the repaint happens and imgShadowMask is left as it is.
        /// </summary>
        protected void RefreshShadowMask()
        {
            if (Image != null)
            {
                imgShadowMask = (Bitmap)MakeShadowMask(Image, shadowProp.ShadowColor);
            }
            Refresh();
        }

        /// <summary>
        /// Channel-wise product of two colors on the 0..255 scale, alpha included.
        /// </summary>
        private static Color ScaleColor(Color c1, Color c2)
        {
            return Color.FromArgb(ScaleByte(c1.A, c2.A), ScaleByte(c1.R, c2.R), ScaleByte(c1.G, c2.G), ScaleByte(c1.B, c2.B));
        }

        /// <summary>
        /// Multiplies two bytes as fractions of 255. For example, 128 and 128 give 0.502 * 0.502 *
        /// 255 ≈ 64.25, which the cast cuts down to 64.
        /// </summary>
        private static byte ScaleByte(byte val1, byte val2)
        {
            return (byte)((val1 / 255f) * (val2 / 255f) * 255f);
        }

        /// <summary>
        /// Builds the shadow mask as a same-size copy of img in which each pixel keeps the source
        /// alpha divided by the total ring-point count. img is cast to Bitmap, so the image must be
        /// one. Both bitmaps are locked before the per-pixel loop and unlocked after it.
        /// </summary>
        private Image MakeShadowMask(Image img, Color mask)
        {
            Bitmap newBitmap = new Bitmap(img);
            FastBitmap fImg = new FastBitmap((Bitmap)img);
            FastBitmap fNewBitmap = new FastBitmap(newBitmap);
            int blurSize = shadowProp.BlurSize;

            fImg.LockImage();
            fNewBitmap.LockImage();

            // Example: BlurSize 3 gives 1 + 7 + 13 = 21 points, so percTotal is 1/21.
            double percTotal = 1.0 / (double)GetNumPointsInCircle();

            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    Color tmpColor = fImg.GetPixel(x, y);
                    // An opaque source pixel (A 255) with 21 points gets alpha (byte)(255/21) =
                    // 12. Fully transparent pixels stay at 0, which keeps the image's outline.
                    byte alpha = (byte)(percTotal * ((float)tmpColor.A / 255f) * 255);
                    if (!shadowProp.ScaleTranslucentRGB)
                    {
                        tmpColor = Color.FromArgb(alpha, mask.R, mask.G, mask.B);
                    }
                    else
                    {
                        tmpColor = Color.FromArgb(alpha, ScaleByte(mask.R, tmpColor.R), ScaleByte(mask.G, tmpColor.G), ScaleByte(mask.B, tmpColor.B));
                    }
                    fNewBitmap.SetPixel(x, y, tmpColor);

                }
            }

            fImg.UnlockImage();
            fNewBitmap.UnlockImage();

            return newBitmap;

        }

        /// <summary>
        /// Hides Label.Image so that each assignment through this property also rebuilds the mask,
        /// or clears it when the value is null.
        /// </summary>
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
                if (base.Image != null)
                {
                    imgShadowMask = (Bitmap)MakeShadowMask(Image, shadowProp.ShadowColor);
                }
                else
                {
                    imgShadowMask = null;
                }
            }
        }

        /// <summary>
        /// Replacing the settings object re-points its back-reference to this label and rebuilds
        /// the mask at once.
        /// </summary>
        public ShadowProperties DropShadow
        {
            get
            {
                return shadowProp;
            }
            set
            {
                shadowProp = value;
                shadowProp.SetLabel(this);
                RefreshShadowMask();
            }
        }

        /// <summary>
        /// Shrinks a rectangle by its padding. For example, 100x40 at (0,0) with padding 5 on every
        /// side becomes 90x30 at (5,5).
        /// </summary>
        private static Rectangle DeflateRect(Rectangle rect, Padding padding)
        {
            rect.X += padding.Left;
            rect.Y += padding.Top;
            rect.Width -= padding.Horizontal;
            rect.Height -= padding.Vertical;
            return rect;
        }

        /// <summary>
        /// Horizontal placement by column: the right column maps to Far, the centre column to
        /// Center, and the left column to Near. For example, MiddleRight gives Far.
        /// </summary>
        internal static StringAlignment TranslateAlignment(ContentAlignment align)
        {
            if ((align & anyRight) != 0)
            {
                return StringAlignment.Far;
            }
            if ((align & anyCenter) != 0)
            {
                return StringAlignment.Center;
            }
            return StringAlignment.Near;
        }

        /// <summary>
        /// Combines both axes, so MiddleRight yields Far horizontally and Center vertically.
        /// </summary>
        internal static StringFormat StringFormatForAlignment(ContentAlignment align)
        {
            return new StringFormat { Alignment = TranslateAlignment(align), LineAlignment = TranslateLineAlignment(align) };
        }

        /// <summary>
        /// Vertical placement by row: the bottom row maps to Far, the middle row to Center, and the
        /// top row to Near.
        /// </summary>
        internal static StringAlignment TranslateLineAlignment(ContentAlignment align)
        {
            if ((align & anyBottom) != 0)
            {
                return StringAlignment.Far;
            }
            if ((align & anyMiddle) != 0)
            {
                return StringAlignment.Center;
            }

            return StringAlignment.Near;
        }

        /// <summary>
        /// Builds the one StringFormat used for both the shadow layers and the final text, so they
        /// wrap and align identically. Ellipsis trimming adds LineLimit so only whole lines are
        /// laid out. With mnemonics on, Hide treats &amp; as a prefix without drawing the
        /// underline; with them off, &amp; is drawn literally. AutoSize makes trailing spaces count
        /// when measuring.
        /// </summary>
        internal static StringFormat CreateStringFormat(Control ctl, ContentAlignment textAlign, bool showEllipsis, bool useMnemonic)
        {
            StringFormat cformat = StringFormatForAlignment(textAlign);
            if (ctl.RightToLeft == RightToLeft.Yes)
            {
                cformat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            if (showEllipsis)
            {
                cformat.Trimming = StringTrimming.EllipsisCharacter;
                cformat.FormatFlags |= StringFormatFlags.LineLimit;
            }

            if (!useMnemonic)
            {
                cformat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            }
            else
            {
                cformat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
            }
            
            if (ctl.AutoSize)
            {
                cformat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            }
            return cformat;
        }

        internal virtual StringFormat CreateStringFormat()
        {
            return CreateStringFormat(this, TextAlign, AutoEllipsis, UseMnemonic);
        }

        /// <summary>
        /// Counts the copies OnPaint draws per layer, using the same ring formula: ring i has
        /// (int)(2πi) + 1 points. BlurSize 3 gives 1 + 7 + 13 = 21.
        /// </summary>
        private int GetNumPointsInCircle()
        {
            int result = 0;
            for (int i = 0; i < shadowProp.BlurSize; i++)
            {
                float length = (float)i * shadowProp.Resolution;
                int numSteps = (int)(2 * Math.PI * length / ((float)shadowProp.Resolution)) + 1;
                result += numSteps;
            }
            return result;
        }
        /// <summary>
        /// Paints four layers from bottom to top: image shadow copies, text shadow copies, the real
        /// image, the real text. Each shadow copy is the padded display rectangle moved to a point
        /// on a ring. The rings are centred at the rectangle's corner plus Offset, and ring i has
        /// radius i * Resolution.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle displayRect = ShadowLabel.DeflateRect(ClientRectangle, Padding);

            Image img = Image;
            int resolution = shadowProp.Resolution;
            int blurSize = shadowProp.BlurSize;
            // RtlTranslateAlignment mirrors ImageAlign left to right when the control reads right
            // to left, so the image and its shadow land where the label would put the image.
            ContentAlignment niceAlignment = RtlTranslateAlignment(ImageAlign);

            Graphics graphics = e.Graphics;

            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            if (img != null)
            {
                Point center = displayRect.Location;
                center.Offset(shadowProp.Offset);
                for (int i = 0; i < blurSize; i++)
                {
                    float length = (float)i * shadowProp.Resolution;
                    int numSteps = (int)(2 * Math.PI * length / ((float)shadowProp.Resolution)) + 1;
                    for (int j = 0; j < numSteps; j++)
                    {
                        // Points are spread evenly around the ring. For example, ring 1 has 7
                        // points about 51 degrees apart, each offset cut to whole pixels.
                        float angle = (float)j / (float)numSteps * 2 * (float)Math.PI;
                        Point tmpPt = center;
                        tmpPt.Offset((int)(Math.Cos(angle) * (float)length),
                                     (int)(Math.Sin(angle) * (float)length));
                        Rectangle layerRect = displayRect;
                        layerRect.Location = tmpPt;

                        DrawImage(graphics, imgShadowMask, layerRect, niceAlignment);
                    }
                }
            }

            Color foreColor = ForeColor;
            StringFormat cformat = CreateStringFormat();

            // Each text copy gets 1/points of full alpha, with a floor of 1. With 21 points,
            // 255/21 gives 12. With 400 points, the 0.64 would truncate to 0, so the floor keeps
            // the copies visible.
            byte layerAlpha = (byte)Math.Max(((1.0 / (float)GetNumPointsInCircle()) * 255), 1);
            // Color.FromArgb(alpha, color) keeps the shadow color's RGB and replaces its alpha.
            Color layerColor = Color.FromArgb(layerAlpha, shadowProp.ShadowColor);
            Brush foreBrush = new SolidBrush(layerColor);

            Point center2 = displayRect.Location;
            center2.Offset(shadowProp.Offset);

            for (int i = 0; i < blurSize; i++)
            {
                float length = (float)i * shadowProp.Resolution;
                int numSteps = (int)(2 * Math.PI * length / ((float)shadowProp.Resolution)) + 1;
                for (int j = 0; j < numSteps; j++)
                {
                    float angle = (float)j / (float)numSteps * 2 * (float)Math.PI;
                    Point tmpPt = center2;
                    tmpPt.Offset((int)(Math.Cos(angle) * (float)length),
                                 (int)(Math.Sin(angle) * (float)length));
                    Rectangle layerRect = displayRect;
                    layerRect.Location = tmpPt;

                    graphics.DrawString(Text, Font, foreBrush, layerRect, cformat);
                }
            }

            if (img != null)
            {
                DrawImage(graphics, img, displayRect, niceAlignment);
            }

            foreBrush.Dispose();

            // The real text uses ForeColor in the unshifted display rectangle and is drawn last,
            // so it sits above every shadow layer.
            foreBrush = new SolidBrush(foreColor);
            graphics.DrawString(Text, Font, foreBrush, displayRect, cformat);
            foreBrush.Dispose();
        }

        /// <summary>
        /// Designer-style setup; ResumeLayout(false) resumes layout without forcing an immediate
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShadowLabel
            // 
            this.Text = " ";
            this.ResumeLayout(false);

        }
	}
}
