/*
 * Wizard page for picking the telemetry device an action drives. The constructor lists only those
 * devices from the file settings whose module type reports digital outputs, wraps each so the
 * combo box shows its friendly name, and reselects the device whose unique ID matches the saved
 * settings. UpdateSettings copies the chosen device's ID and name back into the shared
 * WizardTelemetrySettings and reports validity. GetNextWizardControls then adds the follow-up
 * pages for that device's type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelemetryBackendAdvantech;
using TurboVUi;

namespace SelvoRix.Config_Wizard
{
    public partial class WizardTelemetryDeviceSelection : UserControl, IWizardUserControl
    {
          private readonly IClientManagerReadOnlyInterface clientManager = null;
        private TelemetryFileSettings telemetryFileSettings = null;
        public event OnWizardFormChangeDel OnWizardFormChange;
        /// <summary>
        /// Replaced by the caller's object in the constructor; the next page is built with this
        /// same object, so the selection written here is visible to it.
        /// </summary>
        WizardTelemetrySettings settings = new WizardTelemetrySettings();

        public WizardTelemetryDeviceSelection()
        {
            InitializeComponent();
        }

        public WizardTelemetryDeviceSelection(WizardTelemetrySettings settings, TelemetryFileSettings telemetryFileSettings, IClientManagerReadOnlyInterface clientManager) : this()
        {
            // Only clientManager is checked, but telemetryFileSettings and settings are read
            // immediately below, so both must be non-null too.
            if(clientManager == null) {
                throw new ArgumentNullException("Client manager cannot be null.");
            }
            this.telemetryFileSettings = telemetryFileSettings;
            this.settings = settings;
            this.clientManager = clientManager;

            int selectedItemIndex = -1;
            for (int i=0; i < telemetryFileSettings.PinControllerSettings.Count; i++)
            {
                TelemetryDeviceSettings tds = telemetryFileSettings.PinControllerSettings[i];

                AdamInfo info = new AdamInfo(AdvantechUtil.getModuleTypeFrom(tds.adamType));

                // Devices without digital outputs are skipped, so combo box indexes need not match
                // list indexes.
                if (info.DigitalOutTotal > 0)
                {
                    cmbTelemetryDevices.Items.Add(new TelemetryDeviceWrapper(tds));

                    if (tds.uniqueID == settings.DeviceUniqueID)
                    {
                        // The index comes from the combo box, not from i. Example: a list of [A
                        // with no outputs, B with outputs and the saved ID] adds only B, at combo
                        // index 0 while i is 1.
                        selectedItemIndex = cmbTelemetryDevices.Items.Count - 1;
                    }
                }
            }

            if(selectedItemIndex > -1)
            {
                cmbTelemetryDevices.SelectedIndex = selectedItemIndex;
            }

            // With no eligible device the box is disabled, which makes UpdateSettings report the
            // page as invalid.
            if(cmbTelemetryDevices.Items.Count == 0)
            {
                cmbTelemetryDevices.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the wrapped settings of the selected entry, or null when nothing is selected or
        /// the list is empty.
        /// </summary>
        private TelemetryDeviceSettings GetSelectedDeviceGUI()
        {
            int idx = cmbTelemetryDevices.SelectedIndex;

            if (cmbTelemetryDevices.Items.Count > 0 && idx > -1)
            {
                TelemetryDeviceWrapper tdw = (TelemetryDeviceWrapper)cmbTelemetryDevices.Items[idx];
                return tdw.settings;
            }
            else
                return null;
        }

        public IWizardUserControl[] GetNextWizardControls()
        {
            List<IWizardUserControl> add = new List<IWizardUserControl>();

            TelemetryDeviceSettings ts = GetSelectedDeviceGUI();

            // No selection yields an empty array rather than null.
            if (ts != null)
            {
                // Only ADVANTECH devices lead on; AHRD, RADPRO and any other type throw when the
                // next pages are requested.
                switch (ts.deviceType)
                {
                    case TelemetryDeviceType.ADVANTECH:
                        add.AddRange(getAdvantechControls(ts));
                        break;
                    case TelemetryDeviceType.AHRD:
                        throw new NotImplementedException();
                    case TelemetryDeviceType.RADPRO:
                        throw new NotImplementedException();
                    default:
                        throw new NotImplementedException("Unhandled " + typeof(TelemetryDeviceType).Name + " type : " + ts.deviceType.ToString());
                }
            }

            return add.ToArray();
        }

        /// <summary>
        /// Adds one digital-options page that shares this page's settings object and the file
        /// settings.
        /// </summary>
        private List<IWizardUserControl> getAdvantechControls(TelemetryDeviceSettings deviceSettings)
        {
            List<IWizardUserControl> wuc = new List<IWizardUserControl>();
			AdamInfo ai = new AdamInfo(AdvantechUtil.getModuleTypeFrom(deviceSettings.AdamType));


			WizardTelemetryDigitalOptions digitalOptions = new WizardTelemetryDigitalOptions(settings, telemetryFileSettings);
			wuc.Add(digitalOptions);

            return wuc;
        }

        public void ValidateWizardControl()
        {
            UpdateSettings();
        }

        void UpdateSettings()
        {
            // When the selection is invalid, settings keep their earlier device ID and name, and
            // only the reported validity changes.
            bool valid = cmbTelemetryDevices.Enabled && cmbTelemetryDevices.SelectedIndex > -1;

            if (valid)
            {
                TelemetryDeviceWrapper tdw = (TelemetryDeviceWrapper)cmbTelemetryDevices.Items[cmbTelemetryDevices.SelectedIndex]; 
                settings.DeviceUniqueID = tdw.settings.uniqueID;
				settings.SelectedDevice = tdw.settings.FriendlyName;
            }

            if (OnWizardFormChange != null)
                OnWizardFormChange(valid);
        }



        public string GetWizardTitleText()
        {
            return "Select Telemetry Device";
        }

        public Image GetWizardTitleIcon()
        {
            return CommonImages.GetImage(CommonImageEnum.InputOutput, 40);
        }


        public WizardLayoutMode GetWizardLayoutMode()
        {
            return WizardLayoutMode.Centered;
        }


        /// <summary>
        /// Ignores a cleared selection and changes while the box is disabled; otherwise writes the
        /// choice back at once.
        /// </summary>
        private void cmbTelemetryDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTelemetryDevices.SelectedIndex > -1 && cmbTelemetryDevices.Enabled)
            {
                UpdateSettings();
            }
        }
    }


    class TelemetryDeviceWrapper
    {
        public TelemetryDeviceSettings settings = null;

        public TelemetryDeviceWrapper(TelemetryDeviceSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Supplies the text the combo box shows for each entry.
        /// </summary>
        public override string ToString()
        {
            return settings.FriendlyName;
        }
    }
}
