/*
 * Accepts a user through ShouldProvideUser only when isMototrboRadio is set and isMDC is not,
 * using the flags exactly as named.
 */
using DispatchCore;
using TurboVUi;

namespace SelvoRix
{
    public class DigitalPrivateAndGroupProvider : AbstractUserProvider
    {
        public DigitalPrivateAndGroupProvider(DispatchCore.UserManager.DispatchSubscriberList subscriberList)
            : base(subscriberList)
        {
        }

        protected override bool ShouldProvideUser(User user)
        {
            // The user's members are read directly, so this expects a non-null user.
            return !user.isMDC && user.isMototrboRadio;
        }
    }
}
