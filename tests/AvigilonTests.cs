/*
 * Drives the NVR page of the settings editor against a StandInProcess NVR that reads its accepted
 * login and alarm list from a file the test writes. The panel gets the loopback address, the
 * process's port and the credentials. A passing connection test must fill the alarm list from that
 * file, and triggering a selected alarm with a note must make the process print the alarm number,
 * name and note. A changed password must then fail the connection test, empty the list and disable
 * the alarm group.
 */
using System.IO;
using System.Linq;
using ComponentFactory.Krypton.Toolkit;
using Xunit;
using static SelvoRix.Tests.SettingsEditorWindow;

namespace SelvoRix.Tests
{
    [Collection("Forms")]
    public class AvigilonTests
    {
        [Fact]
        public void EditorsAvigilonPanelTestsTheNvrTriggersAnAlarmAndReportsAWrongPassword()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The first line is the login the process accepts, and each other line pairs an
                // alarm number with its name, so "Loading Dock" must be triggered as alarm 9.
                File.WriteAllLines(folder.File("alarms.txt"), new[] { "login;administrator;secret", "7;Front Gate", "9;Loading Dock" });
                using (StandInProcess nvr = new StandInProcess("Avigilon.exe", "\"" + folder.File("alarms.txt") + "\""))
                using (SettingsEditorWindow editor = new SettingsEditorWindow(folder.File("settings.txt"), FullLicense))
                {
                    System.Windows.Forms.Control panel = editor.Select("Avigilon");
                    Find<KryptonTextBox>(panel, "nvrServer").Text = "127.0.0.1";
                    Find<KryptonNumericUpDown>(panel, "port").Value = nvr.Port;
                    Find<KryptonTextBox>(panel, "username").Text = "administrator";
                    Find<KryptonTextBox>(panel, "password").Text = "secret";
                    KryptonListBox alarms = Find<KryptonListBox>(panel, "alarmsList");

                    Assert.Equal(new[] { "Connection" }, Answering(() => Find<KryptonButton>(panel, "testConnection").PerformClick(), "OK"));
                    Assert.Equal(new[] { "Front Gate", "Loading Dock" }, alarms.Items.Cast<string>());
                    alarms.SelectedItem = "Loading Dock";
                    Find<KryptonTextBox>(panel, "alarmNote").Text = "Callbox 1012 pressed";
                    Find<KryptonButton>(panel, "triggerAlarm").PerformClick();
                    Assert.True(StandInProcess.WaitFor(() => nvr.Output.Contains("Triggered alarm 9 'Loading Dock': Callbox 1012 pressed")));

                    // Only the password changes, so the failure, the emptied list and the disabled
                    // group below come from the rejected login alone.
                    Find<KryptonTextBox>(panel, "password").Text = "wrong";
                    Assert.Equal(new[] { "Connection Failed" }, Answering(() => Find<KryptonButton>(panel, "testConnection").PerformClick(), "OK"));
                    Assert.Empty(alarms.Items);
                    Assert.False(Find<KryptonGroupBox>(panel, "alarmGroup").Enabled);
                }
            }
        }
    }
}
