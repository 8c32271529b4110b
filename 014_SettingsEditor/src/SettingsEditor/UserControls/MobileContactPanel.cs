using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    /// <summary>
    /// A mobile (text message) contact: the phone number, its carrier, and for an unknown carrier
    /// the e-mail-to-text gateway domain to send through.
    /// </summary>
    public class MobileContactPanel : UserControl, ISettingsControl<SettingsContact>
    {
        private KryptonTextBox txtPhoneNumber;
        private KryptonComboBox cmbCarrier;
        private KryptonTextBox txtCustomSMS;

        /// <summary>
        /// Raised with the phone number on every change of it, including the one SettingsToForm
        /// makes.
        /// </summary>
        public event Rename OnRename;

        public MobileContactPanel()
        {
            txtPhoneNumber = new KryptonTextBox { Name = "txtPhoneNumber", Location = new Point(130, 10), Size = new Size(200, 23) };
            cmbCarrier = new KryptonComboBox { Name = "cmbCarrier", Location = new Point(130, 40), Size = new Size(200, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            cmbCarrier.Items.AddRange(MobileContactCreator.GetAllFriendlyNames().ToArray<object>());
            txtCustomSMS = new KryptonTextBox { Name = "txtCustomSMS", Location = new Point(130, 70), Size = new Size(200, 23), CueBannerText = "e.g. sms.example.com" };
            string[] labels = { "Phone number:", "Carrier:", "SMS gateway:" };
            for (int i = 0; i < labels.Length; i++)
            {
                KryptonLabel label = new KryptonLabel { Location = new Point(10, 12 + i * 30), Size = new Size(115, 20) };
                label.Values.Text = labels[i];
                Controls.Add(label);
            }
            Controls.Add(txtPhoneNumber);
            Controls.Add(cmbCarrier);
            Controls.Add(txtCustomSMS);
            Size = new Size(350, 105);
            MinimumSize = Size;
            txtPhoneNumber.TextChanged += (sender, e) => { if (OnRename != null) OnRename(txtPhoneNumber.Text); };
            cmbCarrier.SelectedIndexChanged += (sender, e) => txtCustomSMS.Enabled = selectedCarrier() == MobileCarrier.Unknown;
        }

        private MobileCarrier selectedCarrier()
        {
            return cmbCarrier.SelectedItem == null ? MobileCarrier.Unknown : MobileContactCreator.GetCarrierFor((string)cmbCarrier.SelectedItem);
        }

        public void SettingsToForm(SettingsContact settingsObject)
        {
            cmbCarrier.SelectedItem = MobileContactCreator.GetCarrierInfoFor(settingsObject.carrier).FriendlyName;
            txtCustomSMS.Text = settingsObject.customSMS;
            txtPhoneNumber.Text = settingsObject.phoneNumber;
        }

        public void FormToSettings(SettingsContact settingsObject)
        {
            settingsObject.contactType = ContactType.Mobile;
            settingsObject.phoneNumber = txtPhoneNumber.Text.Trim();
            settingsObject.carrier = selectedCarrier();
            settingsObject.customSMS = txtCustomSMS.Text.Trim();
        }
    }
}
