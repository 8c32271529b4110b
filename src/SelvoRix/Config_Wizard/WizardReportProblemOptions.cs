/*
 * Edits a WizardReportProblemOptionsSettings object as one wizard page, using two radio options
 * and a text box. The settings constructor loads the stored choice and text into the controls. It
 * then subscribes every control change to UpdateChanges, which writes the control state back into
 * the same object and raises OnWizardFormChange. ValidateWizardControl runs the same write-back
 * when the page is dismissed.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelvoRix.Config_Wizard
{
	public partial class WizardReportProblemOptions : UserControl, IWizardUserControl
	{
		/// <summary>
		/// The parameterless constructor keeps this default instance, so UpdateChanges writes into
		/// it rather than into a caller's object.
		/// </summary>
		WizardReportProblemOptionsSettings settings = new WizardReportProblemOptionsSettings();
		public event OnWizardFormChangeDel OnWizardFormChange;

		public WizardReportProblemOptions()
		{
			InitializeComponent();
		}

		public WizardReportProblemOptions(WizardReportProblemOptionsSettings settings)
			: this()
		{
			this.settings = settings;

			// Every value other than FreeFormText, including None, shows as the static
			// text option.
			if (settings.ReportProblemFunction == WizardReportProblemFunctionEnum.FreeFormText)
			{
				freeformTextOption.Checked = true;
				staticText.Enabled = false;
			}
			else
			{
				StaticTextOption.Checked = true;
				staticText.Enabled = true;
			}

			staticText.Text = settings.StaticText;
			// Handlers are attached only after the controls are loaded, because setting Checked
			// above would otherwise run UpdateChanges and copy the placeholder "Text Message..."
			// into settings.StaticText before the stored text is read.
			freeformTextOption.CheckedChanged += new EventHandler(control_Changed);
			StaticTextOption.CheckedChanged += new EventHandler(control_Changed);
			staticText.TextChanged += new EventHandler(control_Changed);
		}

		private void control_Changed(object sender, EventArgs e)
		{
			UpdateChanges();
		}

		public string GetWizardTitleText()
		{
			return "Report Problem Settings";
		}

		public Image GetWizardTitleIcon()
		{
			return CommonImages.GetImage(CommonImageEnum.Landfill, 40);
		}

		public WizardLayoutMode GetWizardLayoutMode()
		{
			return WizardLayoutMode.Centered;
		}

		public IWizardUserControl[] GetNextWizardControls()
		{
			return null;
		}

		public void ValidateWizardControl()
		{
			// Update values on dismiss
			UpdateChanges();
		}

		private void UpdateChanges()
		{
			// The text box is editable only while the static option is selected. None is
			// stored only when neither option is checked.
			staticText.Enabled = StaticTextOption.Checked;

			// Update the settings
			if (freeformTextOption.Checked)
				settings.ReportProblemFunction = WizardReportProblemFunctionEnum.FreeFormText;
			else if (StaticTextOption.Checked)
				settings.ReportProblemFunction = WizardReportProblemFunctionEnum.StaticText;
			else
				settings.ReportProblemFunction = WizardReportProblemFunctionEnum.None;

			// The text is copied even while free-form is selected, so the stored text survives
			// switching options.
			settings.StaticText = staticText.Text;

			// Probably always valid.
			bool valid = true;

			if (OnWizardFormChange != null) OnWizardFormChange(valid);
		}
	}
}
