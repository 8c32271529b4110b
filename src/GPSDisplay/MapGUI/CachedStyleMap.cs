using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// One CachedStyle per user state, made on first use and kept until Dispose.
    /// </summary>
    public class CachedStyleMap : IDisposable
    {
        /// <summary>
        /// Stands in for a user the subscriber list has no status for: drawn plain and available.
        /// </summary>
        private static readonly CachedUserState NoStatus = new CachedUserState(UserMarkerState.Normal, true, false, false, false);

        private readonly Dictionary<CachedUserState, CachedStyle> styles = new Dictionary<CachedUserState, CachedStyle>();

        /// <summary>
        /// Never null; a null state gets the plain style.
        /// </summary>
        public CachedStyle GetCachedStyleFor(CachedUserState state)
        {
            state = state ?? NoStatus;
            lock (styles)
            {
                CachedStyle style;
                if (!styles.TryGetValue(state, out style))
                {
                    style = new CachedStyle(state);
                    styles.Add(state, style);
                }
                return style;
            }
        }

        public void Dispose()
        {
            lock (styles)
            {
                foreach (CachedStyle style in styles.Values)
                {
                    style.Dispose();
                }
                styles.Clear();
            }
        }
    }

    /// <summary>
    /// The picture of a subscriber in one state: a circle coloured by status, with the name in a
    /// rounded label above it. The image's centre is the circle's top centre, so the circle lands
    /// on the marker's bounds when UserMarker draws the image centred there.
    /// </summary>
    public class CachedStyle : IDisposable
    {
        private const int LABEL_GAP = 3;
        private const int MARGIN = 2;
        private readonly CachedUserState state;

        public CachedStyle(CachedUserState state)
        {
            this.state = state;
        }

        /// <summary>
        /// Null until CreateImage.
        /// </summary>
        public Image Image { get; private set; }

        public int Width
        {
            get { return Image != null ? Image.Width : 0; }
        }

        public int Height
        {
            get { return Image != null ? Image.Height : 0; }
        }

        /// <summary>
        /// The name the image shows.
        /// </summary>
        public string CachedUserName { get; private set; }

        /// <summary>
        /// The name label in the frame UserMarker.Contains works in: X is the label's centre right
        /// of the marker's anchor, and Y is such that going up by the image height and down by half
        /// the label from the anchor reaches the label's top.
        /// </summary>
        public Rectangle CachedNameBounds { get; private set; }

        /// <summary>
        /// Draws the image for name, with a width by height circle and the label's text padded by
        /// padding. A previous image is replaced, not disposed.
        /// </summary>
        public void CreateImage(string name, Padding padding, int width, int height)
        {
            using (TextStyle textStyle = CreateTextStyle())
            using (Bitmap measureBitmap = new Bitmap(1, 1))
            using (Graphics measure = Graphics.FromImage(measureBitmap))
            {
                RectangleF ink = GraphicsUtil.AccurateMeasureString(measure, name, textStyle.Font);
                Rectangle label = GraphicsUtil.ExpandRectangleByPadding(
                    new Rectangle(0, 0, (int)Math.Ceiling(ink.Width), (int)Math.Ceiling(ink.Height)), padding);
                label.Inflate(0, 2);
                int labelWidth = label.Width;
                int labelHeight = label.Height;

                int imageWidth = 2 * ((Math.Max(width, labelWidth) + 1) / 2 + MARGIN);
                int imageHeight = 2 * (Math.Max(height, LABEL_GAP + labelHeight) + MARGIN);
                int centreX = imageWidth / 2;
                int centreY = imageHeight / 2;

                Bitmap image = new Bitmap(imageWidth, imageHeight);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    DrawCircle(g, new Rectangle(centreX - width / 2, centreY, width, height));

                    Rectangle labelRect = new Rectangle(centreX - labelWidth / 2, centreY - LABEL_GAP - labelHeight, labelWidth, labelHeight);
                    using (GraphicsPath path = GraphicsUtil.ConstructRoundRectangle(labelRect, 1000f))
                    using (Brush textBrush = new SolidBrush(textStyle.ForeColor))
                    {
                        g.FillPath(textStyle.BackBrush, path);
                        g.DrawPath(textStyle.Stroke, path);
                        Point labelCentre = new Point(centreX, labelRect.Top + labelHeight / 2);
                        GraphicsUtil.DrawAccurateText(g, name, textStyle.Font, textBrush, labelCentre, TextHorizontalAlign.Center, TextVerticalAlign.Center);
                    }
                }
                Image = image;
                CachedUserName = name;
                CachedNameBounds = new Rectangle(width / 2, imageHeight - LABEL_GAP - labelHeight - labelHeight / 2, labelWidth, labelHeight);
            }
        }

        /// <summary>
        /// Emergency red beats unavailable grey, which beats fixed-location blue, stopped orange and
        /// moving green. Selected users get a thick blue rim, hovered ones an orange rim.
        /// </summary>
        private void DrawCircle(Graphics g, Rectangle bounds)
        {
            Color fill = Color.LimeGreen;
            if (state.HasEmergency) fill = Color.Red;
            else if (!state.IsAvailable) fill = Color.Silver;
            else if (state.HasFixedLocation) fill = Color.SteelBlue;
            else if (state.IsStopped) fill = Color.Orange;

            Color rim = ControlPaint.Dark(fill);
            float rimWidth = 2f;
            if (state.State == UserMarkerState.Selected)
            {
                rim = Color.RoyalBlue;
                rimWidth = 3f;
            }
            else if (state.State == UserMarkerState.Hovered)
            {
                rim = Color.DarkOrange;
                rimWidth = 3f;
            }

            RectangleF circle = new RectangleF(bounds.X + rimWidth / 2, bounds.Y + rimWidth / 2, bounds.Width - rimWidth, bounds.Height - rimWidth);
            using (Brush brush = new SolidBrush(fill))
            using (Pen pen = new Pen(rim, rimWidth))
            {
                g.FillEllipse(brush, circle);
                g.DrawEllipse(pen, circle);
            }
        }

        private TextStyle CreateTextStyle()
        {
            Color fore = state.IsAvailable ? Color.Black : Color.DimGray;
            Color stroke = Color.Gray;
            float strokeWidth = 1f;
            if (state.State == UserMarkerState.Selected)
            {
                fore = stroke = Color.RoyalBlue;
                strokeWidth = 2f;
            }
            else if (state.State == UserMarkerState.Hovered)
            {
                stroke = Color.DarkOrange;
                strokeWidth = 2f;
            }
            return new TextStyle(new SolidBrush(Color.White), fore, new Pen(stroke, strokeWidth), new Font("Segoe UI", 9, FontStyle.Bold));
        }

        public void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }
    }

    /// <summary>
    /// The key of a cached style: the marker's state and the subscriber's status flags. Two equal
    /// sets of values are the same key.
    /// </summary>
    public class CachedUserState
    {
        public CachedUserState(UserMarkerState state, bool available, bool stopped, bool emergency, bool fixedLocation)
        {
            State = state;
            IsAvailable = available;
            IsStopped = stopped;
            HasEmergency = emergency;
            HasFixedLocation = fixedLocation;
        }

        public UserMarkerState State { get; private set; }
        public bool IsAvailable { get; private set; }
        public bool IsStopped { get; private set; }
        public bool HasEmergency { get; private set; }
        public bool HasFixedLocation { get; private set; }

        public override bool Equals(object obj)
        {
            CachedUserState other = obj as CachedUserState;
            return other != null && other.State == State && other.IsAvailable == IsAvailable && other.IsStopped == IsStopped
                && other.HasEmergency == HasEmergency && other.HasFixedLocation == HasFixedLocation;
        }

        public override int GetHashCode()
        {
            return ((int)State << 4) | (IsAvailable ? 8 : 0) | (IsStopped ? 4 : 0) | (HasEmergency ? 2 : 0) | (HasFixedLocation ? 1 : 0);
        }
    }
}
