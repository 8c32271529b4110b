using System;
using DispatchCore.UserManager;
using GPSHandler;
using SelvoRix;
using TurboVUi;

namespace GPSDisplay
{
    /// <summary>
    /// The map's link to the console: every call goes to the DispatchController, which also keeps
    /// the GPS controller, so a new DefaultDispatchControl on the same controller sees it.
    /// </summary>
    public class DefaultDispatchControl : IDispatchControl
    {
        private readonly DispatchController controller;

        public event GPSLocationRequestResult OnGPSLocationRequest;

        public DefaultDispatchControl(DispatchController controller)
        {
            if (controller == null) throw new ArgumentNullException("controller");
            this.controller = controller;
            controller.GPSImmediateLocationRequester.OnLocationReceived += report => OnGPSLocationRequest?.Invoke(report);
        }

        public event OnSelectedUserChangedDel OnSelectedUserChanged
        {
            add { controller.OnSelectedUserChanged += value; }
            remove { controller.OnSelectedUserChanged -= value; }
        }

        public DispatchLicenseSettings GetLicense()
        {
            return controller.License;
        }

        /// <summary>
        /// Talks to the user through the gateway that reports it; nothing happens when none does.
        /// </summary>
        public void BeginPTT(PTTSource pttSource, User user)
        {
            SharedClientProperties client = user == null ? null : controller.GetClientFromUser(user);
            if (client != null)
            {
                controller.BeginCall(pttSource, new[] { client }, user, false, false, null);
            }
        }

        public void EndPTT()
        {
            controller.EndCall();
        }

        /// <summary>
        /// Sends through the gateway that reports the user; as in the console's text sender,
        /// nothing is sent when none does.
        /// </summary>
        public void SendText(User user, string text)
        {
            SharedClientProperties client = controller.GetClientFromUser(user);
            if (client != null)
            {
                controller.SendTextMessage(user, client, text);
            }
        }

        public void AsyncImmediateGPSLocate(User user)
        {
            controller.GPSImmediateLocationRequester.RequestLocation(user);
        }

        /// <summary>
        /// The gateway protocol has no call alert.
        /// </summary>
        public void CallAlert(User user)
        {
            throw new NotSupportedException("The gateways take no call alerts.");
        }

        /// <summary>
        /// The history archive's folder of the settings the controller was started on.
        /// </summary>
        public string DatabaseRoot
        {
            get { return controller.Settings == null ? null : controller.Settings.settings.HistoryLogging.Path; }
        }

        public bool IsUserAlive(User user)
        {
            DispatchSubscriberStatus status = controller.DispatchUserList.GetUserStatus(user);
            return status != null && status.IsAvailable;
        }

        public User SelectedUser
        {
            get { return controller.SelectedUser; }
            set { controller.SelectedUser = value; }
        }

        public IGPSControl GPSController
        {
            get { return controller.GPSController; }
            set { controller.GPSController = value; }
        }

        public DispatchController DispatchController
        {
            get { return controller; }
        }

        public DispatchSubscriberList DispatchSubscriberList
        {
            get { return controller.DispatchUserList; }
        }
    }
}
