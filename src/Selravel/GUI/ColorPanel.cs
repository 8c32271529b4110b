/*
 * A double-buffered panel that first tiles its background image from the project resources over
 * the client area and then fills BackColor on top, so a colour with partial alpha lets the pattern
 * show through and an opaque colour hides it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Selravel.GUI
{
    public class ColorPanel : Panel
    {
        private IContainer components = null;

        public ColorPanel()
        {
            InitializeComponent();
            // Double buffering keeps the two separate fills from flickering on repaint.
            this.DoubleBuffered = true;
            this.BackgroundImage = Properties.Resources.checker_tile;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                using (TextureBrush tb = new TextureBrush(this.BackgroundImage))
                {
                    e.Graphics.FillRectangle(tb, this.ClientRectangle);
                }
            }

            // Drawn after the texture over the whole client area: an opaque BackColor covers the
            // tiles completely, while alpha 128 leaves them visible at about half strength.
            using (Brush brush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}
