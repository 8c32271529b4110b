/*
 * Edits a telemetry device's settings as an Advantech module, with one PanelLayout row per setting
 * and a hidden error line below. SettingsToForm copies each value in, clamping numbers to each
 * box's range and selecting the module type read from the stored name. FormToSettings writes them
 * back, except an address that is neither blank nor a parseable IP, which leaves the stored one
 * unchanged. The error label follows the address as it is typed, so the user sees before leaving
 * that it will not be saved.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Advantech.Adam;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;
using TelemetryBackendAdvantech;

namespace SettingsEditor
{
    /// <summary>
    /// One Advantech ADAM module: its address and Modbus port, the timeouts and polling interval
    /// of the console's connection to it, and its module type (which decides its pins). The name
    /// is the tree node's label.
    /// </summary>
    public class AdvantechModuleSettingsControl : UserControl, ISettingsControl<TelemetryDeviceSettings>
    {
        private KryptonTextBox txtAddress;
        private KryptonNumericUpDown spnPort;
        private KryptonComboBox cmbModuleType;
        private KryptonNumericUpDown spnConnectTimeout;
        private KryptonNumericUpDown spnSendTimeout;
        private KryptonNumericUpDown spnReceiveTimeout;
        private KryptonNumericUpDown spnPolling;
        private KryptonLabel lblError;

        public AdvantechModuleSettingsControl()
        {
            txtAddress = PanelLayout.AddRow(this, 0, "IP address:", new KryptonTextBox { Name = "txtAddress" }, 140, 200);
            spnPort = PanelLayout.AddRow(this, 1, "Port:", new KryptonNumericUpDown { Name = "spnPort", Minimum = 1, Maximum = 65535 }, 140, 200);
            cmbModuleType = PanelLayout.AddRow(this, 2, "Module type:", new KryptonComboBox { Name = "cmbModuleType", DropDownStyle = ComboBoxStyle.DropDownList }, 140, 200);
            // Every Adam6000Type member gets a wrapper, None included, so SettingsToForm can find
            // the type it reads among the items.
            cmbModuleType.Items.AddRange(Enum.GetValues(typeof(Adam6000Type)).Cast<Adam6000Type>().Select(t => (object)new AdvantechModuleTypeWrapper(t)).ToArray());
            spnConnectTimeout = PanelLayout.AddRow(this, 3, "Connect timeout (s):", seconds("spnConnectTimeout"), 140, 200);
            spnSendTimeout = PanelLayout.AddRow(this, 4, "Send timeout (s):", seconds("spnSendTimeout"), 140, 200);
            spnReceiveTimeout = PanelLayout.AddRow(this, 5, "Receive timeout (s):", seconds("spnReceiveTimeout"), 140, 200);
            spnPolling = PanelLayout.AddRow(this, 6, "Polling interval (s):", seconds("spnPolling"), 140, 200);
            // Sits under the seventh row and shows only while the typed address fails
            // isValidAddress.
            lblError = new KryptonLabel { Name = "lblError", Location = new Point(10, 222), Size = new Size(360, 20), Visible = false };
            lblError.Values.Text = "Not an IP address; the stored address is kept.";
            Controls.Add(lblError);
            txtAddress.TextChanged += (sender, e) => lblError.Visible = !isValidAddress();
            Size = new Size(380, 250);
            MinimumSize = Size;
        }

        private static KryptonNumericUpDown seconds(string name)
        {
            // One decimal, half-second steps, from 0.1 to 600: a stored 0 shows as 0.1 and is
            // saved as 0.1 by the next FormToSettings.
            return new KryptonNumericUpDown { Name = name, DecimalPlaces = 1, Increment = 0.5m, Minimum = 0.1m, Maximum = 600 };
        }

        private bool isValidAddress()
        {
            IPAddress address;
            return txtAddress.Text.Trim() == "" || IPAddress.TryParse(txtAddress.Text.Trim(), out address);
        }

        /// <summary>
        /// A stored value outside a box's range shows as the nearest limit.
        /// </summary>
        private static void show(NumericUpDown box, double value)
        {
            // For example, a stored port of 0 shows as 1, and 70000 shows as 65535.
            box.Value = Math.Min(Math.Max((decimal)value, box.Minimum), box.Maximum);
        }

        public void SettingsToForm(TelemetryDeviceSettings settingsObject)
        {
            txtAddress.Text = settingsObject.IPAddress ?? "";
            show(spnPort, settingsObject.Port);
            Adam6000Type type = AdvantechUtil.getModuleTypeFrom(settingsObject.AdamType);
            // The items are wrappers, not enum values, so the match is made on each wrapper's
            // moduleType.
            cmbModuleType.SelectedItem = cmbModuleType.Items.Cast<AdvantechModuleTypeWrapper>().First(w => w.moduleType == type);
            show(spnConnectTimeout, settingsObject.ConnectTimeoutSecs);
            show(spnSendTimeout, settingsObject.SendTimeoutSecs);
            show(spnReceiveTimeout, settingsObject.RecieveTimeoutSecs);
            show(spnPolling, settingsObject.PollingFrequencySecs);
        }

        public void FormToSettings(TelemetryDeviceSettings settingsObject)
        {
            if (isValidAddress())
            {
                settingsObject.IPAddress = txtAddress.Text.Trim();
            }
            settingsObject.Port = (int)spnPort.Value;
            // Expects a selected item, which SettingsToForm sets; with nothing selected this cast
            // gives null and the next step fails.
            Adam6000Type type = ((AdvantechModuleTypeWrapper)cmbModuleType.SelectedItem).moduleType;
            // A module type not yet chosen stays an empty name, as new modules have.
            settingsObject.AdamType = type == Adam6000Type.None ? "" : type.ToString();
            // The boxes hold one decimal, so a value such as 2.5 goes back to the settings
            // unchanged.
            settingsObject.ConnectTimeoutSecs = (double)spnConnectTimeout.Value;
            settingsObject.SendTimeoutSecs = (double)spnSendTimeout.Value;
            settingsObject.RecieveTimeoutSecs = (double)spnReceiveTimeout.Value;
            settingsObject.PollingFrequencySecs = (double)spnPolling.Value;
        }
    }
}
