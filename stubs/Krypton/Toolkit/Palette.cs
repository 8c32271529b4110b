// Stand-in for the Krypton toolkit's palette enums and palette objects (Back, Border, Content and the
// per-state groups): written from the calls in this tree. The objects hold what is set; the few values a
// WinForms control can show (colours, fonts, borders, text position) tell their control to refresh.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    [Flags]
    public enum PaletteDrawBorders
    {
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        All = 15,
        TopBottomLeftRight = 15
    }

    public enum PaletteImageEffect { Inherit, Light, Dark }

    public enum PaletteRelativeAlign { Inherit, Near, Center, Far }

    public enum PaletteColorStyle { Solid, Switch25 }

    public enum InheritBool { Inherit, True, False }

    public enum PaletteImageStyle { Inherit, CenterMiddle }

    public enum PaletteTextTrim { Inherit, Character }

    public enum PaletteGraphicsHint { AntiAlias }

    public enum PaletteMode { ProfessionalOffice2003 }

    public enum PaletteBackStyle { ControlGroupBox }

    public enum PaletteBorderStyle { ControlGroupBox }

    public enum VisualOrientation { Bottom }

    public enum LabelStyle { NormalControl, BoldPanel, GroupBoxCaption }

    public enum ButtonStyle { Standalone, LowProfile }

    public enum SeparatorStyle { HighProfile }

    /// <summary>
    /// Background of one state: only Color1 is shown (as the control's back colour).
    /// </summary>
    public class PaletteBack
    {
        private readonly Action changed;
        private Color color1 = Color.Empty;

        internal PaletteBack(Action changed)
        {
            this.changed = changed;
        }

        public Color Color1 { get { return color1; } set { color1 = value; changed(); } }
        public Color Color2 { get; set; }
        public float ColorAngle { get; set; }
        public PaletteColorStyle ColorStyle { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
    }

    /// <summary>
    /// Border of one state: Color1, Width and DrawBorders are shown where the control draws a border.
    /// </summary>
    public class PaletteBorder
    {
        private readonly Action changed;
        private Color color1 = Color.Empty;
        private int width = -1;
        private PaletteDrawBorders drawBorders = PaletteDrawBorders.All;

        internal PaletteBorder(Action changed)
        {
            this.changed = changed;
        }

        public Color Color1 { get { return color1; } set { color1 = value; changed(); } }
        public int Width { get { return width; } set { width = value; changed(); } }
        public PaletteDrawBorders DrawBorders { get { return drawBorders; } set { drawBorders = value; changed(); } }
        public Color Color2 { get; set; }
        public float ColorAngle { get; set; }
        public PaletteColorStyle ColorStyle { get; set; }
        public int Rounding { get; set; }
        public PaletteGraphicsHint GraphicsHint { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
    }

    /// <summary>
    /// Short or long text of a content: Font and TextV are shown.
    /// </summary>
    public class PaletteContentText
    {
        private readonly Action changed;
        private Font font;
        private PaletteRelativeAlign textV;

        internal PaletteContentText(Action changed)
        {
            this.changed = changed;
        }

        public Font Font { get { return font; } set { font = value; changed(); } }
        public PaletteRelativeAlign TextV { get { return textV; } set { textV = value; changed(); } }
        public PaletteRelativeAlign TextH { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
        public PaletteTextTrim Trim { get; set; }
        public InheritBool MultiLine { get; set; }
        public PaletteRelativeAlign MultiLineH { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>
    /// Image settings of a content (held only).
    /// </summary>
    public class PaletteContentImage
    {
        public float Transparency { get; set; }
        public PaletteImageEffect Effect { get; set; }
        public PaletteRelativeAlign ImageH { get; set; }
        public PaletteRelativeAlign ImageV { get; set; }
    }

    /// <summary>
    /// Content of one state: texts, image, padding; Color1 is the text colour of input controls.
    /// </summary>
    public class PaletteContent
    {
        private readonly Action changed;
        private Color color1 = Color.Empty;

        internal PaletteContent(Action changed)
        {
            this.changed = changed;
            ShortText = new PaletteContentText(changed);
            LongText = new PaletteContentText(changed);
            Image = new PaletteContentImage();
        }

        public PaletteContentText ShortText { get; }
        public PaletteContentText LongText { get; }
        public PaletteContentImage Image { get; }
        public Padding Padding { get; set; }
        public InheritBool DrawFocus { get; set; }
        public Color Color1 { get { return color1; } set { color1 = value; changed(); } }
    }

    /// <summary>
    /// Back, border and content of one state of a button, input control or list.
    /// </summary>
    public class PaletteTriple
    {
        internal PaletteTriple(Action changed)
        {
            Back = new PaletteBack(changed);
            Border = new PaletteBorder(changed);
            Content = new PaletteContent(changed);
        }

        public PaletteBack Back { get; }
        public PaletteBorder Border { get; }
        public PaletteContent Content { get; }
    }

    /// <summary>
    /// One state of a combo box or list: the box itself (ComboBox) and its entries (Item).
    /// </summary>
    public class PaletteListStates : PaletteTriple
    {
        internal PaletteListStates(Action changed) : base(changed)
        {
            ComboBox = new PaletteTriple(changed);
            Item = new PaletteTriple(changed);
        }

        public PaletteTriple ComboBox { get; }
        public PaletteTriple Item { get; }
    }

    internal static class PaletteUtil
    {
        /// <summary>
        /// The first colour that is set, or Color.Empty.
        /// </summary>
        public static Color First(params Color[] colors)
        {
            foreach (Color c in colors)
            {
                if (!c.IsEmpty)
                {
                    return c;
                }
            }
            return Color.Empty;
        }

        public static Font First(params Font[] fonts)
        {
            foreach (Font f in fonts)
            {
                if (f != null)
                {
                    return f;
                }
            }
            return null;
        }
    }
}
