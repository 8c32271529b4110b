using System.Drawing;
using System.Windows.Forms;

namespace Selravel.GUI.Editors
{
    /// <summary>
    /// A colour swatch drawn over its background image; a left click lets the user pick a new
    /// colour (keeping its transparency) before the MouseClick handlers run.
    /// </summary>
    public class SolidColorSelectionPanel : Panel
    {
        private Color color;

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = color;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        Color = Color.FromArgb(color.A, dialog.Color);
                    }
                }
            }
            base.OnMouseClick(e);
        }
    }
}
