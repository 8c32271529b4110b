/*
 * Draws an image stretched over a latitude/longitude rectangle on the map, with an optional name
 * label in a rounded panel above it. The two corners are kept as lat/long and are projected to map
 * pixels through LocalRect on every render, so the image follows pan and zoom. For each draw, the
 * wrapper's Width and Height are set to the projected rectangle and then put back. Assigning Image
 * requires a SynchronizationContext on the calling thread.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GMap.NET;
using GMap.NET.WindowsForms;
using GPSDisplay.Properties;
using Padding = System.Windows.Forms.Padding;

namespace GPSDisplay.MapGUI {
    public class ImageGUI : AbstractRenderable, IDisposable {
        public static readonly Image MISSING_IMAGE = Resources.image_missing;
        int maxFontSize = 30;
        int normalFontSize = 20;
        int minFontSize = 1;
        Padding padding = new Padding(5);


        public string Name { get; set; }

        PointLatLng topLeft;
        PointLatLng bottomRight;
        Font NameFont;
        Brush NameBrush;
        Pen fontBorderPen;
        ImageWrapper image;

        public ImageGUI(GMap.NET.WindowsForms.GMapControl map) : this(map, null) { }
        public ImageGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper image) : this(map, image, 0, 0) { }
        public ImageGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper image, PointLatLng topLeft) : this(map, image, topLeft.Lat, topLeft.Lng) { }
        public ImageGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper image, PointLatLng topLeft, PointLatLng bottomRight) : this(map, image, topLeft.Lat, topLeft.Lng, bottomRight.Lat, bottomRight.Lng, "") { }
        /// <summary>
        /// With no far corner given, the rectangle spans 5 degrees of latitude and 5 of longitude
        /// from the given point; (0,0) becomes the range (0,0) to (5,5).
        /// </summary>
        public ImageGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper image, double lat1, double lon1) : this(map, image, lat1, lon1, lat1 + 5, lon1 + 5, "") { }
        public ImageGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper image, double lat1, double lon1, double lat2, double lon2, string name) : base(map) {
            this.Image = image;
            this.topLeft = new PointLatLng(lat1, lon1);
            this.bottomRight = new PointLatLng(lat2, lon2);
            this.Name = name;
            NameBrush = new SolidBrush(Color.Black);

            NameFont = new Font(System.Drawing.FontFamily.GenericSansSerif, normalFontSize, FontStyle.Regular);
            fontBorderPen = new Pen(Color.Black, 2);
        }

        public PointLatLng Position {
            get { return topLeft; }
            set { topLeft = value; }
        }

        /// <summary>
        /// Gets or sets the render offset. This is an absolute value in pixels to render the item at.
        /// I.E. it does not include the calculation for this. Defaults to (0, 0). 
        /// </summary>
        public Point RenderOffset { get; set; }



        public ImageWrapper Image {
            get { return image; }
            set {
                // Threads that have no SynchronizationContext installed, such as thread-pool
                // threads, make this setter throw.
                if(System.Threading.SynchronizationContext.Current == null) {
                    throw new Exception("Only call on GUI thread.");
                }
                this.image = value;
            }
        }



        /// <summary>
        /// Gets the bounds of this image (local; that is, relative to our map).
        /// </summary>
        public override Rectangle InvadateBounds {
            get {
                Rectangle local = LocalRect(topLeft, bottomRight);
                return local;
            }
        }

        public virtual RectLatLng GlobalBounds {
            // RectLatLng is built from longitudes for left and right and latitudes for top and
            // bottom, and the setter splits it back into the two corner points in the same way.
            get { return RectLatLng.FromLTRB(topLeft.Lng, topLeft.Lat, bottomRight.Lng, bottomRight.Lat); }
            set {
                topLeft = new PointLatLng(value.Top, value.Left);
                bottomRight = new PointLatLng(value.Bottom, value.Right);
            }
        }

        public override void Dispose() {
            if(Image != null) {
                // Reference comparison keeps the shared static MISSING_IMAGE from being disposed
                // while other instances still use it.
                if(Image.Image != MISSING_IMAGE) // better not to use object.Equals
                    Image.Dispose();
                // This assignment goes through the Image setter, so Dispose also throws when
                // called on a thread without a SynchronizationContext.
                this.Image = null;
            }
        }

        public Rectangle LocalRect(double lat1, double lon1, double lat2, double lon2) {

            var top_left_point = Map.FromLatLngToLocal(new PointLatLng(lat1, lon1));
            var bot_right_point = Map.FromLatLngToLocal(new PointLatLng(lat2, lon2));

            // Taking the min and max per axis gives a non-negative size whichever corner projects
            // further up or left: projected points (200,80) and (120,30) give the rectangle
            // (120,30,80,50).
            int x1 = (int)Math.Min(top_left_point.X, bot_right_point.X);
            int x2 = (int)Math.Max(top_left_point.X, bot_right_point.X);
            int y1 = (int)Math.Min(top_left_point.Y, bot_right_point.Y);
            int y2 = (int)Math.Max(top_left_point.Y, bot_right_point.Y);


            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public Rectangle LocalRect(PointLatLng p1, PointLatLng p2) {
            return LocalRect(p1.Lat, p1.Lng, p2.Lat, p2.Lng);
        }

        public override void Render(Graphics g) {
            if (IsVisible) {
                Rectangle localRec = LocalRect(topLeft, bottomRight);
                // RenderOffset is added in pixels after projection, so it shifts the image by the
                // same amount at every zoom level.
                localRec.Offset(RenderOffset);
                Render(g, localRec.X, localRec.Y, localRec.Width, localRec.Height);
            }
        }

        private Point GetLocationOfBottomCenterOfText(int x, int y, int height) {
            // The anchor ignores height and sits padding.Bottom + 3 pixels above y; with the
            // padding of 5, an image top at y=100 puts the text's bottom centre at y=92.
            return new Point(x, y - padding.Bottom - 3);
        }

        private Rectangle CalculateNameBounds(Graphics g, string s, Font font, int x, int y, int height) {
            // Text bounds are measured around the same anchor that DrawAccurateText uses later,
            // and are then grown by the padding to form the label panel.
            RectangleF textBounds = GraphicsUtil.GetAccurateTextBounds(g, s, font, GetLocationOfBottomCenterOfText(x,y, height),TextHorizontalAlign.Center, TextVerticalAlign.Above);
            
            // bounds arround text
            Rectangle fontRect = new Rectangle((int)textBounds.Left, (int)textBounds.Top, (int)textBounds.Width, (int)textBounds.Height);
            Rectangle rec = GraphicsUtil.ExpandRectangleByPadding(fontRect, padding);
            return rec;
        }



        public void Render(Graphics g, int x, int y, int width, int height) {
            // The wrapper's own size is saved, replaced by the requested size for a single draw
            // and then restored, so the stretch does not stay on the wrapper after this call.
            if (Image != null && IsVisible) {
                // cache orig params
                var prevWidth = image.Width;
                var prevHeight = image.Height;

                // bounds for image
                image.Width = width;
                image.Height = height;

                image.Render(g, x, y);

                // restore cached params
                image.Width = prevWidth;
                image.Height = prevHeight;


                if (Name != null && !Name.Trim().Equals("")) {

                    double ratio = 1;
                    // The label font scales with how far the image is stretched: drawn 50 pixels
                    // wide from a 100-pixel wrapper gives a ratio of 0.5 and a 10pt font. The
                    // result is clamped to the range 1 to 30.
                    if (width != 0)
                        ratio = (double)width / (double)prevWidth;

                    int centreX = x + width / 2;
                    // The label is centred horizontally over the drawn image and anchored to its
                    // top edge.
                    int centreY = y + RenderOffset.Y;

                    int newFontSize = (int)Math.Min(maxFontSize, Math.Max(minFontSize, normalFontSize * ratio));
                    NameFont = new Font(FontFamily.GenericSansSerif, newFontSize, FontStyle.Regular);

                    Rectangle nameBounds = CalculateNameBounds(g, Name, NameFont, centreX, centreY, height);
                    
                    // The white panel and its black border are drawn first, so the text drawn
                    // after them sits on top.
                    GraphicsPath nameRegion = GraphicsUtil.ConstructRoundRectangle(nameBounds, 1000.0f);

                    g.FillPath(new SolidBrush(Color.White), nameRegion);
                    g.DrawPath(fontBorderPen, nameRegion);

                    RectangleF textSize = GraphicsUtil.AccurateMeasureString(g, Name, NameFont);
                    GraphicsUtil.DrawAccurateText(g, Name, NameFont, NameBrush, GetLocationOfBottomCenterOfText(centreX, centreY, height), TextHorizontalAlign.Center, TextVerticalAlign.Above);
                }
            }
        }

    }
}
