using System.Collections.Generic;
using DispatchCore.UserManager;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// A choice of subscribers for a list: their statuses now and as they change.
    /// </summary>
    public interface IUserProvider
    {
        event OnSubscriberStatusChangeDel OnStatusChange;
        event OnSubscriberStatusRemoveDel OnStatusRemove;

        IEnumerable<DispatchSubscriberStatus> GetAllUserStatus();

        /// <summary>
        /// Null when the user is not provided.
        /// </summary>
        DispatchSubscriberStatus GetUserStatus(User user);

        /// <summary>
        /// The names of the provided users' groups, in the order a list shows them.
        /// </summary>
        IEnumerable<string> GetGroupOrder();
    }
}
