/*
 * Edits an email contact: SettingsToForm loads its address into the text box, FormToSettings
 * writes it back and marks the contact as Email, and every text change raises OnRenamed with the
 * current address.
 */
using System;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    public partial class EmailContactPanel : System.Windows.Forms.UserControl, ISettingsControl<SettingsContact>
    {
        public event Rename OnRenamed;

        public EmailContactPanel()
        {
            InitializeComponent();
            txtEmailAddress.TextChanged += txtEmailAddress_TextChanged;
        }

        private void txtEmailAddress_TextChanged(object sender, EventArgs e)
        {
            // Also fires when SettingsToForm sets a different address.
            if (OnRenamed != null)
                OnRenamed(txtEmailAddress.Text);
        }

        public void SettingsToForm(SettingsContact settingsObject)
        {
            txtEmailAddress.Text = settingsObject.emailAddress;
        }

        public void FormToSettings(SettingsContact settingsObject)
        {
            settingsObject.contactType = ContactType.Email;
            settingsObject.emailAddress = txtEmailAddress.Text;
        }
    }
}
