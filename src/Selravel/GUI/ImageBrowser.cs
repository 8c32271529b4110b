/*
 * Shows images as a scrolling grid of 32×32 cells with 10-pixel gaps, including a leading gap on
 * the left and top. The scroll bar's Value is the index of the first visible row, and painting,
 * hit-testing and selection all turn that row and the column count into list indices. AddImage
 * appends to the shared list and rebuilds the scroll range. Clicks set the selected entry and
 * raise OnImageSelect, while mouse movement tracks a hovered entry. The list is locked while it is
 * counted, changed, copied or painted.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Selravel.GUI
{
    /// <summary>
    /// Handler for OnImageSelect; it receives the selected image, or null when nothing is selected.
    /// </summary>
    public delegate void ImageSelected(Image image);

    /// <summary>
    /// Pairs an image with a caller-supplied object. Entries are compared by reference, so
    /// selection and hover each identify one specific entry even if the same Image is added twice.
    /// </summary>
    public class ImageTag
    {
        public Image Image
        {
            get;
            set;
        }

        public object Tag
        {
            get;
            set;
        }

        public ImageTag(Image image, object tag)
        {
            this.Image = image;
            this.Tag = tag;
        }
    }

    public class ImageBrowser : UserControl
    {
        /// <summary>
        /// Cell size; images are drawn at their own size, centred in the cell, and are not scaled
        /// to fit it.
        /// </summary>
        private Size thumbnailSize;
        private Size thumbnailSpacing;

        private IContainer components = null;
        private List<ImageTag> images = new List<ImageTag>();
        private VScrollBar vScrollBar1;

        public event ImageSelected OnImageSelect;

        public ImageBrowser()
            : base()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;

            this.thumbnailSize = new Size(32, 32);
            this.thumbnailSpacing = new Size(10, 10);

            this.Paint += ImageBrowser_Paint;
            this.MouseDown += ImageBrowser_MouseDown;
            this.MouseLeave += ImageBrowser_MouseLeave;
            this.MouseMove += ImageBrowser_MouseMove;

            // Resizing changes how many rows and columns fit, so the scroll range is rebuilt;
            // scrolling only moves the first visible row, so a repaint is enough.
            this.Resize += (s, e) => this.UpdateScrollBar();
            this.vScrollBar1.Scroll += (s, e) => this.Invalidate();

            vScrollBar1.Visible = false;
        }

        /// <summary>
        /// Shows the scroll bar and sets its range in rows when the images do not fit.
        /// </summary>
        private void UpdateScrollBar()
        {
            int count;
            lock (this.images)
            {
                count = this.images.Count;
            }

            int visibleRows = this.GetVisibleRows();
            // Hidden before measuring so that GetImagesPerRow uses the full width; the bar's width
            // is subtracted only once a scroll bar turns out to be needed.
            this.vScrollBar1.Visible = false;
            int imagesPerRow = this.GetImagesPerRow();
            // Ceiling division: 70 images at 9 per row give (70 + 8) / 9 = 8 rows, and zero images
            // give zero rows.
            int totalRows = (count + imagesPerRow - 1) / imagesPerRow;

            if (totalRows > visibleRows)
            {
                this.vScrollBar1.Visible = true;
                // Visible reads false until the control is shown, so the bar's width is taken off
                // here rather than through GetImagesPerRow.
                imagesPerRow = Math.Max(1, (this.Width - this.vScrollBar1.Width - this.thumbnailSpacing.Width) /
                    (this.thumbnailSize.Width + this.thumbnailSpacing.Width));
                // At the designer size of 403×315, 7 rows fit. 70 images first need 8 rows of 9,
                // so the bar appears, the width drops to (403 - 17 - 10) / 42 = 8 columns, and the
                // count grows to 9 rows.
                totalRows = (count + imagesPerRow - 1) / imagesPerRow;
            }
            else
            {
                // Everything fits, so resetting to row 0 keeps the first images from staying
                // scrolled out of view.
                this.vScrollBar1.Value = 0;
            }

            this.vScrollBar1.Minimum = 0;
            this.vScrollBar1.SmallChange = 1;
            // A WinForms scroll bar lets the user reach at most Maximum - LargeChange + 1. With 9
            // rows and 7 visible, Value stops at 2, which shows rows 2 to 8 and so the last row.
            this.vScrollBar1.LargeChange = visibleRows;
            this.vScrollBar1.Maximum = Math.Max(0, totalRows - 1);
            this.Invalidate();
        }

        /// <summary>
        /// Retrieves the image tag that was selected.
        /// </summary>
        private ImageTag SelectedImageTag
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selected image.  Returns null if no image is selected.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image SelectedImage
        {
            get
            {
                return this.SelectedImageTag != null ? this.SelectedImageTag.Image : null;
            }

            set
            {
                // Matching is by reference and stops at the first hit. When no entry holds the
                // given image, the previous selection stays, but the event is still raised with
                // it.
                lock (this.images)
                {
                    foreach (ImageTag tag in this.images)
                    {
                        if (tag.Image == value)
                        {
                            this.SelectedImageTag = tag;

                            break;
                        }
                    }
                }

                this.RaiseOnSelectEvent();
            }
        }

        /// <summary>
        /// Returns the selected image's tag.  Returns null if no tag is selected.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedTag
        {
            get
            {
                if (this.SelectedImageTag != null) // If there is a selected image
                {
                    return this.SelectedImageTag.Tag; // also ok if tag==null
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Adds an image and its tag to the list.
        /// </summary>
        public void AddImage(Image image, object tag)
        {
            lock (this.images)
            {
                this.images.Add(new ImageTag(image, tag));
            }

            // Recomputed on every add, because one more image can add a row and bring in the
            // scroll bar.
            this.UpdateScrollBar();
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image[] Images
        {
            get
            {
                lock (this.images)
                {
                    // Returns a new array, so callers can't change the list through it; the Image
                    // objects themselves are the same references.
                    List<Image> images = new List<Image>();

                    foreach (ImageTag tag in this.images)
                    {
                        images.Add(tag.Image);
                    }

                    return images.ToArray();
                }
            }
        }

        private ImageTag HoveredImage
        {
            get;
            set;
        }

        private int GetVisibleRows()
        {
            // Counts only rows that fit completely, each a cell plus its gap, below the top
            // margin: at height 315 this is (315 - 10) / 42 = 7. The minimum of 1 keeps
            // LargeChange and the paint loop non-zero on a tiny control.
            int rows = 0;
            int vClientSizePerRow = this.thumbnailSize.Height + this.thumbnailSpacing.Height;

            if (vClientSizePerRow > 0)
            {
                rows = (this.Height - this.thumbnailSpacing.Height) / vClientSizePerRow;
            }

            return Math.Max(1, rows);
        }

        /// <summary>
        /// Maps a client point to the entry drawn there, or null for gaps and empty cells. X = 60
        /// gives effX 50, column 50 / 42 = 1, and remainder 8, which lies inside the 32-pixel cell;
        /// X = 50 leaves remainder 40, which falls in the gap.
        /// </summary>
        private ImageTag GetImageFromPoint(Point loc)
        {
            int effX = loc.X - this.thumbnailSpacing.Width;
            int effY = loc.Y - this.thumbnailSpacing.Height;
            int col = effX / (this.thumbnailSize.Width + this.thumbnailSpacing.Width);
            int row = effY / (this.thumbnailSize.Height + this.thumbnailSpacing.Height);
            ImageTag selectedImage = null;

            if (col < this.GetImagesPerRow() && (effX % (this.thumbnailSize.Width + this.thumbnailSpacing.Width) <= this.thumbnailSize.Width) &&
                !((effY % (this.thumbnailSize.Height + this.thumbnailSpacing.Height)) > this.thumbnailSize.Height))
            {
                // Row counts from the top of the view, so the scroll offset is added: scroll row 2
                // with 8 columns, clicked row 1 and column 3 give 16 + 8 + 3 = 27.
                int index = this.GetFirstVisibleImageIdx();

                if (row >= 1)
                {
                    index += row * this.GetImagesPerRow();
                }

                index += col;

                if (index < this.images.Count)
                {
                    selectedImage = this.images[index];
                }
            }

            return selectedImage;
        }

        /// <summary>
        /// Handles mouse down event.
        /// Determines selected image, redraws, and raises OnImageSelected event.
        /// </summary>
        private void ImageBrowser_MouseDown(object sender, MouseEventArgs e)
        {
            ImageTag selectedImage = this.GetImageFromPoint(e.Location);

            // Only a change is acted on, so clicking the selected image again raises nothing,
            // while clicking a gap clears the selection and raises the event with null.
            if (this.SelectedImageTag != selectedImage)
            {
                this.SelectedImageTag = selectedImage;

                this.Invalidate();

                this.RaiseOnSelectEvent();
            }
        }

        /// <summary>
        /// Raises ImageSelected event.
        /// If no image is selected, fires with null.
        /// </summary>
        private void RaiseOnSelectEvent()
        {
            if (this.OnImageSelect != null)
            {
                if (this.SelectedImageTag != null && this.SelectedImageTag.Image != null)
                {
                    this.OnImageSelect(this.SelectedImageTag.Image);
                }
                else
                {
                    this.OnImageSelect(null);
                }
            }
        }

        private void ImageBrowser_MouseMove(object sender, MouseEventArgs e)
        {
            ImageTag img = this.GetImageFromPoint(e.Location);

            // Repainting only when the hovered entry changes avoids a redraw for every pixel of
            // mouse motion.
            if (img != this.HoveredImage)
            {
                this.HoveredImage = img;
                this.Invalidate();
            }
        }

        private void ImageBrowser_MouseLeave(object sender, EventArgs e)
        {
            this.HoveredImage = null;
            this.Invalidate();
        }

        /// <summary>
        /// Counts the columns that fit beside the scroll bar when it is visible, with a minimum of
        /// 1: (403 - 17 - 10) / 42 = 8.
        /// </summary>
        private int GetImagesPerRow()
        {
            int hClientSizePerCol = this.thumbnailSize.Width + this.thumbnailSpacing.Width;
            int imagesPerRow = 0;

            if (hClientSizePerCol > 0)
            {
                int vScrollBarWidth = this.vScrollBar1.Visible ? this.vScrollBar1.Width : 0;
                imagesPerRow = (this.Width - vScrollBarWidth - this.thumbnailSpacing.Width) / hClientSizePerCol;
            }
            return Math.Max(1, imagesPerRow);
        }

        /// <summary>
        /// The scroll Value counts rows, so it is multiplied by the column count: Value 2 with 8
        /// columns starts at index 16.
        /// </summary>
        private int GetFirstVisibleImageIdx()
        {
            return this.vScrollBar1.Value * this.GetImagesPerRow();
        }

        /// <summary>
        /// Handles the Paint event.  Draws visible thumbnails.
        /// </summary>
        private void ImageBrowser_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // clear the background
            if (this.BackgroundImage != null)
            {
                using (TextureBrush tb = new TextureBrush(this.BackgroundImage))
                {
                    g.FillRectangle(tb, this.ClientRectangle);
                }
            }

            else
            {
                using (Brush brush = new SolidBrush(this.BackColor))
                {
                    g.FillRectangle(brush, this.ClientRectangle);
                }
            }


            // Walks the visible grid row by row from the first visible index. The index advances
            // once per cell, even past the end of the list, so every cell maps to the same index
            // that GetImageFromPoint computes.
            int selectedImageIndex = this.GetFirstVisibleImageIdx();

            lock (this.images)
            {
                if (this.images.Count > 0)
                {
                    for (int row = 0; row < this.GetVisibleRows(); row++)
                    {
                        for (int col = 0; col < this.GetImagesPerRow(); col++)
                        {
                            int xLoc = this.thumbnailSpacing.Width + (this.thumbnailSpacing.Width + this.thumbnailSize.Width) * col;
                            int yLoc = this.thumbnailSpacing.Height + (this.thumbnailSpacing.Height + this.thumbnailSize.Height) * row;

                            if (selectedImageIndex < this.images.Count)
                            {
                                ImageTag imageTag = this.images[selectedImageIndex];

                                // The selected entry gets a filled background and a steel-blue
                                // border; the hover border is drawn only for an entry that isn't
                                // selected.
                                if (imageTag == this.SelectedImageTag)
                                {
                                    // draw background
                                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(222, 222, 255)))
                                    {
                                        g.FillRectangle(brush, xLoc, yLoc, this.thumbnailSize.Width, this.thumbnailSize.Height);
                                    }

                                    using (Pen pen = new Pen(Color.SteelBlue, 2))
                                    {
                                        g.DrawRectangle(pen, xLoc, yLoc, this.thumbnailSize.Width, this.thumbnailSize.Height);
                                    }
                                }
                                else if (imageTag == this.HoveredImage)
                                {
                                    using (Pen pen = new Pen(Color.LightGray, 2))
                                    {
                                        g.DrawRectangle(pen, xLoc, yLoc, this.thumbnailSize.Width, this.thumbnailSize.Height);
                                    }
                                }

                                // Centres the image at its own size using integer halves: a 16×16
                                // image in a 32-pixel cell is offset by 16 - 8 = 8, while an image
                                // larger than the cell gets a negative offset and spreads over the
                                // gaps.
                                xLoc += this.thumbnailSize.Width / 2 - imageTag.Image.Width / 2;
                                yLoc += this.thumbnailSize.Height / 2 - imageTag.Image.Height / 2;

                                g.DrawImage(imageTag.Image, xLoc, yLoc, imageTag.Image.Width, imageTag.Image.Height);
                            }

                            selectedImageIndex++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this control, so this branch is skipped; the scroll
            // bar is a child control and is disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vScrollBar1 = new VScrollBar();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = DockStyle.Right;
            this.vScrollBar1.Location = new Point(386, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(17, 315);
            this.vScrollBar1.TabIndex = 0;
            // 
            // ImageBrowser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.vScrollBar1);
            this.Name = "ImageBrowser";
            this.Size = new Size(403, 315);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
