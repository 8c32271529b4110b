using System.Drawing;
using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// Takes pictures of the screen.
    /// </summary>
    public class ScreenCapture
    {
        /// <summary>
        /// A new image of all screens, in screen coordinates from the top left of the desktop.
        /// </summary>
        public Image CaptureScreen()
        {
            Rectangle bounds = SystemInformation.VirtualScreen;
            Bitmap image = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            return image;
        }
    }
}
