using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Selravel.Util
{
    using System.Drawing;

    using System.Windows.Forms;

    using Selravel.GUI;
/// <summary>
    /// This is a helper class for the RoundPanel control which gives it it's cool 
    /// features.  It can also be used by other controls that need the same type of 
    /// behavior.
    /// This class also contains several methods for color manipulation.
    /// <para />
    /// A little more explicitly the methods are: DarkenColor, BrightenColor, LinearTranslateColor, TranslateColor,
    /// MultiplyColor, MultiplyByte, GetNumPointsInCircle, MakeShadowMask, PaintRoundedRectangle,
    /// PaintShadowText, ApplyOpacity, ApplyColorFilter, FilterGrayscale, CopyImage, ColorReplace,
    /// FilterColorReplace
    /// </summary>
    public class GUIPaint
    {
        #region Color Functions
        /// <summary>
        /// Darkens a color by blending it with another color.  Uses <see cref="LinearTranslateColor(Color, Color, double)"/>
        /// and <see cref="Color.Black"/>
        /// </summary>
        /// <param name="c1">color to darken</param>
        /// <param name="normalizedVal">a value between 0 and 1</param>
        /// <returns>a darkened version of the given color</returns>
        public static Color DarkenColor(Color c1, double normalizedVal)
        {
            // Blends toward opaque black, so alpha also moves toward 255. Alpha 128 at 0.5 becomes
            // 191. A value of 0 returns the colour unchanged and 1 returns black.
            return LinearTranslateColor(c1, Color.Black, normalizedVal);
        }

        /// <summary>
        /// Brightens a color by blending it with another color.  Uses <see cref="LinearTranslateColor(Color, Color, double)"/>
        /// and <see cref="Color.White"/>
        /// </summary>
        /// <param name="c1">color to brighten</param>
        /// <param name="normalizedVal">a value between 0 and 1</param>
        /// <returns>a brightend version of the given color</returns>
        public static Color BrightenColor(Color c1, double normalizedVal)
        {
            // Same as DarkenColor but blends toward opaque white, so alpha likewise rises toward
            // 255.
            return LinearTranslateColor(c1, Color.White, normalizedVal);
        }

        /// <summary>
        /// Linearly interpolates one color to another based on a value between 0 and 1.
        /// </summary>
        /// <param name="c1">the first color</param>
        /// <param name="c2">the second color</param>
        /// <param name="normalizedVal">value between 0 and 1</param>
        /// <returns>the resulting color</returns>
        public static Color LinearTranslateColor(Color c1, Color c2, double normalizedVal)
        {
            // Values outside 0..1 throw rather than extrapolate, because extrapolating could push
            // components outside 0..255.
            if (normalizedVal > 1 || normalizedVal < 0)
            {
                throw new ArgumentException("Normalized value must be between 0 and 1.");
            }
            // Alpha is interpolated along with RGB. Use the other overload to fix alpha to a
            // chosen value.
            int alpha = (int)MathUtil.LinearInterpolation(c1.A, c2.A, normalizedVal);

            return LinearTranslateColor(c1, c2, alpha, normalizedVal);
        }

        /// <summary>
        /// Linearly interpolates one color to another based on a value between 0 and 1.
        /// </summary>
        /// <param name="c1">The first color</param>
        /// <param name="c2">The second color</param>
        /// <param name="alpha">The alpha to use instead of interpolating from the two
        /// given colors</param>
        /// <param name="normalizedVal">Value between 0 and 1</param>
        /// <returns>The resulting color</returns>
        public static Color LinearTranslateColor(Color c1, Color c2, int alpha, double normalizedVal)
        {
            if (normalizedVal > 1 || normalizedVal < 0)
            {
                throw new ArgumentException("Normalized value must be between 0 and 1.");
            }
            // alpha is not range checked here; Color.FromArgb throws ArgumentException unless it
            // is 0..255.
            int finalAlpha = alpha;
            // The casts truncate rather than round: R 100 toward 255 at 0.5 gives 177.5, stored as
            // 177.
            int red = (int)MathUtil.LinearInterpolation(c1.R, c2.R, normalizedVal);
            int green = (int)MathUtil.LinearInterpolation(c1.G, c2.G, normalizedVal);
            int blue = (int)MathUtil.LinearInterpolation(c1.B, c2.B, normalizedVal);
            Color finalcolor = Color.FromArgb(finalAlpha, red, green, blue);
            return finalcolor;
        }

        /// <summary>
        /// Adds an <paramref name="translation"/> value to each color component of a color.
        /// The <see cref="Color.A"/> value is not adjusted.
        /// </summary>
        /// <param name="c1">The color to translate</param>
        /// <param name="translation">The amount to add/subtract to each color component</param>
        /// <returns>The resulting color after translation</returns>
        public static Color TranslateColor(Color c1, int translation)
        {
            return TranslateColor(c1, translation, false);
        }

        /// <summary>
        /// Adds a <paramref name="translation"/> value to each color component of a color.
        /// </summary>
        /// <param name="c1">The color to translate</param>
        /// <param name="translation">The amount to add/subtract to each color component</param>
        /// <param name="translateAlpha">Determines whether to translate the Alpha.  If true, the resulting
        /// color should be made translucent in some fasion.</param>
        /// <returns>The color resulting from translation</returns>
        public static Color TranslateColor(Color c1, int translation, bool translateAlpha)
        {
            return TranslateColor(c1, translation, translateAlpha, true);
        }

        /// <summary>
        /// Adds a <paramref name="translation"/> value to each color component of a color.
        /// </summary>
        /// <param name="c1">The color to translate</param>
        /// <param name="translation">The amount to add/subtract to each color component</param>
        /// <param name="translateAlpha">Determines whether to translate the Alpha.  If true, the resulting
        /// color should be made translucent in some fasion.</param>
        /// <param name="clamp">Determines whether to clamp each color value between 0 and 255</param>
        /// <returns>The color resulting from translation</returns>
        public static Color TranslateColor(Color c1, int translation, bool translateAlpha, bool clamp)
        {
            // All four sums are computed even when alpha is not translated; the unused alpha sum
            // is simply dropped.
            int alpha = c1.A + translation;
            int red = c1.R + translation;
            int green = c1.G + translation;
            int blue = c1.B + translation;
            // Without clamping, any sum outside 0..255 makes Color.FromArgb throw. With clamping,
            // R 250 + 10 gives 255 and R 5 - 10 gives 0.
            if (clamp)
            {
                alpha = MathUtil.Clamp(0, 255, alpha);
                red = MathUtil.Clamp(0, 255, red);
                green = MathUtil.Clamp(0, 255, green);
                blue = MathUtil.Clamp(0, 255, blue);
            }
            Color final;
            if (!translateAlpha)
            {
                final = Color.FromArgb(c1.A, red, green, blue);
            }
            else
            {
                final = Color.FromArgb(alpha, red, green, blue);
            }
            return final;
        }

        /// <summary>
        /// Multiplies the color components of a Color and outputs the resulting Color along
        /// with a specific alpha.
        /// </summary>
        /// <param name="c1">The color to modify</param>
        /// <param name="c2">the color to multiply with</param>
        /// <param name="alpha">the alpha value to set in the resulting color</param>
        /// <returns>The resulting color.</returns>
        public static Color MultiplyColor(Color c1, Color c2, byte alpha)
        {
            // Only RGB are multiplied; the given alpha replaces both inputs' alpha.
            return Color.FromArgb(alpha,
                                  MultiplyByte(c1.R, c2.R),
                                  MultiplyByte(c1.G, c2.G),
                                  MultiplyByte(c1.B, c2.B));
        }

        /// <summary>
        /// Multiplies the color components of a Color and outputs the resulting Color.
        /// </summary>
        /// <param name="c1">The color to modify</param>
        /// <param name="c2">the color to multiply with</param>
        /// <returns>The resulting color.</returns>
        public static Color MultiplyColor(Color c1, Color c2)
        {
            return Color.FromArgb(MultiplyByte(c1.A, c2.A),
                                  MultiplyByte(c1.R, c2.R),
                                  MultiplyByte(c1.G, c2.G),
                                  MultiplyByte(c1.B, c2.B));
        }

        /// <summary>
        /// Normalizes two bytes and multiplies them subsequently outputting the resulting byte value
        /// </summary>
        /// <param name="val1">The first byte value (interpreted as the source)</param>
        /// <param name="val2">The second byte value</param>
        /// <returns>The resulting product of the two bytes after normalization</returns>
        public static byte MultiplyByte(byte val1, byte val2)
        {
            // Treats each byte as a 0..1 fraction, so the product never exceeds either input. 128
            // * 128 gives 0.502 * 0.502 * 255 = 64.25, truncated to 64. A value of 255 acts as
            // identity and 0 gives 0.
            return (byte)((val1 / 255.0f) * (val2 / 255.0f) * 255.0f);
        }
        #endregion

        #region Paint Functions

        /// <summary>
        /// Determines the number of points in a 2D circle or partial circle with a given resolution of points
        /// in each layer of blur size.
        /// </summary>
        /// <param name="blurSize">the size in pixels of the blur circle radius</param>
        /// <param name="resolution">The number of points to lie on a circle</param>
        /// <returns>the number of points in a circle or section of a circle (blur size)</returns>
        private static int GetNumPointsInCircle(int blurSize, int resolution)
        {
            // offset / resolution cancels back to x, so ring x holds (int)(2πx) + 1 points
            // whatever the resolution. blurSize 3 gives 1 + 7 + 13 = 21. This must stay in step
            // with the ring loop in PaintShadowText, since alpha is divided by this total. A
            // blurSize of 0 or below returns 0.
            int points = 0;
            for (int x = 0; x < blurSize; x++)
            {
                float offset = x * resolution;
                int numPoints = (int)(Math.PI * 2 * offset / (float)resolution) + 1;
                points += numPoints;
            }
            return points;
        }

        /// <summary>
        /// Draws a rounded rectangle into the given Graphics object with the given Graphics.
        /// </summary>
        /// <param name="g">the graphics in which to draw the image</param>
        /// <param name="x">x location of the rectangle</param>
        /// <param name="y">y location of the rectangle</param>
        /// <param name="w">width of the rectangle</param>
        /// <param name="h">height of the rectangle</param>
        /// <param name="radius">the curvature of the rectangle corners</param>
        /// <param name="style">The style to use to fill in the solid rectangle</param>
        public static void PaintRoundedRectangle(Graphics g, float x, float y,
                float w, float h, float radius, FillStyle style)
        {
            // Fill only; no border is drawn, and all four corners are rounded.
            GraphicsPath path = RoundedRectangle.Create(x, y, w, h, radius);
            g.FillPath(style.Brush, path);
        }

        /// <summary>
        /// Draws a rounded rectangle into the given graphics object using the specified style.
        /// </summary>
        /// <param name="g">Graphics object in which to paint</param>
        /// <param name="x">x location of rectangle</param>
        /// <param name="y">y location of rectangle</param>
        /// <param name="w">the width of the rectangle</param>
        /// <param name="h">the height of the rectangle</param>
        /// <param name="style">the style to use while filling the rectangle</param>
        public static void PaintRoundedRectangle(Graphics g, float x, float y,
                                                 float w, float h, RoundPanel.RoundedRectangleStyle style)
        {
            // The pen is centred on pathFore, so insetting that path by half the border width
            // keeps the stroke inside w × h. With BorderWidth 4, edgeSize is 2: pathFore spans x +
            // 2 to x + w - 2, and the stroke covers x to x + w. The background is filled first so
            // the border is drawn over its edge.
            float edgeSize = style.BorderWidth / 2.0f;

            Brush brush = style.BackStyle.Brush;
            GraphicsPath pathBack;
            if (style.BorderWidth > 1)
            {
                //because of the framing, the rectangle needs to be a bit smaller
                //to make the rounded corners look good
                pathBack = RoundedRectangle.Create(x, y, w, h, style.Radius + edgeSize, style.Corners);
            }
            else
            {
                //the framing messes things up when the width is 1 leaving white edges
                pathBack = RoundedRectangle.Create(x, y, w + 1f, h + 1f, style.Radius - edgeSize + 0.0f , style.Corners);
            }

            GraphicsPath pathFore = RoundedRectangle.Create(x + edgeSize, y + edgeSize, w - style.BorderWidth, h - style.BorderWidth, style.Radius, style.Corners);
            //This is the brush used to paint the border of the rounded rectangle.
            Pen pen = new Pen(style.BorderStyle.Brush);
            pen.Width = style.BorderWidth;
            //illusion of framing control
            //Paint panel background
            g.FillPath(brush, pathBack);
            //Paint panel border
            g.DrawPath(pen, pathFore);
        }

        /// <summary>
        /// Generates an image mask used for the shadow effect in the UI.  A copy of the given image is
        /// created in memory and every pixel of it is given the mask color and an alpha scaled down by the
        /// number of points in the blur circle, so that the overlapping layers of the shadow add up to
        /// the original opacity.
        /// </summary>
        /// <param name="img">the image to make a shadow for.  Each pixel in the image will be used in the 
        /// fading algorithm</param>
        /// <param name="mask">The color to use for the shadow image mask</param>
        /// <param name="blurSize">The size in pixels of the blurring algorithm</param>
        /// <param name="resolution">The resolution of rotation around the center of a pixel to use in calculating
        /// pixel intensities.  i.e. shadow "smoothness"</param>
        /// <param name="considerTranslucentRGB">Whether or not to consider the translucent RGB values of the 
        /// pixels in the image before multiplying them with the "mask" color parameter</param>
        /// <returns>An image mask used for the shadow effect in the UI</returns>
        public Image MakeShadowMask(Image img, Color mask, int blurSize, int resolution,
                                    bool considerTranslucentRGB)
        {
            // The mask is written into this copy and returned; img is only read. img must actually
            // be a Bitmap because of the cast below. The caller owns the returned image.
            Bitmap origBitmap = new Bitmap(img);
            Image retImage = origBitmap;

            FastBitmap fbOrig = new FastBitmap((Bitmap)img);
            FastBitmap fbMask = new FastBitmap(origBitmap);

            // Both bitmaps stay locked for the whole loop and are unlocked only after it; all
            // pixel reads and writes go through the FastBitmap wrappers.
            fbOrig.LockImage();
            fbMask.LockImage();

            // Each point of the blur circle later draws one layer, so a pixel's alpha is split
            // across them. With blurSize 3 there are 21 points, and a fully opaque pixel gets
            // (1/21) * 255 = 12.1, stored as 12; 21 layers then add up to 252.
            double normalizedMax = 1.0 / (GetNumPointsInCircle(blurSize, resolution));

            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    Color c = fbOrig.GetPixel(x, y);
                    //normalizedMax represents the 0-1 value of 100% opacity.
                    byte alpha = (byte)((normalizedMax * (c.A / 255.0f)) * 255);
                    // Without considerTranslucentRGB, every pixel takes the mask colour and only
                    // its alpha follows the source. With it, the source RGB tints the mask through
                    // MultiplyByte.
                    if (!considerTranslucentRGB)
                    {
                        c = Color.FromArgb(alpha, mask.R, mask.G, mask.B);
                    }
                    else
                    {
                        c = Color.FromArgb(alpha,
                                           MultiplyByte(mask.R, c.R),
                                           MultiplyByte(mask.G, c.G),
                                           MultiplyByte(mask.B, c.B));
                    }
                    fbMask.SetPixel(x, y, c);
                }
            }
            fbOrig.UnlockImage();
            fbMask.UnlockImage();
            return retImage;
        }

        /// <summary>
        /// Paints the background image of a shadow as defined by a ShadowProperties object in the given Graphics.
        /// </summary>
        /// <param name="g">the graphics object in which to paint the shadow background</param>
        /// <param name="text">the text which to produce a shadow background for</param>
        /// <param name="font">The font to use in creating the graphics path when painting the shadow</param>
        /// <param name="textColor">The color of the text whose shadow this object is producing</param>
        /// <param name="shadowProp">The shadow properties used to render this shadow</param>
        /// <param name="bounds">A Rectangle representing the bounds of the desired shadow</param>
        public static void PaintShadowText(Graphics g, string text, Font font, Color textColor, 
            ShadowLabel.ShadowProperties shadowProp, Rectangle bounds)
        {
            // The brush created here is disposed by the overload it calls.
            PaintShadowText(g, text, font, new SolidBrush(textColor), bounds, Padding.Empty,
                            shadowProp, StringFormat.GenericDefault);
        }

        /// <summary>
        /// Paints the background image of a shadow as defined by a ShadowProperties object in the given Graphics.
        /// </summary>
        /// <param name="g">the graphics object in which to paint the shadow background</param>
        /// <param name="text">the text which to produce a shadow background for</param>
        /// <param name="font">The font to use in creating the graphics path when painting the shadow</param>
        /// <param name="brush">The brush to use when painting the foreground text</param>
        /// <param name="bounds">A Rectangle representing the bounds of the desired shadow</param>
        /// <param name="padding">The padding to use when painting the shadow background text</param>
        /// <param name="shadowProp">The shadow properties used to render this shadow</param>
        /// <param name="stringFormat">The string format to use during text painting</param>
        public static void PaintShadowText(Graphics g, string text, Font font, Brush brush,
            Rectangle bounds, Padding padding, ShadowLabel.ShadowProperties shadowProp, 
            StringFormat stringFormat)
        {
            Rectangle paddedBounds = DeflateRect(bounds, padding);
            int res = shadowProp.Resolution;
            int numLayers = shadowProp.BlurSize;
            // These modes are set on the caller's Graphics and are not restored afterwards.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // Each shadow draw gets 1/points of full alpha, but never below 1, so large blur sizes
            // stay visible. 21 points gives 255 / 21 = 12.1, stored as 12, while 300 points would
            // give 0.85, raised to 1.
            byte normalizedMax = (byte)(Math.Max(1.0 /
                                      (GUIPaint.GetNumPointsInCircle(numLayers, res)) * 255.0, 1.0));
            Color normColor = Color.FromArgb(normalizedMax, shadowProp.ShadowColor);
            Brush shadowBrush = new SolidBrush(normColor);
            Rectangle shadowBounds = paddedBounds;
            shadowBounds.Y += shadowProp.Offset.Y;
            Point shadowPoint = paddedBounds.Location;
            shadowPoint.Offset(shadowProp.Offset);
            // Layer 0 draws once at the offset point. Layer k draws (int)(2πk) + 1 copies on a
            // ring of radius k * Resolution pixels; for example, Resolution 2 at layer 1 gives 7
            // copies at radius 2. These per-ring counts match GetNumPointsInCircle.
            for (int currentLayer = 0; currentLayer < numLayers; currentLayer++)
            {
                float circleOffset = currentLayer * shadowProp.Resolution;
                int numPoints = (int)(Math.PI * 2 * circleOffset / (float)shadowProp.Resolution) + 1;
                for (int i = 0; i < numPoints; i++)
                {
                    float rad = (float)((float)i / (float)numPoints * 2.0f * Math.PI);
                    Point pt = shadowPoint;
                    // Offsets are truncated to whole pixels, so nearby points on small rings can
                    // land on the same pixel and stack their alpha.
                    pt.Offset((int)(Math.Cos(rad) * circleOffset),
                              (int)(Math.Sin(rad) * circleOffset));
                    Rectangle r = paddedBounds;
                    r.Location = pt;
                    g.DrawString(text, font, shadowBrush, r, stringFormat);
                }
            }
            shadowBrush.Dispose();
            //paint the foreground text
            g.DrawString(text, font, brush, paddedBounds, stringFormat);
            // The caller's brush is disposed here too, so pass a brush made for this call, never a
            // shared one.
            brush.Dispose();
        }

        private static Rectangle DeflateRect(Rectangle rect, Padding padding)
        {
            // Horizontal is Left + Right and Vertical is Top + Bottom; padding larger than the
            // rectangle leaves a negative size.
            rect.X += padding.Left;
            rect.Y += padding.Top;
            rect.Width -= padding.Horizontal;
            rect.Height -= padding.Vertical;
            return rect;
        }

        /// <summary>
        /// Uses the ColorMatrix class to adjust the opacity of a given image and returns the resulting
        /// image.  Note that this method effects ALL pixels of an image.
        /// </summary>
        /// <param name="src">The image to adjust opacity relative to</param>
        /// <param name="imgOpac">The opacity to adjust the image by</param>
        /// <returns>The opacity adjusted image</returns>
        public static Image ApplyOpacity(Image src, double imgOpac)
        {
            // The Bitmap(width, height) constructor yields 32bpp ARGB, so the scaled alpha below
            // is kept.
            Bitmap bmp = new Bitmap(src.Width, src.Height);
            Graphics g = Graphics.FromImage(bmp);
            ColorMatrix m = new ColorMatrix();
            // The matrix is the identity except for the alpha-to-alpha entry, so only alpha is
            // multiplied: 0.5 halves every pixel's alpha and leaves RGB alone.
            m.Matrix33 = (float)imgOpac;
            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorMatrix(m, System.Drawing.Imaging.ColorMatrixFlag.Default,
                         System.Drawing.Imaging.ColorAdjustType.Bitmap);
            g.DrawImage(src,
                new Rectangle(0, 0, bmp.Width, bmp.Height),
                0, 0, src.Width, src.Height,
                GraphicsUnit.Pixel, ia);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// colorMatrixElements must be 5 × 5. Rows are the input R, G, B, A and a constant term;
        /// columns are the output channels. The result is a new 32bpp ARGB bitmap the size of the
        /// source, and srcBitmap is left as is.
        /// </summary>
        public static Image ApplyColorFilter(Image srcBitmap, float[][] colorMatrixElements)
        {
            Image bmp = new Bitmap(srcBitmap.Width, srcBitmap.Height,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            ColorMatrix m = new ColorMatrix(colorMatrixElements);
            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorMatrix(m, System.Drawing.Imaging.ColorMatrixFlag.Default,
                         System.Drawing.Imaging.ColorAdjustType.Bitmap);
            g.DrawImage(srcBitmap,
                new Rectangle(0, 0, srcBitmap.Width, srcBitmap.Height),
                0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel, ia);
            g.Dispose();
            return bmp;
        }

        public static Bitmap FilterGrayscale(Image srcBitmap)
        {
            // Each output R, G and B becomes 0.2989 R + 0.5870 G + 0.1140 B of the input, so the
            // pixel turns gray while alpha passes through. Pure red (255, 0, 0) becomes about 76
            // in each channel.
            float[][] matrix = new float[5][]{
                new float[]{0.2989f, 0.2989f, 0.2989f, 0.0f, 0.0f},
                new float[]{0.5870f, 0.5870f, 0.5870f, 0.0f, 0.0f},
                new float[]{0.1140f, 0.1140f, 0.1140f, 0.0f, 0.0f},
                new float[]{0.0f, 0.0f, 0.0f, 1f, 0.0f},
                new float[]{0.0f, 0.0f, 0.0f, 0.0f, 1f},
            };

            // The cast holds because ApplyColorFilter always creates a Bitmap.
            return (Bitmap)ApplyColorFilter(srcBitmap, matrix);
        }

        public static Bitmap CopyImage(Image src)
        {
            // Width and height are passed to DrawImage so the copy keeps the source's pixel size;
            // DrawImage without a size scales by the image's DPI.
            Bitmap bmp = new Bitmap(src.Width, src.Height);
            Graphics g = Graphics.FromImage(bmp);
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawImage(src, 0, 0, src.Width, src.Height);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Changes src in place. Only an exact ARGB match is replaced, so a pixel that differs by
        /// one in any channel, alpha included, stays. Bitmap.SetPixel fails on indexed pixel
        /// formats.
        /// </summary>
        public static void ColorReplace(Bitmap src, Color colorToReplace, Color replacementColor)
        {
            for (int x = 0; x < src.Width; x++)
            {
                for (int y = 0; y < src.Height; y++)
                {
                    Color c = src.GetPixel(x, y);
                    if (c.A == colorToReplace.A && c.R == colorToReplace.R && c.G == colorToReplace.G
                        && c.B == colorToReplace.B)
                    {
                        src.SetPixel(x, y, replacementColor);
                    }
                }
            }
        }

        public static Image FilterColorReplace(Image srcBitmap, Color color)
        {
            // Only the RGB of color are used; its alpha is ignored and the source alpha is kept.
            float colRed = (color.R / 255.0f);
            float colGreen = (color.G / 255.0f);
            float colBlue = (color.B / 255.0f);
            // After grayscale, R, G and B are equal, so reading only the red row is enough and the
            // green and blue rows stay zero. A gray of 200 with colour (255, 128, 0) gives about
            // (200, 100, 0).
            Image tmpBitmap = FilterGrayscale(srcBitmap);
            float[][] matrix = new float[5][]{
                new float[]{(colRed), (colGreen), (colBlue), 0.0f, 0.0f},
                new float[5],
                new float[5],
                new float[]{0.0f, 0.0f, 0.0f, 1f, 0.0f},
                new float[]{0.0f, 0.0f, 0.0f, 0.0f, 1f},
            };

            return ApplyColorFilter(tmpBitmap, matrix);
        }
        #endregion
    }
}
