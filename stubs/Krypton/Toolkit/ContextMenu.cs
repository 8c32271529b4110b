// Stand-in for the Krypton toolkit's context menu (KryptonContextMenu and its item types): written from the
// calls in this tree. The menu is built as a WinForms ContextMenuStrip each time it is shown; item clicks
// raise the Krypton item's Click with the item as sender.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public abstract class KryptonContextMenuItemBase : Component
    {
        /// <summary>
        /// Adds the WinForms items for this entry to a menu.
        /// </summary>
        internal abstract void AddTo(ToolStripItemCollection target);
    }

    public class KryptonContextMenuCollection : List<KryptonContextMenuItemBase>
    {
    }

    public class KryptonContextMenu : Component
    {
        private ContextMenuStrip strip;

        public KryptonContextMenu()
        {
            Items = new KryptonContextMenuCollection();
        }

        public event CancelEventHandler Opening;

        public KryptonContextMenuCollection Items { get; }

        internal bool IsShowing { get { return strip != null && strip.Visible; } }

        /// <summary>
        /// Builds a strip from entries; shared with the ribbon's application menu.
        /// </summary>
        internal static ContextMenuStrip Build(IEnumerable<KryptonContextMenuItemBase> items)
        {
            var menu = new ContextMenuStrip();
            foreach (KryptonContextMenuItemBase item in items)
            {
                item.AddTo(menu.Items);
            }
            return menu;
        }

        /// <summary>
        /// Raises Opening and, unless cancelled, shows the menu at a point of a control.
        /// </summary>
        internal void ShowAt(Control owner, Point location)
        {
            var args = new CancelEventArgs();
            Opening?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }
            strip?.Dispose();
            strip = Build(Items);
            strip.Show(owner, location);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                strip?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A group of entries shown one after the other.
    /// </summary>
    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItems()
        {
            Items = new KryptonContextMenuCollection();
        }

        public KryptonContextMenuItems(KryptonContextMenuItemBase[] children) : this()
        {
            Items.AddRange(children);
        }

        public KryptonContextMenuCollection Items { get; }

        internal override void AddTo(ToolStripItemCollection target)
        {
            foreach (KryptonContextMenuItemBase item in Items)
            {
                item.AddTo(target);
            }
        }
    }

    /// <summary>
    /// Menu entry; subclassed by the tree (map type and view preset entries, time intervals).
    /// </summary>
    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItem()
        {
            Items = new KryptonContextMenuCollection();
        }

        public event EventHandler Click;

        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Checked { get; set; }
        public Keys ShortcutKeys { get; set; }
        public string ShortcutKeyDisplayString { get; set; }

        /// <summary>
        /// Entries of the sub-menu.
        /// </summary>
        public KryptonContextMenuCollection Items { get; }

        internal override void AddTo(ToolStripItemCollection target)
        {
            var item = new ToolStripMenuItem(Text, Image)
            {
                Checked = Checked,
                ShortcutKeyDisplayString = ShortcutKeyDisplayString
            };
            try
            {
                item.ShortcutKeys = ShortcutKeys;
            }
            catch (InvalidEnumArgumentException)
            {
            }
            foreach (KryptonContextMenuItemBase child in Items)
            {
                child.AddTo(item.DropDownItems);
            }
            if (item.DropDownItems.Count == 0)
            {
                item.Click += (s, e) => Click?.Invoke(this, EventArgs.Empty);
            }
            target.Add(item);
        }
    }

    public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
    {
        internal override void AddTo(ToolStripItemCollection target)
        {
            target.Add(new ToolStripSeparator());
        }
    }

    public class KryptonContextMenuHeading : KryptonContextMenuItemBase
    {
        public string ExtraText { get; set; }

        internal override void AddTo(ToolStripItemCollection target)
        {
            var label = new ToolStripLabel(ExtraText);
            label.Font = new Font(label.Font, FontStyle.Bold);
            target.Add(label);
        }
    }

    /// <summary>
    /// Colour grid entry; the tree only creates it empty, so it adds nothing to the menu.
    /// </summary>
    public class KryptonContextMenuColorColumns : KryptonContextMenuItemBase
    {
        internal override void AddTo(ToolStripItemCollection target)
        {
        }
    }
}
