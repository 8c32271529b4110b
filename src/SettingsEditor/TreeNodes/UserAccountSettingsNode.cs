/*
 * Shows the dispatch user names of GeneralSettings as an editable list in the settings tree. Each
 * name becomes a child node. Adding, renaming or deleting a child makes the list node rebuild
 * DispatchUsers from the texts of all its children, in tree order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor.TreeNodes
{
    public class DispatchUserListNode : SimpleSettingsTreeNode<GeneralSettings>
    {
        private const string ItemNew = "New User";

        private GeneralSettings settings;

        public DispatchUserListNode(string name, GeneralSettings settings, string imageKey)
            :base(name, new UserControls.UserLoginSettingsControl(), settings)
        {
            ImageKey = imageKey;
            this.settings = settings;
            AddMenuItem(ItemNew);
            OnTreeNodeMenuItemClicked += DispatchUserListNode_OnTreeNodeMenuItemClicked;
            foreach(string userName in settings.DispatchUsers)
            {
                AddNewUser(userName, false);
            }
        }

        void DispatchUserListNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == ItemNew)
            {
                // The new node is labelled "New User" and put into edit mode, and the list is
                // saved at once with that label.
                AddNewUser(ItemNew, true);
                PersistUsersToFileSettings();
            }
        }

        private void AddNewUser(string name, bool edit)
        {
            DispatchUserNode node = new DispatchUserNode(name, settings, this);
            node.ImageKey = ImageKey;
            node.OnLabelChange += node_OnLabelChange;
            AddNode(node);
            if (edit)
            {
                node.EnsureVisible();
                node.BeginEdit();
            }
        }

        void node_OnLabelChange()
        {
            PersistUsersToFileSettings();
        }

        private void PersistUsersToFileSettings()
        {
            List<string> list = new List<string>();
            // Every child node's text is saved, so the array matches what the tree shows.
            foreach (TreeNode node in Nodes)
            {
                list.Add(node.Text);
            }
            settings.DispatchUsers = list.ToArray();
        }
    }

    public class DispatchUserNode : SettingsTreeNode
    {
        private const string ItemDelete = "Delete User";
        private const string ItemRename = "Rename User";

        private DispatchUserListNode dispatchUserListNode;

        private ContextMenuStrip menu;

        public event MethodInvoker OnLabelChange;

        public DispatchUserNode(string name, GeneralSettings settings, DispatchUserListNode dispatchUserListNode)
            : base(name, true, null)
        {
            this.dispatchUserListNode = dispatchUserListNode;
            AddMenuItem(ItemDelete);
            AddMenuItem(ItemRename);
            OnTreeNodeMenuItemClicked += DispatchUserNode_OnTreeNodeMenuItemClicked;
        }

        void DispatchUserNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == ItemDelete)
            {
                // Removed before the event is raised, so the rebuilt list no longer contains this
                // name.
                Remove();
                if (OnLabelChange != null) OnLabelChange();
            }
            else if (item == ItemRename)
            {
                BeginEdit();
            }
        }

        /// <summary>
        /// Rejects a name already used by any node in the list, ignoring case: "Operator" and
        /// "operator" clash. Text is set before the event is raised so the saved list holds the new
        /// name.
        /// </summary>
        public override bool OnLabelEdit(string newLabel)
        {
            foreach (TreeNode node in dispatchUserListNode.Nodes)
            {
                if (node.Text.ToLower() == newLabel.ToLower())
                {
                    return false;
                }
            }
            Text = newLabel;
            if (OnLabelChange != null) OnLabelChange();
            return true;
        }
    }
}
