/*
 * Wizard page for choosing which subscriber an action targets: intercom, the default contact, the
 * subscriber selected in either list, a fixed subscriber picked in the embedded selector, or a set
 * of e-mail/text contact groups. The constructor loads a WizardSelectUserSettings object into the
 * radio buttons. After that, every change flows through UpdateChanges, which writes the choice
 * back into that same settings object and reports validity through OnWizardFormChange.
 * WizardSelectUserAndGateway reuses the page and adds a gateway-selection page as its next step
 * unless contact groups were chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TurboVUi;

namespace SelvoRix.Config_Wizard
{
    public partial class WizardSelectUser : UserControl, IWizardUserControl
    {
        /// <summary>
        /// Raised by UpdateChanges with true when the current choice can be accepted, and with
        /// false otherwise; nothing is raised while no handler is attached.
        /// </summary>
        public event OnWizardFormChangeDel OnWizardFormChange;
        /// <summary>
        /// Replaced by the caller's object in WizardSelectUserInit; UpdateChanges edits it in
        /// place, so the caller sees the result without any copy being returned.
        /// </summary>
        WizardSelectUserSettings settings = new WizardSelectUserSettings();
        /// <summary>
        /// Stays null when the constructor without contact settings is used, which hides the
        /// contact-group option and its list.
        /// </summary>
        ContactSettings _contactSettings = null;
        bool allowAllCall = false;
        bool allowDefaultContact = false;
        bool allowIntercom = false;

        /// <summary>
        /// The other constructors chain to this one so that all controls exist before any settings
        /// are applied to them.
        /// </summary>
        public WizardSelectUser()
        {
            InitializeComponent();
        }

        public WizardSelectUser(WizardSelectUserSettings settings, bool allowAllCall, bool allowDefaultContact, bool allowIntercom, ContactSettings contactSettings) : this() 
        {
            // Stored before WizardSelectUserInit runs, because that method reads _contactSettings
            // to decide whether the group option is shown.
            this._contactSettings = contactSettings;

            WizardSelectUserInit(settings, allowAllCall, allowDefaultContact, allowIntercom);
            
        }

        // Expected in the event the ContactSettings object has no data.
        public WizardSelectUser(WizardSelectUserSettings settings, bool allowAllCall, bool allowDefaultContact, bool allowIntercom) : this() 
        {
            WizardSelectUserInit(settings, allowAllCall, allowDefaultContact, allowIntercom);
            
        }

        /// <summary>
        /// Copies the allow flags, enables only the allowed options, sets up the contact-group
        /// controls from _contactSettings, then checks the radio button matching the saved mode.
        /// </summary>
        private void WizardSelectUserInit(WizardSelectUserSettings settings, bool allowAllCall, bool allowDefaultContact, bool allowIntercom)
        {
            this.settings = settings;
            this.allowAllCall = allowAllCall;
            this.allowDefaultContact = allowDefaultContact;
            defaultContact.Enabled = allowDefaultContact;
            this.allowIntercom = allowIntercom;
            intercom.Enabled = allowIntercom;
            // The group list starts disabled; it is enabled only when the ContactGroup mode is
            // restored below or its radio button is checked later.
            emailContactList.Enabled = false;

            if (_contactSettings == null)
            {
                this.emailTextAlertGroup.Enabled = false;
                this.emailTextAlertGroup.Visible = false;
                this.emailTextAlertGroup.Checked = false;
                this.emailContactList.Visible = false;
            }
            else
            {
                this.emailTextAlertGroup.Visible = true;
                this.emailContactList.Visible = true;
                // When contact settings exist but hold no groups, the option is shown but cannot
                // be checked.
                if (_contactSettings.contactGroups.Count > 0)
                {
                    this.emailTextAlertGroup.Enabled = true;

                    emailContactList.SetContactGroups(_contactSettings.contactGroups);
                }
                else
                {
                    this.emailTextAlertGroup.Enabled = false;
                }
            }

            if (settings.SelectedUserMode == WizardSelectUserMode.Intercom)
            {
                intercom.Checked = true;
                selectStaticUser.Enabled = false;
            }
            else if (settings.SelectedUserMode == WizardSelectUserMode.CurrentlySelected)
            {
                selectedUser.Checked = true;
                selectStaticUser.Enabled = false;
            }
            else if (settings.SelectedUserMode == WizardSelectUserMode.DefaultContact)
            {
                defaultContact.Checked = true;
                selectStaticUser.Enabled = false;
            }
            else if (settings.SelectedUserMode == WizardSelectUserMode.MissedCallUser)
            {
                missedCallUser.Checked = true;
                selectStaticUser.Enabled = false;
            } else if (settings.SelectedUserMode == WizardSelectUserMode.ContactGroup && _contactSettings != null && _contactSettings.contactGroups.Count > 0 && settings.EmergencyNotifications.Count > 0)
            {
                emailTextAlertGroup.Checked = true;
                emailContactList.Enabled = true;
                // Restores the saved group IDs as checked entries in the list.
                emailContactList.SetChecked(settings.EmergencyNotifications);
            }
            else
            {
                // Reached for StaticUser and also for a saved ContactGroup mode when there are no
                // contact settings, no groups or no saved notifications, so such settings reopen
                // on the static-user option.
                staticUser.Checked = true;
                selectStaticUser.Enabled = true;
            }

            // The stored static user is loaded into the selector whatever mode is active, so
            // switching back to the static option shows it again.
            selectStaticUser.SelectedUser = UserToSettingsConverter.GetUserFromUserSettings(settings.StaticUser);


            // Handlers are attached only after the initial Checked values are set, so restoring
            // the saved mode above does not call UpdateChanges or raise OnWizardFormChange.
            this.intercom.CheckedChanged += new System.EventHandler(this.selectUserOption_CheckedChanged);
            this.staticUser.CheckedChanged += new System.EventHandler(this.selectUserOption_CheckedChanged);
            this.selectedUser.CheckedChanged += new System.EventHandler(this.selectUserOption_CheckedChanged);
            this.defaultContact.CheckedChanged += new System.EventHandler(this.selectUserOption_CheckedChanged);
            this.missedCallUser.CheckedChanged += new System.EventHandler(this.selectUserOption_CheckedChanged);
            this.emailTextAlertGroup.CheckedChanged += new System.EventHandler(this.selectUserOption_CheckedChanged);
            this.selectStaticUser.OnSubscriberSelected += new System.Windows.Forms.MethodInvoker(this.selectStaticUser_OnSubscriberSelected);
            this.emailContactList.SelectedValueChanged += new System.EventHandler(this.EmailContactList_SelectedValueChanged);
        }

        private void EmailContactList_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateChanges();
        }

        public string GetWizardTitleText()
        {
            return "Select a User";
        }

        public Image GetWizardTitleIcon()
        {
            return SettingsEditor.Properties.Resources.user;
        }

        public WizardLayoutMode GetWizardLayoutMode()
        {
            return WizardLayoutMode.Centered;
        }

        private void selectUserOption_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the subscriber picker usable only with the static option, and the group list
            // only with the group option.
            selectStaticUser.Enabled = staticUser.Checked;

            emailContactList.Enabled = emailTextAlertGroup.Checked;


            UpdateChanges();
            
        }

        private void selectStaticUser_OnSubscriberSelected()
        {
            UpdateChanges();
        }


        /// <summary>
        /// Runs the same write-back and validity check that any control change triggers.
        /// </summary>
        public void ValidateWizardControl()
        {
            UpdateChanges();
        }

        /// <summary>
        /// Tests the options in a fixed order and stores the first checked one as the mode; if none
        /// is checked, the previous mode is kept. Validity is then judged from that mode together
        /// with the allow flags.
        /// </summary>
        void UpdateChanges()
        {

            if (intercom.Checked)
            {
                settings.SelectedUserMode = WizardSelectUserMode.Intercom;
            }
            else if (selectedUser.Checked)
            {
                settings.SelectedUserMode = WizardSelectUserMode.CurrentlySelected;
            }
            else if (defaultContact.Checked)
            {
                settings.SelectedUserMode = WizardSelectUserMode.DefaultContact;
            }
            else if (missedCallUser.Checked)
            {
                settings.SelectedUserMode = WizardSelectUserMode.MissedCallUser;
            }
            else if (staticUser.Checked)
            {
                settings.SelectedUserMode = WizardSelectUserMode.StaticUser;
            } else if (emailTextAlertGroup.Checked)
            {
                settings.SelectedUserMode = WizardSelectUserMode.ContactGroup;
            }




            // Both the static user and the checked groups are written back on every call, whatever
            // mode is chosen, so the settings always hold the picker's and list's current state.
            settings.StaticUser = UserToSettingsConverter.GetUserSettingsFromUser(selectStaticUser.SelectedUser);
            settings.EmergencyNotifications = new List<int>(from s in emailContactList.GetCheckedContactGroups() select s.contactGroupUID);

            // DefaultContact and Intercom count as valid only when allowed for this action.
            // StaticUser needs a non-zero Id with a type other than None, and an all-call Id only
            // when allowAllCall is set. ContactGroup needs at least one checked group.
            bool isValid = false;
            if (settings.SelectedUserMode == WizardSelectUserMode.CurrentlySelected)
            {
                isValid = true;
            }
            else if (settings.SelectedUserMode == WizardSelectUserMode.MissedCallUser)
            {
                isValid = true;
            }
            else if (settings.SelectedUserMode == WizardSelectUserMode.DefaultContact && allowDefaultContact)
            {
                isValid = true;
            }
            else if (settings.SelectedUserMode == WizardSelectUserMode.StaticUser)
            {
                if (settings.StaticUser.Id != 0 && settings.StaticUser.Type != UserTypeFileSettings.None)
                {
                    // Example: with allowAllCall false, a static user whose Id User.IsAllCall
                    // accepts is rejected even though its Id is non-zero and its type is set; with
                    // allowAllCall true the same user passes.
                    if (allowAllCall || (!allowAllCall && !User.IsAllCall(settings.StaticUser.Id)))
                        isValid = true;
                }
            }
            else if (settings.SelectedUserMode == WizardSelectUserMode.Intercom && allowIntercom)
            {
                isValid = true;
            } else if (settings.SelectedUserMode == WizardSelectUserMode.ContactGroup)
            {
                if (settings.EmergencyNotifications.Count > 0) 
                {
                    isValid = true;
                }
            }



            // Raised with false as well as true, so listeners learn when a choice stops being
            // acceptable.
            if (OnWizardFormChange != null)
                OnWizardFormChange(isValid);
        }

        /// <summary>
        /// Returns null, so the plain page adds no further pages.
        /// </summary>
        public IWizardUserControl[] GetNextWizardControls()
        {
            return null;
        }
    }

    /// <summary>
    /// The same page followed by a gateway-selection page; the gateway settings and client manager
    /// are held only to build that page.
    /// </summary>
    class WizardSelectUserAndGateway : WizardSelectUser, IWizardUserControl
    {
        WizardSelectUserSettings userSettings = null;
		WizardSelectGatewaySettings gatewaySettings = null;
        IClientManagerReadOnlyInterface clientManager = null;

        public WizardSelectUserAndGateway(WizardSelectUserSettings userSettings,
            WizardSelectGatewaySettings gatewaySettings, 
            IClientManagerReadOnlyInterface clientManager, 
            bool allowAllCall, bool allowDefaultContact, bool allowIntercom,
            ContactSettings contactSettings) 
            : base(userSettings, allowAllCall, allowDefaultContact, allowIntercom, contactSettings) 
        {
            WizardSelectUserAndGatewayInit(userSettings, gatewaySettings, clientManager);
            
        }

        // Called in the event the ContactSettings are null, this will result in the disabling of group alerts.
        public WizardSelectUserAndGateway(WizardSelectUserSettings userSettings,
            WizardSelectGatewaySettings gatewaySettings, 
            IClientManagerReadOnlyInterface clientManager, 
            bool allowAllCall, bool allowDefaultContact, bool allowIntercom) 
            : base(userSettings, allowAllCall, allowDefaultContact, allowIntercom) 
        {
            WizardSelectUserAndGatewayInit(userSettings, gatewaySettings, clientManager);
            
        }

        private void WizardSelectUserAndGatewayInit(WizardSelectUserSettings userSettings, 
            WizardSelectGatewaySettings gatewaySettings, 
            IClientManagerReadOnlyInterface clientManager)
        {
            // All three arguments are required, because GetNextWizardControls uses them without
            // further checks.
            if (userSettings == null) 
                throw new ArgumentNullException("userSettings");
            if (gatewaySettings == null)
                throw new ArgumentNullException("gatewaySettings");
            if(clientManager == null)
                throw new ArgumentNullException("clientManager");

            // userSettings is the same object the base page edits, so the mode read in
            // GetNextWizardControls reflects the latest UpdateChanges.
            this.userSettings = userSettings;
            this.gatewaySettings = gatewaySettings;
            this.clientManager = clientManager;
        }

        /// <summary>
        /// Because this class lists IWizardUserControl again, calls made through that interface
        /// reach this method instead of the base one that returns null.
        /// </summary>
        public IWizardUserControl[] GetNextWizardControls()
        {
            WizardSelectGateway wsg = new WizardSelectGateway(gatewaySettings, clientManager);

            // The gateway page's assigned-to-user option is turned off for DefaultContact and
            // Intercom and on for every other mode.
            if (userSettings.SelectedUserMode == WizardSelectUserMode.DefaultContact ||
                userSettings.SelectedUserMode == WizardSelectUserMode.Intercom)
            {
                wsg.AllowAssignedToUserOption = false;
            }
            else
            {
                wsg.AllowAssignedToUserOption = true;
            }

            // A ContactGroup choice leads to no gateway page.
            if (userSettings.SelectedUserMode == WizardSelectUserMode.ContactGroup) 
            {
                return null;
            }

            return new IWizardUserControl[] { wsg };
        }
    }
}
