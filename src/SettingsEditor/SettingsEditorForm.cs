using System;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor
{
    /// <summary>
    /// The settings editor window over one settings file: the editor with Save and Close below.
    /// </summary>
    public partial class SettingsEditorForm : Form
    {
        private SettingsEditorControl editor;

        /// <summary>
        /// With no licence passed in, the installed licence is read, as the Archive Viewer does;
        /// without one the editor runs with every licensed option off, so licensed parts show as
        /// unlicensed.
        /// </summary>
        public SettingsEditorForm(DispatchFileSettings settings, DispatchLicenseSettings license)
        {
            InitializeComponent();
            if (license == null)
            {
                license = DispatchLicenseManager.GetDispatchLicenseSettings()
                    ?? new DispatchLicenseSettings("", false, 0, false, 0, false, false, false, 0, null);
            }
            editor = new SettingsEditorControl(settings, license) { Dock = DockStyle.Fill };
            Controls.Add(editor);
            editor.BringToFront();
        }

        /// <summary>
        /// The editor in the window.
        /// </summary>
        public SettingsEditorControl Editor
        {
            get { return editor; }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            editor.Save();
            lblStatus.Text = "Saved " + DateTime.Now.ToString("T");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
