/*
 * Drives the settings editor through the telemetry area from start to finish. A gateway is written
 * to a new settings file, then two IO modules and a digital pin control are created, named and
 * saved through the editor window, and the file is reloaded to check each stored field. The pin
 * control picks its module by the name shown in a combo box, and saving turns that name into the
 * module's unique ID. Two more editor sessions reopen the file: one licensed, to check what the
 * tree shows, and one with a null licence, to check that no add buttons are offered.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Xunit;
using static SelvoRix.Tests.SettingsEditorWindow;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Shares the xUnit "Forms" collection with the other editor tests, so these Windows Forms
    /// tests do not run in parallel with them.
    /// </summary>
    [Collection("Forms")]
    public class SettingsEditorTelemetryTests
    {
        [Fact]
        public void ModulesAndPinControlsAreAddedRenamedDeletedAndSaved()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = folder.File("settings.txt");
                DispatchFileSettings settings = new DispatchFileSettings(path);
                // A gateway is saved first because the SpriteBox panel lists gateways in
                // cmbGatewayIP. Index 0, picked later, is this entry, and its address is what the
                // saved SpriteBox settings must hold.
                settings.gateways = new List<GatewayConnectionSettings> { new GatewayConnectionSettings("127.0.0.1:48222", "0.0.0.0", "", new SharedProperties(), 0) };
                settings.SaveSettings();
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    editor.Select("Telemetry", "IO Modules");
                    editor.Press("New Advantech");
                    // Pressing a New button leaves the new node selected, so its settings panel is
                    // taken from the selected node.
                    Control module = editor.Form.Editor.SelectedTreeNode.GetSettingsControl();
                    Find<KryptonTextBox>(module, "txtAddress").Text = "127.0.0.1";
                    Find<KryptonComboBox>(module, "cmbModuleType").Text = "Adam6050";
                    // A new module is listed under a placeholder name until it is renamed. Rename
                    // returns whether the tree accepted the new label.
                    Assert.True(editor.Rename(editor.Node("Telemetry", "IO Modules", "<no name 1>"), "Yard IO"));
                    editor.Select("Telemetry", "IO Modules");
                    editor.Press("New SpriteBox");
                    Control box = editor.Form.Editor.SelectedTreeNode.GetSettingsControl();
                    Find<KryptonComboBox>(box, "cmbGatewayIP").SelectedIndex = 0;
                    Find<KryptonComboBox>(box, "cmbRadioID").Text = "1012";
                    // A module may not take a name another module already uses. The rename is
                    // refused and the node keeps its placeholder, which is why the next line can
                    // still find it as "<no name 1>".
                    Assert.False(editor.Rename(editor.Node("Telemetry", "IO Modules", "<no name 1>"), "Yard IO"));
                    Assert.True(editor.Rename(editor.Node("Telemetry", "IO Modules", "<no name 1>"), "Gate Box"));
                    editor.Select("Telemetry", "IO Modules");
                    editor.Press("New Advantech");
                    // The third module is deleted right after it is created, while it is still
                    // selected. Delete asks for confirmation, answered Yes, so the saved file must
                    // end up with two controllers.
                    SettingsEditorWindow.Answering(() => editor.Press("Delete"), "Yes");

                    editor.Select("Telemetry", "Pin Monitor & Control");
                    editor.Press("Add Digital Pin Control");
                    Control pin = editor.Form.Editor.SelectedTreeNode.GetSettingsControl();
                    // The module is chosen by its friendly name, but the saved pin config stores
                    // that module's uniqueID instead, as checked below.
                    Find<KryptonComboBox>(pin, "cmbModule").Text = "Yard IO";
                    Find<KryptonNumericUpDown>(pin, "spnPin").Value = 3;
                    Find<KryptonComboBox>(pin, "cmbIOType").Text = "Output";
                    Find<KryptonComboBox>(pin, "cmbAction").Text = "Pulse";
                    // The decimal 2.5 from the spinner is saved as a double pulse time of 2.5
                    // seconds.
                    Find<KryptonNumericUpDown>(pin, "spnPulseTime").Value = 2.5m;
                    Find<KryptonTextBox>(pin, "txtStateHigh").Text = "Open";
                    Assert.True(editor.Rename(editor.Node("Telemetry", "Pin Monitor & Control", "New Pin Control"), "Gate Relay"));
                    editor.Save();
                }

                TelemetryFileSettings saved = SettingsEditorGpsKit.Reload(path).telemetrySettings;
                TelemetryDeviceSettings yard = saved.controllers.Single(d => d.FriendlyName == "Yard IO");
                Assert.Equal(TelemetryDeviceType.ADVANTECH, yard.deviceType);
                Assert.Equal("127.0.0.1", yard.IPAddress);
                // No port was entered, so 502 is the port the new Advantech module carries when it
                // is saved.
                Assert.Equal(502, yard.Port);
                Assert.Equal("Adam6050", yard.AdamType);
                TelemetryDeviceSettings gate = saved.controllers.Single(d => d.FriendlyName == "Gate Box");
                Assert.Equal(TelemetryDeviceType.SPRITEBOX, gate.deviceType);
                // The radio ID typed as text into the combo box is stored as an unsigned number.
                Assert.Equal(1012u, gate.spriteboxSettings.radioID);
                Assert.Equal("127.0.0.1:48222", gate.spriteboxSettings.ip);
                Assert.Equal(2, saved.controllers.Length);
                DigitalPinControlConfig relay = saved.digitalPinConfig.Single();
                Assert.Equal("Gate Relay", relay.FriendlyName);
                Assert.Equal(yard.uniqueID, relay.deviceID);
                Assert.Equal(3, relay.pin);
                Assert.Equal(TelemetryIOType.Output, relay.ioType);
                Assert.Equal(TelemetryAction.Pulse, relay.action);
                Assert.Equal(2.5, relay.pulseOptions.pulseTimeSecs);
                Assert.Equal("Open", relay.onState.stateText);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Assert.Equal(new[] { "Yard IO", "Gate Box" }, editor.Texts("Telemetry", "IO Modules"));
                    // On reopening, the pin panel turns the stored module ID back into the
                    // module's name.
                    Assert.Equal("Yard IO", Find<KryptonComboBox>(editor.Select("Telemetry", "Pin Monitor & Control", "Gate Relay"), "cmbModule").Text);
                }
                // With a null licence the telemetry nodes get an "(unlicensed)" suffix. Index 8 of
                // the top level is the Telemetry entry, in the order the other editor tests check.
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, null))
                {
                    // Without a licence the modules still show, but none can be added.
                    Assert.Equal("Telemetry (unlicensed)", editor.Texts()[8]);
                    Assert.Equal(new[] { "Yard IO", "Gate Box" }, editor.Texts("Telemetry (unlicensed)", "IO Modules (unlicensed)"));
                    editor.Select("Telemetry (unlicensed)", "IO Modules (unlicensed)");
                    // menuButtons is found by a recursive search of the editor's controls; an
                    // empty child list means no New buttons were offered.
                    Assert.Empty(editor.Form.Editor.Controls.Find("menuButtons", true)[0].Controls);
                }
            }
        }
    }
}
