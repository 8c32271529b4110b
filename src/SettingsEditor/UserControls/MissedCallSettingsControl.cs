/*
 * Maps missed-call panel settings to and from check boxes, two radio pairs and an action
 * drop-down. The drop-down lists only actions whose function is AudioCall, taken from the
 * ActionsSettings given to the constructor, and is enabled only while the custom-action radio is
 * checked. SettingsToForm needs that constructor to have run, since it reads actionSettings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    public partial class MissedCallSettingsControl : UserControl, ISettingsControl<MissedCallPanelSettings>
    {
        public MissedCallSettingsControl()
        {
            InitializeComponent();
        }

        public MissedCallSettingsControl(ActionsSettings actionSettings) : this()
        {
            this.actionSettings = actionSettings;
            // Keeps the control from shrinking below its designed size of 324 by 430.
            MinimumSize = this.Size;
            // Syncs the drop-down's enabled state with the initial radio choice; Default starts
            // checked, so the drop-down starts disabled.
            defaultPTTAction_CheckedChanged(null, null);
        }

        public void SettingsToForm(MissedCallPanelSettings settingsObject)
        {
            removeMissedCalls.Checked = settingsObject.AutomaticallyRemoveMissedCalls;
            // SetActions resets the choice to the placeholder, so with Default chosen the
            // drop-down shows no action.
            pttAction.SetActions(actionSettings.ActionList.Where(a => a.Function == WizardControlFunction.AudioCall).ToArray());
            if(settingsObject.PTTCustomAction)
            {
                customPTTAction.Checked = true;
                pttAction.SelectedAction = settingsObject.PTTActionId;
            }
            else
            {
                defaultPTTAction.Checked = true;
            }

            allowAnalogCalls.Checked = settingsObject.AllowAnalogCalls;
            allowDigitalPrivateCalls.Checked = settingsObject.AllowDigitalPrivateCalls;
            allowDigitalGroupCalls.Checked = settingsObject.AllowDigitalGroupCalls;

            // Any sort order other than EarliestFirst is shown as LatestFirst.
            if(settingsObject.SortOrder == MissedCallSortOrder.EarliestFirst)
            {
                earliestCallsFirst.Checked = true;
            }
            else
            {
                latestCallsFirst.Checked = true;
            }
        }

        public void FormToSettings(MissedCallPanelSettings settingsObject)
        {
            settingsObject.AutomaticallyRemoveMissedCalls = removeMissedCalls.Checked;
            settingsObject.PTTCustomAction = customPTTAction.Checked;
            // Written even when Default is chosen, holding whatever the drop-down shows, 0 if
            // nothing.
            settingsObject.PTTActionId = pttAction.SelectedAction;

            settingsObject.AllowAnalogCalls = allowAnalogCalls.Checked;
            settingsObject.AllowDigitalPrivateCalls = allowDigitalPrivateCalls.Checked;
            settingsObject.AllowDigitalGroupCalls = allowDigitalGroupCalls.Checked;

            if(earliestCallsFirst.Checked)
            {
                settingsObject.SortOrder = MissedCallSortOrder.EarliestFirst;
            }
            else
            {
                settingsObject.SortOrder = MissedCallSortOrder.LatestFirst;
            }
        }

        /// <summary>
        /// Shared by both radios' CheckedChanged events.
        /// </summary>
        private void defaultPTTAction_CheckedChanged(object sender, EventArgs e)
        {
            pttAction.Enabled = customPTTAction.Checked;
        }
    }
}
