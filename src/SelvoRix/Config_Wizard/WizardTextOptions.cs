using ComponentFactory.Krypton.Toolkit;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelvoRix.Config_Wizard
{
	public partial class WizardTextOptions : UserControl, IWizardUserControl
	{
		WizardTextOptionsSettings settings = new WizardTextOptionsSettings();
		public event OnWizardFormChangeDel OnWizardFormChange;

		public WizardTextOptions()
		{
			InitializeComponent();
		}

		/// <summary>
		/// settings must not be null, since it is read directly below. Any function other than
		/// FreeFormText shows as the static text option.
		/// </summary>
		public WizardTextOptions(WizardTextOptionsSettings settings)
			: this()
		{
			this.settings = settings;

			if (settings.TextFunction == WizardTextFunctionEnum.FreeFormText)
			{
				freeformTextOption.Checked = true;
				staticText.Enabled = false;
			}
			else
			{
				StaticTextOption.Checked = true;
				staticText.Enabled = true;
			}

			ConfirmBeforeSendCheckbox.Checked = settings.ConfirmBeforeSending;
			staticText.Text = settings.StaticText;

			// Handlers are attached only after the initial values are loaded, so filling the
			// controls neither saves nor raises OnWizardFormChange.
			freeformTextOption.CheckedChanged += new EventHandler(control_Changed);
			StaticTextOption.CheckedChanged += new EventHandler(control_Changed);
			ConfirmBeforeSendCheckbox.CheckedChanged += new EventHandler(control_Changed);
			staticText.TextChanged += new EventHandler(control_Changed);
		}

		private void control_Changed(object sender, EventArgs e)
		{
			UpdateChanges();
		}

		public string GetWizardTitleText()
		{
			return "Text Settings";
		}

		public Image GetWizardTitleIcon()
		{
			return CommonImages.GetImage(CommonImageEnum.SpeechBubble, 40);
		}

		public WizardLayoutMode GetWizardLayoutMode()
		{
			return WizardLayoutMode.Centered;
		}

		public IWizardUserControl[] GetNextWizardControls()
		{
			// This page offers no follow-on pages and returns null rather than an empty array.
			return null;
		}

		public void ValidateWizardControl()
		{
			// Update values on dismiss
			UpdateChanges();
		}

		private void UpdateChanges()
		{
			// None is stored only when neither option is checked.
			staticText.Enabled = StaticTextOption.Checked;

			// Update the settings
			if(freeformTextOption.Checked)
				settings.TextFunction = WizardTextFunctionEnum.FreeFormText;
			else if(StaticTextOption.Checked)
				settings.TextFunction = WizardTextFunctionEnum.StaticText;
			else
				settings.TextFunction = WizardTextFunctionEnum.None;

			settings.ConfirmBeforeSending = ConfirmBeforeSendCheckbox.Checked;
			// The text is kept even under free-form, so switching back restores it. The check
			// below reads this saved value.
			settings.StaticText = staticText.Text;

			// Probably always valid.
			bool valid = true;

			// If StaticText is chosen, then don't let them navigate forward
			// unless something has been entered into the text box
			if (settings.TextFunction == WizardTextFunctionEnum.StaticText)
			{
				// Whitespace-only text blocks moving forward. For example, "   " trims to empty
				// and reports invalid. Free-form never fails this check.
				if (settings.StaticText.Trim() == "") valid = false;
			}


			if (OnWizardFormChange != null) OnWizardFormChange(valid);
		}
	}
}
