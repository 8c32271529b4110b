/*
 * Lets the user pick one action function from eight check buttons, records the pick in the
 * ActionControlSettings passed in, and builds the wizard screens that follow it. Each settings
 * constructor first runs the parameterless constructor for the designer controls and images, then
 * MainWizardInit, which stores the settings, checks the button that matches Function, hides
 * buttons the license does not allow, and hooks the shared CheckedChanged handler. That handler
 * keeps a single button checked and calls UpdateChanges, which writes Function and raises
 * OnWizardFormChange. GetNextWizardControls reads the checked button and passes the matching
 * sub-settings of that same settings object to the next screens.
 */
using Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using ComponentFactory.Krypton.Toolkit;

namespace SelvoRix.Config_Wizard
{
	public partial class MainWizard : UserControl, IWizardUserControl
	{
		#region Constructor ********************************************************
		/// <summary>
		/// Runs the designer setup, then replaces each button image with a 35 pixel image from
		/// CommonImages; the telemetry button starts hidden here and only MainWizardInit can show
		/// it again.
		/// </summary>
		public MainWizard()
		{
			InitializeComponent();

			BrandingOptions brandOverride = new BrandingOptions();
			TextButton.Visible = true;
			btnTelemetry.Visible = false;

			int imageSize = 35;
			AudioCallButton.Values.Image = CommonImages.GetImage(CommonImageEnum.MicrophoneMain, imageSize);
			TextButton.Values.Image = CommonImages.GetImage(CommonImageEnum.MessageView, imageSize);
			EmergButton.Values.Image = CommonImages.GetImage(CommonImageEnum.Exclamation, imageSize);
			btnTelemetry.Values.Image = CommonImages.GetImage(CommonImageEnum.TelemetryDevice, imageSize);
			pButton.Values.Image = CommonImages.GetImage(CommonImageEnum.PAndG, imageSize);
			radioCheckBtn.Values.Image = CommonImages.GetImage(CommonImageEnum.RadioCheck, imageSize);
			updateGPS.Values.Image = CommonImages.GetImage(CommonImageEnum.LocateLtl, imageSize);
			reportProblem.Values.Image = CommonImages.GetImage(CommonImageEnum.QuestionMark, imageSize);
		}

		/// <summary>
		/// Keeps the contact settings, which only the text message path hands on to its user and
		/// gateway screen; the chained this() runs first, so the buttons exist before
		/// MainWizardInit touches them.
		/// </summary>
		public MainWizard(ActionControlSettings wizardControlSettings, DispatchFileSettings fileSettings, DispatchLicenseSettings licenseSettings,
			IClientManagerReadOnlyInterface clientManager, ContactSettings contactSettings)
			:this()
		{
            this._contactSettings = contactSettings;
            MainWizardInit(wizardControlSettings, fileSettings, licenseSettings, clientManager);
		}
		/// <summary>
		/// Leaves _contactSettings null, so the text message screen is built with null contact
		/// settings.
		/// </summary>
		public MainWizard(ActionControlSettings wizardControlSettings, DispatchFileSettings fileSettings, DispatchLicenseSettings licenseSettings, 
			IClientManagerReadOnlyInterface clientManager)
			: this()
		{
            MainWizardInit(wizardControlSettings, fileSettings, licenseSettings, clientManager);
		}

		/// <summary>
		/// Throws ArgumentNullException when the settings or the client manager is null; a null
		/// license is allowed and is treated as no options licensed.
		/// </summary>
		private void MainWizardInit(ActionControlSettings wizardControlSettings, DispatchFileSettings fileSettings, DispatchLicenseSettings licenseSettings,
			IClientManagerReadOnlyInterface clientManager)
		{
			if (wizardControlSettings == null) throw new ArgumentNullException("Wizard control cannot be null.");
			if (clientManager == null) throw new ArgumentNullException("Client manager cannot be null.");

			this.licenseSettings = licenseSettings;

			// Check telemetry option of license
			if (licenseSettings == null || !licenseSettings.TelemetryOption)
			{
				// With no license, or one without the telemetry option, the button is disabled and
				// relabelled, and the visibility step below also hides it.
				btnTelemetry.Enabled = false;
				btnTelemetry.Text = "Telemetry (Unlicensed)";
			}

			this.fileSettings = fileSettings;
			this.wizardControlSettings = wizardControlSettings;
			this.clientManager = clientManager;

			// Set the buttons...
			AudioCallButton.Checked = (wizardControlSettings.Function == WizardControlFunction.AudioCall);
			// Like the audio button just above, each button is checked only when Function equals
			// its value, so the designer's default check on the audio button is overwritten here.
			TextButton.Checked = (wizardControlSettings.Function == WizardControlFunction.TextMessage);
			EmergButton.Checked = (wizardControlSettings.Function == WizardControlFunction.SendEmergency);
			btnTelemetry.Checked = (wizardControlSettings.Function == WizardControlFunction.Telemetry);
			pButton.Checked = (wizardControlSettings.Function == WizardControlFunction.PButton);
			radioCheckBtn.Checked = (wizardControlSettings.Function == WizardControlFunction.RadioCheck);
			updateGPS.Checked = (wizardControlSettings.Function == WizardControlFunction.GpsUpdate);
			reportProblem.Checked = (wizardControlSettings.Function == WizardControlFunction.ReportProblem);
			// Set the radio check buttons...
			AudioCallButton.AllowUncheck = false;
			// With AllowUncheck false on all buttons, clicking a checked button cannot clear it;
			// the handler later sets it back to true on the buttons it has to uncheck.
			TextButton.AllowUncheck = false;
			EmergButton.AllowUncheck = false;
			btnTelemetry.AllowUncheck = false;
			pButton.AllowUncheck = false;
			radioCheckBtn.AllowUncheck = false;
			updateGPS.AllowUncheck = false;
			reportProblem.AllowUncheck = false;

			// Text, voice and telemetry buttons show only when the license has that option; the
			// other five buttons stay visible whatever the license says.
			TextButton.Visible = licenseSettings != null && licenseSettings.TextOption;
			AudioCallButton.Visible = licenseSettings != null && licenseSettings.VoiceOption;
			btnTelemetry.Visible = licenseSettings != null && licenseSettings.TelemetryOption;


			// Hookup events
			AudioCallButton.CheckedChanged += new EventHandler(WizardFunction_CheckedChanged);
			// The handlers are hooked only after the initial Checked values are set, so that setup
			// neither runs the handler nor raises OnWizardFormChange.
			TextButton.CheckedChanged += new EventHandler(WizardFunction_CheckedChanged);
			EmergButton.CheckedChanged += new EventHandler(WizardFunction_CheckedChanged);
			btnTelemetry.CheckedChanged += new EventHandler(WizardFunction_CheckedChanged);
			pButton.CheckedChanged += new EventHandler(WizardFunction_CheckedChanged);
			radioCheckBtn.CheckedChanged += new EventHandler(WizardFunction_CheckedChanged);
			updateGPS.CheckedChanged += new EventHandler(WizardFunction_CheckedChanged);
			reportProblem.CheckedChanged += new EventHandler(WizardFunction_CheckedChanged);
		} 
		#endregion

		#region IWizardUserControl Members
		/// <summary>
		/// Returns the title text for this control
		/// </summary>
		/// <returns></returns>
		public string GetWizardTitleText()
		{
			return "Select a feature";
		}
		/// <summary>
		/// Returns the title icon for this control
		/// </summary>
		/// <returns></returns>
		public Image GetWizardTitleIcon()
		{
			return SettingsEditor.Properties.Resources.settings;
		}
		/// <summary>
		/// Returns the formatting/layout mode for this control. Used for the title section
		/// </summary>
		/// <returns></returns>
		public WizardLayoutMode GetWizardLayoutMode()
		{
			return WizardLayoutMode.Centered;
		}
		/// <summary>
		/// Returns the controls for the next steps based on the resulting choice of this control
		/// </summary>
		/// <returns></returns>
		public IWizardUserControl[] GetNextWizardControls()
		{
			// Buttons are tested in a fixed order and the first checked one wins; if none is
			// checked an empty array is returned.
			List<IWizardUserControl> resultingWizardScreens = new List<IWizardUserControl>();

			// Audio Call Function
			if (AudioCallButton.Checked)
			{
				// Audio call yields three screens in this order: audio options, tones before
				// voice, then user and gateway selection.
				resultingWizardScreens.Add(new WizardAudioOptions(wizardControlSettings.AudioSettings.AudioOptions));
				resultingWizardScreens.Add(new WizardAudioTones(wizardControlSettings.AudioSettings.ToneBeforeVoice));
				resultingWizardScreens.Add(new WizardSelectUserAndGateway(wizardControlSettings.AudioSettings.User, wizardControlSettings.AudioSettings.Gateways, 
					clientManager, true, true, true));
			}
			// Send Text Function
			else if (TextButton.Checked)
			{
				resultingWizardScreens.Add(new WizardTextOptions(wizardControlSettings.TextSettings.TextOptions));
				// Text message skips the options and tones and passes the contact settings, which
				// are null when the four-argument constructor was used.
				resultingWizardScreens.Add(new WizardSelectUserAndGateway(wizardControlSettings.TextSettings.User, wizardControlSettings.TextSettings.Gateways, 
					clientManager, false, false, false, _contactSettings));
			}
			// Emergency Message Function
			else if (EmergButton.Checked)
			{
				resultingWizardScreens.Add(new WizardEmergencyOptions(wizardControlSettings.EmergencySettings, clientManager));
			}
			// Telemetry Output Function
			else if (btnTelemetry.Checked)
			{
				// Telemetry needs both the per-action telemetry settings and the file-level
				// telemetry settings from fileSettings.
				WizardTelemetryDeviceSelection telemetry = new WizardTelemetryDeviceSelection(wizardControlSettings.TelemetrySettings, fileSettings.telemetrySettings, clientManager);
				resultingWizardScreens.Add(telemetry);
			}
			// P-Button Function
			else if (pButton.Checked)
			{
				// P button allows the all and static list gateway options with multi-select, but
				// not the assigned-to-user or selected-gateway options, and adds a P button screen
				// after the gateway screen.
				WizardSelectGateway gateway = new WizardSelectGateway(wizardControlSettings.PButtonSettings.Gateway, clientManager);
				gateway.AllowAllOption = true;
				gateway.AllowAssignedToUserOption = false;
				gateway.AllowSelectedGatewayOption = false;
				gateway.AllowStaticListOption = true;
				gateway.DeviceListMutliSelect = true;

				resultingWizardScreens.Add(gateway);
				WizardPButton pbutton = new WizardPButton(wizardControlSettings.PButtonSettings);
				resultingWizardScreens.Add(pbutton);
			}
			// Radio Check Function
			else if (radioCheckBtn.Checked)
			{
				// Radio check differs from P button only by also allowing the selected-gateway
				// option, and adds no further screen.
				WizardSelectGateway gateway = new WizardSelectGateway(wizardControlSettings.RadioCheckSettings.Gateway, clientManager);
				gateway.AllowAllOption = true;
				gateway.AllowAssignedToUserOption = false;
				gateway.AllowSelectedGatewayOption = true;
				gateway.AllowStaticListOption = true;
				gateway.DeviceListMutliSelect = true;
					 
				resultingWizardScreens.Add(gateway);
			}
			// GPS Update Function
			else if (updateGPS.Checked)
			{
				// GPS update is the only function here that enables all four gateway options,
				// including assigned to user.
				WizardSelectGateway gateway = new WizardSelectGateway(wizardControlSettings.GpsUpdateSettings.Gateway, clientManager);
				gateway.AllowAllOption = true;
				gateway.AllowAssignedToUserOption = true;
				gateway.AllowSelectedGatewayOption = true;
				gateway.AllowStaticListOption = true;
				gateway.DeviceListMutliSelect = true;
				resultingWizardScreens.Add(gateway);
			}
			// Report Problem Function
			else if (reportProblem.Checked)
			{
				resultingWizardScreens.Add(new WizardReportProblemOptions(wizardControlSettings.ReportProblemSettings));
			}

			return resultingWizardScreens.ToArray();
		}
		/// <summary>
		/// Gives control the chance to validate that all the appropriate options have been set and is able to move onto the next window
		/// </summary>
		public void ValidateWizardControl()
		{
			// Never rejects the page; it only syncs Function with the checked button and raises
			// the change event again.
			UpdateChanges();
		} 
		#endregion

		#region Event Handlers *****************************************************

		private void WizardFunction_CheckedChanged(object sender, EventArgs e)
		{
			// The cast holds because this handler is hooked only to the eight KryptonCheckButton
			// controls.
			KryptonCheckButton senderCtrl = (KryptonCheckButton)sender;

			// Check to see if the sender is checked
			if (senderCtrl.Checked)
			{
				KryptonCheckButton[] checkBtns = new KryptonCheckButton[] { AudioCallButton, TextButton, EmergButton, btnTelemetry,
																					pButton, radioCheckBtn, updateGPS, reportProblem};
				foreach (KryptonCheckButton checkBtn in checkBtns)
				{
					// The newly checked button gets AllowUncheck false so a click cannot clear it,
					// while every other button gets true so that setting its Checked to false
					// below is allowed. If unchecking them raises CheckedChanged, that nested call
					// sees Checked false, skips this loop and goes straight to UpdateChanges.
					checkBtn.AllowUncheck = (checkBtn != senderCtrl);

					if (checkBtn != senderCtrl)
					{
						checkBtn.Checked = false;
					}
				}
			}
			// Runs on both checks and unchecks; for example, clicking Text Message while Audio
			// Call is checked leaves only TextButton checked and sets Function to TextMessage.
			UpdateChanges();
		}

		/// <summary>
		/// Uses the same button order as GetNextWizardControls. If no button is checked, Function
		/// keeps its previous value and listeners are told false.
		/// </summary>
		private void UpdateChanges()
		{
			// Update other control artifacts...
			if (AudioCallButton.Checked)
			{
				wizardControlSettings.Function = WizardControlFunction.AudioCall;
			}
			else if (TextButton.Checked)
			{
				wizardControlSettings.Function = WizardControlFunction.TextMessage;
			}
			else if (EmergButton.Checked)
			{
				wizardControlSettings.Function = WizardControlFunction.SendEmergency;
			}
			else if (btnTelemetry.Checked)
			{
				wizardControlSettings.Function = WizardControlFunction.Telemetry;
			}
			else if (pButton.Checked)
			{
				wizardControlSettings.Function = WizardControlFunction.PButton;
			}
			else if (radioCheckBtn.Checked)
			{
				wizardControlSettings.Function = WizardControlFunction.RadioCheck;
			}
			else if (updateGPS.Checked)
			{
				wizardControlSettings.Function = WizardControlFunction.GpsUpdate;
			}
			else if (reportProblem.Checked)
			{
				wizardControlSettings.Function = WizardControlFunction.ReportProblem;
			}

			// Let everyone know the wizard changed 
			bool wizardChanged = (AudioCallButton.Checked || TextButton.Checked ||
									EmergButton.Checked || btnTelemetry.Checked ||
									pButton.Checked || radioCheckBtn.Checked ||
									updateGPS.Checked || reportProblem.Checked);
			// The flag is true when any of the eight buttons is checked; the event is raised only
			// when something has subscribed.
			if (OnWizardFormChange != null) OnWizardFormChange(wizardChanged);
		}

		#endregion
	}
}
