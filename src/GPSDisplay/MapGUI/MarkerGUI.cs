using System.Drawing;
namespace GPSDisplay.MapGUI {
    /// <summary>
    /// Encapsualtes the common code for a gui marker. Can be rendered on a gMap. 
    /// </summary>
    public class MarkerGUI : AbstractMarkerGUI {
        /// <summary>
        /// The actual image used. Can be null if you don't want to draw an image. 
        /// </summary>
        private ImageWrapper image;

        /// <summary>
        /// Uses a wrapper around a null image rather than a null wrapper, so Width and Height come
        /// from the wrapper.
        /// </summary>
        public MarkerGUI(GMap.NET.WindowsForms.GMapControl map) : this(map, new ImageWrapper(null)) { }
        public MarkerGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper image) : this(map, image, 0, 0) { }
        public MarkerGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper image, GMap.NET.PointLatLng topLeft) : this(map, image, topLeft.Lat, topLeft.Lng) { }
        /// <summary>
        /// Construct a MarkerGUI instance, providing appriopriate arguments. 
        /// </summary>
        /// <param name="map">The map. CANNOT be null. </param>
        /// <param name="image">The image to use. May be null.</param>
        /// <param name="lat1">The first lattitude.</param>
        /// <param name="lon1">The first longitude</param>
        public MarkerGUI(GMap.NET.WindowsForms.GMapControl map, ImageWrapper image, double lat1, double lon1) : base(map) {
            // Setting Image also sets Width and Height, which LocalBounds uses for invalidation.
            this.Image = image;
            Position = new GMap.NET.PointLatLng(lat1, lon1);
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        public ImageWrapper Image {
            get { return image; }
            set { 
                image = value; 
                // A null image gives zero size, so the invalidation rectangle collapses to a
                // point.
                if(image != null) {
                    Width = image.Width;
                    Height = image.Height;
                } else {
                    Width = 0;
                    Height = 0;
                }
            }
        }

        /// <summary>
        /// Disposes and releases the referenced image should I have any.
        /// </summary>
        public override void Dispose() {
            // Only drops the reference; the wrapper itself is not disposed here.
            image = null;
        }

        /// <summary>
        /// Render the image.
        /// </summary>
        /// <param name="g"></param>
        public override void Render(Graphics g) {
            if (image == null || IsVisible == false) {
                return;
            }
            GMap.NET.GPoint localPos = this.LocalPosition;
            // The render offset shifts the drawing position in pixels, for example to centre an
            // image on its coordinate.
            localPos.Offset(RenderOffset.X, RenderOffset.Y);

            Render(g, localPos.X, localPos.Y, Image.Width, Image.Height);
        }

        /// <summary>
        /// Render the image.
        /// </summary>
        /// <param name="g">THe <code>Graphics</code> object to render to.</param>
        /// <param name="x">The x-offset to render to. Absolute value, do not calculate offsets. </param>
        /// <param name="y">The y-offset to render to. Absolute value, do not calculate offsets. </param>
        /// <param name="width">The width to render at.</param>
        /// <param name="height">The height to render at.</param>
        public virtual void Render(Graphics g, long x, long y, long width, long height) {
            if (Image != null && IsVisible) {
                // The wrapper's size is overwritten with the requested size and stays that way
                // after drawing.
                Image.Width = (int) width; Image.Height = (int) height;   
                Image.Render(g, x, y);
            }
        }
    }
}
