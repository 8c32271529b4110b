using System.Globalization;
using System.Resources;
using System.Drawing;

namespace GPSDisplay.Properties
{
    /// <summary>
    /// The images of Resources.resx, one property each.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("GPSDisplay.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap bullet_black_grad
        {
            get { return (Bitmap)ResourceManager.GetObject("bullet_black_grad", resourceCulture); }
        }

        internal static Bitmap home
        {
            get { return (Bitmap)ResourceManager.GetObject("home", resourceCulture); }
        }

        internal static Bitmap image_missing
        {
            get { return (Bitmap)ResourceManager.GetObject("image_missing", resourceCulture); }
        }

        internal static Bitmap lightning2
        {
            get { return (Bitmap)ResourceManager.GetObject("lightning2", resourceCulture); }
        }

        internal static Bitmap map
        {
            get { return (Bitmap)ResourceManager.GetObject("map", resourceCulture); }
        }

        internal static Bitmap text_msg_icon
        {
            get { return (Bitmap)ResourceManager.GetObject("text_msg_icon", resourceCulture); }
        }

        internal static Bitmap zoom_in
        {
            get { return (Bitmap)ResourceManager.GetObject("zoom_in", resourceCulture); }
        }

        internal static Bitmap zoom_in_small
        {
            get { return (Bitmap)ResourceManager.GetObject("zoom_in_small", resourceCulture); }
        }

        internal static Bitmap zoom_out
        {
            get { return (Bitmap)ResourceManager.GetObject("zoom_out", resourceCulture); }
        }

        internal static Bitmap zoom_out_small
        {
            get { return (Bitmap)ResourceManager.GetObject("zoom_out_small", resourceCulture); }
        }
    }
}
