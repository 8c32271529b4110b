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
            txtServer = addRow(0, "Mail server:", new KryptonTextBox { Name = "txtServer" });
            spnPort = addRow(1, "Port:", new KryptonNumericUpDown { Name = "spnPort", Minimum = 1, Maximum = 65535, Value = 587 });
            chkSSL = addRow(2, "", new KryptonCheckBox { Name = "chkSSL", Text = "Use SSL" });
            txtSender = addRow(3, "Sender address:", new KryptonTextBox { Name = "txtSender" });
            txtUsername = addRow(4, "Username:", new KryptonTextBox { Name = "txtUsername" });
            txtPassword = addRow(5, "Password:", new KryptonTextBox { Name = "txtPassword", UseSystemPasswordChar = true });
            Size = new Size(400, 200);
            MinimumSize = Size;
        }

        private T addRow<T>(int row, string label, T control) where T : Control
        {
            KryptonLabel lbl = new KryptonLabel { Location = new Point(10, 12 + row * 30), Size = new Size(110, 20) };
            lbl.Values.Text = label;
            control.Location = new Point(125, 10 + row * 30);
            control.Size = new Size(250, 23);
            Controls.Add(lbl);
            Controls.Add(control);
            return control;
        }

        public void SettingsToForm(ContactSettings settingsObject)
        {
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
            smtp.mailServer = txtServer.Text.Trim();
            smtp.port = (int)spnPort.Value;
            smtp.enableSSL = chkSSL.Checked;
            smtp.senderEmailAddress = txtSender.Text.Trim();
            smtp.username = txtUsername.Text;
            smtp.password = txtPassword.Text;
        }
    }
}
