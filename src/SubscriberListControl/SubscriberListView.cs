/*
 * A scrolling, owner-drawn list of subscriber rows. Add and Remove keep the items list and also
 * register this view in the item's Views, so the item's Refresh can call UpdateItems here.
 * UpdateItems rebuilds the sorted shown array, which painting and clicking both index by row.
 * IndicatorBounds gives the same indicator layout to OnPaint and OnMouseClick, so a click lands on
 * the indicator drawn there. Selection is a set kept apart from the row order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SubscriberListControl
{
    public delegate void SubsriberIconClickedDel(SubscriberItem item, IStatusIndicatorUI icon);

    /// <summary>
    /// A scrolling list of subscribers by name: each row shows the item's icon, its user and its
    /// status indicators. Clicking an indicator raises OnSubscriberStatusUIClicked (a check
    /// indicator switches first); clicking elsewhere selects the row.
    /// </summary>
    public class SubscriberListView : ScrollableControl
    {
        private const int RowHeight = 24;
        private const int IconSize = 21;

        /// <summary>
        /// Membership in insertion order; shown is the sorted copy that rows are read from.
        /// </summary>
        private readonly List<SubscriberItem> items = new List<SubscriberItem>();
        /// <summary>
        /// A removed item is also taken out of this set, so it cannot stay selected.
        /// </summary>
        private readonly HashSet<SubscriberItem> selected = new HashSet<SubscriberItem>();
        private SubscriberItem[] shown = new SubscriberItem[0];

        public event SubsriberIconClickedDel OnSubscriberStatusUIClicked;

        public SubscriberListView()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
            // ResizeRedraw matters because rows span the client width and indicators sit against
            // its right edge; Selectable lets the Focus call on click take the focus.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        /// <summary>
        /// When set, a click checks or unchecks a row and leaves the others; otherwise a click
        /// selects that row alone (Ctrl adds it to the selection).
        /// </summary>
        public bool AllowSingleClickCheck { get; set; }

        /// <summary>
        /// The items in the order shown.
        /// </summary>
        public SubscriberItem[] GetAllSubscribers()
        {
            // A copy, so callers cannot change the array the rows are read from.
            return shown.ToArray();
        }

        internal void Add(SubscriberItem item)
        {
            // A second Add of the same item does nothing, so the item records this view once.
            if (!items.Contains(item))
            {
                items.Add(item);
                // Registers the view so the item's Refresh reaches it; Remove undoes this.
                item.Views.Add(this);
                UpdateItems();
            }
        }

        internal void Remove(SubscriberItem item)
        {
            if (items.Remove(item))
            {
                item.Views.Remove(this);
                selected.Remove(item);
                UpdateItems();
            }
        }

        internal void Clear()
        {
            // Iterates a copy because Remove changes items.
            foreach (SubscriberItem item in items.ToArray())
            {
                Remove(item);
            }
        }

        internal bool IsEmpty
        {
            get { return items.Count == 0; }
        }

        /// <summary>
        /// Sorts the rows again and redraws them.
        /// </summary>
        internal void UpdateItems()
        {
            shown = items.OrderBy(i => i.User.ToString(), StringComparer.CurrentCultureIgnoreCase).ToArray();
            // Sets the scroll height, for example 10 rows give 240 pixels; a width of 0 asks for
            // no horizontal scroll range.
            AutoScrollMinSize = new Size(0, shown.Length * RowHeight);
            Invalidate();
        }

        private Rectangle RowBounds(int row)
        {
            // AutoScrollPosition.Y is zero or negative, so scrolling moves rows up: row 3 scrolled
            // by 30 starts at 72 - 30 = 42.
            return new Rectangle(0, row * RowHeight + AutoScrollPosition.Y, ClientSize.Width, RowHeight);
        }

        /// <summary>
        /// The row's indicators from the right edge, lowest RenderOrder leftmost.
        /// </summary>
        private IEnumerable<KeyValuePair<IStatusIndicatorUI, Rectangle>> IndicatorBounds(SubscriberItem item, Rectangle row)
        {
            IStatusIndicatorUI[] ordered = item.StatusIcons.OrderBy(i => i is AbstractStatusIcon ? ((AbstractStatusIcon)i).RenderOrder : 0).ToArray();
            // In a row 300 wide, three indicators start at 300 - 3 * 23 = 231, then 254 and 277,
            // the last ending at 298; an indicator that is not an AbstractStatusIcon sorts as
            // order 0.
            int x = row.Right - ordered.Length * (IconSize + 2);
            foreach (IStatusIndicatorUI indicator in ordered)
            {
                // Centred vertically: (24 - 21) / 2 = 1 pixel from the row top.
                yield return new KeyValuePair<IStatusIndicatorUI, Rectangle>(indicator, new Rectangle(x, row.Top + (RowHeight - IconSize) / 2, IconSize, IconSize));
                x += IconSize + 2;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int row = 0; row < shown.Length; row++)
            {
                SubscriberItem item = shown[row];
                Rectangle bounds = RowBounds(row);
                // Rows outside the area being repainted are skipped.
                if (!bounds.IntersectsWith(e.ClipRectangle))
                {
                    continue;
                }
                bool isSelected = selected.Contains(item);
                if (isSelected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                }
                if (item.Icon != null && item.Icon.Image != null)
                {
                    e.Graphics.DrawImage(item.Icon.Image, bounds.Left + 2, bounds.Top + (RowHeight - IconSize) / 2, IconSize, IconSize);
                }
                Rectangle text = new Rectangle(bounds.Left + IconSize + 6, bounds.Top, bounds.Width - IconSize - 6, RowHeight);
                TextRenderer.DrawText(e.Graphics, item.User.ToString(), Font, text, isSelected ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                foreach (KeyValuePair<IStatusIndicatorUI, Rectangle> indicator in IndicatorBounds(item, bounds))
                {
                    if (indicator.Key.Image != null)
                    {
                        e.Graphics.DrawImage(indicator.Key.Image, indicator.Value);
                    }
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Focus();
            // Undoes the scroll before dividing: a click at y 10 scrolled by 30 gives 40 / 24 =
            // row 1.
            int row = (e.Y - AutoScrollPosition.Y) / RowHeight;
            if (e.Button != MouseButtons.Left || row < 0 || row >= shown.Length)
            {
                return;
            }
            SubscriberItem item = shown[row];
            // Uses the layout painting uses, so the hit test matches what is drawn.
            foreach (KeyValuePair<IStatusIndicatorUI, Rectangle> indicator in IndicatorBounds(item, RowBounds(row)))
            {
                if (indicator.Value.Contains(e.Location))
                {
                    CheckStatusIndicatorUI check = indicator.Key as CheckStatusIndicatorUI;
                    if (check != null)
                    {
                        // Switched before the event is raised, so handlers see the new state.
                        check.Checked = !check.Checked;
                    }
                    Invalidate();
                    OnSubscriberStatusUIClicked?.Invoke(item, indicator.Key);
                    // Returns so that an indicator click leaves the selection unchanged.
                    return;
                }
            }
            if (AllowSingleClickCheck || (ModifierKeys & Keys.Control) != 0)
            {
                // Toggles: Remove returns false when the item was not selected, and then it is
                // added.
                if (!selected.Remove(item))
                {
                    selected.Add(item);
                }
            }
            else
            {
                selected.Clear();
                selected.Add(item);
            }
            Invalidate();
        }
    }
}
