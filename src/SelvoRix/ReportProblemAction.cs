using System;
using System.Windows.Forms;
using FileLogLib;
using System.Xml.Serialization;

namespace SelvoRix
{
    /// <summary>
    /// Represents the action to report a problem
    /// </summary>
    public class ReportProblemAction : ActionActivator
    {
        WizardReportProblemOptionsSettings settings = new WizardReportProblemOptionsSettings();

        /// <summary>
        /// Initialize a new instance of the ReportProblemAction class
        /// </summary>
        public ReportProblemAction()
        {
            // With no configuration, the action opens the details dialog rather than logging
            // preset text.
            this.settings.ReportProblemFunction = WizardReportProblemFunctionEnum.FreeFormText;
        }
        /// <summary>
        /// Initialize a new instance of the ReportProblemAction class
        /// </summary>
        /// <param name="settings">The settings element in the wizard configuration file</param>
        /// <param name="controller">The dispatch controller</param>
        public ReportProblemAction(ActionControlSettings settings, DispatchController controller) : base(settings, controller)
        {
            // A missing ReportProblemSettings element is rejected here, so MouseUp can read the
            // mode and static text without a null check.
            if (settings.ReportProblemSettings == null)
                throw new System.ArgumentNullException("settings");

            // This replaces the default settings object created at the field, so the configured
            // mode decides what MouseUp does.
            this.settings = settings.ReportProblemSettings;
        }

        /// <summary>
        /// Determine if the action is valid
        /// </summary>
        /// <returns>True if the action is valid; otherwise false</returns>
        public override bool IsValidNoExceptions()
        {
            return true;
        }

        /// <summary>
        /// Validate the action
        /// </summary>
        public override void Validate()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the MouseDown function is implemented
        /// </summary>
        public override bool ImplementsMouseDown
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the MouseUp function is implemented
        /// </summary>
        public override bool ImplementsMouseUp
        {
            get
            {
                // The report runs on release only, so MouseDown stays empty.
                return true;
            }
        }

        /// <summary>
        /// Executed when the control is pressed down
        /// </summary>
        public override void MouseDown(PTTSource pttSource)
        {
        }

        /// <summary>
        /// Executed when the action is released
        /// </summary>
        public override void MouseUp()
        {
            // Any mode other than FreeFormText or StaticText makes the release do nothing.
            if (settings.ReportProblemFunction == WizardReportProblemFunctionEnum.FreeFormText)
            {
                SendTextForm myForm = new SendTextForm();
                myForm.Text = "Report a problem";
                myForm.TextLabel = "Details:";
                myForm.TextMessage = "";

                // If the dialog is cancelled or closed, nothing is logged. If the operator presses
                // OK, both lines are written even when the details are left empty.
                if (myForm.ShowDialog() == DialogResult.OK)
                {
                    // Two separate error entries are written, a fixed header and then the details.
                    FileLog.Error("A problem was reported by the customer.");
                    FileLog.Error("Problem details: " + myForm.TextMessage);
                }
            }
            else if (settings.ReportProblemFunction == WizardReportProblemFunctionEnum.StaticText)
            {
                FileLog.Error("A problem was reported by the customer.");
                FileLog.Error("Problem details: " + settings.StaticText);
                // Only the static mode shows a confirmation, because the dialog mode already had
                // the operator press OK.
                MessageBox.Show("Success", "Report Problem", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Executed when the controls action is cancelled (if supported)
        /// </summary>
        public override void Cancel()
        {
        }
    }
}
