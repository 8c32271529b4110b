/*
 * Pairs a settings tree node with one settings object and the control that edits it. Selecting the
 * node fills the control from the object, and leaving the node writes the control back into that
 * same object, so edits reach the object when the user moves to another node. MapTypeWrapper gives
 * a map type a list label with its underscores turned into spaces.
 */
using System;
using System.Windows.Forms;
using DispatchCore;
using Selravel;
using XPTable.Models;

namespace SettingsEditor
{
    class MapTypeWrapper
    {
        public SelvoRix.MapType type;
        public MapTypeWrapper(SelvoRix.MapType mapType)
        {
            type = mapType;
        }
        public override string ToString()
        {
            // A value named with underscores, such as A_B, is shown as "A B".
            return type.ToString().Replace('_', ' ');
        }
    }

    public class SimpleSettingsTreeNode<T> : SettingsTreeNode
    {
        private T settingsObject;
        public SimpleSettingsTreeNode(string name, ISettingsControl<T> userControl, T settingsObject) : this(name, userControl, settingsObject, false, ""){}
        public SimpleSettingsTreeNode(string name, ISettingsControl<T> userControl, T settingsObject, string imageKey) : this(name, userControl, settingsObject, false, imageKey) {}
        public SimpleSettingsTreeNode(string name, ISettingsControl<T> userControl, T settingsObject, bool isLabelEditable) : this(name, userControl, settingsObject, isLabelEditable, ""){}
        private ISettingsControl<T> ctrl = null;
        /// <summary>
        /// Each shorter constructor ends here, with label editing off and an empty image key unless
        /// these are given.
        /// </summary>
        public SimpleSettingsTreeNode(string name, ISettingsControl<T> userControl, T settingsObject, bool isLabelEditable, string imageKey) : base(name)
        {
            ctrl = userControl;
            this.settingsObject = settingsObject;
            this.IsLabelEditable = isLabelEditable;
            this.ImageKey = imageKey;
        }

        public T SettingsObject
        {
            get { return settingsObject; }
        }

        public override Control GetSettingsControl()
        {
            // The local shadows the field; a settings control that is not a WinForms Control comes
            // back as null.
            var ctrl = this.ctrl as Control;
            return ctrl;
        }

        public override void OnSelect()
        {
            if (ctrl != null) ctrl.SettingsToForm(settingsObject);
        }  
        
        public override void OnUnselect()
        {
            if (ctrl != null) ctrl.FormToSettings(settingsObject);
        }
    }
}
