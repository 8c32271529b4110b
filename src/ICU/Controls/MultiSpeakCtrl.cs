/*
 * Lays out a MultiSpeak settings panel as a checkbox above four captioned fields, and exposes each
 * field as a string or bool property that reads and writes the control directly, with no
 * validation. The version list starts with 3.0 alone. Version adds any other value it is given,
 * and AllowVersion41 adds or removes 4.1.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ICU
{
    /// <summary>
    /// The gateway's MultiSpeak link: on or off, the server's address and login, and the
    /// MultiSpeak version (4.1 only where the gateway has it).
    /// </summary>
    public class MultiSpeakCtrl : UserControl
    {
        private const string Version41 = "4.1";

        private readonly CheckBox enableCheck = new CheckBox();
        private readonly TextBox urlTxt = new TextBox();
        private readonly TextBox userIdTxt = new TextBox();
        private readonly TextBox passwordTxt = new TextBox();
        private readonly ComboBox versionCombo = new ComboBox();

        public MultiSpeakCtrl()
        {
            enableCheck.Text = "Enable MultiSpeak";
            enableCheck.AutoSize = true;
            enableCheck.Location = new Point(0, 0);
            passwordTxt.UseSystemPasswordChar = true;
            versionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            versionCombo.Items.Add("3.0");
            string[] captions = { "Server URL:", "User ID:", "Password:", "Version:" };
            Control[] fields = { urlTxt, userIdTxt, passwordTxt, versionCombo };
            // Each row sits 30 pixels below the one before it. Labels are placed 3 pixels lower
            // than their fields so the text lines up, and the URL box in row 0 is wider than the
            // others.
            for (int i = 0; i < fields.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.AutoSize = true;
                label.Location = new Point(0, 33 + i * 30);
                fields[i].Location = new Point(100, 30 + i * 30);
                fields[i].Width = i == 0 ? 400 : 160;
                Controls.Add(label);
                Controls.Add(fields[i]);
            }
            Controls.Add(enableCheck);
        }

        public bool EnableMultiSpeak
        {
            get { return enableCheck.Checked; }
            set { enableCheck.Checked = value; }
        }

        public string Url
        {
            get { return urlTxt.Text; }
            set { urlTxt.Text = value; }
        }

        public string UserId
        {
            get { return userIdTxt.Text; }
            set { userIdTxt.Text = value; }
        }

        public string Password
        {
            get { return passwordTxt.Text; }
            set { passwordTxt.Text = value; }
        }

        /// <summary>
        /// A version not in the list is added to it.
        /// </summary>
        public string Version
        {
            // With nothing selected, SelectedItem is null and the getter returns an empty string
            // instead.
            get { return (string)versionCombo.SelectedItem ?? ""; }
            set
            {
                if (!string.IsNullOrEmpty(value) && !versionCombo.Items.Contains(value))
                {
                    versionCombo.Items.Add(value);
                }
                versionCombo.SelectedItem = value;
            }
        }

        public bool AllowVersion41
        {
            get { return versionCombo.Items.Contains(Version41); }
            set
            {
                // Adding only when 4.1 is absent keeps it from appearing twice in the list.
                if (value && !AllowVersion41)
                {
                    versionCombo.Items.Add(Version41);
                }
                else if (!value && Version != Version41)
                {
                    // This is reached only when 4.1 is not the selected version, so turning the
                    // option off never drops a version already shown. Remove does nothing if 4.1
                    // is not in the list.
                    versionCombo.Items.Remove(Version41);
                }
            }
        }
    }
}
