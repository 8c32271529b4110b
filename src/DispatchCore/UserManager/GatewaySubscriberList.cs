using System.Collections.Generic;
using System.Linq;
using TurboVUi;

namespace DispatchCore.UserManager
{
    /// <summary>
    /// The subscribers the connected gateways report. The gateway clients update it; each change
    /// is raised as an event, outside the list's lock.
    /// </summary>
    public class GatewaySubscriberList
    {
        private readonly Dictionary<User, DispatchSubscriberStatus> statuses = new Dictionary<User, DispatchSubscriberStatus>();
        private readonly bool includeMobileClients;

        public event OnSubscriberStatusChangeDel OnStatusChange;
        public event OnSubscriberStatusRemoveDel OnStatusRemove;

        /// <param name="includeMobileClients">Whether console clients (phone and PC users) are
        /// listed along with the radios.</param>
        public GatewaySubscriberList(bool includeMobileClients = false)
        {
            this.includeMobileClients = includeMobileClients;
        }

        /// <summary>
        /// Adds the subscriber or replaces what was known of it; the list keeps its own copy.
        /// </summary>
        public void Update(DispatchSubscriberStatus status)
        {
            if (status.User.isClient && !includeMobileClients)
            {
                return;
            }
            DispatchSubscriberStatus copy = status.Clone();
            lock (statuses)
            {
                statuses[copy.User] = copy;
            }
            OnStatusChange?.Invoke(copy.Clone());
        }

        public void Remove(User user)
        {
            bool removed;
            lock (statuses)
            {
                removed = statuses.Remove(user);
            }
            if (removed)
            {
                OnStatusRemove?.Invoke(user);
            }
        }

        public DispatchSubscriberStatus Get(User user)
        {
            lock (statuses)
            {
                DispatchSubscriberStatus status;
                return statuses.TryGetValue(user, out status) ? status.Clone() : null;
            }
        }

        public List<DispatchSubscriberStatus> GetAll()
        {
            lock (statuses)
            {
                return statuses.Values.Select(s => s.Clone()).ToList();
            }
        }
    }
}
