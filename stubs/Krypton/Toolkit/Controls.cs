// Stand-in for the Krypton toolkit's labels, check boxes, input controls, lists, panels, group box, split
// container, form, manager and message box: written from the calls in this tree. Each is the WinForms
// control of the same role; palette text/back colours and fonts are shown, other palette values are held.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    internal static class PaletteShow
    {
        /// <summary>
        /// Shows the first set text colour and font of content palettes (in priority order) on a control;
        /// what no palette sets is left as the control has it.
        /// </summary>
        public static void Content(Control c, bool bold, params PaletteContent[] states)
        {
            if (states.Any(s => s == null))
            {
                return;
            }
            Color fore = PaletteUtil.First(states.Select(s => s.Color1).ToArray());
            if (!fore.IsEmpty)
            {
                c.ForeColor = fore;
            }
            Font font = PaletteUtil.First(states.Select(s => s.ShortText.Font).ToArray());
            if (font != null)
            {
                c.Font = font;
            }
            else if (bold)
            {
                c.Font = new Font(c.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Shows the back colour, text colour and font of triple palettes on an input control or list.
        /// </summary>
        public static void Triple(Control c, params PaletteTriple[] states)
        {
            if (states.Any(s => s == null))
            {
                return;
            }
            Content(c, false, states.Select(s => s.Content).ToArray());
            Color back = PaletteUtil.First(states.Select(s => s.Back.Color1).ToArray());
            if (back.A != 0)
            {
                c.BackColor = back;
            }
        }

        /// <summary>
        /// Preferred size of a label-like control: text plus image side by side.
        /// </summary>
        public static Size WithImage(Size text, Image image, string caption)
        {
            if (image == null)
            {
                return text;
            }
            int width = string.IsNullOrEmpty(caption) ? image.Width + 4 : text.Width + image.Width + 4;
            return new Size(width, Math.Max(text.Height, image.Height + 4));
        }

        public static void PlaceImage(Label label, Image image)
        {
            label.Image = image;
            label.ImageAlign = string.IsNullOrEmpty(label.Text) ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            label.TextAlign = image == null ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight;
            label.PerformLayout();
        }
    }

    public class KryptonLabel : Label
    {
        private LabelStyle labelStyle;

        public KryptonLabel()
        {
            AutoSize = true;
            Values = new ContentValues(this, img => PaletteShow.PlaceImage(this, img));
            StateCommon = new PaletteContent(Apply);
            StateNormal = new PaletteContent(Apply);
            StateDisabled = new PaletteContent(Apply);
        }

        public ContentValues Values { get; }
        public PaletteContent StateCommon { get; }
        public PaletteContent StateNormal { get; }
        public PaletteContent StateDisabled { get; }
        public LabelStyle LabelStyle { get { return labelStyle; } set { labelStyle = value; Apply(); } }

        private void Apply()
        {
            // Only StateNormal and then StateCommon are read here, so values set on StateDisabled
            // are held but never shown, whereas Krypton draws a disabled label with its disabled
            // palette.
            PaletteShow.Content(this, labelStyle != LabelStyle.NormalControl, StateNormal, StateCommon);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return PaletteShow.WithImage(base.GetPreferredSize(proposedSize), Image, Text);
        }
    }

    public class KryptonWrapLabel : Label
    {
    }

    public class KryptonLinkLabel : LinkLabel
    {
        public KryptonLinkLabel()
        {
            AutoSize = true;
            Values = new ContentValues(this, img => PaletteShow.PlaceImage(this, img));
            StateCommon = new PaletteContent(Apply);
            StateNormal = new PaletteContent(Apply);
            StateDisabled = new PaletteContent(Apply);
            OverrideFocus = new PaletteContent(Apply);
            OverrideNotVisited = new PaletteContent(Apply);
            OverrideVisited = new PaletteContent(Apply);
            OverridePressed = new PaletteContent(Apply);
        }

        /// <summary>
        /// Krypton raises a plain EventHandler when the link is clicked.
        /// </summary>
        public new event EventHandler LinkClicked;

        public ContentValues Values { get; }
        public PaletteContent StateCommon { get; }
        public PaletteContent StateNormal { get; }
        public PaletteContent StateDisabled { get; }
        public PaletteContent OverrideFocus { get; }
        public PaletteContent OverrideNotVisited { get; }
        public PaletteContent OverrideVisited { get; }
        public PaletteContent OverridePressed { get; }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            LinkClicked?.Invoke(this, e);
        }

        private void Apply()
        {
            PaletteShow.Content(this, false, StateNormal, StateCommon);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return PaletteShow.WithImage(base.GetPreferredSize(proposedSize), Image, Text);
        }
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox()
        {
            AutoSize = true;
            Values = new ContentValues(this, img => { Image = img; TextImageRelation = TextImageRelation.ImageBeforeText; });
            StateCommon = new PaletteContent(Apply);
            StateNormal = new PaletteContent(Apply);
            StateDisabled = new PaletteContent(Apply);
            OverrideFocus = new PaletteContent(Apply);
        }

        public ContentValues Values { get; }
        public PaletteContent StateCommon { get; }
        public PaletteContent StateNormal { get; }
        public PaletteContent StateDisabled { get; }
        public PaletteContent OverrideFocus { get; }

        private void Apply()
        {
            PaletteShow.Content(this, false, StateNormal, StateCommon);
        }
    }

    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton()
        {
            AutoSize = true;
            Values = new ContentValues(this, img => { Image = img; TextImageRelation = TextImageRelation.ImageBeforeText; });
            StateCommon = new PaletteContent(Apply);
            StateNormal = new PaletteContent(Apply);
            StateDisabled = new PaletteContent(Apply);
            OverrideFocus = new PaletteContent(Apply);
        }

        public ContentValues Values { get; }
        public PaletteContent StateCommon { get; }
        public PaletteContent StateNormal { get; }
        public PaletteContent StateDisabled { get; }
        public PaletteContent OverrideFocus { get; }

        private void Apply()
        {
            PaletteShow.Content(this, false, StateNormal, StateCommon);
        }
    }

    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox()
        {
            StateCommon = new PaletteTriple(Apply);
            StateActive = new PaletteTriple(Apply);
            StateDisabled = new PaletteTriple(Apply);
        }

        public PaletteTriple StateCommon { get; }
        public PaletteTriple StateActive { get; }
        public PaletteTriple StateDisabled { get; }
        public bool AlwaysActive { get; set; }
        public string CueBannerText { get; set; }

        private void Apply()
        {
            // Only StateCommon is shown, so values set on StateActive or StateDisabled, and the
            // AlwaysActive flag, change nothing here, whereas Krypton draws with the active
            // palette while the box has focus.
            PaletteShow.Triple(this, StateCommon);
        }
    }

    public class KryptonNumericUpDown : NumericUpDown
    {
        public KryptonNumericUpDown()
        {
            StateCommon = new PaletteTriple(Apply);
            StateActive = new PaletteTriple(Apply);
        }

        public PaletteTriple StateCommon { get; }
        public PaletteTriple StateActive { get; }
        public bool AlwaysActive { get; set; }

        private void Apply()
        {
            // As in the text box, only StateCommon is shown; StateActive and AlwaysActive are held
            // without effect, unlike Krypton.
            PaletteShow.Triple(this, StateCommon);
        }
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public KryptonComboBox()
        {
            StateCommon = new PaletteListStates(Apply);
            StateNormal = new PaletteListStates(Apply);
            StateActive = new PaletteListStates(Apply);
            StateDisabled = new PaletteListStates(Apply);
            StateTracking = new PaletteListStates(Apply);
        }

        public PaletteListStates StateCommon { get; }
        public PaletteListStates StateNormal { get; }
        public PaletteListStates StateActive { get; }
        public PaletteListStates StateDisabled { get; }
        public PaletteListStates StateTracking { get; }
        public bool AlwaysActive { get; set; }

        private void Apply()
        {
            // Only the ComboBox part of StateNormal and StateCommon is shown; the active, disabled
            // and tracking states and the Item palettes are held without effect, unlike Krypton,
            // which uses them for those states and for the drop-down entries.
            PaletteShow.Triple(this, StateNormal?.ComboBox, StateCommon?.ComboBox);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class KryptonCheckedListBox : CheckedListBox
    {
        public KryptonCheckedListBox()
        {
            StateCommon = new PaletteListStates(Apply);
            StateNormal = new PaletteListStates(Apply);
            StateDisabled = new PaletteListStates(Apply);
            StateActive = new PaletteListStates(Apply);
            StateTracking = new PaletteListStates(Apply);
            StatePressed = new PaletteListStates(Apply);
            StateCheckedNormal = new PaletteListStates(Apply);
            StateCheckedTracking = new PaletteListStates(Apply);
            StateCheckedPressed = new PaletteListStates(Apply);
            OverrideFocus = new PaletteListStates(Apply);
        }

        public PaletteListStates StateCommon { get; }
        public PaletteListStates StateNormal { get; }
        public PaletteListStates StateDisabled { get; }
        public PaletteListStates StateActive { get; }
        public PaletteListStates StateTracking { get; }
        public PaletteListStates StatePressed { get; }
        public PaletteListStates StateCheckedNormal { get; }
        public PaletteListStates StateCheckedTracking { get; }
        public PaletteListStates StateCheckedPressed { get; }
        public PaletteListStates OverrideFocus { get; }
        public bool AlwaysActive { get; set; }

        private void Apply()
        {
            PaletteShow.Triple(this, StateNormal, StateCommon);
        }
    }

    public class KryptonListBox : ListBox
    {
        public KryptonListBox()
        {
            StateCommon = new PaletteListStates(Apply);
            StateNormal = new PaletteListStates(Apply);
            StateDisabled = new PaletteListStates(Apply);
            StateTracking = new PaletteListStates(Apply);
            StatePressed = new PaletteListStates(Apply);
            StateCheckedNormal = new PaletteListStates(Apply);
            StateCheckedTracking = new PaletteListStates(Apply);
            StateCheckedPressed = new PaletteListStates(Apply);
            OverrideFocus = new PaletteListStates(Apply);
        }

        public PaletteListStates StateCommon { get; }
        public PaletteListStates StateNormal { get; }
        public PaletteListStates StateDisabled { get; }
        public PaletteListStates StateTracking { get; }
        public PaletteListStates StatePressed { get; }
        public PaletteListStates StateCheckedNormal { get; }
        public PaletteListStates StateCheckedTracking { get; }
        public PaletteListStates StateCheckedPressed { get; }
        public PaletteListStates OverrideFocus { get; }

        private void Apply()
        {
            PaletteShow.Triple(this, StateNormal, StateCommon);
        }
    }

    public class KryptonTrackBar : TrackBar
    {
        /// <summary>
        /// DrawBackground is only held; the bar keeps the plain WinForms look, unlike Krypton,
        /// which draws a palette background when it is true.
        /// </summary>
        public bool DrawBackground { get; set; }
    }

    public class KryptonDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// The value, or null when the check box is shown and unticked. Null unticks it.
        /// </summary>
        public object ValueNullable
        {
            get { return ShowCheckBox && !Checked ? null : (object)Value; }
            set
            {
                if (value == null || value == DBNull.Value)
                {
                    Checked = false;
                }
                else
                {
                    Value = (DateTime)value;
                    Checked = true;
                }
            }
        }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Group box whose children go into Panel; Values.Heading is the caption.
    /// </summary>
    public class KryptonGroupBox : GroupBox, ISupportInitialize
    {
        public KryptonGroupBox()
        {
            Panel = new KryptonPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
            Values = new GroupBoxValues(this);
            StateCommon = new PaletteTriple(() => PaletteShow.Triple(this, StateCommon));
        }

        public KryptonPanel Panel { get; }
        public PaletteTriple StateCommon { get; }
        public GroupBoxValues Values { get; }
        public LabelStyle CaptionStyle { get; set; }
        public PaletteBackStyle GroupBackStyle { get; set; }
        public PaletteBorderStyle GroupBorderStyle { get; set; }

        /// <summary>
        /// While the designer code runs the panel is not docked, so the children it adds keep
        /// their designed places.
        /// </summary>
        public void BeginInit()
        {
            Panel.Dock = DockStyle.None;
        }

        /// <summary>
        /// The group now has its designed size: the panel takes its place, and the children's
        /// anchors are measured against it (they were measured against the panel's first size).
        /// </summary>
        public void EndInit()
        {
            Panel.SuspendLayout();
            Panel.Bounds = DisplayRectangle;
            foreach (Control child in Panel.Controls)
            {
                AnchorStyles anchor = child.Anchor;
                child.Anchor = AnchorStyles.None;
                child.Anchor = anchor;
            }
            Panel.Dock = DockStyle.Fill;
            Panel.ResumeLayout(false);
        }
    }

    public class GroupBoxValues
    {
        private readonly Control owner;

        internal GroupBoxValues(Control owner)
        {
            this.owner = owner;
        }

        public string Heading { get { return owner.Text; } set { owner.Text = value; } }
    }

    public class KryptonSplitContainer : SplitContainer
    {
        /// <summary>
        /// SeparatorStyle is only held; the splitter keeps the plain WinForms look, unlike Krypton,
        /// which draws the separator in that style.
        /// </summary>
        public SeparatorStyle SeparatorStyle { get; set; }
    }

    /// <summary>
    /// A plain WinForms window frame, unlike Krypton's form, which draws its own palette-styled
    /// caption and border.
    /// </summary>
    public class KryptonForm : Form
    {
    }

    /// <summary>
    /// Global palette manager; WinForms draws with its own look, so it only joins its container.
    /// </summary>
    public class KryptonManager : Component
    {
        public KryptonManager(IContainer container)
        {
            container?.Add(this);
        }
    }

    /// <summary>
    /// Shows a WinForms message box and returns the button pressed.
    /// </summary>
    public static class KryptonMessageBox
    {
        /// <summary>
        /// Each overload shows the standard WinForms message box rather than Krypton's
        /// palette-styled dialog.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A null owner picks the MessageBox overload that takes no owner instead of passing
            // null on.
            return owner == null ? MessageBox.Show(text, caption, buttons, icon) : MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
