/*
 * Edits the mail server part of the contact settings. SettingsToForm copies the fields of its
 * SMTPClientSettings into six rows, and FormToSettings writes them back into that same object. The
 * port box starts at 587 and accepts only 1 to 65535.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    /// <summary>
    /// The mail server the e-mail and text alerts are sent through (ContactSettings'
    /// smtpClientSettings); the groups and contacts are the nodes below.
    /// </summary>
    public class ContactSettingsRootControl : UserControl, ISettingsControl<ContactSettings>
    {
        private KryptonTextBox txtServer;
        private KryptonNumericUpDown spnPort;
        private KryptonCheckBox chkSSL;
        private KryptonTextBox txtSender;
        private KryptonTextBox txtUsername;
        private KryptonTextBox txtPassword;

        public ContactSettingsRootControl()
        {
            // The control that AddRow returns is kept in a field so that both SettingsToForm and
            // FormToSettings can use it.
            txtServer = PanelLayout.AddRow(this, 0, "Mail server:", new KryptonTextBox { Name = "txtServer" }, 110, 250);
            spnPort = PanelLayout.AddRow(this, 1, "Port:", new KryptonNumericUpDown { Name = "spnPort", Minimum = 1, Maximum = 65535, Value = 587 }, 110, 250);
            chkSSL = PanelLayout.AddRow(this, 2, "", new KryptonCheckBox { Name = "chkSSL", Text = "Use SSL" }, 110, 250);
            txtSender = PanelLayout.AddRow(this, 3, "Sender address:", new KryptonTextBox { Name = "txtSender" }, 110, 250);
            txtUsername = PanelLayout.AddRow(this, 4, "Username:", new KryptonTextBox { Name = "txtUsername" }, 110, 250);
            // Only the display is masked; the text itself is read and saved unchanged.
            txtPassword = PanelLayout.AddRow(this, 5, "Password:", new KryptonTextBox { Name = "txtPassword", UseSystemPasswordChar = true }, 110, 250);
            Size = new Size(400, 200);
            MinimumSize = Size;
        }

        public void SettingsToForm(ContactSettings settingsObject)
        {
            // The nested smtpClientSettings object is read in place, so it must not be null.
            SMTPClientSettings smtp = settingsObject.smtpClientSettings;
            txtServer.Text = smtp.mailServer;
            // A stored port outside 1 to 65535 shows as the nearest limit.
            spnPort.Value = System.Math.Min(System.Math.Max(smtp.port, 1), 65535);
            chkSSL.Checked = smtp.enableSSL;
            txtSender.Text = smtp.senderEmailAddress;
            txtUsername.Text = smtp.username;
            txtPassword.Text = smtp.password;
        }

        public void FormToSettings(ContactSettings settingsObject)
        {
            SMTPClientSettings smtp = settingsObject.smtpClientSettings;
            // The server and the sender address are trimmed on save, so " mail.example.com " is
            // stored as "mail.example.com".
            smtp.mailServer = txtServer.Text.Trim();
            // The box holds whole numbers from 1 to 65535, so the cast keeps the value.
            smtp.port = (int)spnPort.Value;
            smtp.enableSSL = chkSSL.Checked;
            smtp.senderEmailAddress = txtSender.Text.Trim();
            // The username and password are stored exactly as typed, untrimmed, so leading or
            // trailing spaces stay part of them.
            smtp.username = txtUsername.Text;
            smtp.password = txtPassword.Text;
        }
    }
}
