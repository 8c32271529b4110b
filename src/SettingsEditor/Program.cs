using System;
using System.IO;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor
{
    static class Program
    {
        /// <summary>
        /// Edits the settings file named by the first argument, else settings.txt in the
        /// console's shared data folder (a missing file opens with the defaults).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(DispatchController.GetAllUsersAppDataDir(), "settings.txt");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DispatchFileSettings settings = new DispatchFileSettings(path);
            try
            {
                settings.LoadSettings();
            }
            catch (Exception err)
            {
                MessageBox.Show("Cannot read the settings file " + path + ": " + err.Message, "Settings Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (SettingsEditorForm form = new SettingsEditorForm(settings, null))
            {
                form.Text = "Settings Editor - " + path;
                Application.Run(form);
            }
        }
    }
}
