/*
 * Lets the user choose which gateways a wizard step applies to. Four radio buttons map onto
 * WizardSelectGatewayMode, and a device list supplies a fixed set of gateways for the static-list
 * mode. The two-argument constructor loads the mode and the selected devices from settings,
 * attaches handlers, and then runs the radio handler once, so the list's enabled state and the
 * validity report match the loaded settings. Every change goes through UpdateChanges, which writes
 * the mode and the selected addresses back into settings and raises OnWizardFormChange with
 * whether the current choice is usable. A parent page can turn options off through the Allow
 * properties.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using TurboVUi;

namespace SelvoRix.Config_Wizard
{
    public class WizardSelectGateway : System.Windows.Forms.UserControl, IWizardUserControl
    {
        public event OnWizardFormChangeDel OnWizardFormChange;

        private WizardSelectGatewaySettings settings = new WizardSelectGatewaySettings();
        private IClientManagerReadOnlyInterface clientManager = null;

        private DevicesListBox devicesListBox;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton selectedChansOption;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton setChannelsOption;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton assignedToUserOption;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton allChannels;
        private System.ComponentModel.IContainer components = null;

        public WizardSelectGateway()
        {
            InitializeComponent();

            // The designer size (354x224) becomes the floor, so the page in DockFull layout never
            // shrinks below its laid-out controls.
            this.MinimumSize = this.Size;

            // Every option starts enabled; callers such as the emergency page turn some off after
            // construction.
            AllowAllOption = true;
            AllowAssignedToUserOption = true;
            AllowSelectedGatewayOption = true;
            AllowStaticListOption = true;
        } 

        public WizardSelectGateway(WizardSelectGatewaySettings settings, IClientManagerReadOnlyInterface clientManager)
            : this()
        {
            this.settings = settings;
            this.clientManager = clientManager;

            // A mode matching none of these branches keeps the designer default, where
            // assignedToUserOption is checked.
            if (settings.SelectedGatewayMode == WizardSelectGatewayMode.CurrentlySelected)
            {
                selectedChansOption.Checked = true;
            }
            else if (settings.SelectedGatewayMode == WizardSelectGatewayMode.StaticList)
            {
                setChannelsOption.Checked = true;
            }
            else if (settings.SelectedGatewayMode == WizardSelectGatewayMode.AssignedToUser)
            {
                assignedToUserOption.Checked = true;
            }
            else if (settings.SelectedGatewayMode == WizardSelectGatewayMode.All)
            {
                allChannels.Checked = true;
            }

            // The designer leaves the client manager null and updates off, so the list only
            // becomes live here. Stored address strings are resolved back into clients to restore
            // the earlier selection.
            devicesListBox.ClientManager = clientManager;
            devicesListBox.EnableUpdates = true;    
            devicesListBox.SelectedClients = clientManager.FindClientsByAddress(settings.StaticGatewayList);

            // Handlers are attached after the state is loaded, so loading does not fire
            // UpdateChanges repeatedly; the explicit call below runs it once instead.
            devicesListBox.OnDeviceListSelectionChanged += new OnDeviceListSelectionChangedDel(devicesListBox1_OnDeviceListSelectionChanged);

            selectedChansOption.CheckedChanged += new EventHandler(kryptonRadioButton_CheckedChanged);
            setChannelsOption.CheckedChanged += new EventHandler(kryptonRadioButton_CheckedChanged);
            assignedToUserOption.CheckedChanged += new EventHandler(kryptonRadioButton_CheckedChanged);
            allChannels.CheckedChanged += new EventHandler(kryptonRadioButton_CheckedChanged);

            // Nulls are fine because the handler ignores sender and args.
            kryptonRadioButton_CheckedChanged(null, null); // force init...
        }


        public string GetWizardTitleText()
        {
            return "Select Gateway(s) to Use";
        }

        public Image GetWizardTitleIcon()
        {
            return global::SettingsEditor.Properties.Resources.rss;
        }

        public WizardLayoutMode GetWizardLayoutMode()
        {
            return WizardLayoutMode.DockFull;
        }

        /// <summary>
        /// Each Allow property only toggles the matching radio button's Enabled state.
        /// UpdateChanges treats a checked but disabled option as invalid.
        /// </summary>
        public bool AllowStaticListOption
        {
            get { return this.setChannelsOption.Enabled; }
            set { setChannelsOption.Enabled = value; }
        }

        public bool AllowSelectedGatewayOption
        {
            get { return this.selectedChansOption.Enabled; }
            set { selectedChansOption.Enabled = value; }
        }

        public bool AllowAssignedToUserOption
        {
            get { return this.assignedToUserOption.Enabled; }
            set { assignedToUserOption.Enabled = value; }
        }

        public bool AllowAllOption
        {
            get { return this.allChannels.Enabled; }
            set { allChannels.Enabled = value; }
        }

        /// <summary>
        /// Switches the list between checkbox multi-select and single-line selection, then
        /// reapplies the stored static list to it.
        /// </summary>
        public Boolean DeviceListMutliSelect
        {
            get { return this.devicesListBox.SelectionMode == DeviceListSelectionMode.SelectCheckboxes; }
            set
            {
                this.devicesListBox.SelectionMode = value ? DeviceListSelectionMode.SelectCheckboxes : DeviceListSelectionMode.SelectSingleLine;
                this.devicesListBox.SelectedClients = clientManager.FindClientsByAddress(this.settings.StaticGatewayList);
            }
        }

        private void devicesListBox1_OnDeviceListSelectionChanged()
        {
            this.UpdateChanges();
        }

        private void kryptonRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The device list can only be used while the static-list option is checked.
            devicesListBox.Enabled = setChannelsOption.Checked;

            UpdateChanges();
        }

        public void ValidateWizardControl()
        {
            UpdateChanges();
        }

        private void UpdateChanges()
        {
            // If no button is checked, the mode keeps its previous value.
            if (selectedChansOption.Checked)
                settings.SelectedGatewayMode = WizardSelectGatewayMode.CurrentlySelected;
            else if (setChannelsOption.Checked)
                settings.SelectedGatewayMode = WizardSelectGatewayMode.StaticList;
            else if (assignedToUserOption.Checked)
                settings.SelectedGatewayMode = WizardSelectGatewayMode.AssignedToUser;
            else if (allChannels.Checked)
                settings.SelectedGatewayMode = WizardSelectGatewayMode.All;

            // The address list is rebuilt from the current list selection on every update,
            // whatever the mode. For example, choosing All while two devices are ticked still
            // stores those two addresses in StaticGatewayList.
            List<string> a = new List<string>();
            foreach (TurboVUiEndPoint ep in this.clientManager.GetClientAddresses(devicesListBox.SelectedClients))
            {
                a.Add(ep.ToString());
            }
            settings.StaticGatewayList = a.ToArray();

            // The static list is valid only when its option is enabled and at least one address is
            // selected; the other modes need only their option enabled. For example, static list
            // with zero devices ticked reports false.
            bool b = false;

            if (settings.SelectedGatewayMode == WizardSelectGatewayMode.StaticList)
            {
                if (AllowStaticListOption)
                {
                    if (settings.StaticGatewayList.Length > 0)
                    {
                        b = true;
                    }
                }
            }
            else if (settings.SelectedGatewayMode == WizardSelectGatewayMode.AssignedToUser)
            {
                if (AllowAssignedToUserOption)
                    b = true;
            }
            else if (settings.SelectedGatewayMode == WizardSelectGatewayMode.CurrentlySelected)
            {
                if (AllowSelectedGatewayOption)
                    b = true;
            }
            else if (settings.SelectedGatewayMode == WizardSelectGatewayMode.All)
            {
                if (AllowAllOption)
                    b = true;
            }

            // Raised on every update, so the wizard always gets the latest validity.
            if (OnWizardFormChange != null)
            {
                OnWizardFormChange(b);
            }
        }

        public IWizardUserControl[] GetNextWizardControls()
        {
            // Returns null rather than any further pages.
            return null;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectedChansOption = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.setChannelsOption = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.assignedToUserOption = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.allChannels = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.devicesListBox = new DevicesListBox();
            this.SuspendLayout();
            // 
            // selectedChansOption
            // 
            this.selectedChansOption.Location = new System.Drawing.Point(20, 45);
            this.selectedChansOption.Name = "selectedChansOption";
            this.selectedChansOption.Size = new System.Drawing.Size(323, 20);
            this.selectedChansOption.TabIndex = 2;
            this.selectedChansOption.Values.Text = "Use the selected channels on the main dispatch screen.";
            // 
            // setChannelsOption
            // 
            this.setChannelsOption.Location = new System.Drawing.Point(20, 97);
            this.setChannelsOption.Name = "setChannelsOption";
            this.setChannelsOption.Size = new System.Drawing.Size(163, 20);
            this.setChannelsOption.TabIndex = 2;
            this.setChannelsOption.Values.Text = "Use the Channel(s) below:";
            // 
            // assignedToUserOption
            // 
            this.assignedToUserOption.Checked = true;
            this.assignedToUserOption.Location = new System.Drawing.Point(20, 19);
            this.assignedToUserOption.Name = "assignedToUserOption";
            this.assignedToUserOption.Size = new System.Drawing.Size(310, 20);
            this.assignedToUserOption.TabIndex = 2;
            this.assignedToUserOption.Values.Text = "Use the gateway assigned to the selected subscriber.";
            // 
            // allChannels
            // 
            this.allChannels.Location = new System.Drawing.Point(20, 71);
            this.allChannels.Name = "allChannels";
            this.allChannels.Size = new System.Drawing.Size(89, 20);
            this.allChannels.TabIndex = 2;
            this.allChannels.Values.Text = "All Channels";
            // 
            // devicesListBox
            // 
            this.devicesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.devicesListBox.ClientManager = null;
            this.devicesListBox.EditGatewayOptions = false;
            this.devicesListBox.EnableUpdates = false;
            this.devicesListBox.Location = new System.Drawing.Point(20, 123);
            this.devicesListBox.Name = "devicesListBox";
            this.devicesListBox.SelectionMode = DeviceListSelectionMode.SelectCheckboxes;
            this.devicesListBox.ShowGatewayOptions = false;
            this.devicesListBox.Size = new System.Drawing.Size(313, 87);
            this.devicesListBox.TabIndex = 1;
            // 
            // WizardSelectGateway
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.setChannelsOption);
            this.Controls.Add(this.assignedToUserOption);
            this.Controls.Add(this.allChannels);
            this.Controls.Add(this.selectedChansOption);
            this.Controls.Add(this.devicesListBox);
            this.DoubleBuffered = true;
            this.Name = "WizardSelectGateway";
            this.Size = new System.Drawing.Size(354, 224);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
