using System;

namespace SelvoRix
{
    /// <summary>
    /// Chooses which settings on TelemetryDeviceSettings apply to a device.
    /// </summary>
    [Serializable]
    public enum TelemetryDeviceType
    {
        ADVANTECH,
        MOTOTRBO_RADIO,
        SPRITEBOX,
        /// <summary>
        /// Device kinds the action wizard names but nothing in this build creates or drives.
        /// </summary>
        AHRD,
        RADPRO
    }


    /// <summary>
    /// Identifies how the digital pin config should apply to the telemetry device
    /// </summary>
    [Serializable]
    public enum TelemetryIOType
    {
        Input,
        Output
    }

    /// <summary>
    /// The types of actions that are availble for the pin controller.
    /// </summary>
    [Serializable]
    public enum TelemetryAction
    {
        /// <summary>
        /// The description text is what the UI shows for these values.
        /// </summary>
        [Shared.EnumDescriptionAttribute("Momentary High")]
        Set_High,
        [Shared.EnumDescriptionAttribute("Momentary Low")]
        Set_Low,
        Toggle,
        Pulse
    }
}
