/*
 * A user control that draws NormalButtonImage inside its padding and passes any mouse click on to
 * the OnClick delegate field. Along an axis where the image is smaller than the padded area, it is
 * centred at its own size. Along an axis where it is as large or larger, it is stretched or
 * squeezed to the padded size, so its aspect ratio can change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Selravel.GUI
{
    public class ImageButton : UserControl
    {
        /// <summary>
        /// A public delegate field rather than an event, so any holder can replace or invoke it. It
        /// is called with a new empty EventArgs on a click with any mouse button.
        /// </summary>
        public EventHandler OnClick;

        private IContainer components = null;

        public ImageButton()
        {
            InitializeComponent();
            this.MouseClick += ImageButton_MouseClick;
        }

        private void ImageButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.OnClick != null)
            {
                EventArgs eve = new EventArgs();
                this.OnClick(this, eve);
            }
        }

        public Image NormalButtonImage
        {
            get;
            set;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image img = this.NormalButtonImage;

            if (img != null)
            {
                Graphics g = e.Graphics;
                // The image area is ClientRectangle shrunk by Padding on each side.
                Rectangle rect = this.ClientRectangle;

                rect.X += this.Padding.Left;
                rect.Y += this.Padding.Top;
                rect.Width -= this.Padding.Horizontal;
                rect.Height -= this.Padding.Vertical;

                // center the image horizontally, if necessary
                if (img.Width < rect.Width)
                {
                    // With width 50, no padding and a 24-pixel-wide image, X = (50 - 24) / 2 = 13.
                    rect.X = (rect.Width - img.Width) / 2;
                    rect.Width = img.Width;
                }

                // center the image vertically, if necessary
                if (img.Height < rect.Height)
                {
                    rect.Y = (rect.Height - img.Height) / 2;
                    rect.Height = img.Height;
                }

                g.DrawImage(img, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageButton
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.DoubleBuffered = true;
            this.Name = "ImageButton";
            this.Size = new Size(50, 43);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
