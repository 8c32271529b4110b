/*
 * Implements the user-provider contract with nothing to provide: each query returns an empty array
 * or null, and handlers given to the status events are discarded, so none is ever called.
 */
using System.Collections.Generic;
using DispatchCore.UserManager;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// Provides no users, for a list that has no subscriber list yet.
    /// </summary>
    public class EmptyUserProvider : IUserProvider
    {
        /// <summary>
        /// The empty accessors drop the handler, so subscribing and unsubscribing both do nothing.
        /// </summary>
        public event OnSubscriberStatusChangeDel OnStatusChange { add { } remove { } }
        public event OnSubscriberStatusRemoveDel OnStatusRemove { add { } remove { } }

        public IEnumerable<DispatchSubscriberStatus> GetAllUserStatus()
        {
            return new DispatchSubscriberStatus[0];
        }

        public DispatchSubscriberStatus GetUserStatus(User user)
        {
            return null;
        }

        public IEnumerable<string> GetGroupOrder()
        {
            return new string[0];
        }
    }
}
