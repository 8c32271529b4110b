using System;
using System.Collections.Generic;
using Shared;
using TurboVUi;

namespace DispatchCore.UserManager
{
    /// <summary>
    /// The console's subscriber list: the statuses of the gateways' list, with its change and
    /// removal events, raised on the UI thread for the screens that show them. Statuses given
    /// out are copies.
    /// </summary>
    public class DispatchSubscriberList
    {
        private readonly GatewaySubscriberList gatewayList;

        public event OnSubscriberStatusChangeDel OnStatusChange;
        public event OnSubscriberStatusRemoveDel OnStatusRemove;

        public DispatchSubscriberList(GatewaySubscriberList gatewayList)
        {
            this.gatewayList = gatewayList;
            gatewayList.OnStatusChange += status => UIHandler.Instance.BeginInvoke(new Action(() => OnStatusChange?.Invoke(status)));
            gatewayList.OnStatusRemove += user => UIHandler.Instance.BeginInvoke(new Action(() => OnStatusRemove?.Invoke(user)));
        }

        public GatewaySubscriberList GatewayList
        {
            get { return gatewayList; }
        }

        public IEnumerable<DispatchSubscriberStatus> GetAllUserStatuses()
        {
            return gatewayList.GetAll();
        }

        /// <summary>
        /// Null when no gateway has reported the user.
        /// </summary>
        public DispatchSubscriberStatus GetUserStatus(User user)
        {
            return gatewayList.Get(user);
        }
    }
}
