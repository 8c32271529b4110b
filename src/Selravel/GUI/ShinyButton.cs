/*
 * Draws a rounded, glossy push button that can also act as a toggle. Mouse and enabled-state
 * handlers update isMouseOver, isMouseDown and toggled, then repaint. DrawButton picks one of
 * three ButtonStyle objects from that state and fills the rounded outline, clipping all later
 * drawing to it. It then layers a dark gradient and a white gloss and shifts the content by
 * translatePx while pressed, finishing with a hover highlight and the border. Each ButtonStyle
 * keeps a back-reference to its button, so changing any style property repaints that button.
 */
namespace Selravel.GUI
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing.Design;


    using Util;
    using System.Drawing.Text;
    using System.ComponentModel.Design;
    using System.Windows.Forms.Design;
    using Selravel.GUI.Designers;
    using Selravel.Util;

    /// <summary>
    /// Summary description for ShinyButton.
    /// </summary>
    public class ShinyButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Storage for the overridden Text property, kept apart from the base class; painting reads
        /// the caption from here.
        /// </summary>
        private Image image = null;
        private string text = "";
        private bool isMouseOver = false;
        /// <summary>
        /// isMouseDown is true only between a left-button press and its release. toggled persists
        /// across clicks and matters only while enableToggle is true.
        /// </summary>
        private bool isMouseDown = false;
        private Point imageOffset = new Point();
        private float cornerRadius = 10;
        private bool animateOnClick = true;
        /// <summary>
        /// Pixels the gloss and content shift right and down while pressed.
        /// </summary>
        private int translatePx = 2;

        private bool enableToggle = false;
        private bool toggled = false;

        /// <summary>
        /// Translucent white laid over the button while the pointer is over it.
        /// </summary>
        private Color highlightColor = Color.FromArgb(100, 255, 255, 255);


        /// <summary>
        /// These initial instances are replaced in the constructor by styles with their own colors.
        /// </summary>
        private ButtonStyle buttonStyleNormal = new ButtonStyle();
        private ButtonStyle buttonStyleDown = new ButtonStyle();
        private ButtonStyle buttonStyleDisabled = new ButtonStyle();

        Color BorderColor = System.Drawing.Color.FromArgb(70, 0, 0, 0);
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the three state styles and attaches each one to this button before
        /// InitializeComponent wires the mouse events. A style must be attached for later edits to
        /// its properties to repaint the button.
        /// </summary>
        public ShinyButton()
        {
            this.ForeColor = Color.White;
            this.Font = new Font(FontFamily.GenericSerif,10,FontStyle.Bold);

            buttonStyleNormal = new ButtonStyle() { BackColor = Color.Black, BorderColor = Color.Black, BorderWidth = 1, Flat = false, TextShadow = true, TextShadowColor = Color.Black };
            buttonStyleNormal.SetShinyButton(this);
            buttonStyleDown = new ButtonStyle() { BackColor = Color.Navy, BorderColor = Color.Black, BorderWidth = 1, Flat = false, TextShadow = true, TextShadowColor = Color.Black };
            buttonStyleDown.SetShinyButton(this);
            buttonStyleDisabled = new ButtonStyle() { BackColor = Color.LightGray, BorderColor = Color.DarkGray, BorderWidth = 1, Flat = true, TextShadow = false, TextShadowColor = Color.Black };
            buttonStyleDisabled.SetShinyButton(this);

            InitializeComponent();

            // to be able to paint onto a transparent background
            this.BackColor = Color.Transparent;
            // UserPaint and AllPaintingInWmPaint route all painting through OnPaint.
            // SupportsTransparentBackColor lets the area outside the rounded shape show the
            // parent. DoubleBuffer avoids flicker from the many layers, and ResizeRedraw repaints
            // on resize because every shape depends on Width and Height.
            this.SetStyle(ControlStyles.UserPaint |
                  ControlStyles.AllPaintingInWmPaint |
                  ControlStyles.ResizeRedraw |
                  ControlStyles.SupportsTransparentBackColor |
                  ControlStyles.DoubleBuffer, true);

        }

        /// <summary>
        /// Hooks mouse enter, leave, down and up, and EnabledChanged, to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShinyButton
            // 
            this.Name = "ShinyButton";
            this.MouseLeave += new System.EventHandler(this.RoundButton2_MouseLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RoundButton2_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RoundButton2_MouseUp);
            this.EnabledChanged += new System.EventHandler(this.ShinyButton_EnabledChanged);
            this.MouseEnter += new System.EventHandler(this.RoundButton2_MouseEnter);

            this.ResumeLayout(false);

        }

        /// <summary>
        /// Stores the caption in the private field and repaints at once. The attributes expose it
        /// to the designer, code serialization and data binding.
        /// </summary>
        [
        Bindable(true),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        EditorBrowsable(EditorBrowsableState.Always)
        ]
        public override string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Read at the next paint. It turns on the pressed look (reversed gradients and content
        /// shift) for a plain, non-toggle button.
        /// </summary>
        public bool AnimateOnClick
        {
            get
            {
                return animateOnClick;
            }
            set
            {
                animateOnClick = value;
            }
        }

        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
                this.Refresh();
            }
        }

        public Point ImageOffset
        {
            get
            {
                return imageOffset;
            }
            set
            {
                imageOffset = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Upper bound on the corner radius; DrawButton shrinks it to fit the control.
        /// </summary>
        public float CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                cornerRadius = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Forwards to the base BackColor, which the base background painting uses. The rounded
        /// face itself is filled from the current ButtonStyle.
        /// </summary>
        [
       Editor(typeof(Selravel.GUI.Designers.AdobeColorTypeEditor), typeof(UITypeEditor)),
       TypeConverter(typeof(Selravel.GUI.Designers.AdobeColorConverter))
        ]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Turning toggling off also clears Toggled, which repaints.
        /// </summary>
        public bool EnableToggle
        {
            get
            {
                return enableToggle;
            }
            set
            {
                enableToggle = value;
                if (!enableToggle) Toggled = false;
            }
        }

        /// <summary>
        /// Setting this always repaints, but DrawButton and GetCurrentButtonStyle consult it only
        /// while EnableToggle is true.
        /// </summary>
        public bool Toggled
        {
            get
            {
                return toggled;
            }
            set
            {
                toggled = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Each style setter attaches the new style to this button, so its later edits repaint, and
        /// then repaints now.
        /// </summary>
        public ButtonStyle ButtonStyleNormal
        {
            get
            {
                return buttonStyleNormal;
            }
            set
            {
                buttonStyleNormal = value;
                buttonStyleNormal.SetShinyButton(this);
                this.Refresh();
            }
        }

        public ButtonStyle ButtonStyleDown
        {
            get
            {
                return buttonStyleDown;
            }
            set
            {
                buttonStyleDown = value;
                buttonStyleDown.SetShinyButton(this);
                this.Refresh();
            }
        }

        /// <summary>
        /// No repaint here; a new color shows at the next paint.
        /// </summary>
        public Color HighlightColor
        {
            get
            {
                return highlightColor;
            }
            set
            {
                highlightColor = value;
            }


        }

        public ButtonStyle ButtonStyleDisabled
        {
            get
            {
                return buttonStyleDisabled;
            }
            set
            {
                buttonStyleDisabled = value;
                buttonStyleDisabled.SetShinyButton(this);
                this.Refresh();
            }
        }

        /// <summary>
        /// Reports the left button being held, not the toggle state.
        /// </summary>
        public bool IsPressed
        {
            get
            {
                return isMouseDown;
            }
        }

        /// <summary>
        /// Lets the base paint the background first, so transparent areas show the parent before
        /// OnPaint draws the button.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// Paints only while Visible.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Visible)
            {
                DrawButton(e.Graphics);
            }
        }

        /// <summary>
        /// The order of steps matters: fill, clip, shade, shift, gloss, content, unshift,
        /// highlight, and finally the border outside the clip.
        /// </summary>
        private void DrawButton(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            ButtonStyle currentStyle = GetCurrentButtonStyle();

            // The radius is cornerRadius limited to half the shorter side minus the border width.
            // Width 100, Height 30 and border 1 give min(10, 14) = 10; Height 16 gives min(10, 7)
            // = 7, so opposite curves never overlap.
            float largestRadius = 0;
            if (Height < Width)
                largestRadius = Height / 2f - currentStyle.BorderWidth < cornerRadius ? Height / 2f - currentStyle.BorderWidth : cornerRadius;
            else
                largestRadius = Width / 2f - currentStyle.BorderWidth < cornerRadius ? Width / 2f - currentStyle.BorderWidth : cornerRadius;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Half the border width, truncated: width 1 gives 0 and width 3 gives 1. The outline
            // is inset by this amount so a pen centred on it stays inside the control.
            int borderExtra = (int)(currentStyle.BorderWidth / 2f);

            GraphicsPath path = RoundedRectangle.Create(borderExtra, borderExtra, Width - (borderExtra * 2) - 1, Height - (borderExtra * 2) - 1, largestRadius, RoundedRectangle.RectangleCorners.All);
            g.FillPath(new SolidBrush(currentStyle.BackColor), path);

            // All later fills, including gradients drawn over the full rectangle, are cut to the
            // rounded shape.
            g.SetClip(path);

            if (!currentStyle.Flat)
            {
                // A dark-to-clear vertical shade. When pressed, the ends swap so the bottom is
                // darker and the face looks sunk.
                Color upperColor = Color.FromArgb(120, 0, 0, 0);
                Color lowerColor = Color.FromArgb(0, 255, 255, 255);

                LinearGradientBrush brush = new LinearGradientBrush(
                   new Point(0, 0),
                   new Point(0, Height),
                   upperColor,
                   lowerColor);

                // The pressed look applies to a held mouse on a plain button with AnimateOnClick,
                // or to a toggle button that is on. GetCurrentButtonStyle's test leaves out
                // AnimateOnClick, so with it off the Down style is still used, only without this
                // shading and shift.
                if ((animateOnClick && !enableToggle && isMouseDown) || (enableToggle && toggled))
                {

                    upperColor = Color.FromArgb(130, 0, 0, 0);
                    brush = new LinearGradientBrush(
                    new Point(0, 0),
                    new Point(0, Height),
                    lowerColor,
                    upperColor);

                }



                g.FillRectangle(
                    brush,
                    1, 1, Width - 2, Height - 2);
            }

            if ((animateOnClick && !enableToggle && isMouseDown) || (enableToggle && toggled))
            {
                // Shifts everything drawn next by translatePx in both directions. The clip is
                // narrowed to its intersection with the outline moved 2 px right, so the shifted
                // gloss and content stay inside both shapes.
                g.TranslateTransform(translatePx, translatePx);

                Matrix horizTranslate = new Matrix();
                horizTranslate.Translate(2, 0);
                GraphicsPath horizClip = (GraphicsPath)path.Clone();
                horizClip.Transform(horizTranslate);

                g.SetClip(horizClip, CombineMode.Intersect);
            }

            if (!currentStyle.Flat)
            {
                // Gloss over the top half: white fading from alpha 150 to 50.
                Color upperColor = Color.FromArgb(150, 255, 255, 255);
                Color lowerColor = Color.FromArgb(50, 255, 255, 255);

                LinearGradientBrush brush = new LinearGradientBrush(
                    new Point(0, 0),
                    new Point(0, Height / 2 + 1),
                    upperColor,
                    lowerColor);


                // The gloss height starts from Height/2 with integer division, so a height of 31
                // gives 15 before the border inset.
                GraphicsPath background = RoundedRectangle.Create(borderExtra + 1, borderExtra + 1, Width - (borderExtra * 2) - 3, Height / 2 - (borderExtra * 2), largestRadius, RoundedRectangle.RectangleCorners.All);

                if ((animateOnClick && !enableToggle && isMouseDown) || (enableToggle && toggled))
                {

                    // When pressed, the gloss moves to the lower half and is widened by Width/4
                    // (Width/8 past each side), with its gradient reversed. The Height/2
                    // translation is undone right after the fill.
                    upperColor = Color.FromArgb(100, 255, 255, 255);
                    brush = new LinearGradientBrush(
                        new Point(0, Height + 1),
                        new Point(0, 0),
                        upperColor,
                        lowerColor);

                    g.TranslateTransform(0, Height / 2);
                    background = RoundedRectangle.Create(borderExtra + 1 - Width / 8, borderExtra + 1, Width - (borderExtra * 2) - 3 + Width / 4, Height / 2 - (borderExtra * 2), largestRadius, RoundedRectangle.RectangleCorners.All);
                }

                g.FillPath(
                    brush,
                    background);

                if ((animateOnClick && !enableToggle && isMouseDown) || (enableToggle && toggled))
                {
                    g.TranslateTransform(0, -Height / 2);
                }
            }

            // Content is drawn while the press translation is still active, so it moves with the
            // gloss.
            DrawButtonContent(g, currentStyle);


            
            if ((animateOnClick && !enableToggle && isMouseDown) || (enableToggle && toggled))
            {
                // Undoes the press shift before the highlight and border, which must line up with
                // the unshifted outline.
                g.TranslateTransform(-translatePx, -translatePx);
            }

            // The hover overlay fills the whole rectangle, but the clip limits it to the button
            // shape.
            if (isMouseOver)
            {
                Brush highlight = new SolidBrush(highlightColor);
                g.FillRectangle(highlight, 0, 0, Width, Height);
            }

            // The clip is removed first so the outer half of the border pen is not cut away.
            g.ResetClip();
            if (currentStyle.BorderWidth > 0)
            {
                g.DrawPath(new Pen(currentStyle.BorderColor, currentStyle.BorderWidth), path);
            }
        }

        /// <summary>
        /// Lays out image and text as one centred block, with the image left of the text and
        /// contentPadding between them. Example: Width 100, an image 16 wide and text 40 wide give
        /// a 61-wide block starting at 50 - 30.5 = 19.5. The text then starts at 40.5 and the image
        /// at 40.5 - 5 - 16 = 19.5.
        /// </summary>
        private void DrawButtonContent(Graphics g, ButtonStyle currentStyle)
        {

            int contentPadding = 5;

            int realWidth = image == null ? Width : Width - image.Width - contentPadding;

            // Text wraps to realWidth, which is the width left after the image and padding, or the
            // full Width with no image.
            SizeF textBounds = g.MeasureString(Text, Font, realWidth);
            SizeF contentBounds = textBounds;

            if (image != null)
                contentBounds.Width += image.Width + contentPadding;


            float contentXStart = Width / 2 - contentBounds.Width / 2;
            float contentYStart = Height / 2 - textBounds.Height / 2;

            RectangleF textRect = new RectangleF(contentXStart, contentYStart, textBounds.Width, textBounds.Height);

            if (image != null)
                textRect.X += image.Width + contentPadding;


            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            // The shadow is the same string one pixel right and down in the style's shadow color,
            // drawn before the real text so the text covers it.
            if (currentStyle.TextShadow)
            {
                RectangleF shadowRect = textRect;
                shadowRect.X += 1.0f;
                shadowRect.Y += 1.0f;

                g.DrawString(text, this.Font, new SolidBrush(currentStyle.TextShadowColor), shadowRect, format);
            }

            g.DrawString(text, this.Font, new SolidBrush(this.ForeColor), textRect, format);

            if (image != null)
            {
                // The image is centred vertically on its own height, then moved by ImageOffset;
                // Height/2 and image.Height/2 use integer division.
                float imageY = Height / 2 - image.Height / 2 + imageOffset.Y;
                float imageX = textRect.X - contentPadding - image.Width + imageOffset.X;

                g.DrawImage(image, imageX, imageY, image.Width, image.Height);

            }
        }

        private void RoundButton2_MouseEnter(object sender, EventArgs e)
        {
            isMouseOver = true;
            this.Refresh();
        }

        /// <summary>
        /// Disabled wins over every other state. Otherwise Down applies while the left button is
        /// held on a plain button, or while a toggle button is on; in all other cases Normal
        /// applies.
        /// </summary>
        private ButtonStyle GetCurrentButtonStyle()
        {
            if (!Enabled)
            {
                return buttonStyleDisabled;
            }
            else if ((!enableToggle && isMouseDown) || (enableToggle && toggled))
            {
                return buttonStyleDown;
            }
            else
            {
                return buttonStyleNormal;
            }
        }

        private void RoundButton2_MouseLeave(object sender, EventArgs e)
        {
            isMouseOver = false;
            this.Refresh();
        }

        /// <summary>
        /// Only the left button counts. On a toggle button, each press flips toggled at once,
        /// before release.
        /// </summary>
        private void RoundButton2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                if (enableToggle)
                    toggled = !toggled;
                this.Refresh();
            }
        }

        /// <summary>
        /// Release ends the press look for a plain button; a toggle button keeps its state.
        /// </summary>
        private void RoundButton2_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
                this.Refresh();
            }
        }

        /// <summary>
        /// Repaints, then lets the base raise EnabledChanged, which ShinyButton_EnabledChanged also
        /// answers with a repaint.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            this.Refresh();
            base.OnEnabledChanged(e);
        }

        private void ShinyButton_EnabledChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on explicit disposal, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



    }

    /// <summary>
    /// Visual settings for one button state, expandable in the property grid. Setters store the
    /// value and then repaint the attached button, if any. A style holds only one back-reference,
    /// so if one instance is attached to several buttons, only the last one attached repaints on
    /// edits.
    /// </summary>
    [
       TypeConverter(typeof(ExpandableObjectConverter))
    ]
    public class ButtonStyle
    {

        ShinyButton button;

        /// <summary>
        /// These field defaults apply to styles created elsewhere; ShinyButton sets its own values
        /// for its three built-in styles.
        /// </summary>
        float borderWidth = 2f;
        Color borderColor = Color.FromArgb(60, 128, 128, 128);

        Color backColor = Color.CornflowerBlue;

        bool shadow = true;
        Color shadowColor = Color.FromArgb(100, 0, 0, 0);

        bool flat = false;

        public ButtonStyle()
        {

        }

        public void SetShinyButton(ShinyButton button)
        {
            this.button = button;
        }

        private void RefreshButton()
        {
            if (button != null)
            {
                button.Refresh();
            }
        }

        /// <summary>
        /// Pen width of the outline; it also lowers the largest corner radius and sets the outline
        /// inset.
        /// </summary>
        public float BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                borderWidth = value;
                RefreshButton();
            }
        }

        [
       Editor(typeof(Selravel.GUI.Designers.AdobeColorTypeEditor), typeof(UITypeEditor)),
       TypeConverter(typeof(Selravel.GUI.Designers.AdobeColorConverter))
        ]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                RefreshButton();
            }
        }

        [
       Editor(typeof(Selravel.GUI.Designers.AdobeColorTypeEditor), typeof(UITypeEditor)),
       TypeConverter(typeof(Selravel.GUI.Designers.AdobeColorConverter))
        ]
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
                RefreshButton();
            }
        }

        /// <summary>
        /// Turns on the text shadow drawn one pixel right and down in TextShadowColor.
        /// </summary>
        public bool TextShadow
        {
            get
            {
                return shadow;
            }
            set
            {
                shadow = value;
                RefreshButton();
            }
        }

        [
       Editor(typeof(Selravel.GUI.Designers.AdobeColorTypeEditor), typeof(UITypeEditor)),
       TypeConverter(typeof(Selravel.GUI.Designers.AdobeColorConverter))
        ]
        public Color TextShadowColor
        {
            get
            {
                return shadowColor;
            }
            set
            {
                shadowColor = value;
                RefreshButton();
            }
        }

        /// <summary>
        /// A flat style skips both the dark shade and the gloss, leaving only the solid BackColor.
        /// </summary>
        public bool Flat
        {
            get
            {
                return flat;
            }
            set
            {
                flat = value;
                RefreshButton();
            }
        }
    }
}
