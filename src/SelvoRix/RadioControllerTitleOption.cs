/*
 * Whether a radio controller's title shows the gateway name or the channel name.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum RadioControllerTitleOption
    {
        ShowGatewayName,
        ShowChannelName
    }
}
