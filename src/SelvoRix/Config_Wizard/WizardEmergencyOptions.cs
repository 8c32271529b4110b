/*
 * Lets the user choose between a standard emergency and one sent on a different channel, and keeps
 * that choice in settings.RevertChannel. The two-argument constructor copies the stored flag onto
 * the two radio buttons and then hooks their change events, so every later toggle goes through
 * UpdateChanges. UpdateChanges writes the flag back and tells the wizard the page is valid.
 * GetNextWizardControls builds the following pages from the flag as it stands when called: a
 * gateway selection page, plus a revert options page when revert is on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelvoRix.Config_Wizard
{
    public class WizardEmergencyOptions : UserControl, IWizardUserControl
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; it is only passed on to the
        /// gateway page built in GetNextWizardControls.
        /// </summary>
        private IClientManagerReadOnlyInterface clientManager;

        public event OnWizardFormChangeDel OnWizardFormChange;

        /// <summary>
        /// Only the parameterless constructor uses this default instance; the other constructor
        /// replaces it with the caller's settings.
        /// </summary>
        private WizardEmergencySettings settings = new WizardEmergencySettings();
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton standardOption;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton emergRevert;
        private System.ComponentModel.IContainer components = null;

        public WizardEmergencyOptions()
        {
            InitializeComponent();
        }

        public WizardEmergencyOptions(WizardEmergencySettings settings, IClientManagerReadOnlyInterface clientManager)
             : this()
        {
            this.settings = settings;
            this.clientManager = clientManager;

            // The buttons are set before the handlers are attached below, so loading the stored
            // value does not run UpdateChanges or raise OnWizardFormChange.
            this.standardOption.Checked = !settings.RevertChannel;
            this.emergRevert.Checked = settings.RevertChannel;

            // Both buttons share one handler, so a toggle of either one goes through
            // UpdateChanges.
            standardOption.CheckedChanged += new EventHandler(emergOptionsChanged);
            emergRevert.CheckedChanged += new EventHandler(emergOptionsChanged);

        }

        public string GetWizardTitleText()
        {
            return "Emergency Type";
        }

        public Image GetWizardTitleIcon()
        {
            return CommonImages.GetImage(CommonImageEnum.EMERG, 40);
        }

        public WizardLayoutMode GetWizardLayoutMode()
        {
            return WizardLayoutMode.Centered;
        }

        private void emergOptionsChanged(object sender, EventArgs e)
        {
            UpdateChanges();
        }


        public IWizardUserControl[] GetNextWizardControls()
        {
            List<IWizardUserControl> ret = new List<IWizardUserControl>();

            WizardSelectGateway gw = new WizardSelectGateway(settings.Gateways, clientManager);
            gw.AllowAssignedToUserOption = false;       // gw off base channel into revert channel, whats the point?
            gw.AllowSelectedGatewayOption = false;      // only one channel!
            // With revert on, turning off the All option as well leaves only the static list
            // option enabled on the gateway page, because its Allow flags all default to true.
            if (settings.RevertChannel)
            {
                gw.AllowAllOption = false;              // gw must be reverted to a specific channel
            }

            ret.Add(gw);

            
            // The revert options page is added after the gateway page, so the gateway choice comes
            // first.
            if (settings.RevertChannel)
            {
                ret.Add(new WizardEmergencyRevertOptions(this.settings));
            }

            return ret.ToArray();
        }

        public void ValidateWizardControl()
        {
            UpdateChanges();
        }

        private void UpdateChanges()
        {
            // Only emergRevert is read, and standard is simply the false case, so the two buttons
            // cannot disagree in settings.
            settings.RevertChannel = emergRevert.Checked;

            // Always reports true, because both choices are complete on their own.
            if (OnWizardFormChange != null) OnWizardFormChange(true);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.standardOption = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.emergRevert = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.SuspendLayout();
            // 
            // standardOption
            // 
            this.standardOption.Location = new System.Drawing.Point(25, 24);
            this.standardOption.Name = "standardOption";
            this.standardOption.Size = new System.Drawing.Size(72, 20);
            this.standardOption.TabIndex = 0;
            this.standardOption.Values.Text = "Standard";
            // 
            // emergRevert
            // 
            this.emergRevert.Location = new System.Drawing.Point(24, 62);
            this.emergRevert.Name = "emergRevert";
            this.emergRevert.Size = new System.Drawing.Size(239, 20);
            this.emergRevert.TabIndex = 1;
            this.emergRevert.Values.Text = "Send emergency on a different channel.";
            // 
            // WizardEmergencyOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.emergRevert);
            this.Controls.Add(this.standardOption);
            this.DoubleBuffered = true;
            this.Name = "WizardEmergencyOptions";
            this.Size = new System.Drawing.Size(275, 107);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
