using System;
using System.Drawing;

namespace GPSDisplay.MapGUI {
    /// <summary>
    /// Disposing releases BackBrush, Stroke and Font, so these should not be shared with other
    /// styles that are still in use.
    /// </summary>
    public class TextStyle : IDisposable {

        /// <summary>
        /// 1.0 means the font size as given.
        /// </summary>
        public float DrawSizePercentage { get; set; }
        public Brush BackBrush { get; set; }
        public Color ForeColor { get; set; }
        public Pen Stroke { get; set; }
        public Font Font { get; set; }

        public TextStyle() : this(new SolidBrush(Color.White), Color.RoyalBlue, new Pen(Color.RoyalBlue, 2), new Font("Segoe UI", 11, FontStyle.Bold)) { }
        public TextStyle(Brush bgBrush, Color fgColor, Pen stroke, Font font) {
            this.BackBrush = bgBrush;
            this.ForeColor = fgColor;
            this.Stroke = stroke;
            this.Font = font;
            this.DrawSizePercentage = 1.0f; // draw at size specified in font
        }

        /// <summary>
        /// Get the size of the text using this instance's font.s
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public SizeF TextSize(Graphics g, string text) {
            // Uses the GraphicsUtil measurement, which may differ from the MeasureString overload
            // below.
            return GraphicsUtil.AccurateMeasureString(g, text, this.Font).Size;
        }

        /// <summary>
        /// Get the text size including the influence of the font.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="g">Graphics object.</param>
        /// <returns>Size of all the text.</returns>
        public SizeF TextSize(string text, Graphics g) {
            // GDI+ MeasureString adds some padding around the text, so this is usually larger than
            // the accurate measure.
            SizeF size = g.MeasureString(text, this.Font);
            return size;
        }

        /// <summary>
        /// Release the <code>BackBrush</code>, <code>Stroke</code> and <code>Font</code> resources.
        /// </summary>
        public void Dispose() {
            BackBrush.Dispose();

            Stroke.Dispose();

            Font.Dispose();
        }
    }
}
