/*
 * Loads a SubscriberPanelSettings object into the checkboxes, timeout box and three action
 * pickers, and writes the edited values back to it. SettingsToForm and FormToSettings move the
 * data in each direction. SettingsToForm fills each picker from the actions settings, which only
 * the two-argument constructor stores, so that constructor must be used first. UpdateUI runs on
 * each feature checkbox and default/custom radio change and sets which action groups and pickers
 * are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    public partial class SubscriberListSettingsControl : UserControl, ISettingsControl<SubscriberPanelSettings>
    {
        /// <summary>
        /// Supplies the action list that SettingsToForm filters for each picker; set only by the
        /// two-argument constructor.
        /// </summary>
        private ActionsSettings actionSettings;

        /// <summary>
        /// Current IContainer
        /// </summary>   
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public SubscriberListSettingsControl()
        {
            InitializeComponent();
        }

        public SubscriberListSettingsControl(ActionsSettings actionSettings, DispatchLicenseSettings licenseSettings) : this()
        {
            this.actionSettings = actionSettings;
            // Size here is the designed size after InitializeComponent (314 by 811), so the
            // control cannot be shrunk below its designed layout.
            this.MinimumSize = Size;

            // Only the PTT and GPS controls are gated on license flags; the radio check box and
            // its action group stay visible regardless.
            showOnMap.Visible = licenseSettings.GPSOption;
            showGPSUpdate.Visible = licenseSettings.GPSOption;
            showPTT.Visible = licenseSettings.VoiceOption;
            pttActionGrp.Visible = licenseSettings.VoiceOption;
            gpsUpdateGroup.Visible = licenseSettings.GPSOption;

            // CheckedChanged fires only on changes, so this call sets the starting state; with the
            // designer defaults (show boxes unchecked, Default radios checked) all three action
            // groups and pickers start disabled.
            UpdateUI(null, null);
        }

        public void SettingsToForm(SubscriberPanelSettings settingsObject)
        {
            try {
                // A stored timeout outside the box's range of 1 to 1000 makes this assignment
                // throw; the empty catch keeps the box's current value and lets the remaining
                // fields load.
                userAvailTimeout.Value = settingsObject.userAvailabilityTimeout;
            }
            catch { }
            showCallAlert.Checked = settingsObject.showCallAlert;
            showGPSUpdate.Checked = settingsObject.showGPSLocate;
            showGpsTrigger.Checked = settingsObject.showGPSTrigger;
            showOnMap.Checked = settingsObject.showShowOnMap;
            showRadioCheck.Checked = settingsObject.showRadioCheck;
            showRemoteDisable.Checked = settingsObject.showRemoteDisable;
            showRemoteEnable.Checked = settingsObject.showRemoteEnable;
            showRemoteMon.Checked = settingsObject.showRemoteMonitor;
            chkShowAllGroup.Checked = settingsObject.showAllGroup;
            showPTT.Checked = settingsObject.showPTT;
            // The picker is filled with the matching actions before SelectedAction is set, so the
            // stored id is chosen from the filtered list; when Default is stored, the picker's
            // selection is left as it was.
            pttAction.SetActions(actionSettings.ActionList.Where(a => a.Function == WizardControlFunction.AudioCall).ToArray());
            if (settingsObject.PTTCustomAction) {
                customPTTAction.Checked = true;
                pttAction.SelectedAction = settingsObject.PTTActionId;
            }
            else {
                defaultPTTAction.Checked = true;
            }

            radioCheckAction.SetActions(actionSettings.ActionList.Where(a => a.Function == WizardControlFunction.RadioCheck).ToArray());
            if (settingsObject.RadioCheckCustomAction) {
                customRadioCheckAction.Checked = true;
                radioCheckAction.SelectedAction = settingsObject.RadioCheckActionId;
            }
            else {
                defaultRadioCheckAction.Checked = true;
            }

            gpsUpdateAction.SetActions(actionSettings.ActionList.Where(a => a.Function == WizardControlFunction.GpsUpdate).ToArray());
            if (settingsObject.GpsUpdateCustomAction) {
                customGpsUpdateAction.Checked = true;
                gpsUpdateAction.SelectedAction = settingsObject.GpsUpdateActionId;
            }
            else {
                defaultGpsUpdateAction.Checked = true;
            }
        }

        public void FormToSettings(SubscriberPanelSettings settingsObject)
        {
            // The box allows only whole numbers from 1 to 1000, so the cast drops nothing.
            settingsObject.userAvailabilityTimeout = (int)userAvailTimeout.Value;
            settingsObject.showAllGroup = chkShowAllGroup.Checked;
            settingsObject.showCallAlert = showCallAlert.Checked;
            settingsObject.showGPSLocate = showGPSUpdate.Checked;
            settingsObject.showGPSTrigger = showGpsTrigger.Checked;
            settingsObject.showShowOnMap = showOnMap.Checked;
            settingsObject.showRadioCheck = showRadioCheck.Checked;
            settingsObject.showRemoteDisable = showRemoteDisable.Checked;
            settingsObject.showRemoteEnable = showRemoteEnable.Checked;
            settingsObject.showRemoteMonitor = showRemoteMon.Checked;
            settingsObject.showPTT = showPTT.Checked;
            settingsObject.PTTCustomAction = customPTTAction.Checked;
            // The picker's id is saved even when Default is chosen, alongside a false custom flag.
            settingsObject.PTTActionId = pttAction.SelectedAction;

            settingsObject.RadioCheckCustomAction = customRadioCheckAction.Checked;
            settingsObject.RadioCheckActionId = radioCheckAction.SelectedAction;

            settingsObject.GpsUpdateCustomAction = customGpsUpdateAction.Checked;
            settingsObject.GpsUpdateActionId = gpsUpdateAction.SelectedAction;
        }

        /// <summary>
        /// A disabled group also disables its contents, so a picker is usable only when its feature
        /// box and its Custom radio are both checked; for example, PTT shown with Default selected
        /// enables the group but leaves the picker disabled.
        /// </summary>
        private void UpdateUI(object sender, EventArgs e)
        {
            pttAction.Enabled = customPTTAction.Checked;
            pttActionGrp.Enabled = showPTT.Checked;

            radioCheckAction.Enabled = customRadioCheckAction.Checked;
            radioCheckActionGrp.Enabled = showRadioCheck.Checked;

            gpsUpdateAction.Enabled = customGpsUpdateAction.Checked;
            gpsUpdateGroup.Enabled = showGPSUpdate.Checked;
        }
    }
}
