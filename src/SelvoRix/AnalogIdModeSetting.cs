/*
 * Choices for labelling an analog ID: keep it unknown, or use the gateway or channel name.
 */
using System;
using GMap.NET;

namespace SelvoRix
{
    [Serializable]
    public enum AnalogIdModeSetting
    {
        KeepAsUnknown,
        UseGatewayName,
        UseChannelName
    }
}
