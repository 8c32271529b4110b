/*
 * A fixed-size modal prompt with one masked text box. OK and Cancel set the dialog result, and
 * Password reads the box after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ICU
{
    /// <summary>
    /// Asks for the gateway's password; OK gives it in Password.
    /// </summary>
    public class LoginPasswordForm : Form
    {
        private readonly TextBox passwordTxt = new TextBox();

        public LoginPasswordForm()
        {
            Text = "Gateway Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 100);

            Label label = new Label();
            label.Text = "Gateway password:";
            label.Location = new Point(12, 15);
            label.AutoSize = true;
            passwordTxt.Location = new Point(130, 12);
            passwordTxt.Width = 155;
            // Masks the typed characters with the system password character.
            passwordTxt.UseSystemPasswordChar = true;

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(130, 60);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(210, 60);

            Controls.AddRange(new Control[] { label, passwordTxt, ok, cancel });
            // Enter confirms and Esc cancels without the mouse.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The property is read-only, and the box starts empty, so each new form asks for the
        /// password afresh.
        /// </summary>
        public string Password
        {
            get { return passwordTxt.Text; }
        }
    }
}
