using System;
using System.Drawing;

namespace SelvoRix{
    [Serializable()]
    public class ImageOverlayData {
        /// <summary>upper left corner lat long point for the image</summary>
        public PointDoubleData topLeft;
        /// <summary>lower right corner lat long point for the image</summary>
        public PointDoubleData bottomRight;
        /// <summary>color that should be transparent</summary>
        public Color transparentColor;
        /// <summary>Opacity from 0-1</summary>
        public double opacity;
        /// <summary>kind of flip the image should receive</summary>
        public RotateFlipType rotateFlipType;
        /// <summary>file path of the image</summary>
        public string imagePath;
        /// <summary>user defined name of this image overlay</summary>
        public string name;

        /// <summary>default no-args constructor</summary>
        public ImageOverlayData()
            : this("", new PointDoubleData(), new PointDoubleData()) {
            // delegate to another ctor
        }

        /// <summary>
        /// The overlay defaults to magenta as the transparent color and full opacity.
        /// </summary>
        public ImageOverlayData(string image, PointDoubleData topLeft, PointDoubleData bottomRight)
            : this(image, topLeft, bottomRight, Color.Magenta, 1) {
            // delegate to another ctor
        }

        /// <summary>create a new image overlay data from the given one</summary>
        public ImageOverlayData(ImageOverlayData data) {
            // Corner points are copied so moving this overlay never moves the source overlay.
            topLeft = new PointDoubleData(data.topLeft);
            bottomRight = new PointDoubleData(data.bottomRight);
            transparentColor = data.transparentColor;
            opacity = data.opacity;
            rotateFlipType = data.rotateFlipType;
            imagePath = data.imagePath;
            name = data.name;
        }

        /// <summary>
        /// create a new image overlay data object
        /// </summary>
        public ImageOverlayData(string image, PointDoubleData topLeft, PointDoubleData bottomRight, Color transparentColor, double opacity) {
            this.imagePath = image;
            // ensure that the points are valid in meaning as well as function (so named for that reason)
            double tlx = Math.Min(topLeft.x, bottomRight.x);
            double tly = Math.Min(topLeft.y, bottomRight.y);
            double brx = Math.Max(topLeft.x, bottomRight.x);
            double bry = Math.Max(topLeft.y, bottomRight.y);
            // Top-left takes the larger y and bottom-right the smaller y, so y is taken to grow
            // upward.
            this.topLeft = new PointDoubleData(tlx, bry);
            this.bottomRight = new PointDoubleData(brx, tly);
            this.opacity = opacity;
            this.transparentColor = transparentColor;
            this.RotateFlipType = RotateFlipType.RotateNoneFlipNone;
            this.name = "";
        }

        /// <summary>
        /// The transparent color and name are not compared, so overlays differing only in those are
        /// equal.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || !(obj is ImageOverlayData)) {
                return false;
            }
            ImageOverlayData data = (ImageOverlayData)obj;
            // A null image path on this object throws NullReferenceException here.
            return this.rotateFlipType == data.rotateFlipType &&
                this.imagePath.Equals(data.imagePath) &&
                this.opacity == data.opacity &&
                data.bottomRight.Equals(this.bottomRight) &&
                data.topLeft.Equals(this.topLeft);
        }

        public RotateFlipType RotateFlipType {
            get { return rotateFlipType; }
            set { rotateFlipType = value; }
        }

        /// <summary>Color that should be treated as transparent</summary>
        public Color TransparentColor {
            get { return transparentColor; }
            set { transparentColor = value; }
        }

        /// <summary>Overall image opacity: 0 - 1</summary>
        public double Opacity {
            get { return opacity; }
            set { opacity = value; }
        }

        /// <summary>Image path on device</summary>
        public string ImagePath {
            get { return imagePath; }
            set { imagePath = value; }
        }

        /// <summary>top left corner of the image in lat-long</summary>
        public PointDoubleData TopLeft {
            get { return topLeft; }
            set { topLeft = value; }
        }

        /// <summary>bottom right corner of the image in lat-long</summary>
        public PointDoubleData BottomRight {
            get { return bottomRight; }
            set { bottomRight = value; }
        }

        /// <summary>Translate the image by the specified distance</summary>
        public void Translate(double dx, double dy) {
            // The corners are moved in place, so any other holder of these point objects sees the
            // move too.
            topLeft.Translate(dx, dy);
            bottomRight.Translate(dx, dy);
        }
    }
}
