/*
 * Carries the state of one load operation: a progress value, a status text, an active flag and a
 * fixed argument object.
 */
namespace SelvoRix
{
    public class LoadArgs
    {
        private double progress;
        /// <summary>
        /// The text and the flag are volatile, so a read on one thread sees the latest write from
        /// another; progress is a plain field.
        /// </summary>
        private volatile string loadText;
        private volatile bool active;
        private readonly object threadArgs;

        public LoadArgs(object args, string loadText)
        {
            this.threadArgs = args;
            this.Active = true;
            this.loadText = loadText;
            this.progress = 0.0;
        }
        
        public double Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        public string LoadText
        {
            get { return loadText; }
            set { loadText = value; }
        }

        public object ThreadArgs
        {
            get { return threadArgs; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
    }
}
