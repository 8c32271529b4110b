/*
 * Wraps a checked list box that shows contact groups, lets callers tick groups by UID or by
 * object, and returns the ticked ones. With no groups it shows a disabled message line instead,
 * which the UID-based SetChecked skips because it is not a ContactGroup. The list's
 * SelectedValueChanged is forwarded through the control's own event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    public partial class EmailContactList : System.Windows.Forms.UserControl
    {
        public EmailContactList()
        {
            InitializeComponent();
            kryptonCheckedListBox1.CheckOnClick = true;
            // Starts in the empty state: disabled, showing the message item.
            SetContactGroups(new ContactGroup[0]);
            kryptonCheckedListBox1.SelectedValueChanged += KryptonCheckedListBox1_SelectedValueChanged;
        }

        private void KryptonCheckedListBox1_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (SelectedValueChanged != null)
                SelectedValueChanged(sender, e);
        }

        public void SetContactGroups(IEnumerable<ContactGroup> groups)
        {
            kryptonCheckedListBox1.Items.Clear();
            if(groups.Count() > 0)
            {
                kryptonCheckedListBox1.Enabled = true;
                kryptonCheckedListBox1.Items.AddRange(groups.ToArray<object>());
            }
            else
            {
                kryptonCheckedListBox1.Enabled = false;
                kryptonCheckedListBox1.Items.Add((object)"No emails configured.");
            }
        }

        /// <summary>
        /// Ticks exactly the items whose contactGroupUID is in the list and unticks all others,
        /// including the message item; e.g. ids {3} ticks only the group with UID 3.
        /// </summary>
        public void SetChecked(IEnumerable<int> contactGroupNames)
        {
            for(int i = 0; i < kryptonCheckedListBox1.Items.Count; i++)
            {
                var cg = kryptonCheckedListBox1.Items[i] as ContactGroup;
                if(cg != null && contactGroupNames.Contains(cg.contactGroupUID))
                {
                    kryptonCheckedListBox1.SetItemChecked(i, true);
                }
                else
                {
                    kryptonCheckedListBox1.SetItemChecked(i, false);
                }
            }
        }

        public void SetChecked(IEnumerable<ContactGroup> groups)
        {
            // Clears every tick first, so only the groups passed end up ticked.
            for (int i = 0; i < kryptonCheckedListBox1.Items.Count; i++)
            {
                kryptonCheckedListBox1.SetItemChecked(i, false);
            }

            foreach (var g in groups)
            {
                // IndexOf matches by Equals, so each group must be one of the items given to
                // SetContactGroups.
                int index = kryptonCheckedListBox1.Items.IndexOf(g);
                kryptonCheckedListBox1.SetItemChecked(index, true);
            }
        }

        public List<ContactGroup> GetCheckedContactGroups()
        {
            var checkedItems = kryptonCheckedListBox1.CheckedItems;
            List<ContactGroup> ret = new List<ContactGroup>();

            for (int i = 0; i < checkedItems.Count; i++)
                ret.Add((ContactGroup)checkedItems[i]);

            return ret;
        }

        public event EventHandler SelectedValueChanged;
    }
}
