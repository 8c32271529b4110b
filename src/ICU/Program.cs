using System;
using System.Windows.Forms;
using TurboVUi;

namespace ICU
{
    /// <summary>
    /// ICU.exe address: asks for the password of the gateway at that IP address, reads its settings
    /// and shows them in the settings window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length < 1)
            {
                MessageBox.Show("Usage: ICU.exe gateway-address", "ICU");
                return 2;
            }
            string address = args[0];

            // A new prompt each try, so a retry starts with an empty password box that has the focus.
            LoginPasswordForm prompt;
            while ((prompt = new LoginPasswordForm()).ShowDialog() == DialogResult.OK)
            {
                ICUGetSettingsResponse response = StaticIcuProtocol.Instance.GetSettings(address, "", prompt.Password, false);
                if (response == null)
                {
                    MessageBox.Show("No answer from the gateway at " + address, "ICU", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 1;
                }
                if (response.error != ICU_ERROR.BadLogin)
                {
                    Application.Run(new SettingsForm(address, response));
                    return 0;
                }
                MessageBox.Show("Incorrect Password", "ICU", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 1;
        }
    }
}
