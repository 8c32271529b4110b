using System;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// Asks the gateways for a subscriber's position now and reports the answer. One request is
    /// pending at a time; it ends with the answer or after the timeout.
    /// </summary>
    public class GPSImmediateLocationRequester
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(15);

        private readonly DispatchController controller;
        private User pending;
        private DateTime requestedAt;

        public event Action<User> OnRequestStarted;
        public event Action<GPSHistoryEventV2> OnLocationReceived;
        public event Action<User> OnRequestTimedOut;

        public GPSImmediateLocationRequester(DispatchController controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// True while a request waits for its answer.
        /// </summary>
        public bool IsRequestPending
        {
            get
            {
                if (pending != null && DateTime.UtcNow - requestedAt > Timeout)
                {
                    User user = pending;
                    pending = null;
                    OnRequestTimedOut?.Invoke(user);
                }
                return pending != null;
            }
        }

        /// <summary>
        /// Asks every gateway that knows the user; false when none does.
        /// </summary>
        public bool RequestLocation(User user)
        {
            SharedClientProperties client = controller.GetClientFromUser(user);
            if (client == null)
            {
                return false;
            }
            pending = user;
            requestedAt = DateTime.UtcNow;
            OnRequestStarted?.Invoke(user);
            controller.GPSImmediateLocate(user, new[] { client });
            return true;
        }

        /// <summary>
        /// Called with every position report; ends the pending request when it is its answer.
        /// </summary>
        public void LocationReported(GPSHistoryEventV2 report)
        {
            if (pending != null && pending.IsEqualTo(report.user))
            {
                pending = null;
                OnLocationReceived?.Invoke(report);
            }
        }
    }
}
