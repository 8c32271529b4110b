using System.Threading;
using System.Windows.Forms;

namespace SelvoRix
{
    /// <summary>
    /// Runs a loading task on a worker thread and shows its text and progress until it returns;
    /// FinishedLoading is raised on the UI thread. The task reports through its LoadArgs.
    /// </summary>
    public class LoadingControl : UserControl
    {
        private readonly Label label = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly System.Windows.Forms.Timer refresh = new System.Windows.Forms.Timer();
        private LoadArgs loadArgs;

        public event FinishedLoading OnFinishedLoading;

        public LoadingControl()
        {
            label.Dock = DockStyle.Top;
            label.Height = 30;
            progressBar.Dock = DockStyle.Top;
            Controls.Add(progressBar);
            Controls.Add(label);
            refresh.Interval = 200;
            refresh.Tick += delegate
            {
                label.Text = loadArgs.LoadText;
                if (progressBar.Style != ProgressBarStyle.Marquee)
                {
                    progressBar.Value = (int)System.Math.Max(0, System.Math.Min(100, loadArgs.Progress * 100));
                }
            };
        }

        /// <summary>
        /// Starts task with args; Indeterminite progress shows a moving bar, Determinite the task's
        /// Progress from 0 to 1.
        /// </summary>
        public void Start(LoadStart task, object args, string text, ProgressType progressType)
        {
            loadArgs = new LoadArgs(args, text);
            label.Text = text;
            progressBar.Style = progressType == ProgressType.Indeterminite ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            refresh.Start();
            Thread worker = new Thread(() =>
            {
                try
                {
                    task(loadArgs);
                }
                finally
                {
                    loadArgs.Active = false;
                    BeginInvoke((MethodInvoker)delegate
                    {
                        refresh.Stop();
                        OnFinishedLoading?.Invoke(this);
                    });
                }
            });
            worker.IsBackground = true;
            worker.Start();
        }
    }
}
