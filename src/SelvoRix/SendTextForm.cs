/*
 * Builds a fixed-size dialog in code with a caption label, a multi-line text box and OK and Cancel
 * buttons. The label and box text are exposed as properties, so a caller sets the caption, shows
 * the dialog and then reads the typed text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// Asks for a text to send: a caption line, a text box, OK and Cancel. OK closes with
    /// DialogResult.OK; TextMessage then holds what was typed.
    /// </summary>
    public class SendTextForm : Form
    {
        private readonly Label label = new Label();
        private readonly TextBox textBox = new TextBox();

        public SendTextForm()
        {
            Text = "Send Text";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, 170);

            label.SetBounds(10, 10, 340, 20);
            textBox.SetBounds(10, 34, 340, 90);
            // Without Multiline, the box keeps a single-line height and the 90-pixel height does
            // not apply.
            textBox.Multiline = true;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(190, 134, 75, 26);
            cancel.SetBounds(275, 134, 75, 26);
            // Enter and Escape press OK and Cancel. Because AcceptsReturn stays false, Enter in
            // the multi-line box presses OK instead of starting a new line.
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label, textBox, ok, cancel });
        }

        public string TextLabel
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public string TextMessage
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }
    }
}
