using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// The console's selected user changed; assignedChannel is the gateway the user is reached
    /// through, null when none has reported it.
    /// </summary>
    public delegate void OnSelectedUserChangedDel(User user, SharedClientProperties assignedChannel);
}
