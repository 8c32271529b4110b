using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SettingsEditor
{
    /// <summary>
    /// A wait dialog for a long job running on another thread: it shows what the job is doing
    /// (Info, which may be set from that thread) and cannot be closed by the user until the job
    /// allows it with CanClose.
    /// </summary>
    public class LoadingDialog : Form
    {
        private readonly KryptonLabel lblInfo;
        private volatile string info = "";

        public LoadingDialog()
        {
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 90);
            lblInfo = new KryptonLabel { Name = "lblInfo", Location = new Point(12, 14), AutoSize = false, Size = new Size(336, 22) };
            ProgressBar progress = new ProgressBar { Location = new Point(12, 48), Size = new Size(336, 20), Style = ProgressBarStyle.Marquee };
            Controls.Add(lblInfo);
            Controls.Add(progress);
        }

        /// <summary>
        /// The step the job is at; from another thread the text is shown on the dialog's own.
        /// </summary>
        public string Info
        {
            get { return info; }
            set
            {
                info = value;
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(() => lblInfo.Values.Text = info));
                }
                else
                {
                    lblInfo.Values.Text = value;
                }
            }
        }

        /// <summary>
        /// Whether the dialog may close; until set, closing it is refused.
        /// </summary>
        public bool CanClose { get; set; }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            lblInfo.Values.Text = info;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = !CanClose;
            base.OnFormClosing(e);
        }
    }
}
