/*
 * Edits the server address, port, username and password held in an AvigilonSettings object, and
 * lets the user try those values against the server. SettingsToForm and FormToSettings copy the
 * same four values between the object and the form fields. Test Connection logs in with whatever
 * is currently typed, lists the alarm names it gets back and unlocks the alarm group. Trigger
 * Alarm logs in again with the same fields and fires the selected alarm, sending the note text
 * with it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor.UserControls
{
	public partial class AvigilonSettingsControl : UserControl, ISettingsControl<AvigilonSettings>
	{
		public AvigilonSettingsControl()
		{
			InitializeComponent();

			// The size after InitializeComponent becomes the minimum, so the control cannot be
			// shrunk below its designed layout.
			this.MinimumSize = this.Size;

			// The alarm group stays disabled until a test connection returns at least one alarm.
			alarmGroup.Enabled = false;
		}


		public void SettingsToForm(AvigilonSettings settingsObject )
		{
			nvrServer.Text = settingsObject.ServerUrl;
			port.Value = settingsObject.Port;
			username.Text = settingsObject.Username;
			password.Text = settingsObject.Password;
		}


		public void FormToSettings(AvigilonSettings settingsObject)
		{
			settingsObject.ServerUrl = nvrServer.Text;
			// The designer limits the port spinner to 1–65535, so this decimal-to-int cast cannot
			// overflow.
			settingsObject.Port = (int)port.Value;
			settingsObject.Username = username.Text;
			settingsObject.Password = password.Text;
		}


		private void testConnection_Click(object sender, EventArgs e)
		{
			// The list is cleared and the group disabled first, so a failed or empty test leaves
			// no alarms from an earlier test selectable.
			alarmGroup.Enabled = false;
			alarmsList.Items.Clear();

			var avigilon = new DispatchCore.Avigilon();
			avigilon.Server = nvrServer.Text;
		    avigilon.Port = (int) port.Value;
			avigilon.Username = username.Text;
			avigilon.Password = password.Text;

			try
			{
				avigilon.Login();
				var list = avigilon.GetAllAlarms();
				avigilon.Logout();

				// Only a non-empty result enables the group; an empty one adds a placeholder text
				// item while the group stays disabled.
				if (list.Count() > 0)
				{
					foreach (var alarm in list)
					{
						alarmsList.Items.Add(alarm.name);
					}

					alarmGroup.Enabled = true;

					KryptonMessageBox.Show(this, "Connection successful", "Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					alarmsList.Items.Add("No alarms found.");

					KryptonMessageBox.Show(this, "No alarms were found on the Avigilon server.", "Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

			}
			catch(Exception err)
			{
				KryptonMessageBox.Show(this, err.Message, "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void triggerAlarm_Click(object sender, EventArgs e)
		{
			var avigilon = new DispatchCore.Avigilon();
			avigilon.Server = nvrServer.Text;
            avigilon.Port = (int)port.Value;
			avigilon.Username = username.Text;
			avigilon.Password = password.Text;

			try
			{
				avigilon.Login();

				if (alarmsList.SelectedItem == null)
				{
					KryptonMessageBox.Show(this, "No alarm selected", "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				// The list items are the name strings added by the last test, so the alarm is
				// looked up again by name on this new session.
				var alarm = avigilon.FindAlarmByName((string)alarmsList.SelectedItem);

				if (alarm == null)
				{
					KryptonMessageBox.Show(this, "The selected alarm could not be found from Avigilon.", "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				avigilon.TriggerAlarm(alarm, alarmNote.Text);
				avigilon.Logout();
			}
			catch (Exception err)
			{
				KryptonMessageBox.Show(this, err.Message, "Alarm Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			
		}
	}
}
