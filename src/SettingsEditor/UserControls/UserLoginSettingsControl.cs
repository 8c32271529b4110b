/*
 * Maps one checkbox to the UseCurrentWindowsAccountAsUser flag of GeneralSettings. SettingsToForm
 * reads the flag into the form, and FormToSettings writes it back.
 */
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor.UserControls
{
	public partial class UserLoginSettingsControl : UserControl,  ISettingsControl<GeneralSettings>
	{
		public UserLoginSettingsControl()
		{
			InitializeComponent();
		}

		#region Implementation of ISettingsControl<in GeneralSettings>

		public void SettingsToForm(GeneralSettings settingsObject)
		{
			userCurrentWindowsAccount.Checked = settingsObject.UseCurrentWindowsAccountAsUser;
		}

		public void FormToSettings(GeneralSettings settingsObject)
		{
			settingsObject.UseCurrentWindowsAccountAsUser = userCurrentWindowsAccount.Checked;
		}

		#endregion
	}
}
