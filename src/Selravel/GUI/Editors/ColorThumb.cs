using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Selravel.GUI.Editors
{
    /// <summary>
    /// A slider thumb for one gradient stop, drawn as a swatch of its colour; the selected one is
    /// outlined.
    /// </summary>
    public class ColorThumb : MultiHandleThumb
    {
        public Color Color { get; set; }

        public bool HighlightBackground { get; set; }

        public ColorThumb(ColorBlendPoint point)
        {
            Color = point.Color;
            Value = (decimal)point.Position;
        }

        public override void paintThumb(Graphics g, Rectangle knobRect, Orientation orientation, TrackBarThumbState state)
        {
            Rectangle swatch = Rectangle.Inflate(knobRect, -3, -3);
            using (SolidBrush brush = new SolidBrush(Color))
            {
                g.FillRectangle(brush, swatch);
            }
            g.DrawRectangle(HighlightBackground ? Pens.OrangeRed : Pens.Gray, swatch);
        }
    }
}
