/*
 * Presents a fixed-choice list of actions headed by a placeholder entry with UID 0, and exposes
 * the choice as a UID through SelectedAction; SetActions fills the list and resets the choice to
 * the placeholder.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    class ActionSelectionComboBox : KryptonComboBox
    {
        /// <summary>
        /// Placeholder item, re-added first by every SetActions call, so a UID of 0 selects it.
        /// </summary>
        ActionControlSettings noneAction = new ActionControlSettings();

        public ActionSelectionComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            noneAction.UID = 0;
            noneAction.Name = "<Not Selected>";
        }

        public void SetActions(ActionControlSettings[] actions)
        {
            Items.Clear();
            Items.Add(noneAction);

            foreach(var a in actions)
                Items.Add(a);

            SelectedAction = 0;
        }

        public UInt32 SelectedAction
        {
            get
            {
                // Null when nothing is chosen, for example before SetActions runs; reported as 0,
                // the placeholder's UID.
                if (SelectedItem == null)
                    return 0;
                else
                    return ((ActionControlSettings)SelectedItem).UID;
            }
            set
            {
                foreach(ActionControlSettings a in Items)
                {
                    if(a.UID == value)
                    {
                        SelectedItem = a;
                        return;
                    }
                }
                // Any UID not found in the list falls back to the placeholder.
                SelectedItem = noneAction;
            }
        }
    }
}
