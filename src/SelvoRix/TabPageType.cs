/*
 * Tab page kinds VOICE, GPS and SubscriberGRID, valued 0 to 2.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum TabPageType
    {
        VOICE,
        GPS,
        SubscriberGRID,
    }
}
