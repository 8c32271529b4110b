/*
 * The kinds of condition available: button, telemetry or geofence.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum ConditionType
    {
        Button,
        Telemetry,
        GeofenceCondition
    }
}
