using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Selravel.Util
{
    /// <summary>
    /// Pixel access to a bitmap through one copy of its bits: LockImage copies them out, GetPixel
    /// and SetPixel work on the copy, UnlockImage writes it back.
    /// </summary>
    public class FastBitmap
    {
        private readonly Bitmap bitmap;
        private BitmapData data;
        private int[] pixels;

        public FastBitmap(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public void LockImage()
        {
            Rectangle bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // Locked as 32bpp ARGB whatever the bitmap's own format is, so each pixel is one int
            // in the copy.
            data = bitmap.LockBits(bounds, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            pixels = new int[bitmap.Width * bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
            {
                // Copied row by row because Stride can be wider than Width*4 (row padding) and is
                // negative for bottom-up bitmaps.
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * bitmap.Width, bitmap.Width);
            }
        }

        public void UnlockImage()
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                Marshal.Copy(pixels, y * bitmap.Width, data.Scan0 + y * data.Stride, bitmap.Width);
            }
            // UnlockBits puts the rows copied back above into the bitmap.
            bitmap.UnlockBits(data);
            data = null;
        }

        public Color GetPixel(int x, int y)
        {
            // Row-major index: x 3, y 2 in a 10-wide bitmap is pixels[23]. It reads the copy taken
            // by LockImage, not the live bitmap.
            return Color.FromArgb(pixels[y * bitmap.Width + x]);
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * bitmap.Width + x] = color.ToArgb();
        }
    }
}
