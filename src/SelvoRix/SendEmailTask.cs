/*
 * Wraps one alert e-mail as a Task: the constructor fixes recipient, subject and body, and Run
 * passes them to the injected mail client unless ForceCancel has already set the cancel flag.
 */
namespace SelvoRix
{
    /// <summary>
    /// Queued alert e-mail; cancelling only works before Run, since Run checks the flag once and
    /// then sends.
    /// </summary>
    class SendEmailTask : Task
    {
        private readonly IAlertMailClient emailClient;

        public string To { get; private set; }
        public string Subject { get; private set; }
        public string Body { get; private set; }
        /// <summary>
        /// Set only by ForceCancel and not cleared anywhere in this class, so a cancelled task
        /// stays cancelled and IsCancelled keeps returning true.
        /// </summary>
        bool cancel;

        public SendEmailTask(IAlertMailClient client, string to, string subject, string body)
        {
            this.emailClient = client;
            this.To = to;
            this.Subject = subject;
            this.Body = body;
            cancel = false;
        }
        #region Task interface

        public void ForceCancel()
        {
            cancel = true;
        }

        public bool IsCancelled()
        {
            return cancel;
        }

        public void Run()
        {
            if(!cancel)
                this.emailClient.SendMessage(To, Subject, Body);
        }

        #endregion
    }
}
