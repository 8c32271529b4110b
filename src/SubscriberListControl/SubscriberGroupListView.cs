using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using TurboVUi;

namespace SubscriberListControl
{
    /// <summary>
    /// Subscribers in named groups, one tab page each, with a search box above: while it holds
    /// text, a "Search" page first lists the subscribers whose name or id contains it. A
    /// subscriber is one SubscriberItem in every group it was added to; a group that loses its
    /// last subscriber is removed.
    /// </summary>
    public class SubscriberGroupListView : UserControl
    {
        private readonly TextBox searchBox = new TextBox { Dock = DockStyle.Top };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly TabPage searchTab = new TabPage("Search");
        private readonly List<SubscriberGroup> groups = new List<SubscriberGroup>();
        private readonly Dictionary<User, SubscriberItem> items = new Dictionary<User, SubscriberItem>();
        private string[] groupOrder = new string[0];

        protected SubscriberListView searchList;
        protected KryptonPage searchListPage;

        public event GroupCreated OnGroupCreated;
        public event GroupRemoved OnGroupRemoved;

        public SubscriberGroupListView()
        {
            searchList = new SubscriberListView { Dock = DockStyle.Fill };
            searchListPage = new KryptonPage { Dock = DockStyle.Fill, Text = "Search" };
            searchListPage.Controls.Add(searchList);
            searchTab.Controls.Add(searchListPage);
            searchBox.TextChanged += (s, e) =>
            {
                UpdateSearch();
                UpdateAllGroups();
                if (searchBox.Text.Length > 0)
                {
                    tabs.SelectedTab = searchTab;
                }
                // Under Mono the new pages take the focus; the user goes on typing in the box.
                searchBox.Focus();
            };
            Controls.Add(tabs);
            Controls.Add(searchBox);
        }

        /// <summary>
        /// The names of the groups whose pages come first, in this order; the other groups follow
        /// by name.
        /// </summary>
        public string[] GroupOrderList
        {
            get { return groupOrder; }
            set
            {
                groupOrder = value ?? new string[0];
                UpdateAllGroups();
            }
        }

        public void ClearSubscribersAndGroups()
        {
            foreach (SubscriberGroup group in groups.ToArray())
            {
                RemoveGroup(group);
            }
            items.Clear();
            searchList.Clear();
            UpdateAllGroups();
        }

        /// <summary>
        /// Null when the user is in no group.
        /// </summary>
        public SubscriberItem GetSubscriberItem(User user)
        {
            SubscriberItem item;
            return user != null && items.TryGetValue(user, out item) ? item : null;
        }

        /// <summary>
        /// Adds the item to the group, which is created (and OnGroupCreated raised) when new.
        /// </summary>
        public void AddSubscriber(string groupName, SubscriberItem item)
        {
            items[item.User] = item;
            SubscriberGroup group = GetGroupByName(groupName);
            if (group == null)
            {
                group = new SubscriberGroup(groupName, UpdateAllGroups);
                groups.Add(group);
                group.SubscriberListView.Add(item);
                OnGroupCreated?.Invoke(group);
                UpdateAllGroups();
            }
            else
            {
                group.SubscriberListView.Add(item);
            }
            UpdateSearch();
        }

        /// <summary>
        /// Takes the item out of every group and the search.
        /// </summary>
        public void RemoveSubscriber(SubscriberItem item)
        {
            items.Remove(item.User);
            searchList.Remove(item);
            foreach (SubscriberGroup group in groups.ToArray())
            {
                group.SubscriberListView.Remove(item);
                if (group.SubscriberListView.IsEmpty)
                {
                    RemoveGroup(group);
                }
            }
            UpdateAllGroups();
        }

        public SubscriberGroup GetGroupByName(string name)
        {
            return groups.FirstOrDefault(g => g.Name == name);
        }

        public SubscriberGroup[] GetAllGroups()
        {
            return groups.ToArray();
        }

        /// <summary>
        /// Shows the pages of the visible groups in their order, after the search page while a
        /// search is on.
        /// </summary>
        protected virtual void UpdateAllGroups()
        {
            List<TabPage> pages = groups.Where(g => g.Visible)
                .OrderBy(g => Array.IndexOf(groupOrder, g.Name) < 0 ? int.MaxValue : Array.IndexOf(groupOrder, g.Name))
                .ThenBy(g => g.Name, StringComparer.CurrentCultureIgnoreCase)
                .Select(g => g.TabPage).ToList();
            if (searchBox.Text.Length > 0)
            {
                pages.Insert(0, searchTab);
            }
            if (!pages.SequenceEqual(tabs.TabPages.Cast<TabPage>()))
            {
                TabPage current = tabs.SelectedTab;
                tabs.TabPages.Clear();
                tabs.TabPages.AddRange(pages.ToArray());
                if (current != null && pages.Contains(current))
                {
                    tabs.SelectedTab = current;
                }
            }
        }

        private void RemoveGroup(SubscriberGroup group)
        {
            groups.Remove(group);
            group.SubscriberListView.Clear();
            tabs.TabPages.Remove(group.TabPage);
            OnGroupRemoved?.Invoke(group);
        }

        private void UpdateSearch()
        {
            string text = searchBox.Text.Trim();
            foreach (SubscriberItem item in items.Values)
            {
                bool match = text.Length > 0 && (item.User.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0 || item.User.GetIdString().Contains(text));
                if (match)
                {
                    searchList.Add(item);
                }
                else
                {
                    searchList.Remove(item);
                }
            }
        }
    }
}
