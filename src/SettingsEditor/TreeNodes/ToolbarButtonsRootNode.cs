/*
 * Builds the toolbar part of the settings tree and keeps dispatchSettings.ToolbarButtons in step
 * with it. The root node creates a button node or a group node for each configured entry whose
 * action passes the licence check, and a group node creates button nodes from its ChildButtons.
 * After any add or delete, the tree decides the config: the root rebuilds ToolbarButtons from its
 * child nodes in order. A group first rebuilds its own ChildButtons and then asks the root to do
 * the same. New buttons get names that are unique across the root and its groups.
 */
using SettingsEditor.UserControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor.TreeNodes
{
    class ToolbarButtonsRootNode : SimpleSettingsTreeNode<DispatchFileSettings>
    {
        private const string ItemNew = "New Button";
        private const string GroupNew = "New Group";

        private ActionsSettings actions;
        private DispatchFileSettings dispatchSettings;
        private DispatchLicenseSettings license;

        public ToolbarButtonsRootNode(string name, DispatchFileSettings dispatchSettings, DispatchLicenseSettings license, string imageKey)
            : base(name, new ToolbarSettingsControl(license), dispatchSettings, false)
        {
            actions = dispatchSettings.Actions;
            this.dispatchSettings = dispatchSettings;
            this.license = license;
            ImageKey = imageKey;
            AddMenuItem(ItemNew);
            AddMenuItem(GroupNew);
            OnTreeNodeMenuItemClicked += ToolbarButtonsNode_OnTreeNodeMenuItemClicked;
            // Entries that fail the licence check get no node, so the next CommitNodeListToConfig
            // leaves them out of ToolbarButtons.
            foreach (ToolbarButtonConfig tbc in dispatchSettings.ToolbarButtons)
            {
                if (IsToolbarButtonAllowed(tbc, license))
                {
                    if (tbc.IsButtonGroup)
                    {
                        AddNewButtonGroup(tbc);
                    }
                    else
                    {
                        AddNewButton(tbc);
                    }
                }
            }
        }

        /// <summary>
        /// Only three functions are gated: AudioCall by VoiceOption, Telemetry by TelemetryOption
        /// and TextMessage by TextOption. An ActionId that matches no action, or any other
        /// function, is allowed; for example, a Telemetry action with TelemetryOption false returns
        /// false.
        /// </summary>
        private bool IsToolbarButtonAllowed(ToolbarButtonConfig buttonConfig, DispatchLicenseSettings license)
        {
            ActionControlSettings acs = actions.GetActionControlSettingsById(buttonConfig.ActionId);
            if (acs != null)
            {
                switch (acs.Function)
                {
                    case WizardControlFunction.AudioCall:
                        if (!license.VoiceOption)
                            return false;
                        break;
                    case WizardControlFunction.Telemetry:
                        if (!license.TelemetryOption)
                            return false;
                        break;
                    case WizardControlFunction.TextMessage:
                        if (!license.TextOption)
                            return false;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether a button running the action is allowed, so the button panel offers only those.
        /// </summary>
        public bool IsActionLicensed(ActionControlSettings action)
        {
            // Wraps the action's UID in a temporary config so the same check can serve the button
            // settings control, which receives this method as a delegate.
            return IsToolbarButtonAllowed(new ToolbarButtonConfig { ActionId = action.UID }, license);
        }

        /// <summary>
        /// Both branches create the config, add and select the node, start label editing and then
        /// commit, so the new entry is already in ToolbarButtons while the user types; a later
        /// rename only changes Name on that same config object.
        /// </summary>
        private void ToolbarButtonsNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == ItemNew)
            {
                ToolbarButtonConfig tbc = new ToolbarButtonConfig();
                tbc.Name = GetNewButtonName(ItemNew);
                tbc.IsButtonGroup = false;
                ToolbarButtonNode buttonNode = AddNewButton(tbc);
                buttonNode.EnsureVisible();
                buttonNode.TreeView.SelectedNode = buttonNode;
                buttonNode.BeginEdit();
                CommitNodeListToConfig();
            }
            else if (item == GroupNew)
            {
                ToolbarButtonConfig tbc = new ToolbarButtonConfig();
                tbc.Name = GetNewButtonName(GroupNew);
                tbc.IsButtonGroup = true;
                ToolbarButtonGroupNode buttonNode = AddNewButtonGroup(tbc);
                buttonNode.EnsureVisible();
                buttonNode.TreeView.SelectedNode = buttonNode;
                buttonNode.BeginEdit();
                CommitNodeListToConfig();
            }
        }

        private ToolbarButtonNode AddNewButton(ToolbarButtonConfig buttonConfig)
        {
            ToolbarButtonNode buttonNode = new ToolbarButtonNode(buttonConfig, actions, this);
            // The root listens for deletion so it can rebuild the array once the node has left the
            // tree.
            buttonNode.OnItemRemove += buttonNode_OnItemRemove;
            AddNode(buttonNode);
            return buttonNode;
        }

        private ToolbarButtonGroupNode AddNewButtonGroup(ToolbarButtonConfig buttonConfig)
        {
            ToolbarButtonGroupNode buttonNode = new ToolbarButtonGroupNode(buttonConfig, actions, this);
            buttonNode.OnItemRemove += buttonNode_OnItemRemove;
            AddNode(buttonNode);
            return buttonNode;
        }

        void buttonNode_OnItemRemove()
        {
            CommitNodeListToConfig();
        }

        /// <summary>
        /// Returns baseStr when it is free, otherwise appends 1, 2 and so on in turn; with "New
        /// Button" and "New Button 1" taken, it returns "New Button 2".
        /// </summary>
        public string GetNewButtonName(string baseStr)
        {
            string name = baseStr;
            int count = 1;
            while (DoesNameExist(name))
            {
                name = baseStr + " " + count;
                count++;
            }

            return name;
        }

        /// <summary>
        /// Looks at the root's children and one level below them (buttons inside groups); the
        /// comparison is case-sensitive.
        /// </summary>
        private bool DoesNameExist(string str)
        {
            foreach(SettingsTreeNode node in this.Nodes)
            {
                if (node.Text == str)
                    return true;
                foreach(SettingsTreeNode childNode in node.Nodes)
                {
                    if (childNode.Text == str)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces the whole array with the configs of the button and group child nodes in tree
        /// order; any other node type is skipped.
        /// </summary>
        public void CommitNodeListToConfig()
        {
            List<ToolbarButtonConfig> tbcList = new List<ToolbarButtonConfig>();
            foreach(SettingsTreeNode node in Nodes)
            {
                if (node is ToolbarButtonNode)
                {
                    tbcList.Add(((ToolbarButtonNode)node).Config);
                }
                else if (node is ToolbarButtonGroupNode)
                {
                    tbcList.Add(((ToolbarButtonGroupNode)node).Config);
                }
            }
            dispatchSettings.ToolbarButtons = tbcList.ToArray();
        }
    }

    /// <summary>
    /// A single button, shown with a ToolbarButtonSettingsControl that receives the root's licence
    /// check.
    /// </summary>
    class ToolbarButtonNode : SimpleSettingsTreeNode<ToolbarButtonConfig>
    {
        private const string ItemDelete = "Delete Button";
        private const string ItemRename = "Rename Button";
        private const string ItemNew = "New Button";

        public ToolbarButtonConfig Config
        {
            get;
            private set;
        }

        public event MethodInvoker OnItemRemove;

        public ToolbarButtonNode(ToolbarButtonConfig config, ActionsSettings actions, ToolbarButtonsRootNode rootNode)
            : base(config.Name, new UserControls.ToolbarButtonSettingsControl(actions, rootNode.IsActionLicensed), config)
        {
            Config = config;
            IsLabelEditable = true;
            ImageKey = "ToolbarButton";
            AddMenuItem(ItemDelete);
            AddMenuItem(ItemRename);
            OnTreeNodeMenuItemClicked += ToolbarButtonNode_OnTreeNodeMenuItemClicked;
        }

        /// <summary>
        /// Remove comes before OnItemRemove so that the parent's rebuild no longer sees this node.
        /// </summary>
        private void ToolbarButtonNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == ItemDelete)
            {
                Remove();
                if (OnItemRemove != null) OnItemRemove();
            }
            else if (item == ItemRename)
            {
                BeginEdit();
            }
        }

        /// <summary>
        /// Any label is accepted, duplicates included, and written straight into Config.
        /// </summary>
        public override bool OnLabelEdit(string newLabel)
        {
            Config.Name = newLabel;
            return true;
        }
    }

    /// <summary>
    /// A group has no settings panel (null is passed) and holds its buttons as child nodes.
    /// </summary>
    class ToolbarButtonGroupNode : SimpleSettingsTreeNode<ToolbarButtonConfig>
    {
        private const string GroupDelete = "Delete Group";
        private const string GroupRename = "Rename Group";
        private const string ItemNew = "New Button";

        private ActionsSettings actions;
        private ToolbarButtonsRootNode rootNode;

        public event MethodInvoker OnItemRemove;

        public ToolbarButtonConfig Config
        {
            get;
            private set;
        }

        public ToolbarButtonGroupNode(ToolbarButtonConfig config, ActionsSettings actions, ToolbarButtonsRootNode rootNode)
            : base(config.Name, null, config)
        {
            // Callers must set IsButtonGroup before construction, or this throws.
            if (!config.IsButtonGroup)
            {
                throw new Exception("ToolbarButtonConfig.IsButtonGroup != true");
            }

            this.actions = actions;
            this.rootNode = rootNode;
            Config = config;
            IsLabelEditable = true;
            ImageKey = "ToolbarButtonGroup";
            AddMenuItem(ItemNew);
            AddMenuItem(GroupDelete);
            AddMenuItem(GroupRename);
            OnTreeNodeMenuItemClicked += ToolbarButtonNode_OnTreeNodeMenuItemClicked;

            // ChildButtons is iterated without a null check.
            foreach (ToolbarButtonConfig tbc in config.ChildButtons)
            {
                AddNewButton(tbc);
            }
        }

        private ToolbarButtonNode AddNewButton(ToolbarButtonConfig buttonConfig)
        {
            ToolbarButtonNode buttonNode = new ToolbarButtonNode(buttonConfig, actions, rootNode);
            buttonNode.OnItemRemove += buttonNode_OnItemRemove;
            AddNode(buttonNode);
            return buttonNode;
        }

        void buttonNode_OnItemRemove()
        {
            CommitNodeListToConfig();
        }

        private void ToolbarButtonNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == ItemNew)
            {
                ToolbarButtonConfig tbc = new ToolbarButtonConfig();
                // The name comes from the root, so it is unique across the whole toolbar tree, not
                // just this group.
                tbc.Name = rootNode.GetNewButtonName(ItemNew);
                tbc.IsButtonGroup = false;
                ToolbarButtonNode buttonNode = AddNewButton(tbc);
                buttonNode.EnsureVisible();
                buttonNode.TreeView.SelectedNode = buttonNode;
                buttonNode.BeginEdit();
                CommitNodeListToConfig();
            }
            else if (item == GroupDelete)
            {
                // Removing the group removes its children with it; the root's rebuild then leaves
                // the group out of ToolbarButtons.
                Remove();
                if (OnItemRemove != null) OnItemRemove();
            }
            else if (item == GroupRename)
            {
                BeginEdit();
            }
        }

        public override bool OnLabelEdit(string newLabel)
        {
            Config.Name = newLabel;
            return true;
        }

        /// <summary>
        /// Collects only button nodes, sets IsButtonGroup again and replaces ChildButtons before
        /// calling the root, so the root's array picks up the new child list.
        /// </summary>
        private void CommitNodeListToConfig()
        {
            List<ToolbarButtonConfig> tbcList = new List<ToolbarButtonConfig>();
            foreach (SettingsTreeNode node in Nodes)
            {
                if (node is ToolbarButtonNode)
                {
                    tbcList.Add(((ToolbarButtonNode)node).Config);
                }
            }
            Config.IsButtonGroup = true;
            Config.ChildButtons = tbcList.ToArray();
            rootNode.CommitNodeListToConfig();
        }
    }
}
