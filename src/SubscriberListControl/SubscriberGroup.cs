using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;

namespace SubscriberListControl
{
    public delegate void GroupCreated(SubscriberGroup group);
    public delegate void GroupRemoved(SubscriberGroup group);

    /// <summary>
    /// A group of a SubscriberGroupListView: a page, headed by the group's name, that lists its
    /// subscribers. A group that is not Visible keeps its subscribers but shows no page.
    /// </summary>
    public class SubscriberGroup
    {
        private readonly Action visibilityChanged;
        private bool visible = true;

        internal SubscriberGroup(string name, Action visibilityChanged)
        {
            this.visibilityChanged = visibilityChanged;
            Name = name;
            SubscriberListView = new SubscriberListView { Dock = DockStyle.Fill };
            KryptonPage = new KryptonPage { Dock = DockStyle.Fill, Text = name };
            KryptonPage.Controls.Add(SubscriberListView);
            TabPage = new TabPage(name);
            TabPage.Controls.Add(KryptonPage);
        }

        public string Name { get; private set; }
        public KryptonPage KryptonPage { get; private set; }
        public SubscriberListView SubscriberListView { get; private set; }
        internal TabPage TabPage { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    visibilityChanged();
                }
            }
        }
    }
}
