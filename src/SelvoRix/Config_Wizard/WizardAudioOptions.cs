/*
 * Audio-options wizard page with three check boxes bound to a settings object. The settings
 * constructor loads each box from the settings and then subscribes it to one shared handler. Every
 * toggle, and every validation call, copies all three states back into the settings and raises
 * OnWizardFormChange(true).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvoRix.Config_Wizard
{
    public partial class WizardAudioOptions : UserControl, IWizardUserControl
    {
        public event OnWizardFormChangeDel OnWizardFormChange;
        /// <summary>
        /// Default instance, used only when the parameterless constructor runs; there the boxes are
        /// neither loaded nor wired to CheckedChanged.
        /// </summary>
        private WizardAudioOptionsSettings settings = new WizardAudioOptionsSettings();

        public WizardAudioOptions()
        {
            InitializeComponent();
        }

        public WizardAudioOptions(WizardAudioOptionsSettings settings) : this()
        {
            // Keeps the caller's object and writes to it directly, so the caller sees edits
            // without copying back.
            this.settings = settings;

            transmitAfterDekey.Checked = settings.TransmitAfterDekey;
            // Subscribing after setting Checked keeps the initial load from calling UpdateChanges.
            transmitAfterDekey.CheckedChanged += CheckedChanged;

            waitForFreeChannelOption.Checked = settings.WaitForFreeChannel;
            waitForFreeChannelOption.CheckedChanged += CheckedChanged;

            toneOnly.Checked = settings.ToneOnly;
            toneOnly.CheckedChanged += CheckedChanged;
        }

        public string GetWizardTitleText()
        {
            return ("Audio Settings");
        }
        public Image GetWizardTitleIcon()
        {
            return (CommonImages.GetImage(CommonImageEnum.Audio, 40));
        }
        public WizardLayoutMode GetWizardLayoutMode()
        {
            return (WizardLayoutMode.Centered);
        }

        private void CheckedChanged(object sender, EventArgs e)
        {
            UpdateChanges();
        }

        public IWizardUserControl[] GetNextWizardControls()
        {
            return null;
        }

        public void ValidateWizardControl()
        {
            UpdateChanges();
        }

        private void UpdateChanges()
        {
            settings.TransmitAfterDekey = transmitAfterDekey.Checked;
            settings.WaitForFreeChannel = waitForFreeChannelOption.Checked;
            settings.ToneOnly = toneOnly.Checked;
            // Always passes true.
            if (OnWizardFormChange != null) OnWizardFormChange(true);
        }
    }
}
