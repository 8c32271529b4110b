/*
 * Builds a panel for editing a marker: a name box, an image browser filled with one picture per
 * nonzero MapBubble value, and a radius spinner. Changes to the name, the chosen image and the
 * radius are forwarded to subscribers through events, while the properties read the current state
 * straight from the controls. The constructor lays out the controls, fills the browser, wires the
 * handlers and then preselects the first image, so that order matters.
 */
using Selravel.CommonUtilsTechnical;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace GPSDisplay
{
    /// <summary>
    /// Lets the operator name a marker, pick its bubble icon and set a radius. Each change is
    /// passed on through the On* events.
    /// </summary>
    public class PlacemarkerDialogControl : UserControl
    {
        private KryptonLabel kryptonLabel2;
        private KryptonTextBox txtDisplayName;
        private Selravel.GUI.ImageBrowser imageBrowser1;
        private KryptonNumericUpDown spnRadius;
        private KryptonLabel kryptonLabel3;

        public event EventHandler<EventArgs> OnOpacityChanged;
        public event GenericEvent<Image> OnImageChanged;
        public event GenericEvent<float> OnRadiusChanged;
        public event EventHandler<EventArgs> OnNameChanged;

        private IContainer components = null;

        public PlacemarkerDialogControl()
        {
            this.InitializeComponent();
            // Each image is added with its MapBubble value as the tag, which SelectedMapBubble
            // later casts back.
            foreach (MapBubble bubble in Enum.GetValues(typeof(MapBubble)))
            {
                // The zero member is never offered, so SelectedMapBubble can use 0 to mean nothing
                // is selected.
                if (bubble == 0)
                    continue;

                Image image = CommonImages.GetMapBubble(bubble);
                imageBrowser1.AddImage(image, bubble);

            }
            Load += new EventHandler(PlacemarkerDialog_Load);
            // These handlers are wired before the first image is preselected. Any forwarding
            // caused by that preselection reaches no outside handler, since none can subscribe
            // before the constructor returns.
            imageBrowser1.OnImageSelect += new Selravel.GUI.ImageSelected(imageBrowser1_OnImageSelect);
            txtDisplayName.TextChanged += new EventHandler(txtDisplayName_TextChanged);
            // Needs at least one nonzero MapBubble member, because Images[0] is read directly.
            imageBrowser1.SelectedImage = imageBrowser1.Images[0];
        }

        /// <summary>
        /// Reads the browser's current selection on each call.
        /// </summary>
        public Image SelectedImage
        {
            get
            {
                return imageBrowser1.SelectedImage;
            }
        }

        void txtDisplayName_TextChanged(object sender, EventArgs e)
        {
            if (OnNameChanged != null)
            {
                // Passes the text box as sender, while the image and radius events pass this
                // control.
                OnNameChanged(sender, e);
            }
        }



        /// <summary>
        /// Forwards the picture the browser reports, with this control as sender.
        /// </summary>
        void imageBrowser1_OnImageSelect(Image path)
        {
            if (OnImageChanged != null)
            {
                OnImageChanged(this, path);
            }
        }

        void spnOpacity_ValueChanged(object sender, EventArgs e)
        {
            if (OnOpacityChanged != null)
            {
                OnOpacityChanged(sender, e);
            }
        }

        /// <summary>
        /// Lets a host return focus to the name box later. The Load handler does the same once, at
        /// first display.
        /// </summary>
        public void FocusText()
        {
            txtDisplayName.Focus();
        }

        void PlacemarkerDialog_Load(object sender, EventArgs e)
        {
            txtDisplayName.Focus();
        }

        /// <summary>
        /// Read live from the spinner, with the decimal converted to double on each call.
        /// </summary>
        public double Radius
        {
            get { return (double)spnRadius.Value; }
        }


        public MapBubble SelectedMapBubble
        {
            get
            {
                // A null tag, meaning nothing is selected, becomes bubble 0.
                return (MapBubble)(imageBrowser1.SelectedTag==null?0: imageBrowser1.SelectedTag);
            }
        }

        /// <summary>
        /// Returns the text box contents as typed, which may be empty.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return txtDisplayName.Text;
            }
        }

        public double Opacity
        {
            // Always 1, whatever the caller sets elsewhere.
            get { return 1; }
        }

        private void spnRadius_ValueChanged(object sender, EventArgs e)
        {
            if (OnRadiusChanged != null)
            {
                // The spinner starts at 0.1 and steps by 0.5 with one decimal place, so 0.1, 0.6,
                // 1.1. The value is sent as a float.
                OnRadiusChanged(this, (float)spnRadius.Value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image browser is anchored on all four sides, so it alone grows in both directions
        /// when the panel is resized. The name box and the spinner only stretch sideways.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonLabel2 = new KryptonLabel();
            this.txtDisplayName = new KryptonTextBox();
            this.imageBrowser1 = new Selravel.GUI.ImageBrowser();
            this.spnRadius = new KryptonNumericUpDown();
            this.kryptonLabel3 = new KryptonLabel();
            this.SuspendLayout();
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new Point(12, 5);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new Size(89, 20);
            this.kryptonLabel2.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel2.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel2.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel2.TabIndex = 6;
            this.kryptonLabel2.Values.Text = "Display Name:";
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDisplayName.Location = new Point(107, 3);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new Size(198, 22);
            this.txtDisplayName.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            this.txtDisplayName.StateCommon.Border.Rounding = 3;
            this.txtDisplayName.TabIndex = 5;
            // 
            // imageBrowser1
            // 
            this.imageBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.imageBrowser1.BackColor = Color.White;
            this.imageBrowser1.BorderStyle = BorderStyle.FixedSingle;
            this.imageBrowser1.Location = new Point(12, 70);
            this.imageBrowser1.Name = "imageBrowser1";
            this.imageBrowser1.Size = new Size(293, 79);
            this.imageBrowser1.TabIndex = 0;
            // 
            // spnRadius
            // 
            this.spnRadius.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.spnRadius.DecimalPlaces = 1;
            this.spnRadius.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.spnRadius.Location = new Point(107, 35);
            this.spnRadius.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spnRadius.Name = "spnRadius";
            this.spnRadius.Size = new Size(114, 24);
            this.spnRadius.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            this.spnRadius.StateCommon.Border.Rounding = 3;
            this.spnRadius.TabIndex = 11;
            this.spnRadius.TextAlign = HorizontalAlignment.Center;
            this.spnRadius.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spnRadius.ValueChanged += new EventHandler(this.spnRadius_ValueChanged);
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new Point(49, 39);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new Size(49, 20);
            this.kryptonLabel3.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel3.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel3.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel3.TabIndex = 12;
            this.kryptonLabel3.Values.Text = "Radius:";
            // 
            // PlacemarkerDialogControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.kryptonLabel3);
            this.Controls.Add(this.spnRadius);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.txtDisplayName);
            this.Controls.Add(this.imageBrowser1);
            this.Name = "PlacemarkerDialogControl";
            this.Size = new Size(318, 153);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
