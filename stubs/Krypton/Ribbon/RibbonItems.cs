// Stand-in for the Krypton ribbon's tabs, groups, containers and group items: written from the calls in this
// tree. Each item makes a real WinForms control when the ribbon lays out the selected tab, and property
// changes made afterwards (Text, Image, Checked, Enabled, Visible, Value) update that control.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    /// <summary>
    /// Imitates the Krypton ribbon by building a real WinForms control for each group item whenever
    /// the ribbon lays out. Krypton instead draws most group items itself inside the ribbon.
    /// Collection changes and the Text, TextLine1, ShowTitle and CustomControl setters ask the
    /// owning ribbon to rebuild. The Visible, Enabled, Checked and Value setters only push into the
    /// control from the last Build, so they reach the screen only once a layout has run.
    /// </summary>
    public enum QATLocation { Above, AboveRibbon, BelowRibbon, Hidden }

    public enum GroupButtonType { Push, Check, DropDown, Split }

    public enum GroupItemSize { Small, Medium, Large }

    /// <summary>
    /// Ribbon collection: adding, removing or replacing an entry asks the ribbon to lay out again.
    /// </summary>
    public class RibbonCollection<T> : Collection<T>
    {
        private readonly Func<KryptonRibbon> ribbon;

        internal RibbonCollection(Func<KryptonRibbon> ribbon)
        {
            this.ribbon = ribbon;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        private void Changed()
        {
            ribbon()?.Rebuild();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed();
        }
    }

    public class KryptonRibbonTab : Component
    {
        internal KryptonRibbon ribbon;
        private string text;

        public KryptonRibbonTab()
        {
            Groups = new RibbonCollection<KryptonRibbonGroup>(() => ribbon);
        }

        public RibbonCollection<KryptonRibbonGroup> Groups { get; }
        public string Text { get { return text; } set { text = value; ribbon?.Rebuild(); } }
    }

    public class KryptonRibbonGroup : Component
    {
        internal KryptonRibbon ribbon;
        private string textLine1;
        private bool showTitle = true;

        public KryptonRibbonGroup()
        {
            Items = new RibbonCollection<KryptonRibbonGroupContainer>(() => ribbon);
            AllowCollapsed = true;
            DialogBoxLauncher = true;
        }

        public RibbonCollection<KryptonRibbonGroupContainer> Items { get; }
        public string TextLine1 { get { return textLine1; } set { textLine1 = value; ribbon?.Rebuild(); } }
        public bool ShowTitle { get { return showTitle; } set { showTitle = value; ribbon?.Rebuild(); } }
        /// <summary>
        /// AllowCollapsed and DialogBoxLauncher are only stored here. In Krypton, they let the
        /// group collapse when space runs short and show a launcher button on the group title.
        /// </summary>
        public bool AllowCollapsed { get; set; }
        public bool DialogBoxLauncher { get; set; }
    }

    /// <summary>
    /// Base of everything that sits in a group. Enabled and Visible go straight to the real control.
    /// </summary>
    public abstract class KryptonRibbonGroupItem : Component
    {
        internal KryptonRibbon ribbon;
        internal Control control;
        private bool visible = true;
        private bool enabled = true;

        public virtual bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (control != null)
                {
                    control.Visible = value;
                }
            }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (control != null)
                {
                    control.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Makes the real control for this item at a size; null for items without one.
        /// </summary>
        internal virtual Control CreateItemControl(GroupItemSize size)
        {
            return null;
        }

        /// <summary>
        /// Called once the real control sits in its container.
        /// </summary>
        internal virtual void Attached()
        {
        }

        internal Control Build(GroupItemSize size)
        {
            control = CreateItemControl(size);
            if (control != null && !(this is KryptonRibbonGroupCustomControl))
            {
                control.Visible = visible;
                control.Enabled = enabled;
            }
            return control;
        }
    }

    public abstract class KryptonRibbonGroupContainer : KryptonRibbonGroupItem
    {
    }

    /// <summary>
    /// Up to three items: side by side when large, stacked when medium or small.
    /// </summary>
    public class KryptonRibbonGroupTriple : KryptonRibbonGroupContainer
    {
        public KryptonRibbonGroupTriple()
        {
            Items = new RibbonCollection<KryptonRibbonGroupItem>(() => ribbon);
            MinimumSize = GroupItemSize.Small;
            MaximumSize = GroupItemSize.Large;
        }

        public RibbonCollection<KryptonRibbonGroupItem> Items { get; }
        /// <summary>
        /// MinimumSize and MaximumSize are only stored and never read in this stub. Krypton uses
        /// them to limit the sizes the triple's items may shrink or grow to.
        /// </summary>
        public GroupItemSize MinimumSize { get; set; }
        public GroupItemSize MaximumSize { get; set; }
    }

    /// <summary>
    /// Items stacked in lines.
    /// </summary>
    public class KryptonRibbonGroupLines : KryptonRibbonGroupContainer
    {
        public KryptonRibbonGroupLines()
        {
            Items = new RibbonCollection<KryptonRibbonGroupItem>(() => ribbon);
        }

        public RibbonCollection<KryptonRibbonGroupItem> Items { get; }
    }

    public class KryptonRibbonGroupSeparator : KryptonRibbonGroupContainer
    {
        internal override Control CreateItemControl(GroupItemSize size)
        {
            return new Label { BorderStyle = BorderStyle.Fixed3D, Width = 2, Height = 62, Margin = new Padding(3, 2, 3, 2) };
        }
    }

    /// <summary>
    /// Push, check, drop-down or split button. The drop-down kind, and the arrow part of the split kind,
    /// open KryptonContextMenu (or else ContextMenuStrip) below the button.
    /// </summary>
    public class KryptonRibbonGroupButton : KryptonRibbonGroupItem
    {
        private static readonly Color checkedBack = Color.FromArgb(252, 217, 121);
        private string textLine1;
        private Image imageLarge;
        private Image imageSmall;
        private bool isChecked;
        private GroupButtonType buttonType;
        private GroupItemSize builtSize;
        private Point lastDown;
        private ContextMenuStrip contextMenuStrip;
        private string toolTipBody;

        public event EventHandler Click;

        public string TextLine1 { get { return textLine1; } set { textLine1 = value; ShowState(); } }
        public Image ImageLarge { get { return imageLarge; } set { imageLarge = value; ShowState(); } }
        public Image ImageSmall { get { return imageSmall; } set { imageSmall = value; ShowState(); } }
        public GroupButtonType ButtonType { get { return buttonType; } set { buttonType = value; ShowState(); } }
        public int MinWidth { get; set; }
        public string ToolTipBody { get { return toolTipBody; } set { toolTipBody = value; ribbon?.SetToolTip(control, value); } }
        public bool Checked { get { return isChecked; } set { isChecked = value; ShowState(); } }
        public KryptonContextMenu KryptonContextMenu { get; set; }

        /// <summary>
        /// Right-click menu of the button.
        /// </summary>
        public ContextMenuStrip ContextMenuStrip
        {
            get { return contextMenuStrip; }
            set
            {
                contextMenuStrip = value;
                if (control != null)
                {
                    control.ContextMenuStrip = value;
                }
            }
        }

        internal override Control CreateItemControl(GroupItemSize size)
        {
            builtSize = size;
            var button = new Button { FlatStyle = FlatStyle.Flat, Margin = new Padding(1), ContextMenuStrip = contextMenuStrip };
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseOverBackColor = Color.FromArgb(253, 236, 170);
            button.MouseDown += (s, e) => lastDown = e.Location;
            button.Click += ButtonClicked;
            control = button;
            ribbon?.SetToolTip(button, toolTipBody);
            ShowState();
            return button;
        }

        private void ButtonClicked(object sender, EventArgs e)
        {
            bool onArrow = builtSize == GroupItemSize.Large ? lastDown.Y >= control.Height - 18 : lastDown.X >= control.Width - 14;
            lastDown = Point.Empty;
            if (buttonType == GroupButtonType.DropDown || (buttonType == GroupButtonType.Split && onArrow))
            {
                if (KryptonContextMenu != null)
                {
                    KryptonContextMenu.ShowAt(control, new Point(0, control.Height));
                }
                else
                {
                    contextMenuStrip?.Show(control, new Point(0, control.Height));
                }
                return;
            }
            if (buttonType == GroupButtonType.Check)
            {
                Checked = !Checked;
            }
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows text, image and checked state on the real button: large has the image above the
        /// text, medium and small a small image before it.
        /// </summary>
        private void ShowState()
        {
            var button = control as Button;
            if (button == null)
            {
                return;
            }
            // Medium and Small are laid out alike here, each with its text beside a small image.
            // In Krypton, a Small button shows only its small image and no text.
            bool large = builtSize == GroupItemSize.Large;
            string arrow = buttonType == GroupButtonType.DropDown || buttonType == GroupButtonType.Split ? " \u25BE" : "";
            Image image = large ? imageLarge ?? imageSmall : imageSmall ?? (imageLarge == null ? null : new Bitmap(imageLarge, 16, 16));
            button.Text = textLine1 + arrow;
            button.Image = image;
            button.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            button.ImageAlign = large ? ContentAlignment.TopCenter : ContentAlignment.MiddleLeft;
            button.TextAlign = large ? ContentAlignment.BottomCenter : ContentAlignment.MiddleLeft;
            button.BackColor = isChecked ? checkedBack : Color.Transparent;
            Size text = TextRenderer.MeasureText(button.Text, button.Font);
            button.Size = large
                ? new Size(Math.Max(Math.Max(MinWidth, 44), text.Width + 12), 66)
                : new Size(text.Width + (image != null ? image.Width + 14 : 12), 22);
        }
    }

    public class KryptonRibbonGroupRadioButton : KryptonRibbonGroupItem
    {
        private string textLine1;
        private bool isChecked;

        public string TextLine1 { get { return textLine1; } set { textLine1 = value; if (control != null) control.Text = value; } }
        public string ToolTipTitle { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                var radio = control as RadioButton;
                if (radio != null)
                {
                    radio.Checked = value;
                }
            }
        }

        internal override Control CreateItemControl(GroupItemSize size)
        {
            var radio = new RadioButton { Text = textLine1, AutoSize = true, Margin = new Padding(3, 1, 3, 1) };
            radio.CheckedChanged += (s, e) => isChecked = radio.Checked;
            ribbon?.SetToolTip(radio, ToolTipTitle);
            return radio;
        }

        internal override void Attached()
        {
            // Set once in the container, so WinForms unchecks the sibling radio buttons.
            ((RadioButton)control).Checked = isChecked;
        }
    }

    public class KryptonRibbonGroupLabel : KryptonRibbonGroupItem
    {
        private string textLine1;

        public string TextLine1 { get { return textLine1; } set { textLine1 = value; if (control != null) control.Text = value; } }

        internal override Control CreateItemControl(GroupItemSize size)
        {
            return new Label { Text = textLine1, AutoSize = true, Margin = new Padding(3, 6, 3, 5), BackColor = Color.Transparent };
        }
    }

    /// <summary>
    /// Hosts any control in a group.
    /// </summary>
    public class KryptonRibbonGroupCustomControl : KryptonRibbonGroupItem
    {
        private Control customControl;

        public Control CustomControl
        {
            get { return customControl; }
            set
            {
                customControl = value;
                ribbon?.Rebuild();
            }
        }

        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                if (customControl != null)
                {
                    customControl.Visible = value;
                }
            }
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                if (customControl != null)
                {
                    customControl.Enabled = value;
                }
            }
        }

        internal override Control CreateItemControl(GroupItemSize size)
        {
            return customControl;
        }
    }

    public class KryptonRibbonGroupDateTimePicker : KryptonRibbonGroupItem
    {
        private DateTime value = DateTime.Now;
        private DateTimePickerFormat format = DateTimePickerFormat.Long;
        private bool showUpDown;

        public DateTime Value
        {
            get { return value; }
            set
            {
                this.value = value;
                if (control != null)
                {
                    ((DateTimePicker)control).Value = value;
                }
            }
        }

        public DateTimePickerFormat Format { get { return format; } set { format = value; if (control != null) ((DateTimePicker)control).Format = value; } }
        public bool ShowUpDown { get { return showUpDown; } set { showUpDown = value; if (control != null) ((DateTimePicker)control).ShowUpDown = value; } }
        /// <summary>
        /// CalendarTodayDate and MaximumSize are only stored, so the picker never receives them.
        /// Krypton applies them to the picker it hosts.
        /// </summary>
        public DateTime CalendarTodayDate { get; set; }
        public Size MinimumSize { get; set; }
        public Size MaximumSize { get; set; }

        internal override Control CreateItemControl(GroupItemSize size)
        {
            var picker = new DateTimePicker
            {
                Format = format,
                ShowUpDown = showUpDown,
                Value = value,
                Width = MinimumSize.Width > 0 ? MinimumSize.Width : 120,
                Margin = new Padding(3, 2, 3, 2)
            };
            picker.ValueChanged += (s, e) => value = picker.Value;
            return picker;
        }
    }
}
