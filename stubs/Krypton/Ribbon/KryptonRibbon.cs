// Stand-in for the Krypton ribbon control (KryptonRibbon, its application button and menu, recent documents,
// ButtonSpecAppMenu, RibbonStrings): written from the calls in this tree. The ribbon is a plain strip docked
// at the top: an optional row with the application button and tab selector, then the selected tab's groups
// (in as many rows as the ribbon's width needs) with every item as a real WinForms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    public class KryptonRibbon : Control, ISupportInitialize
    {
        private static readonly Color ribbonBack = Color.FromArgb(223, 233, 245);
        private static readonly Color stripBack = Color.FromArgb(191, 210, 235);
        private readonly ToolTip toolTip = new ToolTip();
        private readonly List<Control> hosted = new List<Control>();
        private readonly List<KryptonRibbonGroupItem> built = new List<KryptonRibbonGroupItem>();
        private KryptonRibbonTab selectedTab;
        private bool displayTabs = true;
        private bool hideAppButtonAndTabArea;
        private bool rebuildPending;
        private int initCount;
        private ContextMenuStrip appMenu;
        private Button appButton;
        private FlowLayoutPanel area;
        private int areaTop;

        public KryptonRibbon()
        {
            Dock = DockStyle.Top;
            BackColor = ribbonBack;
            RibbonTabs = new RibbonCollection<KryptonRibbonTab>(() => this);
            RibbonAppButton = new RibbonAppButton(this);
            RibbonStrings = new RibbonStrings();
            Height = 100;
        }

        public RibbonCollection<KryptonRibbonTab> RibbonTabs { get; }
        public RibbonAppButton RibbonAppButton { get; }
        public RibbonStrings RibbonStrings { get; }

        public KryptonRibbonTab SelectedTab { get { return selectedTab; } set { selectedTab = value; Rebuild(); } }
        public bool DisplayTabs { get { return displayTabs; } set { displayTabs = value; Rebuild(); } }
        public bool HideAppButtonAndTabArea { get { return hideAppButtonAndTabArea; } set { hideAppButtonAndTabArea = value; Rebuild(); } }
        /// <summary>
        /// These properties only store their values here and change nothing on screen; in the
        /// Krypton ribbon they govern the caption area, the size below which the ribbon hides, the
        /// design helpers, minimizing, the quick access toolbar and which contextual tabs show.
        /// </summary>
        public bool HideCaptionArea { get; set; }
        public Size HideRibbonSize { get; set; }
        public bool InDesignHelperMode { get; set; }
        public bool AllowMinimizedChange { get; set; }
        public bool ShowMinimizeButton { get; set; }
        public QATLocation QATLocation { get; set; }
        public bool QATUserChange { get; set; }
        public string SelectedContext { get; set; }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (--initCount <= 0)
            {
                initCount = 0;
                Rebuild();
            }
        }

        internal void SetToolTip(Control control, string text)
        {
            if (control != null)
            {
                toolTip.SetToolTip(control, text);
            }
        }

        /// <summary>
        /// Lays the ribbon out again; once shown, this waits for the current event to finish, so a
        /// handler may change the ribbon from inside a click on it.
        /// </summary>
        internal void Rebuild()
        {
            if (initCount > 0 || IsDisposed)
            {
                return;
            }
            if (!IsHandleCreated)
            {
                Build();
            }
            else if (!rebuildPending)
            {
                rebuildPending = true;
                BeginInvoke((Action)Build);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Controls.Count == 0)
            {
                Build();
            }
            // Built again once the form has added its items, so their shortcut keys work before
            // the menu is first opened.
            BuildAppMenu();
        }

        private void Build()
        {
            rebuildPending = false;
            if (IsDisposed)
            {
                return;
            }
            SuspendLayout();
            foreach (Control c in hosted)
            {
                c.Parent?.Controls.Remove(c);
            }
            hosted.Clear();
            foreach (KryptonRibbonGroupItem item in built)
            {
                item.control = null;
            }
            built.Clear();
            while (Controls.Count > 0)
            {
                Controls[0].Dispose();
            }
            if (selectedTab == null || !RibbonTabs.Contains(selectedTab))
            {
                selectedTab = RibbonTabs.Count > 0 ? RibbonTabs[0] : null;
            }

            area = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true, Padding = new Padding(2), BackColor = Color.Transparent };
            Controls.Add(area);
            int top = 0;
            if (!hideAppButtonAndTabArea && (RibbonAppButton.AppButtonVisible || (displayTabs && RibbonTabs.Count > 0)))
            {
                var strip = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 26, WrapContents = false, BackColor = stripBack };
                if (RibbonAppButton.AppButtonVisible)
                {
                    strip.Controls.Add(MakeAppButton());
                }
                foreach (KryptonRibbonTab tab in RibbonTabs)
                {
                    tab.ribbon = this;
                    if (displayTabs)
                    {
                        strip.Controls.Add(MakeTabButton(tab));
                    }
                }
                Controls.Add(strip);
                top = strip.Height;
            }
            foreach (KryptonRibbonTab tab in RibbonTabs)
            {
                tab.ribbon = this;
                foreach (KryptonRibbonGroup group in tab.Groups)
                {
                    group.ribbon = this;
                    if (tab == selectedTab)
                    {
                        Control box = BuildGroup(group);
                        area.Controls.Add(box);
                    }
                }
            }
            areaTop = top;
            FitHeight();
            ResumeLayout(true);
        }

        /// <summary>
        /// Makes the ribbon as high as its groups need at its width: groups that do not fit beside
        /// each other go on to another row.
        /// </summary>
        private void FitHeight()
        {
            if (area != null)
            {
                // Groups that do not fit wrap into further rows and the ribbon grows taller; the
                // Krypton ribbon keeps its height and shrinks or collapses groups to fit its width
                // instead.
                Height = areaTop + Math.Max(40 + area.Padding.Vertical, area.GetPreferredSize(new Size(Width, 0)).Height) + 2;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        private Button MakeAppButton()
        {
            var button = new Button
            {
                Text = "File",
                AutoSize = true,
                Height = 22,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.FromArgb(30, 90, 170),
                ForeColor = Color.White,
                Margin = new Padding(2, 2, 8, 0),
                ContextMenuStrip = appMenu
            };
            button.Click += (s, e) => ShowAppMenu(button);
            appButton = button;
            return button;
        }

        private Button MakeTabButton(KryptonRibbonTab tab)
        {
            var button = new Button
            {
                Text = string.IsNullOrEmpty(tab.Text) ? " " : tab.Text,
                AutoSize = true,
                Height = 22,
                FlatStyle = FlatStyle.Flat,
                BackColor = tab == selectedTab ? ribbonBack : stripBack,
                Margin = new Padding(1, 2, 1, 0)
            };
            button.FlatAppearance.BorderSize = tab == selectedTab ? 1 : 0;
            button.Click += (s, e) => BeginInvoke((Action)(() => SelectedTab = tab));
            return button;
        }

        private void ShowAppMenu(Control button)
        {
            BuildAppMenu();
            appMenu.Show(button, new Point(0, button.Height));
        }

        /// <summary>
        /// The application menu: its items, then the recent documents under their heading, then the
        /// application button specs. It is the File button's context menu, which makes its items'
        /// shortcut keys work while the form has the focus.
        /// </summary>
        private void BuildAppMenu()
        {
            appMenu?.Dispose();
            appMenu = KryptonContextMenu.Build(RibbonAppButton.AppButtonMenuItems);
            // The recent documents follow the items in the one drop-down menu here, while the
            // Krypton ribbon shows them in a separate pane beside the menu items.
            if (RibbonAppButton.AppButtonShowRecentDocs && RibbonAppButton.AppButtonRecentDocs.Count > 0)
            {
                appMenu.Items.Add(new ToolStripSeparator());
                var heading = new ToolStripLabel(RibbonStrings.RecentDocuments);
                heading.Font = new Font(heading.Font, FontStyle.Bold);
                appMenu.Items.Add(heading);
                foreach (KryptonRibbonRecentDoc doc in RibbonAppButton.AppButtonRecentDocs)
                {
                    KryptonRibbonRecentDoc current = doc;
                    appMenu.Items.Add(new ToolStripMenuItem(doc.Text, null, (s, e) => current.PerformClick()));
                }
            }
            if (RibbonAppButton.AppButtonSpecs.Count > 0)
            {
                appMenu.Items.Add(new ToolStripSeparator());
                foreach (ButtonSpecAppMenu spec in RibbonAppButton.AppButtonSpecs)
                {
                    ButtonSpecAppMenu current = spec;
                    var item = new ToolStripMenuItem(spec.Text, spec.Image, (s, e) => current.PerformClick());
                    item.Visible = spec.Visible;
                    item.Enabled = spec.Enabled != ButtonEnabled.False;
                    appMenu.Items.Add(item);
                }
            }
            if (appButton != null)
            {
                appButton.ContextMenuStrip = appMenu;
            }
        }

        /// <summary>
        /// One group: its containers side by side, the title below, a line at the right edge.
        /// </summary>
        private Control BuildGroup(KryptonRibbonGroup group)
        {
            var box = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Margin = new Padding(0, 0, 4, 0),
                Padding = new Padding(0, 0, 3, 0)
            };
            var row = new FlowLayoutPanel { WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(0) };
            foreach (KryptonRibbonGroupContainer container in group.Items)
            {
                container.ribbon = this;
                Control c = BuildContainer(container);
                c.Visible = container.Visible;
                container.control = c;
                built.Add(container);
                row.Controls.Add(c);
            }
            box.Controls.Add(row);
            if (group.ShowTitle && !string.IsNullOrEmpty(group.TextLine1))
            {
                box.Controls.Add(new Label
                {
                    Text = group.TextLine1,
                    AutoSize = true,
                    ForeColor = Color.DimGray,
                    Anchor = AnchorStyles.None
                });
            }
            box.Paint += (s, e) =>
            {
                using (var pen = new Pen(Color.FromArgb(170, 190, 215)))
                {
                    e.Graphics.DrawLine(pen, box.Width - 1, 2, box.Width - 1, box.Height - 3);
                }
            };
            return box;
        }

        private Control BuildContainer(KryptonRibbonGroupContainer container)
        {
            var triple = container as KryptonRibbonGroupTriple;
            if (triple != null)
            {
                // A triple is always built at the larger of its two sizes, because this ribbon
                // never steps items down to smaller sizes when space runs short.
                GroupItemSize size = triple.MaximumSize >= triple.MinimumSize ? triple.MaximumSize : triple.MinimumSize;
                return BuildStack(triple.Items, size, size == GroupItemSize.Large);
            }
            var lines = container as KryptonRibbonGroupLines;
            if (lines != null)
            {
                return BuildStack(lines.Items, GroupItemSize.Medium, false);
            }
            return container.Build(GroupItemSize.Large) ?? new Label { Width = 0 };
        }

        private Control BuildStack(IEnumerable<KryptonRibbonGroupItem> items, GroupItemSize size, bool sideBySide)
        {
            var panel = new FlowLayoutPanel
            {
                FlowDirection = sideBySide ? FlowDirection.LeftToRight : FlowDirection.TopDown,
                WrapContents = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Margin = new Padding(1)
            };
            foreach (KryptonRibbonGroupItem item in items)
            {
                item.ribbon = this;
                Control c = item.Build(size);
                if (c == null)
                {
                    continue;
                }
                if (item is KryptonRibbonGroupCustomControl)
                {
                    hosted.Add(c);
                }
                built.Add(item);
                panel.Controls.Add(c);
                item.Attached();
            }
            return panel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
                appMenu?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The application button: its menu items, recent documents and button specs.
    /// </summary>
    public class RibbonAppButton
    {
        private readonly KryptonRibbon ribbon;
        private bool appButtonVisible = true;

        internal RibbonAppButton(KryptonRibbon ribbon)
        {
            this.ribbon = ribbon;
            AppButtonMenuItems = new KryptonContextMenuCollection();
            AppButtonRecentDocs = new List<KryptonRibbonRecentDoc>();
            AppButtonSpecs = new List<ButtonSpecAppMenu>();
            AppButtonShowRecentDocs = true;
        }

        public KryptonContextMenuCollection AppButtonMenuItems { get; }
        public List<KryptonRibbonRecentDoc> AppButtonRecentDocs { get; }
        public List<ButtonSpecAppMenu> AppButtonSpecs { get; }
        public bool AppButtonShowRecentDocs { get; set; }
        public bool AppButtonVisible { get { return appButtonVisible; } set { appButtonVisible = value; ribbon.Rebuild(); } }
    }

    public class RibbonStrings
    {
        public RibbonStrings()
        {
            RecentDocuments = "Recent Documents";
        }

        public string RecentDocuments { get; set; }
    }

    /// <summary>
    /// Entry of the application menu's recent documents; Click has the entry as sender.
    /// </summary>
    public class KryptonRibbonRecentDoc : Component
    {
        public event EventHandler Click;

        public string Text { get; set; }

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Button shown at the foot of the application menu.
    /// </summary>
    public class ButtonSpecAppMenu : ButtonSpec
    {
    }
}
