using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using Selravel.Util;

namespace SelvoRix
{
    /// <summary>
    /// Hands out the stock images of CommonImages.resx. Every call returns a new image that the
    /// caller owns and may dispose.
    /// </summary>
    public static class CommonImages
    {
        private static readonly ResourceManager resources =
            new ResourceManager("SelvoRix.CommonImages", typeof(CommonImages).Assembly);

        public static Image GetImage(CommonImageEnum image)
        {
            return Load(image.ToString());
        }

        /// <summary>
        /// The image scaled to size by size pixels.
        /// </summary>
        public static Image GetImage(CommonImageEnum image, int size)
        {
            using (Image original = GetImage(image))
            {
                Bitmap scaled = new Bitmap(size, size);
                using (Graphics g = Graphics.FromImage(scaled))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(original, 0, 0, size, size);
                }
                return scaled;
            }
        }

        /// <summary>
        /// The scaled image as a one-colour silhouette: every pixel takes the colour, and its alpha
        /// is multiplied by opacity (0 to 1), so the shape stays and the artwork's colours go.
        /// </summary>
        public static Image GetImage(CommonImageEnum image, int size, Color color, float opacity)
        {
            using (Image scaled = GetImage(image, size))
            {
                return GUIPaint.ApplyColorFilter(scaled, new float[][]
                {
                    new float[] { 0, 0, 0, 0, 0 },
                    new float[] { 0, 0, 0, 0, 0 },
                    new float[] { 0, 0, 0, 0, 0 },
                    new float[] { 0, 0, 0, opacity, 0 },
                    new float[] { color.R / 255f, color.G / 255f, color.B / 255f, 0, 1 }
                });
            }
        }

        /// <summary>
        /// The placemarker bubble of that colour, stored as MapBubble_&lt;member&gt;.
        /// </summary>
        public static Image GetMapBubble(MapBubble bubble)
        {
            return Load("MapBubble_" + bubble);
        }

        private static Image Load(string name)
        {
            Image image = resources.GetObject(name) as Image;
            if (image == null)
            {
                throw new ArgumentException("No common image named " + name + ".");
            }
            return image;
        }
    }
}
