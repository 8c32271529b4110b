/*
 * Accepts every non-null user through the ShouldProvideUser override of AbstractUserProvider, so a
 * null user is the only one rejected.
 */
using DispatchCore;
using TurboVUi;

namespace SelvoRix
{
    public class AllUsersProvider : AbstractUserProvider
    {
        public AllUsersProvider(DispatchCore.UserManager.DispatchSubscriberList dispatchSubscriberList)
            : base(dispatchSubscriberList)
        {
        }

        protected override bool ShouldProvideUser(User user)
        {
            return user != null;
        }
    }
}
