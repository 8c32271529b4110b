/*
 * Looks up the device named by settings.DeviceUniqueID and offers pins 0 up to its module's
 * digital output count minus one. With no device found, no pin is offered and the page cannot
 * become valid. The constructor shows the stored values before attaching handlers. Each control
 * change then runs enableOptions followed by UpdateChanges, which writes every value back and
 * reports whether both a pin and an action are chosen.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using TelemetryBackendAdvantech;

namespace SelvoRix.Config_Wizard
{
    /// <summary>
    /// Page for a telemetry action on the device chosen before: which digital output it drives and
    /// how (set high, set low, toggle, or pulse high or low for a time or for the session). The
    /// outputs offered are those of the device's module type; a pin and an action must be chosen.
    /// </summary>
    public class WizardTelemetryDigitalOptions : UserControl, IWizardUserControl
    {
        /// <summary>
        /// Parallel to controlTypeNames: combo index i shows name i and stores type i, so both
        /// arrays must keep the same order and length.
        /// </summary>
        private static readonly DigitalControlType[] controlTypes =
        {
            DigitalControlType.SET_HIGH, DigitalControlType.SET_LOW, DigitalControlType.TOGGLE, DigitalControlType.PULSE
        };
        private static readonly string[] controlTypeNames = { "Set high", "Set low", "Toggle", "Pulse" };

        public event OnWizardFormChangeDel OnWizardFormChange;

        private WizardTelemetrySettings settings;
        private KryptonComboBox cmbPin;
        private KryptonComboBox cmbAction;
        private KryptonCheckBox chkPulseHigh;
        private KryptonNumericUpDown spnPulseSeconds;
        private KryptonCheckBox chkWholeSession;

        public WizardTelemetryDigitalOptions(WizardTelemetrySettings settings, TelemetryFileSettings telemetryFileSettings)
        {
            this.settings = settings;
            TelemetryDeviceSettings device = telemetryFileSettings.findDevice(settings.DeviceUniqueID);
            // The output count comes from the module type that AdvantechUtil derives from the
            // device's adamType; it is 0 when the device is missing.
            int outputs = device == null ? 0 : new AdamInfo(AdvantechUtil.getModuleTypeFrom(device.adamType)).DigitalOutTotal;

            KryptonLabel lblDevice = new KryptonLabel { Location = new Point(10, 10), Size = new Size(320, 20) };
            lblDevice.Values.Text = "Device: " + (device == null ? "(none)" : device.FriendlyName);
            KryptonLabel lblPin = new KryptonLabel { Location = new Point(10, 42), Size = new Size(100, 20) };
            lblPin.Values.Text = "Output pin:";
            cmbPin = new KryptonComboBox { Name = "cmbPin", Location = new Point(115, 40), Size = new Size(120, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            // Items are pin numbers 0 to outputs minus 1, so an item's index equals its pin. For
            // example, 4 outputs give items 0, 1, 2 and 3, and the pin can be stored as
            // SelectedIndex.
            cmbPin.Items.AddRange(Enumerable.Range(0, outputs).Select(p => (object)p).ToArray());
            KryptonLabel lblAction = new KryptonLabel { Location = new Point(10, 72), Size = new Size(100, 20) };
            lblAction.Values.Text = "Action:";
            cmbAction = new KryptonComboBox { Name = "cmbAction", Location = new Point(115, 70), Size = new Size(120, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            cmbAction.Items.AddRange(controlTypeNames);
            chkPulseHigh = new KryptonCheckBox { Name = "chkPulseHigh", Location = new Point(115, 100), Size = new Size(200, 20), Text = "Pulse high (else low)" };
            KryptonLabel lblSeconds = new KryptonLabel { Location = new Point(10, 127), Size = new Size(100, 20) };
            lblSeconds.Values.Text = "Pulse seconds:";
            // Pulse length from 0.1 to 3600 seconds, in half-second steps, shown with one decimal.
            spnPulseSeconds = new KryptonNumericUpDown { Name = "spnPulseSeconds", Location = new Point(115, 125), Size = new Size(80, 23), DecimalPlaces = 1, Increment = 0.5m, Minimum = 0.1m, Maximum = 3600 };
            chkWholeSession = new KryptonCheckBox { Name = "chkWholeSession", Location = new Point(115, 153), Size = new Size(220, 20), Text = "Hold for the whole session" };
            Controls.AddRange(new Control[] { lblDevice, lblPin, cmbPin, lblAction, cmbAction, chkPulseHigh, lblSeconds, spnPulseSeconds, chkWholeSession });
            Size = new Size(340, 185);

            // Loaded before the handlers are attached, so showing the settings changes nothing.
            if (settings.pin >= 0 && settings.pin < outputs)
            {
                // A stored pin outside the device's range leaves no selection, so the pin reads -1
                // and the page stays invalid until one is picked.
                cmbPin.SelectedIndex = settings.pin;
            }
            // A stored type not in controlTypes gives index -1, leaving no action selected.
            cmbAction.SelectedIndex = Array.IndexOf(controlTypes, settings.digitalSettings.controlType);
            chkPulseHigh.Checked = settings.digitalSettings.pulseOptions.highOrLow;
            // A negative secondsPulse stands for the whole session; UpdateChanges writes it back
            // as -1.
            chkWholeSession.Checked = settings.digitalSettings.pulseOptions.secondsPulse < 0;
            if (settings.digitalSettings.pulseOptions.secondsPulse > 0)
            {
                // Only positive lengths are shown, clamped to the spinner's range: a stored 0.05
                // shows as 0.1 and 5000 as 3600.
                spnPulseSeconds.Value = Math.Min(Math.Max((decimal)settings.digitalSettings.pulseOptions.secondsPulse, spnPulseSeconds.Minimum), spnPulseSeconds.Maximum);
            }
            enableOptions();

            EventHandler changed = (sender, e) => { enableOptions(); UpdateChanges(); };
            cmbPin.SelectedIndexChanged += changed;
            cmbAction.SelectedIndexChanged += changed;
            chkPulseHigh.CheckedChanged += changed;
            spnPulseSeconds.ValueChanged += changed;
            chkWholeSession.CheckedChanged += changed;
        }

        /// <summary>
        /// The pulse options belong to the pulse action only.
        /// </summary>
        private void enableOptions()
        {
            // Looks up PULSE's index in controlTypes rather than hard-coding it, so reordering the
            // arrays keeps this check correct.
            bool pulse = cmbAction.SelectedIndex == Array.IndexOf(controlTypes, DigitalControlType.PULSE);
            chkPulseHigh.Enabled = chkWholeSession.Enabled = pulse;
            // The seconds box is used only by a timed pulse, not by one held for the whole
            // session.
            spnPulseSeconds.Enabled = pulse && !chkWholeSession.Checked;
        }

        public string GetWizardTitleText()
        {
            return "Digital Output";
        }

        public Image GetWizardTitleIcon()
        {
            return CommonImages.GetImage(CommonImageEnum.TelemetryDevice, 40);
        }

        public WizardLayoutMode GetWizardLayoutMode()
        {
            return WizardLayoutMode.Centered;
        }

        public IWizardUserControl[] GetNextWizardControls()
        {
            return null;
        }

        public void ValidateWizardControl()
        {
            UpdateChanges();
        }

        /// <summary>
        /// The action drives an output: AnalogOrDigital and InputOrOutput are both true (digital,
        /// output).
        /// </summary>
        private void UpdateChanges()
        {
            settings.AnalogOrDigital = true;
            settings.InputOrOutput = true;
            settings.pin = cmbPin.SelectedIndex;
            // No selection maps to UNKNOWN, which fails validation below, instead of indexing the
            // array with -1.
            settings.digitalSettings.controlType = cmbAction.SelectedIndex < 0 ? DigitalControlType.UNKNOWN : controlTypes[cmbAction.SelectedIndex];
            settings.digitalSettings.pulseOptions.highOrLow = chkPulseHigh.Checked;
            // Stored even when the action is not a pulse: -1 for the whole session, otherwise the
            // spinner's seconds, for example 2.5.
            settings.digitalSettings.pulseOptions.secondsPulse = chkWholeSession.Checked ? -1 : (double)spnPulseSeconds.Value;

            bool valid = settings.pin >= 0 && settings.digitalSettings.controlType != DigitalControlType.UNKNOWN;
            if (OnWizardFormChange != null) OnWizardFormChange(valid);
        }
    }
}
