using System.Collections.Generic;
using System.Linq;
using DispatchCore.UserManager;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// Provides the users of a subscriber list that ShouldProvideUser accepts; the list's events
    /// are passed on for those users only.
    /// </summary>
    public abstract class AbstractUserProvider : IUserProvider
    {
        private readonly DispatchSubscriberList subscriberList;

        public event OnSubscriberStatusChangeDel OnStatusChange;
        public event OnSubscriberStatusRemoveDel OnStatusRemove;

        protected AbstractUserProvider(DispatchSubscriberList subscriberList)
        {
            this.subscriberList = subscriberList;
            // These handlers stay attached for the provider's lifetime, and they keep a reference
            // to it inside the list.
            subscriberList.OnStatusChange += status =>
            {
                // Filtered on the status's own user, the same test GetAllUserStatus applies.
                if (ShouldProvideUser(status.User)) OnStatusChange?.Invoke(status);
            };
            subscriberList.OnStatusRemove += user =>
            {
                if (ShouldProvideUser(user)) OnStatusRemove?.Invoke(user);
            };
        }

        protected abstract bool ShouldProvideUser(User user);

        public IEnumerable<DispatchSubscriberStatus> GetAllUserStatus()
        {
            // ToList takes a snapshot, so later changes to the list do not show in the result.
            return subscriberList.GetAllUserStatuses().Where(s => ShouldProvideUser(s.User)).ToList();
        }

        public DispatchSubscriberStatus GetUserStatus(User user)
        {
            DispatchSubscriberStatus status = subscriberList.GetUserStatus(user);
            // Null both for a user the list lacks and for one the filter rejects.
            return status != null && ShouldProvideUser(status.User) ? status : null;
        }

        /// <summary>
        /// Alphabetical, e.g. {"Fleet", "North", "Patrol"}.
        /// </summary>
        public IEnumerable<string> GetGroupOrder()
        {
            // Each group appears once, sorted with the current culture's default string
            // comparison.
            return GetAllUserStatus().SelectMany(s => s.GroupNames).Distinct().OrderBy(g => g).ToList();
        }
    }
}
