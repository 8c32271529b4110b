using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Selravel.Util
{
    /// <summary>
    /// This is a custom class for drawing rectangles with possibly rounded corners.  The
    /// Create method takes many overloaded arguments and returns a value to a GraphicsPath object.
    /// </summary>
    public static class RoundedRectangle
    {
        /// <summary>
        /// provides property for each individual corner of the rectangle.
        /// Use Bitwise OR operator '|' to combine corners.
        /// </summary>
        public enum RectangleCorners
        {
            /// <summary>
            /// Powers of two, so corners combine with | and are tested with &amp;; All is the four
            /// flags together, 15.
            /// </summary>
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = 15,
        }
        /// <summary>
        /// create rounded rectangle.
        /// </summary>
        /// <param name="x">rectangle x coordinate</param>
        /// <param name="y">rectangle y coordinate</param>
        /// <param name="width">width of rectangle</param>
        /// <param name="height">height of rectangle</param>
        /// <param name="radius">radius of curvature</param>
        /// <param name="corners">flags indicating rounded corners for rectangle</param>
        /// <returns>rounded rectangle path</returns>    
        public static GraphicsPath Create(float x, float y, float width, float height,
            float radius, RectangleCorners corners)
        {
            // Caps the radius at half the shorter side so opposite arcs cannot overlap: 40 × 20
            // with radius 15 uses 10.
            float maxRadius = Math.Min(width, height) / 2;
            if (radius > maxRadius)
                radius = maxRadius;

            GraphicsPath gp = new GraphicsPath();

            // A radius below 1, including zero or negative, gives a plain rectangle and ignores
            // corners.
            if (radius < 1f)
            {
                gp.AddRectangle(new RectangleF(x, y, width, height));
            }
            else
            {
                float xw = x + width;
                float yh = y + height;
                float xwr = xw - radius;
                float yhr = yh - radius;
                float xr = x + radius;
                float yr = y + radius;
                float r2 = radius * 2f;
                float xwr2 = xw - r2;
                float yhr2 = yh - r2;

                // The outline runs clockwise from the top-left. Each corner adds either an arc or
                // two lines meeting at the square corner, and straight edges join them.
                // GraphicsPath connects consecutive segments, so reordering these steps would add
                // stray diagonal lines.
                gp.StartFigure();

                if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
                {
                    // Arcs use a 2r square bounding box. GDI+ angles run clockwise from the
                    // positive x axis, so start angles 180, 270, 0 and 90 trace the top-left,
                    // top-right, bottom-right and bottom-left corners.
                    gp.AddArc(x, y, r2, r2, 180, 90);
                }
                else
                {
                    gp.AddLine(x, yr, x, y);
                    gp.AddLine(x, y, xr, y);
                }

                gp.AddLine(xr, y, xwr, y);

                if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
                {
                    gp.AddArc(xwr2, y, r2, r2, 270, 90);
                }
                else
                {
                    gp.AddLine(xwr, y, xw, y);
                    gp.AddLine(xw, y, xw, yr);
                }

                gp.AddLine(xw, yr, xw, yhr);

                if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
                {
                    gp.AddArc(xwr2, yhr2, r2, r2, 0, 90);
                }
                else
                {
                    gp.AddLine(xw, yhr, xw, yh);
                    gp.AddLine(xw, yh, xwr, yh);
                }

                gp.AddLine(xwr, yh, xr, yh);

                if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
                {
                    gp.AddArc(x, yhr2, r2, r2, 90, 90);
                }
                else
                {
                    gp.AddLine(xr, yh, x, yh);
                    gp.AddLine(x, yh, x, yhr);
                }

                gp.AddLine(x, yhr, x, yr);

                // Joins the last point back to the start so the figure fills and strokes as one
                // closed shape.
                gp.CloseFigure();
            }
            // The caller owns the returned GraphicsPath and should dispose it.
            return gp;
        }

        /// <summary>
        /// create rounded rectangle.
        /// </summary>
        /// <param name="rect">rectangle as Rectangle object</param>
        /// <param name="radius">radius of curvature</param>
        /// <param name="c">flags indicating rounded corners for rectangle</param>
        /// <returns>rounded rectangle path</returns>    
        public static GraphicsPath Create(Rectangle rect, float radius, RectangleCorners c)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
        }
        /// <summary>
        /// create rounded rectangle.
        /// </summary>
        /// <param name="x">rectangle x coordinate</param>
        /// <param name="y">rectangle y coordinate</param>
        /// <param name="width">width of rectangle</param>
        /// <param name="height">height of rectangle</param>
        /// <param name="radius">radius of curvature</param>
        /// <returns>rounded rectangle path</returns>    
        public static GraphicsPath Create(float x, float y, float width, float height,
            float radius)
        {
            return Create(x, y, width, height, radius, RectangleCorners.All);
        }

        /// <summary>
        /// create rounded rectangle.
        /// </summary>
        /// <param name="rect">rectangle as RectangleF object</param>
        /// <param name="radius">radius of curvature</param>
        /// <returns>rounded rectangle path</returns>    
        public static GraphicsPath Create(RectangleF rect, float radius)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
        }

        /// <summary>
        /// create rounded rectangle.
        /// </summary>
        /// <param name="x">rectangle x coordinate</param>
        /// <param name="y">rectangle y coordinate</param>
        /// <param name="width">width of rectangle</param>
        /// <param name="height">height of rectangle</param>
        /// <returns>rounded rectangle path</returns>    
        public static GraphicsPath Create(float x, float y, float width, float height)
        {
            // Defaults to a radius of 5 with all four corners rounded.
            return Create(x, y, width, height, 5.0f);
        }

        /// <summary>
        /// create rounded rectangle.
        /// </summary>
        /// <param name="rect">rectangle as RectangleF object</param>
        /// <returns>rounded rectangle path</returns>    
        public static GraphicsPath Create(RectangleF rect)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height);
        }
    }
}
