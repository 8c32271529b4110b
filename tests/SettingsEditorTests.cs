/*
 * Tests the settings editor window against real settings files. Each test writes a file with
 * WriteSettings, opens it in a SettingsEditorWindow with a licence, edits panels and tree nodes
 * through Select, Press, Rename, TypeLabel and Find, and saves. It then checks the file with
 * Reload rather than through the editor, and most tests open the file a second time to prove the
 * editor shows what was saved. Dialogs raised along the way are answered through Answering, whose
 * returned list lets a test count or read the prompts. Tree paths are given as node texts from the
 * top level down.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using HotkeyLib;
using Xunit;
using static SelvoRix.Tests.SettingsEditorGpsKit;
using static SelvoRix.Tests.SettingsEditorWindow;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Shares the xUnit "Forms" collection, so these tests run one at a time with the other editor
    /// tests.
    /// </summary>
    [Collection("Forms")]
    public class SettingsEditorTests
    {
        /// <summary>
        /// A settings file as the console leaves it, with something in each area the editor shows.
        /// </summary>
        private static string WriteSettings(TestFolder folder)
        {
            string path = folder.File("settings.txt");
            DispatchFileSettings settings = new DispatchFileSettings(path);
            // Several tests rely on these exact seeded entries, such as the two users, the F15 hot
            // key and the toolbar button.
            settings.gateways = new List<GatewayConnectionSettings> { new GatewayConnectionSettings("127.0.0.1:48222", "0.0.0.0", "", new SharedProperties(), 0) };
            settings.settings.LockSelectedChannels = true;
            settings.settings.historyPanelSettings.MaxHistoryItems = 77;
            // These two users are the ones renamed, deleted and used for the duplicate-name check
            // in later tests.
            settings.settings.DispatchUsers = new[] { "Alice", "Bob" };
            settings.settings.missedCallPanelSettings.SortOrder = MissedCallSortOrder.LatestFirst;
            settings.settings.subscriberPanelSettings.userAvailabilityTimeout = 45;
            settings.settings.avigilonSettings.ServerUrl = "127.0.0.1";
            settings.settings.avigilonSettings.Port = 9443;
            // The seeded group has UID 0, so the first group added in the editor is expected to
            // get UID 1.
            ContactGroup group = new ContactGroup(0, "Supervisors");
            group.contacts.Add(new SettingsContact { contactType = ContactType.Email, emailAddress = "chief@example.com" });
            settings.ContactSettings.contactGroups.Add(group);
            // An F15 hot key with no modifiers and action 3. The last test checks that action's
            // label, and other tests delete this key or clash with it.
            settings.HotkeyFileSettings.AddHotkey(new HotkeyConfig(Keys.F15, false, false, false, 3));
            // This is the button the toolbar test deletes.
            settings.ToolbarButtons = new[] { new ToolbarButtonConfig { Name = "Call Depot", ActionId = 1 } };
            settings.SaveSettings();
            return path;
        }

        [Fact]
        public void PanelValuesAreSavedAndReadBack()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    // Select returns the settings panel of the node it selects, and Find looks up
                    // a named child control inside that panel.
                    Control general = editor.Select("General");
                    Find<KryptonCheckBox>(general, "lockSelectedChannels").Checked = false;
                    Find<KryptonNumericUpDown>(general, "recentHistoryItems").Value = 120;
                    // This checkbox has no bool field of its own; it is saved as the
                    // UseGatewayName value of AnalogIdMode.
                    Find<KryptonCheckBox>(general, "useGatewayNameForAnalogCalls").Checked = true;
                    Find<KryptonCheckBox>(editor.Select("Dispatch Users"), "userCurrentWindowsAccount").Checked = true;
                    Control missed = editor.Select("Missed Calls");
                    // Turning on the other radio button changes the seeded LatestFirst order to
                    // EarliestFirst.
                    Find<KryptonRadioButton>(missed, "earliestCallsFirst").Checked = true;
                    Find<KryptonCheckBox>(missed, "allowAnalogCalls").Checked = false;
                    Find<KryptonNumericUpDown>(editor.Select("Subscriber List"), "userAvailTimeout").Value = 90;
                    // cmbVisibility0 on the Toolbar panel is saved as ClockVisibility, its text
                    // matched to ToolbarButtonVisibility.Always.
                    Find<ComboBox>(editor.Select("Toolbar"), "cmbVisibility0").Text = "Always";
                    Control avigilon = editor.Select("Avigilon");
                    Find<KryptonTextBox>(avigilon, "nvrServer").Text = "127.0.0.2";
                    Find<KryptonNumericUpDown>(avigilon, "port").Value = 8444;
                    editor.Save();
                }

                // Reload reads the saved file into a fresh settings object, so the asserts see
                // only what reached the file.
                DispatchFileSettings saved = Reload(path);
                Assert.False(saved.settings.LockSelectedChannels);
                Assert.Equal(120, saved.settings.historyPanelSettings.MaxHistoryItems);
                Assert.Equal(AnalogIdModeSetting.UseGatewayName, saved.settings.AnalogIdMode);
                Assert.True(saved.settings.UseCurrentWindowsAccountAsUser);
                Assert.Equal(MissedCallSortOrder.EarliestFirst, saved.settings.missedCallPanelSettings.SortOrder);
                Assert.False(saved.settings.missedCallPanelSettings.AllowAnalogCalls);
                Assert.Equal(90, saved.settings.subscriberPanelSettings.userAvailabilityTimeout);
                Assert.Equal(ToolbarButtonVisibility.Always, saved.ClockVisibility);
                Assert.Equal("127.0.0.2", saved.settings.avigilonSettings.ServerUrl);
                Assert.Equal(8444, saved.settings.avigilonSettings.Port);
                // A second editor reads the same file to show that the saved values come back into
                // the panels.
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Assert.Equal(120, Find<KryptonNumericUpDown>(editor.Select("General"), "recentHistoryItems").Value);
                    Assert.Equal("127.0.0.2", Find<KryptonTextBox>(editor.Select("Avigilon"), "nvrServer").Text);
                }
            }
        }

        [Fact]
        public void DispatchUsersAreAddedRenamedAndDeleted()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    editor.Select("Dispatch Users");
                    // New User adds a node labelled "New User". TypeLabel types over that label
                    // and returns whether the edit was kept.
                    editor.Press("New User");
                    Assert.True(editor.TypeLabel(editor.Node("Dispatch Users", "New User"), "Carol"));
                    editor.Select("Dispatch Users", "Alice");
                    // Deleting a user raises no confirmation, unlike the modules and contacts
                    // deleted through Answering.
                    editor.Press("Delete User");
                    editor.Select("Dispatch Users", "Bob");
                    editor.Press("Rename User");
                    Assert.True(editor.TypeLabel(editor.Node("Dispatch Users", "Bob"), "Robert"));
                    editor.Save();
                }

                // The renamed user keeps its place, the deleted user's slot is gone, and the user
                // added first lands at the end.
                Assert.Equal(new[] { "Robert", "Carol" }, Reload(path).settings.DispatchUsers);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Assert.Equal(new[] { "Robert", "Carol" }, editor.Texts("Dispatch Users"));
                }
            }
        }

        [Fact]
        public void ContactGroupsAndContactsAreAddedEditedAndDeleted()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Control server = editor.Select("E-Mail & Text Alerts");
                    Find<KryptonTextBox>(server, "txtServer").Text = "127.0.0.1";
                    Find<KryptonNumericUpDown>(server, "spnPort").Value = 2525;
                    // The group is added while the server panel is selected and starts out as
                    // "Group 1".
                    editor.Press("Add Group");
                    Assert.True(editor.Rename(editor.Node("E-Mail & Text Alerts", "Group 1"), "Night Shift"));
                    editor.Select("E-Mail & Text Alerts", "Night Shift");
                    editor.Press("Add Email Contact");
                    // Add Email Contact leaves the new contact selected, so its panel belongs to
                    // the selected node.
                    Find<KryptonTextBox>(editor.Form.Editor.SelectedTreeNode.GetSettingsControl(), "txtEmailAddress").Text = "night@example.com";
                    // The group is selected again because the previous press moved the selection
                    // to the new contact.
                    editor.Select("E-Mail & Text Alerts", "Night Shift");
                    editor.Press("Add Mobile Contact");
                    Control mobile = editor.Form.Editor.SelectedTreeNode.GetSettingsControl();
                    Find<KryptonComboBox>(mobile, "cmbCarrier").SelectedItem = "AT&T";
                    Find<KryptonTextBox>(mobile, "txtPhoneNumber").Text = "5551234567";
                    // The tree shows the ten digits split by dashes, while the saved address from
                    // GetContactAddress is the bare number joined to the carrier's mail domain.
                    Assert.Equal(new[] { "night@example.com", "555-123-4567" }, editor.Texts("E-Mail & Text Alerts", "Night Shift"));
                    editor.Select("E-Mail & Text Alerts", "Supervisors", "chief@example.com");
                    // Removing the only seeded contact must leave its group saved but empty.
                    SettingsEditorWindow.Answering(() => editor.Press("Delete"), "Yes");
                    editor.Save();
                }

                ContactSettings saved = Reload(path).ContactSettings;
                Assert.Equal("127.0.0.1", saved.smtpClientSettings.mailServer);
                Assert.Equal(2525, saved.smtpClientSettings.port);
                Assert.Empty(saved.contactGroups.Single(g => g.groupName == "Supervisors").contacts);
                ContactGroup night = saved.contactGroups.Single(g => g.groupName == "Night Shift");
                // UID 1 follows from the seeded group holding 0.
                Assert.Equal(1, night.contactGroupUID);
                Assert.Equal(new[] { "night@example.com", "5551234567@txt.att.net" }, night.contacts.Select(c => c.GetContactAddress()));
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Assert.Equal(new[] { "night@example.com", "555-123-4567" }, editor.Texts("E-Mail & Text Alerts", "Night Shift"));
                }
            }
        }

        [Fact]
        public void HotKeysAndUsbButtonsAreAddedAssignedAndDeleted()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    editor.Select("Triggers", "Hot Keys");
                    // A new hot key starts as F13, and the selected node is named after the key.
                    editor.Press("Add HotKey");
                    Control hotkey = editor.Form.Editor.SelectedTreeNode.GetSettingsControl();
                    Assert.Equal("F13", editor.Form.Editor.SelectedTreeNode.Text);
                    // Actions are picked by their label; this one is saved as ActionId 2.
                    Find<ComboBox>(hotkey, "actionSelectionComboBox").Text = "All-Call on all channels";
                    Find<KryptonCheckBox>(hotkey, "ctrlCheckBox").Checked = true;
                    // button1 applies the key and its modifiers. The node is renamed to Ctrl+F13
                    // and stays after F15.
                    Find<KryptonButton>(hotkey, "button1").PerformClick();
                    Assert.Equal(new[] { "F15", "Ctrl+F13" }, editor.Texts("Triggers", "Hot Keys"));
                    // A modifier ticked after Set, and not set, is not saved.
                    Find<KryptonCheckBox>(hotkey, "shiftCheckBox").Checked = true;
                    // The seeded F15 key is removed after a Yes confirmation, so only the Ctrl+F13
                    // key is saved.
                    editor.Select("Triggers", "Hot Keys", "F15");
                    SettingsEditorWindow.Answering(() => editor.Press("Delete"), "Yes");
                    // The USB tree already lists this device and pedal, although WriteSettings
                    // adds no USB buttons. The pedal's action is changed by its label.
                    Control button = editor.Select("Triggers", "USB Buttons", "Stand-in Foot Switch", "Left Pedal");
                    Find<ComboBox>(button, "actionSelectionComboBox").Text = "Send Emergency on all channels";
                    editor.Save();
                }

                DispatchFileSettings saved = Reload(path);
                HotkeyConfig key = saved.HotkeyFileSettings.HotKeys.Single();
                // Only the ctrl flag is true, which confirms that the shift tick made after Set
                // was dropped.
                Assert.True(key.keyCmd.IsEqual(new KeyCmd(Keys.F13, true, false, false)));
                Assert.Equal(2u, key.ActionId);
                USBHidButtonConfig pedal = saved.UsbHidButtonConfig.Single(b => b.buttonName == "Left Pedal");
                Assert.Equal(4u, pedal.ActionId);
                // The device's vid is saved along with the pedal's new action.
                Assert.Equal(1240, pedal.vid);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Assert.Equal(new[] { "Ctrl+F13" }, editor.Texts("Triggers", "Hot Keys"));
                    Control button = editor.Select("Triggers", "USB Buttons", "Stand-in Foot Switch", "Left Pedal");
                    Assert.Equal("Send Emergency on all channels", Find<ComboBox>(button, "actionSelectionComboBox").Text);
                }
            }
        }

        [Fact]
        public void ToolbarButtonsAndGroupsAreAddedRenamedAndDeleted()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    editor.Select("Toolbar");
                    // New Button with the Toolbar root selected adds a top-level button labelled
                    // "New Button".
                    editor.Press("New Button");
                    Assert.True(editor.TypeLabel(editor.Node("Toolbar", "New Button"), "Call All"));
                    Find<ComboBox>(editor.Select("Toolbar", "Call All"), "cmbAction").Text = "All-Call on all channels";
                    editor.Select("Toolbar");
                    editor.Press("New Group");
                    Assert.True(editor.TypeLabel(editor.Node("Toolbar", "New Group"), "Radios"));
                    editor.Select("Toolbar", "Radios");
                    // With the group selected, the same button adds a child of the group instead.
                    editor.Press("New Button");
                    Assert.True(editor.TypeLabel(editor.Node("Toolbar", "Radios", "New Button"), "Emergency"));
                    Find<ComboBox>(editor.Select("Toolbar", "Radios", "Emergency"), "cmbAction").Text = "Send Emergency on all channels";
                    editor.Select("Toolbar", "Call Depot");
                    // The seeded button is removed without a confirmation dialog.
                    editor.Press("Delete Button");
                    editor.Save();
                }

                ToolbarButtonConfig[] saved = Reload(path).ToolbarButtons;
                // The order follows the tree: the seeded button is gone and the two new entries
                // follow in the order they were created.
                Assert.Equal(new[] { "Call All", "Radios" }, saved.Select(b => b.Name));
                Assert.Equal(2u, saved[0].ActionId);
                Assert.True(saved[1].IsButtonGroup);
                Assert.Equal("Emergency", saved[1].ChildButtons.Single().Name);
                Assert.Equal(4u, saved[1].ChildButtons.Single().ActionId);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Assert.Equal(new[] { "Call All", "Radios" }, editor.Texts("Toolbar"));
                    Assert.Equal(new[] { "Emergency" }, editor.Texts("Toolbar", "Radios"));
                }
            }
        }

        [Fact]
        public void ToolbarButtonOffersOnlyLicensedActions()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The licence flags are passed as they stand; the test only checks which actions
                // they leave the toolbar offering.
                DispatchLicenseSettings noVoiceOrText = new DispatchLicenseSettings("1", false, 4, true, 10, true, false, false, 2, null);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(WriteSettings(folder), noVoiceOrText))
                {
                    editor.Select("Toolbar");
                    editor.Press("New Button");
                    ComboBox actions = Find<ComboBox>(editor.Select("Toolbar", "New Button"), "cmbAction");
                    // Of the action UIDs named in the other tests, 2 (All-Call) and 3 (the group
                    // text) are missing here. That leaves 0 and 4, the emergency action.
                    Assert.Equal(new uint[] { 0, 4 }, actions.Items.Cast<ActionControlSettings>().Select(a => a.UID));
                }
            }
        }

        [Fact]
        public void DuplicateHotKeysGroupNamesAndUserNamesAreRefused()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                DispatchFileSettings settings = Reload(path);
                // A Ctrl+F15 key is added beside the seeded F15, so clearing its ctrl box makes
                // the two keys clash.
                settings.HotkeyFileSettings.AddHotkey(new HotkeyConfig(Keys.F15, true, false, false, 1));
                settings.SaveSettings();
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Control hotkey = editor.Select("Triggers", "Hot Keys", "Ctrl+F15");
                    Find<KryptonCheckBox>(hotkey, "ctrlCheckBox").Checked = false;
                    // Set on the clashing key raises exactly one refusal, answered OK, and the
                    // tree keeps both original keys.
                    List<string> refusals = SettingsEditorWindow.Answering(() => Find<KryptonButton>(hotkey, "button1").PerformClick(), "OK");
                    Assert.Single(refusals);
                    Assert.Equal(new[] { "F15", "Ctrl+F15" }, editor.Texts("Triggers", "Hot Keys"));

                    editor.Select("E-Mail & Text Alerts");
                    editor.Press("Add Group");
                    // Group names must be unique. Renaming the new group to the seeded group's
                    // name fails, so the group is saved under its placeholder.
                    Assert.False(editor.Rename(editor.Node("E-Mail & Text Alerts", "Group 1"), "Supervisors"));
                    // A lowercase copy of an existing user name still clashes, so the user-name
                    // check ignores case. Rename works here without selecting the node first.
                    Assert.False(editor.Rename(editor.Node("Dispatch Users", "Bob"), "alice"));
                    editor.Save();
                }

                DispatchFileSettings saved = Reload(path);
                // Nothing refused reaches the file: the keys and users are as before, and the only
                // change is the added group.
                Assert.Equal(new[] { "F15", "Ctrl+F15" }, saved.HotkeyFileSettings.HotKeys.Select(k => k.keyCmd.GetName()));
                Assert.Equal(new[] { "Supervisors", "Group 1" }, saved.ContactSettings.contactGroups.Select(g => g.groupName));
                Assert.Equal(new[] { "Alice", "Bob" }, saved.settings.DispatchUsers);
            }
        }

        [Fact]
        public void HistoryLoggingFolderIsCheckedMeasuredAndSaved()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                // The archive folder is created inside the test folder, so it exists and holds no
                // archive when the browse reaches it.
                string archive = System.IO.Directory.CreateDirectory(folder.File("archive")).FullName;
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, SettingsEditorWindow.FullLicense))
                {
                    Control panel = editor.Select("History Logging");
                    Find<KryptonCheckBox>(panel, "EnableLogging").Checked = true;
                    // The browse checks the folder, measures the drive (five seconds) and, the
                    // folder holding no archive yet, asks before creating one there.
                    List<string> answers = new List<string> { "folder:" + archive };
                    // With less than 1 GiB (1024 × 1024 × 1024 bytes) free on the archive's drive,
                    // one more dialog is expected and answered OK before the final one.
                    if (new System.IO.DriveInfo(System.IO.Path.GetPathRoot(archive)).TotalFreeSpace < 1024L * 1024 * 1024)
                    {
                        answers.Add("OK");
                    }
                    answers.Add("OK");
                    // The first answer, prefixed with "folder:", supplies the path to the folder
                    // prompt. The returned captions end with the database creation prompt.
                    List<string> captions = SettingsEditorWindow.Answering(() => Find<KryptonButton>(panel, "StorageLocationBrowse").PerformClick(), answers.ToArray());
                    Assert.Equal("Create New Database", captions.Last());
                    Assert.Equal(archive, Find<KryptonTextBox>(panel, "StorageLocation").Text);
                    // The drive speed label shows OK or Slow depending on the measurement, so the
                    // test accepts either.
                    Assert.Contains(Find<Control>(panel, "lblDriveSpeed").Text, new[] { "OK", "Slow" });
                    Assert.EndsWith(" GB", Find<Control>(panel, "AvailableDiskSpaceLable").Text);
                    // A dash would mean no storage estimate was made.
                    Assert.NotEqual("-", Find<Control>(panel, "EstimatedStorageLeftLabel").Text);
                    editor.Save();
                }

                DBSettings saved = Reload(path).settings.HistoryLogging;
                Assert.True(saved.Enabled);
                Assert.Equal(archive, saved.Path);
            }
        }

        [Fact]
        public void EditorOpensTheFileWithEveryAreaAndShowsTheFilesValues()
        {
            // The two using statements dispose the editor first and then the folder when the test
            // ends.
            using (TestFolder folder = new TestFolder())
            using (SettingsEditorWindow editor = new SettingsEditorWindow(WriteSettings(folder), SettingsEditorWindow.FullLicense))
            {
                // Texts with no path lists the top-level nodes in tree order; the telemetry test
                // reads the ninth of these.
                Assert.Equal(new[] { "General", "Dispatch Users", "E-Mail & Text Alerts", "Triggers", "Toolbar", "History Logging", "Missed Calls",
                    "Subscriber List", "Telemetry", "Avigilon", "GPS", "Callboxes" }, editor.Texts());
                Assert.Equal(new[] { "Hot Keys", "USB Buttons" }, editor.Texts("Triggers"));
                Assert.Equal(new[] { "View Presets", "Geo-fences", "Overlays" }, editor.Texts("GPS"));

                Control general = editor.Select("General");
                Assert.True(Find<KryptonCheckBox>(general, "lockSelectedChannels").Checked);
                Assert.Equal(77, Find<KryptonNumericUpDown>(general, "recentHistoryItems").Value);
                Assert.Equal(new[] { "Alice", "Bob" }, editor.Texts("Dispatch Users"));
                Control email = editor.Select("E-Mail & Text Alerts", "Supervisors", "chief@example.com");
                Assert.Equal("chief@example.com", Find<KryptonTextBox>(email, "txtEmailAddress").Text);
                Control hotkey = editor.Select("Triggers", "Hot Keys", "F15");
                // The seeded action ID 3 must appear by its label in the hot key panel.
                Assert.Equal("Send Text to Group 10 on all channels", Find<ComboBox>(hotkey, "actionSelectionComboBox").Text);
                Assert.Equal(new[] { "Call Depot" }, editor.Texts("Toolbar"));
                Control missed = editor.Select("Missed Calls");
                // The seeded LatestFirst order selects this radio button.
                Assert.True(Find<KryptonRadioButton>(missed, "latestCallsFirst").Checked);
                Control subscribers = editor.Select("Subscriber List");
                Assert.Equal(45, Find<KryptonNumericUpDown>(subscribers, "userAvailTimeout").Value);
                Control avigilon = editor.Select("Avigilon");
                Assert.Equal(9443, Find<KryptonNumericUpDown>(avigilon, "port").Value);
            }
        }
    }
}
