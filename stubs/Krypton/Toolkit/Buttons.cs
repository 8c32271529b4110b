// Stand-in for the Krypton toolkit's buttons (KryptonButton, KryptonCheckButton, KryptonDropButton) and their
// Values object: written from the calls in this tree. They are WinForms buttons; palette colours that a flat
// WinForms button can show (back, pressed, tracking, border, text) are shown.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Text and image of a Krypton control; Text is the control's own Text.
    /// </summary>
    public class ContentValues
    {
        /// <summary>
        /// Imitates the Krypton buttons by deriving from the WinForms Button and mapping the
        /// palette onto a flat button's colours, whereas Krypton's own buttons draw themselves.
        /// ContentValues and every PaletteTriple are given ApplyPalette as their change callback,
        /// so the button's look is worked out again from all the palette objects together.
        /// </summary>
        private readonly Control owner;
        private readonly Action<Image> showImage;
        private Image image;

        internal ContentValues(Control owner, Action<Image> showImage)
        {
            this.owner = owner;
            this.showImage = showImage;
        }

        public string Text { get { return owner.Text; } set { owner.Text = value; } }
        public Image Image { get { return image; } set { image = value; showImage(value); } }
    }

    public class KryptonButton : Button
    {
        private static readonly Color checkedBack = Color.FromArgb(252, 217, 121);
        private ButtonStyle buttonStyle;

        public KryptonButton()
        {
            Values = new ContentValues(this, img => { Image = img; ApplyPalette(); });
            StateCommon = new PaletteTriple(ApplyPalette);
            StateNormal = new PaletteTriple(ApplyPalette);
            StateDisabled = new PaletteTriple(ApplyPalette);
            StatePressed = new PaletteTriple(ApplyPalette);
            StateTracking = new PaletteTriple(ApplyPalette);
            OverrideDefault = new PaletteTriple(ApplyPalette);
            OverrideFocus = new PaletteTriple(ApplyPalette);
        }

        public ContentValues Values { get; }
        public PaletteTriple StateCommon { get; }
        public PaletteTriple StateNormal { get; }
        public PaletteTriple StateDisabled { get; }
        public PaletteTriple StatePressed { get; }
        public PaletteTriple StateTracking { get; }
        public PaletteTriple OverrideDefault { get; }
        public PaletteTriple OverrideFocus { get; }
        /// <summary>
        /// PaletteMode is only stored, and OverrideDefault and OverrideFocus are read only to skip
        /// ApplyPalette until construction ends. Krypton picks its palette from PaletteMode and
        /// applies the overrides when the button is default or focused.
        /// </summary>
        public PaletteMode PaletteMode { get; set; }
        /// <summary>
        /// Only LowProfile changes anything here, whereas Krypton gives each ButtonStyle its own
        /// look.
        /// </summary>
        public ButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; ApplyPalette(); } }

        internal virtual bool IsChecked { get { return false; } }

        /// <summary>
        /// Shows the palette: a set back colour, a low-profile style or a checked state makes the button
        /// flat with those colours; otherwise it is a standard WinForms button.
        /// </summary>
        internal void ApplyPalette()
        {
            if (OverrideFocus == null)
            {
                return;
            }
            bool chk = IsChecked;
            PaletteTriple checkedNormal = CheckedPalette;
            Color back = PaletteUtil.First(chk && checkedNormal != null ? checkedNormal.Back.Color1 : Color.Empty,
                StateNormal.Back.Color1, StateCommon.Back.Color1, chk ? checkedBack : Color.Empty);
            if (!back.IsEmpty || buttonStyle == ButtonStyle.LowProfile)
            {
                FlatStyle = FlatStyle.Flat;
                BackColor = back.IsEmpty ? Color.Transparent : back;
                Color border = PaletteUtil.First(StateNormal.Border.Color1, StateCommon.Border.Color1,
                    buttonStyle == ButtonStyle.LowProfile ? Color.Transparent : SystemColors.ControlDark);
                int width = StateCommon.Border.Width >= 0 ? StateCommon.Border.Width : 1;
                FlatAppearance.BorderSize = border.A == 0 ? 0 : width;
                if (border.A != 0)
                {
                    FlatAppearance.BorderColor = Color.FromArgb(255, border);
                }
                FlatAppearance.MouseOverBackColor = Opaque(PaletteUtil.First(StateTracking.Back.Color1, Color.FromArgb(253, 236, 170)));
                FlatAppearance.MouseDownBackColor = Opaque(PaletteUtil.First(StatePressed.Back.Color1, checkedBack));
            }
            else if (FlatStyle == FlatStyle.Flat)
            {
                FlatStyle = FlatStyle.Standard;
                ResetBackColor();
                UseVisualStyleBackColor = true;
            }
            PaletteShow.Content(this, false, Enabled ? StateNormal.Content : StateDisabled.Content, StateCommon.Content);
            if (Image == null)
            {
                TextImageRelation = TextImageRelation.Overlay;
            }
            else
            {
                TextImageRelation = StateCommon.Content.ShortText.TextV == PaletteRelativeAlign.Far
                    ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }

        internal virtual PaletteTriple CheckedPalette { get { return null; } }

        private static Color Opaque(Color c)
        {
            return c.A == 0 ? Color.Empty : c;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ApplyPalette();
        }
    }

    public class KryptonCheckButton : KryptonButton
    {
        private bool isChecked;

        public KryptonCheckButton()
        {
            StateCheckedNormal = new PaletteTriple(ApplyPalette);
            // StateCheckedPressed and StateCheckedTracking never reach the button, because
            // ApplyPalette reads only StateCheckedNormal. Krypton uses them when a checked button
            // is pressed or hot.
            StateCheckedPressed = new PaletteTriple(ApplyPalette);
            StateCheckedTracking = new PaletteTriple(ApplyPalette);
            AllowUncheck = true;
            ApplyPalette();
        }

        public event EventHandler CheckedChanged;

        public PaletteTriple StateCheckedNormal { get; }
        public PaletteTriple StateCheckedPressed { get; }
        public PaletteTriple StateCheckedTracking { get; }

        /// <summary>
        /// When false a click on a checked button leaves it checked.
        /// </summary>
        public bool AllowUncheck { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    ApplyPalette();
                    CheckedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        internal override bool IsChecked { get { return isChecked; } }

        internal override PaletteTriple CheckedPalette { get { return StateCheckedNormal; } }

        protected override void OnClick(EventArgs e)
        {
            if (!isChecked || AllowUncheck)
            {
                Checked = !isChecked;
            }
            base.OnClick(e);
        }
    }

    /// <summary>
    /// Button with a drop-down arrow that opens its KryptonContextMenu below itself. With Splitter on,
    /// only the arrow part opens the menu and the rest raises Click.
    /// </summary>
    public class KryptonDropButton : KryptonButton
    {
        private const int ArrowWidth = 16;
        private int lastDownX = -1;

        public KryptonDropButton()
        {
            Splitter = true;
            Padding = new Padding(0, 0, ArrowWidth - 4, 0);
        }

        public KryptonContextMenu KryptonContextMenu { get; set; }
        public bool Splitter { get; set; }
        /// <summary>
        /// DropDownPosition is only stored, so the menu always opens below the button. Krypton
        /// opens it on the side this property names.
        /// </summary>
        public VisualOrientation DropDownPosition { get; set; }

        /// <summary>
        /// Opens the menu below the button, unless it is already open.
        /// </summary>
        public void PerformDropDown()
        {
            if (KryptonContextMenu != null && !KryptonContextMenu.IsShowing)
            {
                KryptonContextMenu.ShowAt(this, new Point(0, Height));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            lastDownX = e.X;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            bool onArrow = lastDownX >= Width - ArrowWidth;
            lastDownX = -1;
            if (Splitter && onArrow)
            {
                PerformDropDown();
                return;
            }
            base.OnClick(e);
            if (!Splitter)
            {
                PerformDropDown();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width - ArrowWidth / 2 - 2, y = Height / 2;
            Color c = Enabled ? ForeColor : SystemColors.GrayText;
            using (var brush = new SolidBrush(c))
            {
                e.Graphics.FillPolygon(brush, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) });
            }
            if (Splitter)
            {
                using (var pen = new Pen(SystemColors.ControlDark))
                {
                    e.Graphics.DrawLine(pen, Width - ArrowWidth, 4, Width - ArrowWidth, Height - 5);
                }
            }
        }
    }
}
