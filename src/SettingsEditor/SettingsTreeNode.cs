/*
 * Wraps a WinForms TreeNode with an optional settings control, a list of menu item texts with
 * optional button sizes, and a flag for whether the label may be edited. Child access goes through
 * the shadowing Nodes and Parent members, which cast to SettingsTreeNode, so every node in such a
 * tree must be one. Dispose walks down the children and disposes each, and the node's own control
 * only on the GUI thread. Remove and RemoveNode detach a node before disposing it, so a detached
 * subtree does not reach the finalizer warning.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace SettingsEditor
{
    public delegate void OnTreeNodeMenuItemClickedDel(string item);


    public class SettingsTreeNode : TreeNode, IDisposable
    {
        System.Windows.Forms.Control settingsControl = null;

        List<string> nodeMenuItems;
        Dictionary<string, Size> nodeMenuItemButtonDimensions;

        public event OnTreeNodeMenuItemClickedDel OnTreeNodeMenuItemClicked;

        public SettingsTreeNode()
            : this("", false)
        {
        }

        public SettingsTreeNode(string name)
            : this(name, false)
        {
        }

        /// <summary>
        /// The shorter constructors pass false for editLabel and null for the control, so those
        /// nodes have no settings control.
        /// </summary>
        public SettingsTreeNode(string name, bool editLabel, Control settingsControl = null)
        {
            this.Text = name;
            this.IsLabelEditable = editLabel;
            this.HasMenuItemsBeenAdded = false;

            this.nodeMenuItemButtonDimensions = new Dictionary<string, Size>();
            this.nodeMenuItems = new List<string>();

            this.settingsControl = settingsControl;
        }

        ~SettingsTreeNode()
        {
            // Only logged: an exception here, on the finalizer thread, would end the program.
            FileLogLib.FileLog.Warning("SettingsTreeNode \"" + Text + "\" not properly disposed.");
        }

        public virtual void Dispose()
        {
            // Suppressing finalization here keeps the finalizer from logging the node, so every
            // node should reach Dispose, directly or through a disposed ancestor or Remove.
            GC.SuppressFinalize(this);

            // Iterate through child nodes and dispose of those that are of type SettingsTreeNode
            foreach (var node in this.Nodes)
            {
                // Nodes here is the shadowing property, which has already cast every child, so any
                // child that is not a SettingsTreeNode throws InvalidCastException before this
                // check runs.
                if (node is SettingsTreeNode)
                    ((SettingsTreeNode)node).Dispose();
            }

            // Dispose of settings control only when already on the GUI thread
            Control settingsControl = this.GetSettingsControl();
            if (settingsControl != null && !settingsControl.IsDisposed)
            {
                // Called from another thread, the control is left undisposed.
                if (!settingsControl.InvokeRequired)
                {
                    settingsControl.Dispose();
                }
            }
        }

        public virtual void OnSelect()
        {
            // Selection of the node in the tree-view occured
        }

        public virtual void OnUnselect()
        {
            // Deselection of the node in the tree-view occured
        }

        public virtual Control GetSettingsControl()
        {
            return settingsControl;
        }

        /// <summary>
        /// WinForms KeyDown event data.
        /// </summary>
        public virtual void OnKeyDown(KeyEventArgs args)
        {
        }

        public bool IsLabelEditable
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true for every label; subclasses can override it to decide per label.
        /// </summary>
        public virtual bool OnLabelEdit(string newLabel)
        {
            return true;
        }

        /// <summary>
        /// This hides TreeNode.ImageKey rather than overriding it, so assignments made through a
        /// TreeNode reference skip the SelectedImageKey update.
        /// </summary>
        public string ImageKey
        {
            get
            {
                return base.ImageKey;
            }
            set
            {
                base.ImageKey = value;
                // Copying the key keeps the same icon when the node is selected.
                this.SelectedImageKey = value;
            }
        }

        public void AddMenuItem(string text)
        {
            this.nodeMenuItems.Add(text);
        }

        public void AddMenuItem(string text, Size size)
        {
            this.AddMenuItem(text);
            // A text repeated with a size throws ArgumentException here, after the list has
            // already taken the entry.
            this.nodeMenuItemButtonDimensions.Add(text, size);
        }

        public string[] GetMenuItems()
        {
            return this.nodeMenuItems.ToArray();
        }

        public Size GetMenuItemSize(string item)
        {
            if (this.nodeMenuItemButtonDimensions.ContainsKey(item))
            {
                return this.nodeMenuItemButtonDimensions[item];
            }

            // Items added without a size give Size.Empty.
            return Size.Empty;
        }

        public void InvokeOnTreeNodeMenuItemClickedEvent(string item)
        {
            // With no subscribers, the call does nothing.
            if (this.OnTreeNodeMenuItemClicked != null) this.OnTreeNodeMenuItemClicked(item);
        }

        public bool HasMenuItemsBeenAdded
        {
            get;
            set;
        }

        public SettingsTreeNode Parent
        {
            // A root node gives null; a parent that is not a SettingsTreeNode throws
            // InvalidCastException.
            get { return (SettingsTreeNode)base.Parent; }
        }

        public void Remove()
        {
            // Detaching first takes the node out of the tree before its controls are disposed.
            base.Remove();
            this.Dispose();
        }

        public SettingsTreeNode[] Nodes
        {
            get
            {                
                // This builds a new array on each read, so adding to or changing the array does
                // not change the tree; use AddNode, InsertNode or RemoveNode.
                List<SettingsTreeNode> theNodes = new List<SettingsTreeNode>();
                for (int i=0; i < base.Nodes.Count; i++)
                {
                    theNodes.Add((SettingsTreeNode)base.Nodes[i]);
                }
                
                return theNodes.ToArray();
            }

        }

        public void AddNode(SettingsTreeNode node)
        {
            base.Nodes.Add(node);
        }

        public void AddNode(string text)
        {
           base.Nodes.Add(new SettingsTreeNode(text));
        }

        public void InsertNode(int index, SettingsTreeNode node)
        {
           base.Nodes.Insert(index, node);
        }

        public void RemoveNode(SettingsTreeNode node)
        {
            base.Nodes.Remove(node);
            // The removed node and its whole subtree are disposed, so it cannot be added back.
            node.Dispose();
        }


    }
}
