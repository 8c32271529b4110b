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
            cmbModule = addRow(0, "Module:", new KryptonComboBox { Name = "cmbModule", DropDownStyle = ComboBoxStyle.DropDownList });
            spnPin = addRow(1, "Pin:", new KryptonNumericUpDown { Name = "spnPin", Maximum = 255 });
            cmbIOType = addRow(2, "Input or output:", new KryptonComboBox { Name = "cmbIOType", DropDownStyle = ComboBoxStyle.DropDownList });
            cmbIOType.Items.AddRange(EnumItem.ItemsOf(typeof(TelemetryIOType)));
            cmbAction = addRow(3, "Action:", new KryptonComboBox { Name = "cmbAction", DropDownStyle = ComboBoxStyle.DropDownList });
            cmbAction.Items.AddRange(EnumItem.ItemsOf(typeof(TelemetryAction)));
            spnPulseTime = addRow(4, "Pulse length (s):", new KryptonNumericUpDown { Name = "spnPulseTime", DecimalPlaces = 1, Increment = 0.1m, Minimum = 0.1m, Maximum = 600 });
            chkPulseHigh = addRow(5, "", new KryptonCheckBox { Name = "chkPulseHigh", Text = "Pulse high (else low)" });
            for (int i = 0; i < stateNames.Length; i++)
            {
                txtStates[i] = addRow(6 + i, stateNames[i] + " state text:", new KryptonTextBox { Name = "txtState" + stateNames[i] });
                txtStates[i].Width = 160;
                Button color = btnStateColors[i] = new Button { Name = "btnColor" + stateNames[i], Location = new Point(320, 9 + (6 + i) * 30), Size = new Size(40, 25) };
                color.Click += (sender, e) => chooseColor(color);
                Controls.Add(color);
            }
            cmbAction.SelectedIndexChanged += (sender, e) => spnPulseTime.Enabled = chkPulseHigh.Enabled = action() == TelemetryAction.Pulse;
            Size = new Size(380, 290);
            MinimumSize = Size;
        }

        private T addRow<T>(int row, string label, T control) where T : Control
        {
            KryptonLabel lbl = new KryptonLabel { Location = new Point(10, 12 + row * 30), Size = new Size(140, 20) };
            lbl.Values.Text = label;
            control.Location = new Point(155, 10 + row * 30);
            control.Size = new Size(205, 23);
            Controls.Add(lbl);
            Controls.Add(control);
            return control;
        }

        private void chooseColor(Button button)
        {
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
            cmbModule.SelectedItem = cmbModule.Items.Cast<ModuleItem>().FirstOrDefault(m => m.Device.uniqueID == settingsObject.deviceID);
            spnPin.Value = Math.Min(Math.Max(settingsObject.pin, 0), 255);
            cmbIOType.SelectedItem = new EnumItem(settingsObject.ioType);
            cmbAction.SelectedItem = new EnumItem(settingsObject.action);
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

            public TelemetryDeviceSettings Device { get; private set; }

            public override string ToString()
            {
                return Device.FriendlyName;
            }
        }
    }
}
