using System.Globalization;
using System.Resources;
using System.Drawing;

namespace DispatchCoreGUI.Properties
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
                    resourceMan = new ResourceManager("DispatchCoreGUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap play
        {
            get { return (Bitmap)ResourceManager.GetObject("play", resourceCulture); }
        }

        internal static Bitmap stop
        {
            get { return (Bitmap)ResourceManager.GetObject("stop", resourceCulture); }
        }

        internal static Bitmap volume_high
        {
            get { return (Bitmap)ResourceManager.GetObject("volume_high", resourceCulture); }
        }

        internal static Bitmap volume_low
        {
            get { return (Bitmap)ResourceManager.GetObject("volume_low", resourceCulture); }
        }

        internal static Bitmap volume_mid
        {
            get { return (Bitmap)ResourceManager.GetObject("volume_mid", resourceCulture); }
        }

        internal static Bitmap volume_mute
        {
            get { return (Bitmap)ResourceManager.GetObject("volume_mute", resourceCulture); }
        }
    }
}
