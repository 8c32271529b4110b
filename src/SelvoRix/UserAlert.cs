/*
 * Holds an alert as an immutable triple of user, alert type and gateway client.
 * EmergencyRemovedAction implementations act on its GatewayClient.
 */
using System;

using TurboVUi;

namespace SelvoRix
{
    public class UserAlert
    {
        public User User { get; private set; }
        public UserAlertType Type { get; private set; }
        public TurboVUi_Gateway_Client GatewayClient { get; private set; }

        public UserAlert(User user, UserAlertType type, TurboVUi_Gateway_Client client)
        {
            User = user;
            Type = type;
            GatewayClient = client;
        }
    }
}
