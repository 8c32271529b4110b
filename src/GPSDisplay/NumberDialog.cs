/*
 * A fixed-size dialog centred on its parent, holding a label, a NumericUpDown and OK and Cancel
 * buttons. Enter and Escape press OK and Cancel through AcceptButton and CancelButton. A subclass
 * reads Number after ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GPSDisplay
{
    /// <summary>
    /// Asks for one whole number between a minimum and a maximum, with OK and Cancel.
    /// </summary>
    public class NumberDialog : Form
    {
        private readonly NumericUpDown number = new NumericUpDown();

        public NumberDialog(string caption, int minimum, int maximum, int value)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(260, 80);
            Label label = new Label { Text = caption, AutoSize = true };
            label.Location = new Point(10, 14);
            number.SetBounds(140, 10, 110, 24);
            // Minimum and Maximum are set before Value, since the value must lie between them or
            // the NumericUpDown throws.
            number.Minimum = minimum;
            number.Maximum = maximum;
            number.Value = value;
            // Clicking a button with a DialogResult closes the form with that result.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(90, 46, 75, 26);
            cancel.SetBounds(175, 46, 75, 26);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label, number, ok, cancel });
        }

        protected int Number
        {
            // Value is a decimal; the int cast drops any fraction.
            get { return (int)number.Value; }
        }
    }
}
