/*
 * Exposes a GPS on/off flag and a poll interval through two controls. The interval box is enabled
 * only while the checkbox is ticked.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ICU.Nexedge
{
    /// <summary>
    /// GPS polling of NEXEDGE radios: on or off, and the poll interval in seconds.
    /// </summary>
    public class NexedgeGPS : UserControl
    {
        private readonly CheckBox enableCheck = new CheckBox();
        private readonly NumericUpDown intervalUpDown = new NumericUpDown();

        public NexedgeGPS()
        {
            enableCheck.Text = "Enable GPS";
            enableCheck.AutoSize = true;
            enableCheck.Location = new Point(0, 0);
            // Runs on every change, including changes made through GPSEnabled, so the interval box
            // follows the flag. The initial Enabled = false below matches the unticked start.
            enableCheck.CheckedChanged += (sender, e) => intervalUpDown.Enabled = enableCheck.Checked;
            Label label = new Label();
            label.Text = "Poll interval (seconds):";
            label.AutoSize = true;
            label.Location = new Point(0, 33);
            intervalUpDown.Location = new Point(160, 30);
            intervalUpDown.Minimum = 1;
            intervalUpDown.Maximum = 65535;
            intervalUpDown.Value = 30;
            intervalUpDown.Enabled = false;
            Controls.AddRange(new Control[] { enableCheck, label, intervalUpDown });
        }

        public bool GPSEnabled
        {
            get { return enableCheck.Checked; }
            set { enableCheck.Checked = value; }
        }

        /// <summary>
        /// A value outside 1-65535 is brought into it.
        /// </summary>
        public int GPSPollInterval
        {
            get { return (int)intervalUpDown.Value; }
            // Clamps before assigning, because NumericUpDown throws for a value out of range. For
            // example, 0 becomes 1 and 100000 becomes 65535.
            set { intervalUpDown.Value = System.Math.Max(intervalUpDown.Minimum, System.Math.Min(intervalUpDown.Maximum, value)); }
        }
    }
}
