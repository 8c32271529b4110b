/*
 * A fixed-size dialog that keeps a hue box, a hue slider and an alpha slider showing one color.
 * Scrolling any of them pushes its color into the other two. The value read back comes from the
 * alpha slider, whatever button closed the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DispatchCore.Controls
{
    public partial class SimpleAdobeColorPicker : Form
    {
        public SimpleAdobeColorPicker()
        {
            InitializeComponent();
        }
        public SimpleAdobeColorPicker(Color color):this()
        {
            SelectedColor = color;          
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void sldColor_Scroll(object sender, EventArgs e)
        {
            // The hue slider's color carries no chosen alpha, so the current alpha is kept and
            // only the RGB part is replaced.
            byte alpha = sldAlpha.RGB.A;
            sldAlpha.RGB = Color.FromArgb(alpha, sldColor.RGB);
            colorBox.RGB = sldColor.RGB;
        }

        private void sldAlpha_Scroll(object sender, EventArgs e)
        {
            sldColor.RGB = sldAlpha.RGB;
            colorBox.RGB = sldAlpha.RGB;
        }

        public Color SelectedColor
        {
            // The alpha slider is read because every scroll handler keeps the chosen alpha in it.
            get { return sldAlpha.RGB; }
            set 
            { 
                colorBox.RGB = value;
                sldColor.RGB = value;
                sldAlpha.RGB = value;
            }
        }

        private void colorBox_Scroll(object sender, EventArgs e)
        {
            byte alpha = sldAlpha.RGB.A;
            sldAlpha.RGB = Color.FromArgb(alpha, colorBox.RGB);
            sldColor.RGB = colorBox.RGB;
        }
    }
}
