/*
 * A user control whose only content is an ImageButton docked to fill it. The designer leaves that
 * button's image null, so nothing is drawn until an image is assigned.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selravel.GUI
{
    public class ImageSelector : UserControl
    {
        private ImageButton imageButton;

        private IContainer components = null;

        public ImageSelector()
        {
            InitializeComponent();
        }

        private void imageButton_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never created here, so this branch is skipped; the child button is
            // disposed by base.Dispose along with the other controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.imageButton = new ImageButton();
            this.SuspendLayout();
            // 
            // imageButton
            // 
            this.imageButton.Dock = DockStyle.Fill;
            this.imageButton.Location = new Point(0, 0);
            this.imageButton.Name = "imageButton";
            this.imageButton.NormalButtonImage = null;
            this.imageButton.Size = new Size(150, 150);
            this.imageButton.TabIndex = 0;
            this.imageButton.MouseUp += new MouseEventHandler(this.imageButton_MouseUp);
            // 
            // ImageSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.imageButton);
            this.Name = "ImageSelector";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
