using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SettingsEditor.UserControls
{
    /// <summary>
    /// The panel of a branch root that has no settings of its own: its items depend on the
    /// software licence, which is why options it lacks are not offered below.
    /// </summary>
    public class LicensePanel : UserControl, ISettingsControl<object>
    {
        private KryptonLabel lblInfo;

        public LicensePanel()
            : this("Select an item below, or add one with the buttons above.\r\n" +
                  "What can be configured here depends on the software license: options it does not include are not offered.")
        {
        }

        protected LicensePanel(string text)
        {
            lblInfo = new KryptonLabel { Location = new Point(12, 12), AutoSize = false, Size = new Size(420, 60) };
            lblInfo.Values.Text = text;
            Controls.Add(lblInfo);
            Size = new Size(440, 80);
        }

        public void SettingsToForm(object settingsObject)
        {
        }

        public void FormToSettings(object settingsObject)
        {
        }
    }

    /// <summary>
    /// The panel of the telemetry roots: tells whether the licence includes telemetry.
    /// </summary>
    public class TelemetryLicensePanel : LicensePanel
    {
        public TelemetryLicensePanel(bool licensed)
            : base(licensed
                ? "Telemetry is licensed. Select a module or pin control below, or add one with the buttons above."
                : "Telemetry is not licensed: the modules and pin controls already configured are listed, but no new ones can be added.")
        {
        }
    }
}
