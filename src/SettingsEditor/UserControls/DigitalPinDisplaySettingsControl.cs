/*
 * Edits one digital pin control's settings. The module list is refilled from the telemetry file's
 * pin controller settings each time an object is loaded, and the stored device ID picks the module
 * with the same uniqueID. The three state rows map in order to the config's on, off and unknown
 * states, labelled High, Low and Unknown. Choosing an action enables the pulse length and pulse
 * direction only for Pulse. FormToSettings writes every field back into the same config object.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    /// <summary>
    /// One digital pin control: the module and pin it works on, input or output, what pressing it
    /// does (momentary high or low, toggle, or a pulse of a set length), and how each pin state
    /// shows (text and colour). The name is the tree node's label.
    /// </summary>
    public class DigitalPinDisplaySettingsControl : UserControl, ISettingsControl<DigitalPinControlConfig>
    {
        /// <summary>
        /// This order fixes the mapping: index 0 is onState, 1 offState and 2 unknownState,
        /// matching states(); the two arrays below are sized for these three names.
        /// </summary>
        private static readonly string[] stateNames = { "High", "Low", "Unknown" };

        private TelemetryFileSettings fileSettings;
        private KryptonComboBox cmbModule;
        private KryptonNumericUpDown spnPin;
        private KryptonComboBox cmbIOType;
        private KryptonComboBox cmbAction;
        private KryptonCheckBox chkPulseHigh;
        private KryptonNumericUpDown spnPulseTime;
        private KryptonTextBox[] txtStates = new KryptonTextBox[3];
        private Button[] btnStateColors = new Button[3];

        public DigitalPinDisplaySettingsControl(TelemetryFileSettings fileSettings)
        {
            this.fileSettings = fileSettings;
            cmbModule = PanelLayout.AddRow(this, 0, "Module:", new KryptonComboBox { Name = "cmbModule", DropDownStyle = ComboBoxStyle.DropDownList }, 140, 205);
            spnPin = PanelLayout.AddRow(this, 1, "Pin:", new KryptonNumericUpDown { Name = "spnPin", Maximum = 255 }, 140, 205);
            cmbIOType = PanelLayout.AddRow(this, 2, "Input or output:", new KryptonComboBox { Name = "cmbIOType", DropDownStyle = ComboBoxStyle.DropDownList }, 140, 205);
            cmbIOType.Items.AddRange(EnumItem.ItemsOf(typeof(TelemetryIOType)));
            cmbAction = PanelLayout.AddRow(this, 3, "Action:", new KryptonComboBox { Name = "cmbAction", DropDownStyle = ComboBoxStyle.DropDownList }, 140, 205);
            cmbAction.Items.AddRange(EnumItem.ItemsOf(typeof(TelemetryAction)));
            // The pulse length moves in tenths of a second, from 0.1 to 600.
            spnPulseTime = PanelLayout.AddRow(this, 4, "Pulse length (s):", new KryptonNumericUpDown { Name = "spnPulseTime", DecimalPlaces = 1, Increment = 0.1m, Minimum = 0.1m, Maximum = 600 }, 140, 205);
            chkPulseHigh = PanelLayout.AddRow(this, 5, "", new KryptonCheckBox { Name = "chkPulseHigh", Text = "Pulse high (else low)" }, 140, 205);
            for (int i = 0; i < stateNames.Length; i++)
            {
                txtStates[i] = PanelLayout.AddRow(this, 6 + i, stateNames[i] + " state text:", new KryptonTextBox { Name = "txtState" + stateNames[i] }, 140, 160);
                // Each colour button sits beside its text row at x 320 and y 9 + row × 30, so the
                // High row (row 6) puts it at y 189.
                Button color = btnStateColors[i] = new Button { Name = "btnColor" + stateNames[i], Location = new Point(320, 9 + (6 + i) * 30), Size = new Size(40, 25) };
                // The lambda captures this pass's own button variable, so each button opens the
                // dialog for itself.
                color.Click += (sender, e) => chooseColor(color);
                Controls.Add(color);
            }
            // Loading an object sets cmbAction, which raises this event when the index changes, so
            // the pulse rows follow the loaded action.
            cmbAction.SelectedIndexChanged += (sender, e) => spnPulseTime.Enabled = chkPulseHigh.Enabled = action() == TelemetryAction.Pulse;
            Size = new Size(380, 290);
            MinimumSize = Size;
        }

        private void chooseColor(Button button)
        {
            // The dialog opens on the button's current colour; anything but OK leaves the colour
            // as it was.
            using (ColorDialog dialog = new ColorDialog { Color = button.BackColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    button.BackColor = dialog.Color;
                }
            }
        }

        private TelemetryAction action()
        {
            // No selected action counts as Toggle, both for enabling the pulse rows and for
            // saving.
            return cmbAction.SelectedItem == null ? TelemetryAction.Toggle : (TelemetryAction)((EnumItem)cmbAction.SelectedItem).Value;
        }

        private PinState[] states(DigitalPinControlConfig config)
        {
            return new[] { config.onState, config.offState, config.unknownState };
        }

        /// <summary>
        /// The module list is rebuilt on every call, as modules come and go in the tree.
        /// </summary>
        public void SettingsToForm(DigitalPinControlConfig settingsObject)
        {
            cmbModule.Items.Clear();
            cmbModule.Items.AddRange(fileSettings.PinControllerSettings.Select(d => (object)new ModuleItem(d)).ToArray());
            // A device ID that matches no module's uniqueID yields null, so no module is selected,
            // and FormToSettings saves that as an empty ID.
            cmbModule.SelectedItem = cmbModule.Items.Cast<ModuleItem>().FirstOrDefault(m => m.Device.uniqueID == settingsObject.deviceID);
            // A stored pin outside 0 to 255 shows as the nearest limit, so 300 shows as 255 and is
            // saved back as 255.
            spnPin.Value = Math.Min(Math.Max(settingsObject.pin, 0), 255);
            // A new EnumItem is used as the selection, so this relies on EnumItem comparing equal
            // to the list item with the same value; when no item is equal, the combo box selects
            // nothing.
            cmbIOType.SelectedItem = new EnumItem(settingsObject.ioType);
            cmbAction.SelectedItem = new EnumItem(settingsObject.action);
            // The stored seconds are clamped to the box's range, so a stored 0 shows as 0.1 and is
            // saved back as 0.1.
            spnPulseTime.Value = Math.Min(Math.Max((decimal)settingsObject.pulseOptions.pulseTimeSecs, spnPulseTime.Minimum), spnPulseTime.Maximum);
            chkPulseHigh.Checked = settingsObject.pulseOptions.pulseHighOrLow;
            PinState[] pinStates = states(settingsObject);
            for (int i = 0; i < pinStates.Length; i++)
            {
                txtStates[i].Text = pinStates[i].stateText;
                btnStateColors[i].BackColor = pinStates[i].stateColor;
            }
        }

        public void FormToSettings(DigitalPinControlConfig settingsObject)
        {
            ModuleItem module = cmbModule.SelectedItem as ModuleItem;
            settingsObject.deviceID = module == null ? "" : module.Device.uniqueID;
            settingsObject.pin = (int)spnPin.Value;
            // The selected item is read with no null check, so an input-or-output choice must be
            // selected before saving.
            settingsObject.ioType = (TelemetryIOType)((EnumItem)cmbIOType.SelectedItem).Value;
            settingsObject.action = action();
            settingsObject.pulseOptions.pulseTimeSecs = (double)spnPulseTime.Value;
            settingsObject.pulseOptions.pulseHighOrLow = chkPulseHigh.Checked;
            PinState[] pinStates = states(settingsObject);
            for (int i = 0; i < pinStates.Length; i++)
            {
                pinStates[i].stateText = txtStates[i].Text;
                pinStates[i].stateColor = btnStateColors[i].BackColor;
            }
        }

        /// <summary>
        /// A module in the list, shown by its name.
        /// </summary>
        private class ModuleItem
        {
            public ModuleItem(TelemetryDeviceSettings device)
            {
                Device = device;
            }

            /// <summary>
            /// Matching and saving use the device's uniqueID, while the list shows its
            /// FriendlyName.
            /// </summary>
            public TelemetryDeviceSettings Device { get; private set; }

            public override string ToString()
            {
                return Device.FriendlyName;
            }
        }
    }
}
