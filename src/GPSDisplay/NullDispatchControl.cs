/*
 * A do-nothing IDispatchControl that keeps only three pieces of state: the selected user, the GPS
 * controller and a subscriber list made once in the constructor. The rest of the interface answers
 * with null or false or ignores the call, so callers that use it must accept a null licence,
 * database root and DispatchController.
 */
using DispatchCore.UserManager;
using GPSHandler;
using SelvoRix;
using TurboVUi;

namespace GPSDisplay
{
    /// <summary>
    /// A map without a console: it keeps the selected user and a GPS controller (an empty one by
    /// default) and an empty subscriber list; calls, texts and requests do nothing.
    /// </summary>
    public class NullDispatchControl : IDispatchControl
    {
        private User selectedUser;

        public event OnSelectedUserChangedDel OnSelectedUserChanged;
        public event GPSLocationRequestResult OnGPSLocationRequest;

        public NullDispatchControl()
            : this(new MockGPSControl())
        {
        }

        public NullDispatchControl(IGPSControl gpsController)
        {
            GPSController = gpsController;
            DispatchSubscriberList = new DispatchSubscriberList(new GatewaySubscriberList());
        }

        public DispatchLicenseSettings GetLicense()
        {
            return null;
        }

        public void BeginPTT(PTTSource pttSource, User user)
        {
        }

        public void EndPTT()
        {
        }

        public void SendText(User user, string text)
        {
        }

        public void AsyncImmediateGPSLocate(User user)
        {
        }

        public void CallAlert(User user)
        {
        }

        public string DatabaseRoot
        {
            get { return null; }
        }

        /// <summary>
        /// Every user counts as not alive here.
        /// </summary>
        public bool IsUserAlive(User user)
        {
            return false;
        }

        public User SelectedUser
        {
            get { return selectedUser; }
            set
            {
                selectedUser = value;
                // Raised on every set, even with the same user or null; the second argument is
                // always null.
                OnSelectedUserChanged?.Invoke(value, null);
            }
        }

        /// <summary>
        /// Settable, so the controller passed in can be swapped later.
        /// </summary>
        public IGPSControl GPSController { get; set; }

        public DispatchController DispatchController
        {
            get { return null; }
        }

        public DispatchSubscriberList DispatchSubscriberList { get; private set; }
    }
}
