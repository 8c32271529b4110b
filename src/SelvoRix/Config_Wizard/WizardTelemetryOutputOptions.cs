/*
 * Lets the wizard user choose analog or digital telemetry output with two check buttons that act
 * as an exclusive pair. The choice is stored in WizardTelemetrySettings.AnalogOrDigital, where
 * true means analog. The constructor requires both settings objects. GetNextWizardControls passes
 * the same objects to a WizardTelemetryDigitalOptions page when digital is chosen. Each check
 * change writes the flag at once, and ValidateWizardControl writes it again and raises
 * OnWizardFormChange with true.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelvoRix.Config_Wizard
{
	public partial class WizardTelemetryOutputOptions : UserControl, IWizardUserControl
	{
		WizardTelemetrySettings settings;
		TelemetryFileSettings telemetryFileSettings;

		public event OnWizardFormChangeDel OnWizardFormChange;

		public WizardTelemetryOutputOptions()
		{
			InitializeComponent();
		}

		public WizardTelemetryOutputOptions(WizardTelemetrySettings settings, TelemetryFileSettings telemetryFileSettings)
			: this()
		{

			if (telemetryFileSettings == null)
			{
				throw new ArgumentNullException("telemetry file settings cannot be null.");
			}

			if (settings == null)
			{
				throw new ArgumentNullException("Telemetry settings cannot be null.");
			}

			this.telemetryFileSettings = telemetryFileSettings;
			// These are assigned before the buttons are set below, because the buttons'
			// CheckedChanged handlers write into settings.
			this.settings = settings;

			// Without this, clicking the checked button would clear it and leave neither choice
			// selected.
			btnAnalog.AllowUncheck = false;
			btnDigital.AllowUncheck = false;

			btnAnalog.Checked = this.settings.AnalogOrDigital;
			btnDigital.Checked = !this.settings.AnalogOrDigital;
		}

		public string GetWizardTitleText()
		{
			return "Analog or Digital?";
		}



		public IWizardUserControl[] GetNextWizardControls()
		{
			List<IWizardUserControl> controls = new List<IWizardUserControl>();

			if (btnDigital.Checked)
			{
				WizardTelemetryDigitalOptions cont = new WizardTelemetryDigitalOptions(settings, telemetryFileSettings);
				controls.Add(cont);
			}
			else
			{
				// Nothing yet.
			}
			// Analog yields an empty array, not null, so no further page follows.
			return controls.ToArray();
		}

		public void ValidateWizardControl()
		{
			UpdateSettings();
		}

		private void UpdateSettings()
		{
			settings.AnalogOrDigital = btnAnalog.Checked;

			if (OnWizardFormChange != null) { OnWizardFormChange(true); }
		}

		private void checkChanged(object sender)
		{
			// If one is checked, the other is forced to be unchecked.
			if (sender == btnDigital)
			{
				// This change fires the other button's handler, which gives this button its
				// current value again, so the bounce stops there.
				btnAnalog.Checked = !btnDigital.Checked;
			}
			else
			{
				btnDigital.Checked = !btnAnalog.Checked;
			}

			settings.AnalogOrDigital = btnAnalog.Checked;
		}


        private void btnAnalog_CheckedChanged(object sender, EventArgs e)
        {
			checkChanged(sender);
        }

        private void btnDigital_CheckedChanged(object sender, EventArgs e)
        {
			checkChanged(sender);
        }

		public Image GetWizardTitleIcon()
		{
			return CommonImages.GetImage(CommonImageEnum.Oscilloscope, 40);
		}

		public WizardLayoutMode GetWizardLayoutMode()
		{
			return WizardLayoutMode.Centered;
		}
	}
}
