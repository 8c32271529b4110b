using System.Drawing;
using System.Windows.Forms;

namespace GPSDisplay
{
    /// <summary>
    /// Asks how many of the nearest subscribers to find.
    /// </summary>
    public class FindNearestDialog : Form
    {
        private readonly NumericUpDown count = new NumericUpDown();

        public FindNearestDialog()
        {
            Text = "Find Nearest";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(260, 80);
            Label label = new Label { Text = "Subscribers to find:", AutoSize = true };
            label.Location = new Point(10, 14);
            count.SetBounds(140, 10, 110, 24);
            count.Minimum = 1;
            count.Maximum = 100;
            count.Value = 5;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(90, 46, 75, 26);
            cancel.SetBounds(175, 46, 75, 26);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label, count, ok, cancel });
        }

        public int UsersToFind
        {
            get { return (int)count.Value; }
        }
    }
}
