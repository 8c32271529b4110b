using System.Drawing;
using System.Windows.Forms;

namespace GPSDisplay
{
    /// <summary>
    /// Asks how many hours of history a quick report looks back over.
    /// </summary>
    public class QuickReportsTimeDialog : Form
    {
        private readonly NumericUpDown hours = new NumericUpDown();

        public QuickReportsTimeDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(260, 80);
            Label label = new Label { Text = "Hours of history:", AutoSize = true };
            label.Location = new Point(10, 14);
            hours.SetBounds(130, 10, 120, 24);
            hours.Minimum = 1;
            hours.Maximum = 24 * 31;
            hours.Value = 24;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(90, 46, 75, 26);
            cancel.SetBounds(175, 46, 75, 26);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label, hours, ok, cancel });
        }

        public int HoursHistoryToExamine
        {
            get { return (int)hours.Value; }
        }
    }
}
