using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// A dialog that runs a loading task when shown and closes with DialogResult.OK when it
    /// returns; with cancelable it has a Cancel button that closes it with DialogResult.Cancel
    /// (the task then runs on in the background).
    /// </summary>
    public class LoadingForm : Form
    {
        public LoadingForm(LoadStart task, object args, bool cancelable, string text, ProgressType progressType)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ClientSize = new Size(320, cancelable ? 100 : 70);
            LoadingControl loading = new LoadingControl();
            loading.SetBounds(10, 10, 300, 55);
            Controls.Add(loading);
            if (cancelable)
            {
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                cancel.SetBounds(235, 68, 75, 26);
                Controls.Add(cancel);
            }
            loading.OnFinishedLoading += sender =>
            {
                if (Visible)
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Shown += (sender, e) => loading.Start(task, args, text, progressType);
        }
    }
}
