using System;
using System.Drawing;
using Selravel.Util;

namespace GPSDisplay.MapGUI
{
    /// <summary>
    /// An image with the size and opacity to draw it at. A wrapper around no image has zero size
    /// and draws nothing.
    /// </summary>
    public class ImageWrapper : IDisposable
    {
        private Image image;
        private Image drawImage;
        private float opacity = 1f;

        public ImageWrapper(Image image) : this(image, 1f) { }
        public ImageWrapper(Image image, float opacity) : this(image, opacity, 1d) { }

        /// <summary>
        /// scale sets the starting size from the image's own: 0.75 makes a 16 px image 12 px.
        /// </summary>
        public ImageWrapper(Image image, double opacity, double scale)
        {
            this.image = image;
            if (image != null)
            {
                Width = (int)Math.Round(image.Width * scale);
                Height = (int)Math.Round(image.Height * scale);
            }
            Opacity = (float)opacity;
        }

        public Image Image
        {
            get { return image; }
        }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// 0 is invisible, 1 opaque. A faded copy of the image is made once per change.
        /// </summary>
        public float Opacity
        {
            get { return opacity; }
            set
            {
                opacity = Math.Max(0f, Math.Min(1f, value));
                DisposeFadedCopy();
                if (image != null)
                {
                    drawImage = opacity < 1f ? GUIPaint.ApplyOpacity(image, opacity) : image;
                }
            }
        }

        /// <summary>
        /// Draws the image with its top-left corner at x, y, stretched to Width by Height.
        /// </summary>
        public void Render(Graphics g, long x, long y)
        {
            if (drawImage != null && Width > 0 && Height > 0)
            {
                g.DrawImage(drawImage, (int)x, (int)y, Width, Height);
            }
        }

        private void DisposeFadedCopy()
        {
            if (drawImage != null && drawImage != image)
            {
                drawImage.Dispose();
            }
            drawImage = null;
        }

        /// <summary>
        /// Disposes the wrapped image too.
        /// </summary>
        public void Dispose()
        {
            DisposeFadedCopy();
            if (image != null)
            {
                image.Dispose();
                image = null;
            }
        }
    }
}
