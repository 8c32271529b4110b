using System.Globalization;
using System.Resources;
using System.Drawing;

namespace DatabaseViewer.Properties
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
                    resourceMan = new ResourceManager("DatabaseViewer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap arrow
        {
            get { return (Bitmap)ResourceManager.GetObject("arrow", resourceCulture); }
        }

        internal static Bitmap btnAlert
        {
            get { return (Bitmap)ResourceManager.GetObject("btnAlert", resourceCulture); }
        }

        internal static Bitmap btnGPS
        {
            get { return (Bitmap)ResourceManager.GetObject("btnGPS", resourceCulture); }
        }

        internal static Bitmap btnNotesOnly
        {
            get { return (Bitmap)ResourceManager.GetObject("btnNotesOnly", resourceCulture); }
        }

        internal static Bitmap btnSmallTimeIntervalSelector
        {
            get { return (Bitmap)ResourceManager.GetObject("btnSmallTimeIntervalSelector", resourceCulture); }
        }

        internal static Bitmap btnTimeIntervalSelector
        {
            get { return (Bitmap)ResourceManager.GetObject("btnTimeIntervalSelector", resourceCulture); }
        }

        internal static Bitmap emerg2
        {
            get { return (Bitmap)ResourceManager.GetObject("emerg2", resourceCulture); }
        }

        internal static Bitmap exit
        {
            get { return (Bitmap)ResourceManager.GetObject("exit", resourceCulture); }
        }

        internal static Bitmap export
        {
            get { return (Bitmap)ResourceManager.GetObject("export", resourceCulture); }
        }

        internal static Bitmap left_arrow
        {
            get { return (Bitmap)ResourceManager.GetObject("left_arrow", resourceCulture); }
        }

        internal static Bitmap magnifying
        {
            get { return (Bitmap)ResourceManager.GetObject("magnifying", resourceCulture); }
        }

        internal static Bitmap open
        {
            get { return (Bitmap)ResourceManager.GetObject("open", resourceCulture); }
        }

        internal static Bitmap sound
        {
            get { return (Bitmap)ResourceManager.GetObject("sound", resourceCulture); }
        }

        internal static Bitmap text_msg
        {
            get { return (Bitmap)ResourceManager.GetObject("text_msg", resourceCulture); }
        }
    }
}
