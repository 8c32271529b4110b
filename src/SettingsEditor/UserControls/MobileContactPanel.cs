/*
 * Edits a mobile contact. The carrier list holds MobileContactCreator's friendly names, and the
 * selected name is turned back into a MobileCarrier when read; no selection counts as Unknown. The
 * SMS gateway box is enabled only while the selected carrier is Unknown. FormToSettings always
 * marks the contact as Mobile, whatever type it had before.
 */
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
            txtPhoneNumber = PanelLayout.AddRow(this, 0, "Phone number:", new KryptonTextBox { Name = "txtPhoneNumber" }, 115, 200);
            cmbCarrier = PanelLayout.AddRow(this, 1, "Carrier:", new KryptonComboBox { Name = "cmbCarrier", DropDownStyle = ComboBoxStyle.DropDownList }, 115, 200);
            cmbCarrier.Items.AddRange(MobileContactCreator.GetAllFriendlyNames().ToArray<object>());
            txtCustomSMS = PanelLayout.AddRow(this, 2, "SMS gateway:", new KryptonTextBox { Name = "txtCustomSMS", CueBannerText = "e.g. sms.example.com" }, 115, 200);
            Size = new Size(350, 105);
            MinimumSize = Size;
            // Fires on every text change, so each keystroke raises OnRename with the number typed
            // so far.
            txtPhoneNumber.TextChanged += (sender, e) => { if (OnRename != null) OnRename(txtPhoneNumber.Text); };
            // This also runs during SettingsToForm whenever the loaded carrier changes the
            // selection.
            cmbCarrier.SelectedIndexChanged += (sender, e) => txtCustomSMS.Enabled = selectedCarrier() == MobileCarrier.Unknown;
        }

        private MobileCarrier selectedCarrier()
        {
            return cmbCarrier.SelectedItem == null ? MobileCarrier.Unknown : MobileContactCreator.GetCarrierFor((string)cmbCarrier.SelectedItem);
        }

        public void SettingsToForm(SettingsContact settingsObject)
        {
            // If the carrier's friendly name matches no list item, nothing is selected and the
            // carrier reads back as Unknown.
            cmbCarrier.SelectedItem = MobileContactCreator.GetCarrierInfoFor(settingsObject.carrier).FriendlyName;
            txtCustomSMS.Text = settingsObject.customSMS;
            // The phone number is set last, so OnRename reports it after the carrier and gateway
            // are already in place.
            txtPhoneNumber.Text = settingsObject.phoneNumber;
        }

        public void FormToSettings(SettingsContact settingsObject)
        {
            settingsObject.contactType = ContactType.Mobile;
            settingsObject.phoneNumber = txtPhoneNumber.Text.Trim();
            settingsObject.carrier = selectedCarrier();
            // The gateway text is saved whatever the carrier, even while its box is disabled.
            settingsObject.customSMS = txtCustomSMS.Text.Trim();
        }
    }
}
