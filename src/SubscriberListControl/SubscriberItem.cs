using System.Collections.Generic;
using TurboVUi;

namespace SubscriberListControl
{
    /// <summary>
    /// One subscriber of the lists: its icon and status indicators. One item may be shown by
    /// several lists (its groups); Refresh redraws it in all of them.
    /// </summary>
    public class SubscriberItem
    {
        internal readonly List<SubscriberListView> Views = new List<SubscriberListView>();

        public SubscriberItem(User user)
        {
            User = user;
            StatusIcons = new List<IStatusIndicatorUI>();
        }

        public User User { get; private set; }
        public IStatusIndicatorUI Icon { get; set; }
        public List<IStatusIndicatorUI> StatusIcons { get; private set; }

        /// <summary>
        /// Shows the changes made to the item's user, icon and indicators.
        /// </summary>
        public void Refresh()
        {
            foreach (SubscriberListView view in Views.ToArray())
            {
                view.UpdateItems();
            }
        }
    }
}
