using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix.Config_Wizard;
using Xunit;
using static SelvoRix.Tests.SettingsEditorWindow;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, so windows and message loops from
    /// different form tests do not overlap.
    /// </summary>
    [Collection("Forms")]
    public class SettingsEditorWizardTests
    {
        /// <summary>
        /// The console core on the stand-in gateway, with a settings file holding one alert group
        /// and one Advantech module, as the wizard pages get them.
        /// </summary>
        private sealed class Console : IDisposable
        {
            /// <summary>
            /// Its Address becomes the only gateway in the settings, so it is the one client that
            /// PickGateway can select and the value staticList holds.
            /// </summary>
            public readonly StandInProcess Gateway = new StandInProcess("Gateway.exe", "");
            public readonly DispatchController Controller = new DispatchController(null) { Username = "dispatcher" };
            /// <summary>
            /// Built with a null path, so it is only held in memory and never read from or written
            /// to a file.
            /// </summary>
            public readonly DispatchFileSettings Settings = new DispatchFileSettings(null);
            /// <summary>
            /// The telemetry pages have this module to offer: index 0 of cmbTelemetryDevices, and
            /// its uniqueID is what the tests expect back.
            /// </summary>
            public readonly TelemetryDeviceSettings Module = new TelemetryDeviceSettings("127.0.0.1", 502) { deviceType = TelemetryDeviceType.ADVANTECH, FriendlyName = "Yard IO", AdamType = "Adam6050" };

            public Console()
            {
                Settings.gateways = new List<GatewayConnectionSettings> { new GatewayConnectionSettings(Gateway.Address, "0.0.0.0", "", new SharedProperties(), 0) };
                // Group 7 is item 0 in the text walk's checked list, which is why
                // EmergencyNotifications is expected to be { 7 }.
                Settings.ContactSettings.contactGroups.Add(new ContactGroup(7, "Supervisors"));
                Settings.telemetrySettings.AddTelemetryDeviceSettings(Module);
                // The licence has to be set before Start.
                Controller.SetLicense(SettingsEditorWindow.FullLicense);
                Controller.Start(Settings);
            }

            public void Dispose()
            {
                // The controller is shut down before the gateway process is killed.
                Controller.Shutdown();
                Gateway.Dispose();
            }
        }

        /// <summary>
        /// Runs the wizard as its host does: each page shown in a window, its choices made by
        /// choose, validated, and the pages it leads to taken next. Every page must let the wizard
        /// go on; returns the pages in order.
        /// </summary>
        private static List<IWizardUserControl> Walk(Console console, ActionControlSettings action, Action<Control> choose)
        {
            List<IWizardUserControl> shown = new List<IWizardUserControl>();
            // New pages are inserted at the front, so the walk is depth first: a page's follow-up
            // pages are all visited before any page queued earlier.
            List<IWizardUserControl> pending = new List<IWizardUserControl>
            {
                new MainWizard(action, console.Settings, SettingsEditorWindow.FullLicense, console.Controller.ClientManager, console.Settings.ContactSettings)
            };
            while (pending.Count > 0)
            {
                IWizardUserControl page = pending[0];
                pending.RemoveAt(0);
                shown.Add(page);
                // The page is hosted in a real shown window so that Find and control state behave
                // as they do in the editor.
                using (Form window = new Form())
                {
                    window.Controls.Add((Control)page);
                    window.Show();
                    choose((Control)page);
                    // The handler is added after choose runs, so only the event that
                    // ValidateWizardControl raises counts; if validation raises nothing, canGoNext
                    // stays null and the assert fails.
                    bool? canGoNext = null;
                    page.OnWizardFormChange += ok => canGoNext = ok;
                    page.ValidateWizardControl();
                    Assert.True(canGoNext == true, page.GetWizardTitleText() + " does not let the wizard go on");
                    // A null result from GetNextWizardControls is treated as no further pages.
                    pending.InsertRange(0, page.GetNextWizardControls() ?? new IWizardUserControl[0]);
                    // Removing the page before the window is disposed keeps it from being disposed
                    // along with the window.
                    window.Controls.Clear();
                }
            }
            return shown;
        }

        /// <summary>
        /// The option is a radio-button name. The tests show this mapping: setChannelsOption gives
        /// StaticList, allChannels gives All, selectedChansOption gives CurrentlySelected, and
        /// assignedToUserOption gives AssignedToUser.
        /// </summary>
        private static void PickGateway(Control page, Console console, string option)
        {
            Find<KryptonRadioButton>(page, option).Checked = true;
            if (option == "setChannelsOption")
            {
                DevicesListBox list = Find<DevicesListBox>(page, "devicesListBox");
                // The list is filled from the client manager first, since selecting clients that
                // have no row yet selects nothing, as the first test shows.
                list.UpdateClientStatus();
                list.SelectedClients = console.Controller.ClientManager.GetAllClientHolders().Select(h => h.Client).ToArray();
            }
        }

        /// <summary>
        /// Shows the page with choose's choices made and tells whether it lets the wizard go on.
        /// </summary>
        private static bool Validates(IWizardUserControl page, Action<Control> choose)
        {
            using (Form window = new Form())
            {
                window.Controls.Add((Control)page);
                window.Show();
                choose((Control)page);
                bool? canGoNext = null;
                page.OnWizardFormChange += ok => canGoNext = ok;
                page.ValidateWizardControl();
                // Value throws if validation raised no OnWizardFormChange event, so a page that
                // stays silent fails the test rather than counting as invalid.
                return canGoNext.Value;
            }
        }

        [Fact]
        public void APageWithAMissingChoiceReportsItAndDoesNotValidate()
        {
            using (Console console = new Console())
            {
                IClientManagerReadOnlyInterface clients = console.Controller.ClientManager;
                WizardSelectGatewaySettings gateways = new WizardSelectGatewaySettings();
                // Static channels are chosen but no client is picked, so the page must refuse and
                // leave StaticGatewayList empty.
                Assert.False(Validates(new WizardSelectGateway(gateways, clients), page => Find<KryptonRadioButton>(page, "setChannelsOption").Checked = true));
                Assert.Empty(gateways.StaticGatewayList);
                // A gateway that has no row in the list yet is not selected.
                DevicesListBox unfilled = new DevicesListBox { ClientManager = clients };
                unfilled.SelectedClients = clients.GetAllClientHolders().Select(h => h.Client).ToArray();
                Assert.Empty(unfilled.SelectedClients);

                WizardTextOptionsSettings text = new WizardTextOptionsSettings();
                // Static text is chosen but none is typed.
                Assert.False(Validates(new WizardTextOptions(text), page => Find<KryptonRadioButton>(page, "StaticTextOption").Checked = true));

                WizardSelectUserSettings user = new WizardSelectUserSettings();
                // A static user is chosen without typing an id, so the page refuses and the user's
                // type stays None.
                Assert.False(Validates(new WizardSelectUser(user, false, false, false), page => Find<KryptonRadioButton>(page, "staticUser").Checked = true));
                Assert.Equal(UserTypeFileSettings.None, user.StaticUser.Type);

                WizardAudioBeforeVoiceSettings tones = new WizardAudioBeforeVoiceSettings();
                // A file is chosen but no file is picked.
                Assert.False(Validates(new WizardAudioTones(tones), page => Find<KryptonRadioButton>(page, "fileOption").Checked = true));

                WizardTelemetrySettings telemetry = new WizardTelemetrySettings();
                // With no device picked, DeviceUniqueID stays the empty string.
                Assert.False(Validates(new WizardTelemetryDeviceSelection(telemetry, new TelemetryFileSettings(), clients), page => { }));
                Assert.Equal("", telemetry.DeviceUniqueID);
                // The device is supplied directly so that the digital page is tested on its own:
                // an action without a pin still refuses, and pin stays -1.
                telemetry.DeviceUniqueID = console.Module.uniqueID;
                Assert.False(Validates(new WizardTelemetryDigitalOptions(telemetry, console.Settings.telemetrySettings),
                    page => Find<KryptonComboBox>(page, "cmbAction").Text = "Toggle"));
                Assert.Equal(-1, telemetry.pin);
            }
        }

        [Fact]
        public void EachFunctionsPagesProduceTheActionItsChoicesImply()
        {
            using (Console console = new Console())
            {
                string[] staticList = { console.Gateway.Address };

                ActionControlSettings call = new ActionControlSettings();
                List<IWizardUserControl> pages = Walk(console, call, page =>
                {
                    if (page is MainWizard) Find<KryptonCheckButton>(page, "AudioCallButton").Checked = true;
                    if (page is WizardAudioOptions) Find<KryptonCheckBox>(page, "transmitAfterDekey").Checked = true;
                    if (page is WizardAudioTones) Find<KryptonRadioButton>(page, "tonesOption").Checked = true;
                    if (page is WizardSelectUser)
                    {
                        Find<KryptonRadioButton>(page, "staticUser").Checked = true;
                        Find<KryptonTextBox>(page, "txtId").Text = "1012";
                    }
                    if (page is WizardSelectGateway) PickGateway(page, console, "setChannelsOption");
                });
                // Five pages for an audio call, in the order the depth-first walk takes them.
                Assert.Equal(new[] { "MainWizard", "WizardAudioOptions", "WizardAudioTones", "WizardSelectUserAndGateway", "WizardSelectGateway" },
                    pages.Select(p => p.GetType().Name));
                Assert.Equal(WizardControlFunction.AudioCall, call.Function);
                Assert.True(call.AudioSettings.AudioOptions.TransmitAfterDekey);
                Assert.Equal(AudioBeforeVoiceEnum.FromToneParams, call.AudioSettings.ToneBeforeVoice.Function);
                Assert.Equal(WizardSelectUserMode.StaticUser, call.AudioSettings.User.SelectedUserMode);
                Assert.Equal(1012u, call.AudioSettings.User.StaticUser.Id);
                // No type is chosen on the page, so DigitalPrivate is what the page fills in when
                // a static id is typed.
                Assert.Equal(UserTypeFileSettings.DigitalPrivate, call.AudioSettings.User.StaticUser.Type);
                Assert.Equal(WizardSelectGatewayMode.StaticList, call.AudioSettings.Gateways.SelectedGatewayMode);
                Assert.Equal(staticList, call.AudioSettings.Gateways.StaticGatewayList);

                ActionControlSettings text = new ActionControlSettings();
                Walk(console, text, page =>
                {
                    if (page is MainWizard) Find<KryptonCheckButton>(page, "TextButton").Checked = true;
                    if (page is WizardTextOptions)
                    {
                        Find<KryptonRadioButton>(page, "StaticTextOption").Checked = true;
                        Find<Control>(page, "staticText").Text = "Return to base";
                    }
                    if (page is WizardSelectUser)
                    {
                        Find<KryptonRadioButton>(page, "emailTextAlertGroup").Checked = true;
                        // Item 0 is the console's only contact group, id 7.
                        Find<CheckedListBox>(page, "kryptonCheckedListBox1").SetItemChecked(0, true);
                    }
                });
                Assert.Equal(WizardControlFunction.TextMessage, text.Function);
                Assert.Equal(WizardTextFunctionEnum.StaticText, text.TextSettings.TextOptions.TextFunction);
                Assert.Equal("Return to base", text.TextSettings.TextOptions.StaticText);
                Assert.Equal(WizardSelectUserMode.ContactGroup, text.TextSettings.User.SelectedUserMode);
                Assert.Equal(new[] { 7 }, text.TextSettings.User.EmergencyNotifications);

                ActionControlSettings emergency = new ActionControlSettings();
                Walk(console, emergency, page =>
                {
                    if (page is MainWizard) Find<KryptonCheckButton>(page, "EmergButton").Checked = true;
                    if (page is WizardEmergencyOptions) Find<KryptonRadioButton>(page, "emergRevert").Checked = true;
                    if (page is WizardSelectGateway) PickGateway(page, console, "setChannelsOption");
                    if (page is WizardEmergencyRevertOptions) Find<KryptonNumericUpDown>(page, "revertChan").Value = 5;
                });
                Assert.Equal(WizardControlFunction.SendEmergency, emergency.Function);
                Assert.True(emergency.EmergencySettings.RevertChannel);
                Assert.Equal(5, emergency.EmergencySettings.revertChan);
                Assert.Equal(staticList, emergency.EmergencySettings.Gateways.StaticGatewayList);

                ActionControlSettings telemetry = new ActionControlSettings();
                Walk(console, telemetry, page =>
                {
                    if (page is MainWizard) Find<KryptonCheckButton>(page, "btnTelemetry").Checked = true;
                    if (page is WizardTelemetryDeviceSelection) Find<KryptonComboBox>(page, "cmbTelemetryDevices").SelectedIndex = 0;
                    if (page is WizardTelemetryDigitalOptions)
                    {
                        // Index 2 yields pin 2, as the assertion below checks.
                        Find<KryptonComboBox>(page, "cmbPin").SelectedIndex = 2;
                        Find<KryptonComboBox>(page, "cmbAction").Text = "Pulse";
                        Find<KryptonCheckBox>(page, "chkWholeSession").Checked = false;
                        Find<KryptonNumericUpDown>(page, "spnPulseSeconds").Value = 1.5m;
                    }
                });
                Assert.Equal(WizardControlFunction.Telemetry, telemetry.Function);
                Assert.Equal(console.Module.uniqueID, telemetry.TelemetrySettings.DeviceUniqueID);
                // Neither flag is set by the choices above; both are expected to be true for this
                // digital output.
                Assert.True(telemetry.TelemetrySettings.AnalogOrDigital && telemetry.TelemetrySettings.InputOrOutput);
                Assert.Equal(2, telemetry.TelemetrySettings.pin);
                Assert.Equal(DigitalControlType.PULSE, telemetry.TelemetrySettings.digitalSettings.controlType);
                Assert.Equal(1.5, telemetry.TelemetrySettings.digitalSettings.pulseOptions.secondsPulse);

                ActionControlSettings pbutton = new ActionControlSettings();
                Walk(console, pbutton, page =>
                {
                    if (page is MainWizard) Find<KryptonCheckButton>(page, "pButton").Checked = true;
                    if (page is WizardSelectGateway) PickGateway(page, console, "allChannels");
                    if (page is WizardPButton)
                    {
                        Find<KryptonComboBox>(page, "cmbButton").Text = "P3";
                        Find<KryptonRadioButton>(page, "longPress").Checked = true;
                    }
                });
                // The choice of allChannels shows up as All. The choice of P3 and a long press are
                // read back from the PButtonSettings.
                Assert.Equal(WizardSelectGatewayMode.All, pbutton.PButtonSettings.Gateway.SelectedGatewayMode);
                Assert.Equal(PButton.P3, pbutton.PButtonSettings.PButton);
                Assert.Equal(PButtonFunction.LongPress, pbutton.PButtonSettings.Function);

                ActionControlSettings radioCheck = new ActionControlSettings();
                Walk(console, radioCheck, page =>
                {
                    if (page is MainWizard) Find<KryptonCheckButton>(page, "radioCheckBtn").Checked = true;
                    if (page is WizardSelectGateway) PickGateway(page, console, "selectedChansOption");
                });
                Assert.Equal(WizardControlFunction.RadioCheck, radioCheck.Function);
                Assert.Equal(WizardSelectGatewayMode.CurrentlySelected, radioCheck.RadioCheckSettings.Gateway.SelectedGatewayMode);

                ActionControlSettings gps = new ActionControlSettings();
                Walk(console, gps, page =>
                {
                    if (page is MainWizard) Find<KryptonCheckButton>(page, "updateGPS").Checked = true;
                    if (page is WizardSelectGateway) PickGateway(page, console, "assignedToUserOption");
                });
                Assert.Equal(WizardControlFunction.GpsUpdate, gps.Function);
                Assert.Equal(WizardSelectGatewayMode.AssignedToUser, gps.GpsUpdateSettings.Gateway.SelectedGatewayMode);

                ActionControlSettings report = new ActionControlSettings();
                Walk(console, report, page =>
                {
                    if (page is MainWizard) Find<KryptonCheckButton>(page, "reportProblem").Checked = true;
                    if (page is WizardReportProblemOptions) Find<KryptonRadioButton>(page, "freeformTextOption").Checked = true;
                });
                Assert.Equal(WizardControlFunction.ReportProblem, report.Function);
                Assert.Equal(WizardReportProblemFunctionEnum.FreeFormText, report.ReportProblemSettings.ReportProblemFunction);
            }
        }
    }
}
