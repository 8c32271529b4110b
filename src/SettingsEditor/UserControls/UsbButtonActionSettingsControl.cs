/*
 * Edits the action bound to a USB HID button. It offers only the actions the license allows and
 * maps the chosen action id to and from USBHidButtonConfig.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelvoRix;
using SettingsEditor.TreeNodes;
using System.Linq;


namespace SettingsEditor.UserControls
{
    public partial class UsbButtonActionSettingsControl : UserControl, ISettingsControl<USBHidButtonConfig>
	{
		SelvoRix.DispatchLicenseSettings license;
		/// <summary>
		/// The parameterless constructor leaves license and actionSettings null, so SettingsToForm
		/// needs the two-argument constructor.
		/// </summary>
		public UsbButtonActionSettingsControl()
		{
			InitializeComponent();
		}


		ActionsSettings actionSettings = null;
		public UsbButtonActionSettingsControl(ActionsSettings actionSettings,SelvoRix.DispatchLicenseSettings license)
			: this()
		{
			this.license = license;
			this.actionSettings = actionSettings;
		}

		private bool IsActionLicensed( SelvoRix.ActionControlSettings action )
		{
			// AudioCall needs the voice option and Telemetry needs the telemetry option; every
			// other function is allowed.
			switch( action.Function )
			{
				case WizardControlFunction.AudioCall:
					if ( license.VoiceOption == false )return false;
					break;
				case WizardControlFunction.Telemetry:
					if ( license.TelemetryOption == false )return false;
					break;
			}
			return true;
		}

		public void SettingsToForm(USBHidButtonConfig settingsObject)
		{
			var options = actionSettings.ActionList.Where( s => IsActionLicensed( s ) );
			// The list is loaded before ActionId is set, so the combo box already holds the
			// licensed actions when the selection is made.
			actionSelectionComboBox.SetActions( options.ToArray() );
			actionSelectionComboBox.SelectedAction = settingsObject.ActionId;
            
		}

		public void FormToSettings(USBHidButtonConfig settingsObject )
		{
			settingsObject.ActionId = actionSelectionComboBox.SelectedAction;
		}
	}
}
