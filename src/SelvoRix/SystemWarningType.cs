namespace SelvoRix
{
    /// <summary>
    /// The kinds of warning the console shows about itself.
    /// </summary>
    public enum SystemWarningType
    {
        GatewayNotConnected,
        RadioNotConnected,
        AudioDevice,
        DiskSpace,
        License
    }
}
